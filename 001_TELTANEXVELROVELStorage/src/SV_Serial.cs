/*
 * Defines Serial as an SVClassString value without a unit, created from its parent with the number
 * 0 and the display name "Serial".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Serial : SVClassString
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Serial(VALRIBEX.Storage.Object parent)
            : base(parent, 0, Foundation.eSvUnits.noUnit, "Serial", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
