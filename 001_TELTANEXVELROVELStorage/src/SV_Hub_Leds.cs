/*
 * Declares the hub's LED states as an SVClassLed state variable. The constructor fixes the number
 * 3, no unit, the name Leds and access 0, and takes only the parent object.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// LED states of the hub at address 3.
    /// </summary>
    public class SV_Hub_Leds : SVClassLed
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Hub_Leds(VALRIBEX.Storage.Object parent)
            : base(parent, 3, Foundation.eSvUnits.noUnit, "Leds", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
