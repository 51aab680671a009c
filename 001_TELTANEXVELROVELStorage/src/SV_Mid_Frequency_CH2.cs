/*
 * Defines Mid Frequency CH2 on SVClassAudioEQFreqDSR, measured in hertz, passing the parent, the
 * number 8 and the display name "Mid Frequency CH2".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Mid_Frequency_CH2 : SVClassAudioEQFreqDSR
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "09 10 08-11:04"; } }

        public SV_Mid_Frequency_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 8, Foundation.eSvUnits.siHertz, "Mid Frequency CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
