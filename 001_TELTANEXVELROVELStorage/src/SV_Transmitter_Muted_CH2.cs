/*
 * Defines a SVClassOnOff subclass whose constructor passes its parent, the number 2, no unit and
 * the name "Transmitter Muted CH2" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// On/off mute flag of the channel 2 transmitter at address 2.
    /// </summary>
    public class SV_Transmitter_Muted_CH2 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// The number is the same 2 as the CH1 class; only the name differs.
        /// </summary>
        public SV_Transmitter_Muted_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 2, Foundation.eSvUnits.noUnit, "Transmitter Muted CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
