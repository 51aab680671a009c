/*
 * Defines the CH1 and CH2 compressor reduction values on SvClassReductionLevel in decibels, with
 * first numbers 4 and 5. The limiter reduction classes share this base class and continue with 6
 * and 7.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Reduction_Gain_Compressor_CH1 : SvClassReductionLevel
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Reduction_Gain_Compressor_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 4, Foundation.eSvUnits.siDecibel, "Reduction Gain Compressor CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
    public class SV_Reduction_Gain_Compressor_CH2 : SvClassReductionLevel
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// Only the number 5 and the display name differ from the CH1 constructor above.
        /// </summary>
        public SV_Reduction_Gain_Compressor_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 5, Foundation.eSvUnits.siDecibel, "Reduction Gain Compressor CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
