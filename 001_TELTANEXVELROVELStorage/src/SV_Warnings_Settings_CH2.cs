/*
 * Defines Warnings Settings CH2 as an SVClassString value without a unit, passing the parent, the
 * number 8 and the display name "Warnings Settings CH2".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Warnings_Settings_CH2 : SVClassString
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "09 10 06-10:07"; } }

        public SV_Warnings_Settings_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 8, Foundation.eSvUnits.noUnit, "Warnings Settings CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
