/*
 * Defines a SVClassAudioGain subclass whose constructor passes its parent, the number 0, the
 * decibel unit and the name "AudioGain" to the base.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Audio gain of the IVM4 at address 0.
    /// </summary>
    public class SV_IVM_AudioGain : SVClassAudioGain
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// siDecibel sets the unit; apart from LowCutFreq's hertz, the other classes here pass
        /// noUnit.
        /// </summary>
        public SV_IVM_AudioGain(VALRIBEX.Storage.Object parent)
            : base(parent, 0, Foundation.eSvUnits.siDecibel, "AudioGain", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
