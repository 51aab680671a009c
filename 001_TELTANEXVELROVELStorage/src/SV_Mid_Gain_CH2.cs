/*
 * Defines Mid Gain CH2 on SVClassAudioGain, measured in decibels, passing the parent, the number 7
 * and the display name "Mid Gain CH2" to the base.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Mid_Gain_CH2 : SVClassAudioGain
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "09 10 08-11:04"; } }

        public SV_Mid_Gain_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 7, Foundation.eSvUnits.siDecibel, "Mid Gain CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
