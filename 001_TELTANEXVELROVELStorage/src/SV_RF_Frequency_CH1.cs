/*
 * Defines RF Frequency CH1 as an SVClassRFFreq value in hertz, passing the parent, the number 0
 * and the display name "RF Frequency CH1" to the base.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_RF_Frequency_CH1 : SVClassRFFreq
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_RF_Frequency_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 0, Foundation.eSvUnits.siHertz, "RF Frequency CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
