/*
 * Defines InterferenceError CH1 as an SVClassOnOff value without a unit, passing the parent, the
 * number 5 and the display name "InterferenceError CH1".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_InterferenceError_CH1 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_InterferenceError_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 5, Foundation.eSvUnits.noUnit, "InterferenceError CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
