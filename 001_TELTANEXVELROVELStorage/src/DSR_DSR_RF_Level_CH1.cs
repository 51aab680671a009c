/*
 * Defines the CH1 and CH2 variants of an SVClassRFLevelDSR value in decibels. Their first numbers,
 * 2 and 3, follow the 0 and 1 used by the AF level pair.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_RF_Level_CH1 : SVClassRFLevelDSR
    {
        /// <summary>
        /// Hidden from property browsers. The returned text is a constant that is the same for
        /// every instance.
        /// </summary>
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_RF_Level_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 2, Foundation.eSvUnits.siDecibel, "RF Level CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
    public class SV_RF_Level_CH2 : SVClassRFLevelDSR
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_RF_Level_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 3, Foundation.eSvUnits.siDecibel, "RF Level CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
