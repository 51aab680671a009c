/*
 * Defines the DeviceErrors value on SVClassStatusControl with number 9 and no unit. Unlike most
 * classes here, it sets ExplorerExcludeHelper to true and gives Info a descriptive text instead of
 * a single space.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// This class represents the error numbers of this device
    /// </summary>
    public class SV_DeviceErrors : SVClassStatusControl
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_DeviceErrors(VALRIBEX.Storage.Object parent)
            : base(parent, 9, Foundation.eSvUnits.noUnit, "DeviceErrors", 0)
        {
            ExplorerExcludeHelper = true;

            Info = "shows errors of device: e.g. RF PCB not detected, profile not loaded, system error... ";
        }
    }
}
