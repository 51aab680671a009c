/*
 * Defines the BATLow CH1 value as an SVClassOnOff without a unit, created from a parent object
 * with the number 7 and the display name "BATLow CH1".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_BATLow_CH1 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_BATLow_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 7, Foundation.eSvUnits.noUnit, "BATLow CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
