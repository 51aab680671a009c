/*
 * Defines the CH1 active antenna value as an SVClassRFAntennaMode without a unit, built from its
 * parent, the number 3 and the display name "Active Antenna CH1".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Active_Antenna_CH1 : SVClassRFAntennaMode
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Active_Antenna_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 3, Foundation.eSvUnits.noUnit, "Active Antenna CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
