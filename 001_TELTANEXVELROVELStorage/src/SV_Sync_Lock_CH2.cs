/*
 * Defines a SVClassOnOff subclass whose constructor passes its parent, the number 6, no unit and
 * the name "Sync Lock CH2" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// On/off sync lock of channel 2 at address 6.
    /// </summary>
    public class SV_Sync_Lock_CH2 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// The number is the same 6 as the CH1 class; only the name differs.
        /// </summary>
        public SV_Sync_Lock_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 6, Foundation.eSvUnits.noUnit, "Sync Lock CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
