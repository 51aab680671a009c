using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// On/off locate flag of slot 5 of the hub at address 4.
    /// </summary>
    public class SV_Hub_Locate5 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Hub_Locate5(VALRIBEX.Storage.Object parent)
            : base(parent, 4, Foundation.eSvUnits.noUnit, "Locate5", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
