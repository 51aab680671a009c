/*
 * Defines PLL Error CH1 as an SVClassOnOff value without a unit, created from its parent with the
 * number 6 and the display name "PLL Error CH1".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_PLL_Error_CH1 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_PLL_Error_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 6, Foundation.eSvUnits.noUnit, "PLL Error CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
