using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// This class represents the contrast of this device including editing of the contrast 
    /// </summary>
    public class SV_Contrast : SVClassDisplayContrastDSR
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Contrast(VALRIBEX.Storage.Object parent)
            : base(parent, 7, Foundation.eSvUnits.noUnit, "Contrast", 0)
        {
            // True keeps the contrast out of the explorer grid, unlike most values here, which
            // pass false.
            ExplorerExcludeHelper = true;

            Info = " ";
        }
    }
}
