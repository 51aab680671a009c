/*
 * Defines Groundlift CH2 as an SVClassOnOff value without a unit, with the number 15, one above
 * the 14 used by Groundlift CH1.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Groundlift_CH2 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "09 10 06-10:07"; } }

        public SV_Groundlift_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 15, Foundation.eSvUnits.noUnit, "Groundlift CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
