/*
 * Defines a SVClassUByte subclass whose constructor passes its parent, the number 9, no unit and
 * the name "MaxDynamicsPresetNr" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Highest dynamics preset number of the IVM4 at address 9.
    /// </summary>
    public class SV_IVM_MaxDynamicsPresetNr : SVClassUByte
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// Uses the plain byte base, while the selected dynamics preset at 10 uses SVClassEffectNr.
        /// </summary>
        public SV_IVM_MaxDynamicsPresetNr(VALRIBEX.Storage.Object parent)
            : base(parent, 9, Foundation.eSvUnits.noUnit, "MaxDynamicsPresetNr", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
