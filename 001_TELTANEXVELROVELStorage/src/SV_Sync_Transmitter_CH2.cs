/*
 * Defines a SVClassOnOff subclass whose constructor passes its parent, the number 5, no unit and
 * the name "Sync Transmitter CH2" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// On/off sync request for the channel 2 transmitter at address 5.
    /// </summary>
    public class SV_Sync_Transmitter_CH2 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// The number is the same 5 as the CH1 class, and the name ends in CH2.
        /// </summary>
        public SV_Sync_Transmitter_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 5, Foundation.eSvUnits.noUnit, "Sync Transmitter CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
