/*
 * Defines Low Cut Frequency CH2 on SVClassAudioLowCutFreqDSR, measured in hertz, passing the
 * parent, the number 4 and the display name "Low Cut Frequency CH2".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Low_Cut_Frequency_CH2 : SVClassAudioLowCutFreqDSR
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Low_Cut_Frequency_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 4, Foundation.eSvUnits.siHertz, "Low Cut Frequency CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
