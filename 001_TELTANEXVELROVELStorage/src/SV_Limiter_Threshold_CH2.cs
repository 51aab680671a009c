using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Limiter threshold of channel 2, stored at address 16 in decibels like channel 1; its editing rules come
    /// from SVClassAudioLimTHDDSR.
    /// </summary>
    public class SV_Limiter_Threshold_CH2 : SVClassAudioLimTHDDSR
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Limiter_Threshold_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 16, Foundation.eSvUnits.DECIBEL, "Limiter Threshold CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
