using Foundation.Interfaces;

namespace Foundation
{
    /// <summary>
    /// Published when the state of the device behind an explorer item changes.
    /// </summary>
    public class ExplorerItemDeviceStateChangedMessage
    {
        public enDeviceState DeviceState { get; set; }

        public IVenueElementKey Key { get; set; }
    }
}
