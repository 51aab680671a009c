/*
 * Defines RF Frequency CH2 as an SVClassRFFreq value in hertz, passing the parent, the number 0
 * and the display name "RF Frequency CH2" to the base.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_RF_Frequency_CH2 : SVClassRFFreq
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_RF_Frequency_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 0, Foundation.eSvUnits.siHertz, "RF Frequency CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
