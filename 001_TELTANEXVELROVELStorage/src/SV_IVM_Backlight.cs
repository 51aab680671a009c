/*
 * Defines a SVClassUByte subclass whose constructor passes its parent, the number 1, no unit and
 * the name "Backlight" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Display backlight of the IVM4 at address 1.
    /// </summary>
    public class SV_IVM_Backlight : SVClassUByte
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_IVM_Backlight(VALRIBEX.Storage.Object parent)
            : base(parent, 1, Foundation.eSvUnits.noUnit, "Backlight", 0)
        {
            // Assigned after the base constructor has run, so this false replaces any value the
            // base set.
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
