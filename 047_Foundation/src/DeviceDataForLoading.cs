using Foundation.Interfaces;

namespace Foundation
{
    /// <summary>
    /// One device read from a venue file for simulation: the device, the id of the group it sits
    /// in, and its venue data (container placement).
    /// </summary>
    public class DeviceDataForLoading
    {
        public DeviceDataForLoading(IVenueDevice device, string groupId, VenueData venueData)
        {
            Device = device;
            GroupId = groupId;
            VenueData = venueData;
        }

        public IVenueDevice Device { get; private set; }

        public string GroupId { get; private set; }

        public VenueData VenueData { get; private set; }
    }
}
