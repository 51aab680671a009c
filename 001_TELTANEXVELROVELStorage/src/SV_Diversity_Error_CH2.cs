/*
 * Defines Diversity Error CH2 as an SVClassOnOff value without a unit, passing the parent, the
 * number 8 and the display name "Diversity Error CH2".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Diversity_Error_CH2 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Diversity_Error_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 8, Foundation.eSvUnits.noUnit, "Diversity Error CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
