/*
 * Declares channel 2's transmitter frequency as an SVClassRFFreq state variable. The constructor
 * fixes the number 9, the unit siHertz, the display name and access 0, so only the parent comes
 * from outside.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Transmitter frequency of channel 2 at address 9.
    /// </summary>
    public class SV_Freq_CH2 : SVClassRFFreq
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Freq_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 9, Foundation.eSvUnits.siHertz, "Freq CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
