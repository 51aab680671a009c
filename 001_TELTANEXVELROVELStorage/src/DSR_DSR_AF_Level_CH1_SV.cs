/*
 * Defines the CH1 and CH2 variants of an SVClassAFLevelDSR value in decibels. The two classes
 * differ only in the first constructor number (0 versus 1) and the display name.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// This class represents the AF LED level
    /// </summary>
    public class SV_AF_Level_CH1 : SVClassAFLevelDSR
    {
        /// <summary>
        /// [Browsable(false)] keeps this constant generation string out of property-grid views, so
        /// only the device value itself is shown.
        /// </summary>
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_AF_Level_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 0, Foundation.eSvUnits.siDecibel, "AF Level CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
    /// <summary>
    /// This class represents the AF LED level
    /// </summary>
    public class SV_AF_Level_CH2 : SVClassAFLevelDSR
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// The number here is 1 where CH1 passes 0; the unit, the trailing 0 and the constructor
        /// body match CH1.
        /// </summary>
        public SV_AF_Level_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 1, Foundation.eSvUnits.siDecibel, "AF Level CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
