/*
 * Defines the DeviceStatus value on SVClassStatusControl with number 10 and no unit. It keeps
 * ExplorerExcludeHelper false but, unlike most classes here, fills Info with a descriptive
 * sentence.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_DeviceStatus : SVClassStatusControl
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_DeviceStatus(VALRIBEX.Storage.Object parent)
            : base(parent, 10, Foundation.eSvUnits.noUnit, "DeviceStatus", 0)
        {
            ExplorerExcludeHelper = false;

            Info = "status of LED Ring of Jog Wheel of DSR 700 ";
        }
    }
}
