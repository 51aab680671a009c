/*
 * Defines a SVClassEffectNr subclass whose constructor passes its parent, the number 10, no unit
 * and the name "DynamicsPresetNr" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Selected dynamics preset of the IVM4 at address 10.
    /// </summary>
    public class SV_IVM_DynamicsPresetNr : SVClassEffectNr
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// 10 sits one above the 9 that SV_IVM_MaxDynamicsPresetNr passes, the same pairing as EQ
        /// at 6 and 5.
        /// </summary>
        public SV_IVM_DynamicsPresetNr(VALRIBEX.Storage.Object parent)
            : base(parent, 10, Foundation.eSvUnits.noUnit, "DynamicsPresetNr", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
