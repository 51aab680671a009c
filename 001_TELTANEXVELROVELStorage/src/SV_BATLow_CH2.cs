/*
 * Declares channel 2's low battery flag as an SVClassOnOff state variable. Its only constructor
 * fixes the number 7, no unit, the display name and access 0, so the caller supplies only the
 * parent.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// On/off low battery flag of channel 2 at address 7.
    /// </summary>
    public class SV_BATLow_CH2 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_BATLow_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 7, Foundation.eSvUnits.noUnit, "BATLow CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
