/*
 * Defines the WarningList value on SVClassBlockSV with number 11 and no unit. It sets
 * ExplorerExcludeHelper to true and describes itself through a non-blank Info text.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_WarningList : SVClassBlockSV
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_WarningList(VALRIBEX.Storage.Object parent)
            : base(parent, 11, Foundation.eSvUnits.noUnit, "WarningList", 0)
        {
            ExplorerExcludeHelper = true;

            Info = "list of warnings of DSR:e.g. AF Clip, RF Low... ";
        }
    }
}
