/*
 * Defines a SVClassUByte subclass whose constructor passes its parent, the number 3, no unit and
 * the name "CutFreq" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Cut frequency setting of the IVM4 at address 3.
    /// </summary>
    public class SV_IVM_CutFreq : SVClassUByte
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// Passes noUnit, unlike SV_IVM_LowCutFreq, which passes siHertz to its own base class.
        /// </summary>
        public SV_IVM_CutFreq(VALRIBEX.Storage.Object parent)
            : base(parent, 3, Foundation.eSvUnits.noUnit, "CutFreq", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
