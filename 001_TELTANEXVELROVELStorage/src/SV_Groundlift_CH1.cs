/*
 * Defines Groundlift CH1 as an SVClassOnOff value without a unit, with the number 14. The CH2
 * class is identical apart from using 15 and its own name.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Groundlift_CH1 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "09 10 06-10:07"; } }

        public SV_Groundlift_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 14, Foundation.eSvUnits.noUnit, "Groundlift CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
