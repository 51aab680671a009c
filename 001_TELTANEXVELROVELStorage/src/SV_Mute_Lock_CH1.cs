/*
 * Defines Mute Lock CH1 as an SVClassOnOff value without a unit, built from its parent with the
 * number 4 and the display name "Mute Lock CH1".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Mute_Lock_CH1 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Mute_Lock_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 4, Foundation.eSvUnits.noUnit, "Mute Lock CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
