/*
 * Defines Mute CH2 as an SVClassOnOff value without a unit, built from its parent with the number
 * 20 and the display name "Mute CH2".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Mute_CH2 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Mute_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 20, Foundation.eSvUnits.noUnit, "Mute CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
