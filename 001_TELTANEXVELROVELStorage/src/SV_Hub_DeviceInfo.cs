/*
 * Declares the hub's device information text as an SVClassDeviceName state variable. The
 * constructor fixes the number 0, no unit, the name DeviceInfo and access 0, and takes only the
 * parent from the caller.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Device information text of the hub at address 0.
    /// </summary>
    public class SV_Hub_DeviceInfo : SVClassDeviceName
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Hub_DeviceInfo(VALRIBEX.Storage.Object parent)
            : base(parent, 0, Foundation.eSvUnits.noUnit, "DeviceInfo", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}
