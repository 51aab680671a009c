using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// On/off locate flag of slot 2 of the hub at address 1.
    /// </summary>
    public class SV_Hub_Locate2 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Hub_Locate2(VALRIBEX.Storage.Object parent)
            : base(parent, 1, Foundation.eSvUnits.noUnit, "Locate2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
