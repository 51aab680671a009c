/*
 * Defines a SVClassUByte subclass whose constructor passes its parent, the number 5, no unit and
 * the name "MaxEQPresetNr" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Highest EQ preset number of the IVM4 at address 5.
    /// </summary>
    public class SV_IVM_MaxEQPresetNr : SVClassUByte
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// Uses the plain byte base; the selected EQ preset at 6 uses SVClassEffectNr.
        /// </summary>
        public SV_IVM_MaxEQPresetNr(VALRIBEX.Storage.Object parent)
            : base(parent, 5, Foundation.eSvUnits.noUnit, "MaxEQPresetNr", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
