/*
 * Defines the "Encrypted Transmittion CH1" value as an SVClassOnOff without a unit, built from its
 * parent with the number 3, leaving ExplorerExcludeHelper false and Info a single space.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Encrypted_Transmittion_CH1 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Encrypted_Transmittion_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 3, Foundation.eSvUnits.noUnit, "Encrypted Transmittion CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
