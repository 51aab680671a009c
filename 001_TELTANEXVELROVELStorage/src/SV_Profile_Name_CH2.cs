/*
 * Defines Profile Name CH2 as an SVClassString value without a unit, passing the parent, the
 * number 0 and the display name "Profile Name CH2".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Profile_Name_CH2 : SVClassString
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Profile_Name_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 0, Foundation.eSvUnits.noUnit, "Profile Name CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
