/*
 * Defines a SVClassOnOff subclass whose constructor passes its parent, the number 12, no unit and
 * the name "LowCutOnOff" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// On/off low cut of the IVM4 at address 12.
    /// </summary>
    public class SV_IVM_LowCutOnOff : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// 12 is one above the 11 used by SV_IVM_LowCutFreq.
        /// </summary>
        public SV_IVM_LowCutOnOff(VALRIBEX.Storage.Object parent)
            : base(parent, 12, Foundation.eSvUnits.noUnit, "LowCutOnOff", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
