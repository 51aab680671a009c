/*
 * Defines Warnings CH1 as an SVClassString value without a unit, created from its parent with the
 * number 9 and the display name "Warnings CH1".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Warnings_CH1 : SVClassString
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "09 10 06-10:07"; } }

        public SV_Warnings_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 9, Foundation.eSvUnits.noUnit, "Warnings CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
