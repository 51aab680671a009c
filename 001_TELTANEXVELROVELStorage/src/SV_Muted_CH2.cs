/*
 * Defines Muted CH2 as an SVClassOnOff value without a unit, built from its parent with the number
 * 22 and the display name "Muted CH2".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Muted_CH2 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Muted_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 22, Foundation.eSvUnits.noUnit, "Muted CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
