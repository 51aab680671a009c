using System.Collections.Generic;
using System.Drawing;

namespace Venue
{
    /// <summary>
    /// One row of PMDeviceStateTable: the conditions (null matches anything) and the status they
    /// produce.
    /// </summary>
    public class DeviceStateMediatorRow
    {
        public bool? IsOfflineMode { get; set; }
        public bool? IsMatchedDevicesMode { get; set; }
        public bool? IsSyncDevicesMode { get; set; }
        public bool? IsConflict { get; set; }
        public bool? IsOnNetwork { get; set; }
        public bool? IsMatched { get; set; }
        public bool? IsSynchronized { get; set; }
        public bool? WasOnNetwork { get; set; }
        public bool? WasSynchronized { get; set; }

        /// <summary>
        /// All must hold for the row to match.
        /// </summary>
        public List<NodeCheckDelegate> NodeCheck { get; set; }

        public DeviceStateType DeviceState { get; set; }
        public string DeviceStateText { get; set; }
        public DeviceStateLEDType DeviceStateLED { get; set; }
        public DeviceStateEnabledType DeviceStateEnabled { get; set; }
        public Color DeviceStateColor { get; set; }
    }
}
