/*
 * Defines the CH1 and CH2 limiter reduction values on SvClassReductionLevel in decibels, using
 * first numbers 6 and 7, right after the compressor pair's 4 and 5.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Reduction_Gain_Limiter_CH1 : SvClassReductionLevel
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// As in every class here, callers supply only the parent object. The number, unit, name
        /// and trailing 0 are fixed in this call rather than passed in.
        /// </summary>
        public SV_Reduction_Gain_Limiter_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 6, Foundation.eSvUnits.siDecibel, "Reduction Gain Limiter CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
    public class SV_Reduction_Gain_Limiter_CH2 : SvClassReductionLevel
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Reduction_Gain_Limiter_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 7, Foundation.eSvUnits.siDecibel, "Reduction Gain Limiter CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
