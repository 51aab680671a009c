/*
 * Defines a SVClassString subclass whose constructor passes its parent, the number 10, no unit and
 * the name "Version CH1" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Firmware version text of the channel 1 transmitter at address 10.
    /// </summary>
    public class SV_Version_CH1 : SVClassString
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// SV_Version_CH2 passes the same 10 and differs only in name.
        /// </summary>
        public SV_Version_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 10, Foundation.eSvUnits.noUnit, "Version CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
