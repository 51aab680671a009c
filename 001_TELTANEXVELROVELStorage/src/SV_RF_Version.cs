/*
 * Defines RF Version as an SVClassString value without a unit, created from its parent with the
 * number 2 and the display name "RF Version".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_RF_Version : SVClassString
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_RF_Version(VALRIBEX.Storage.Object parent)
            : base(parent, 2, Foundation.eSvUnits.noUnit, "RF Version", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
