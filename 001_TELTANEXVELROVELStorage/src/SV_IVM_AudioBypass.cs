/*
 * Defines a SVClassOnOff subclass whose constructor passes its parent, the number 2, no unit and
 * the name "AudioBypass" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// On/off audio bypass of the IVM4 at address 2.
    /// </summary>
    public class SV_IVM_AudioBypass : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// SV_IVM_Locate also passes 2, so the two classes differ only by name.
        /// </summary>
        public SV_IVM_AudioBypass(VALRIBEX.Storage.Object parent)
            : base(parent, 2, Foundation.eSvUnits.noUnit, "AudioBypass", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
