/*
 * Defines a SVClassEffectNr subclass whose constructor passes its parent, the number 6, no unit
 * and the name "EQPresetNr" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Selected EQ preset of the IVM4 at address 6.
    /// </summary>
    public class SV_IVM_EQPresetNr : SVClassEffectNr
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// 6 is one above the 5 used by SV_IVM_MaxEQPresetNr.
        /// </summary>
        public SV_IVM_EQPresetNr(VALRIBEX.Storage.Object parent)
            : base(parent, 6, Foundation.eSvUnits.noUnit, "EQPresetNr", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
