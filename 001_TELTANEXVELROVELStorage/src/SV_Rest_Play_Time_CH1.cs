/*
 * Defines a SVClassUByte subclass whose constructor passes its parent, the number 0, no unit and
 * the name "Rest Play Time CH1" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Remaining play time of the channel 1 transmitter at address 0.
    /// </summary>
    public class SV_Rest_Play_Time_CH1 : SVClassUByte
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// SV_Rest_Play_Time_CH2 passes the same 0 and base class; only the CH1 or CH2 name
        /// differs.
        /// </summary>
        public SV_Rest_Play_Time_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 0, Foundation.eSvUnits.noUnit, "Rest Play Time CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
