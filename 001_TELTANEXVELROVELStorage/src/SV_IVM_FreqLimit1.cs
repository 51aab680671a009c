/*
 * Defines a SVClassFreqLimit subclass whose constructor passes its parent, the number 4, no unit
 * and the name "FreqLimit1" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Frequency limit block 1 of the IVM4 at address 4.
    /// </summary>
    public class SV_IVM_FreqLimit1 : SVClassFreqLimit
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// 4 is block 1 plus 3, between FreqLimit0's 3 and FreqLimit2's 5.
        /// </summary>
        public SV_IVM_FreqLimit1(VALRIBEX.Storage.Object parent)
            : base(parent, 4, Foundation.eSvUnits.noUnit, "FreqLimit1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
