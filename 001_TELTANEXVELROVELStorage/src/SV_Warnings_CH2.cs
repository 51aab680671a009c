/*
 * Defines Warnings CH2 as an SVClassString value without a unit, created from its parent with the
 * number 10, one above Warnings CH1.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Warnings_CH2 : SVClassString
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "09 10 06-10:07"; } }

        public SV_Warnings_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 10, Foundation.eSvUnits.noUnit, "Warnings CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
