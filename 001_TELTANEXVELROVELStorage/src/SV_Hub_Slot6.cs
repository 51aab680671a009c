/*
 * Defines a SVClassSlotInfo subclass that passes its parent, the number 10, no unit and the name
 * "Slot6" to the base constructor; all other behaviour is inherited.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Device type in slot 6 of the hub at address 10.
    /// </summary>
    public class SV_Hub_Slot6 : SVClassSlotInfo
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// 10 is slot 6 plus 4, so it stays one above Slot5's 9 and one below Slot7's 11.
        /// </summary>
        public SV_Hub_Slot6(VALRIBEX.Storage.Object parent)
            : base(parent, 10, Foundation.eSvUnits.noUnit, "Slot6", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
