/*
 * Declares channel 2's encrypted transmission flag as an SVClassOnOff state variable. Its
 * constructor fixes the number 3, no unit, the display name and access 0, leaving the caller to
 * supply only the parent object.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// On/off encrypted transmission flag of channel 2 at address 3.
    /// </summary>
    public class SV_Encrypted_Transmission_CH2 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Encrypted_Transmission_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 3, Foundation.eSvUnits.noUnit, "Encrypted Transmission CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
