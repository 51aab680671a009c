/*
 * Defines the "Encryption Transmittion CH1" value as an SVClassOnOff without a unit, with the
 * number 3. Its VersionOfGeneration string differs from the one most classes here return.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Encryption_Transmittion_CH1 : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "09 10 06-10:07"; } }

        public SV_Encryption_Transmittion_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 3, Foundation.eSvUnits.noUnit, "Encryption Transmittion CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
