/*
 * Defines a SVClassOnOff subclass whose constructor passes its parent, the number 6, no unit and
 * the name "Sync Lock CH1" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// On/off sync lock of channel 1 at address 6.
    /// </summary>
    public class SV_Sync_Lock_CH1 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// SV_Sync_Lock_CH2 passes the same 6 and differs only in name.
        /// </summary>
        public SV_Sync_Lock_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 6, Foundation.eSvUnits.noUnit, "Sync Lock CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
