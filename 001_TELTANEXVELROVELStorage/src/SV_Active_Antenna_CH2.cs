/*
 * Defines the CH2 active antenna value as an SVClassRFAntennaMode without a unit, passing the
 * number 3 and the display name "Active Antenna CH2" to the base constructor.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Active_Antenna_CH2 : SVClassRFAntennaMode
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Active_Antenna_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 3, Foundation.eSvUnits.noUnit, "Active Antenna CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
