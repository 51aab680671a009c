/*
 * Defines the Display Mode value on SVClassDisplayModeDSR with number 5 and no unit. It is one of
 * the few classes here that set ExplorerExcludeHelper to true.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// This class represents display mode
    /// </summary>
    public class SV_Display_Mode : SVClassDisplayModeDSR
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Display_Mode(VALRIBEX.Storage.Object parent)
            : base(parent, 5, Foundation.eSvUnits.noUnit, "Display Mode", 0)
        {
            ExplorerExcludeHelper = true;

            Info = " ";
        }
    }
}
