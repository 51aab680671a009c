/*
 * Defines the Powermode value on SVClassPowerState without a unit, constructed from its parent
 * with the number 4. ExplorerExcludeHelper stays false and Info is a single space.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// This class represents the powermode of this device
    /// </summary>
    public class SV_Powermode : SVClassPowerState
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Powermode(VALRIBEX.Storage.Object parent)
            : base(parent, 4, Foundation.eSvUnits.noUnit, "Powermode", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
