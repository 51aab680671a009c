/*
 * Defines Name Tx CH1 as an SVClassString value without a unit, created from its parent with the
 * number 8 and the display name "Name Tx CH1".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Name_Tx_CH1 : SVClassString
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Name_Tx_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 8, Foundation.eSvUnits.noUnit, "Name Tx CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
