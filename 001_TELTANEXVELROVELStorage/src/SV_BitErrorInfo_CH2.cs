/*
 * Defines BitErrorInfo CH2 as an SVClassUByte value without a unit, passing the parent, the number
 * 9 and the display name "BitErrorInfo CH2" to the base class.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_BitErrorInfo_CH2 : SVClassUByte
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_BitErrorInfo_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 9, Foundation.eSvUnits.noUnit, "BitErrorInfo CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
