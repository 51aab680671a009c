/*
 * Defines SW Version as an SVClassString value without a unit, created from its parent with the
 * number 1 and the display name "SW Version".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_SW_Version : SVClassString
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_SW_Version(VALRIBEX.Storage.Object parent)
            : base(parent, 1, Foundation.eSvUnits.noUnit, "SW Version", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
