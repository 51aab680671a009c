using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// On/off locate flag of slot 3 of the hub at address 2.
    /// </summary>
    public class SV_Hub_Locate3 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Hub_Locate3(VALRIBEX.Storage.Object parent)
            : base(parent, 2, Foundation.eSvUnits.noUnit, "Locate3", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
