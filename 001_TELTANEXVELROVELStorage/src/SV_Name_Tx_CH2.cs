/*
 * Defines a SVClassString subclass whose constructor passes its parent, the number 8, no unit and
 * the name "Name Tx CH2" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Name of the channel 2 transmitter at address 8.
    /// </summary>
    public class SV_Name_Tx_CH2 : SVClassString
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Name_Tx_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 8, Foundation.eSvUnits.noUnit, "Name Tx CH2", 0)
        {
            ExplorerExcludeHelper = false;

            // Info gets a single space, not an empty string, as in each sibling class.
            Info = " ";
        }
    }
}
