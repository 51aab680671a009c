/*
 * Defines a SVClassRFPowerDSR subclass whose constructor passes its parent, the number 1, no unit
 * and the name "Transmittion Power CH2" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Transmission power of the channel 2 transmitter at address 1.
    /// </summary>
    public class SV_Transmittion_Power_CH2 : SVClassRFPowerDSR
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// The number is the same 1 as the CH1 class, and the base is the same SVClassRFPowerDSR;
        /// only the name changes.
        /// </summary>
        public SV_Transmittion_Power_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 1, Foundation.eSvUnits.noUnit, "Transmittion Power CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
