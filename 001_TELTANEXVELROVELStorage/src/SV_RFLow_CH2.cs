/*
 * Defines RFLow CH2 as an SVClassOnOff value without a unit, created from its parent with the
 * number 7 and the display name "RFLow CH2".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_RFLow_CH2 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_RFLow_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 7, Foundation.eSvUnits.noUnit, "RFLow CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
