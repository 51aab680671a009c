/*
 * Groups a venue device, a path string and venue data into one value-type record with public,
 * mutable fields.
 */
namespace PMShell
{
    using Foundation;
    using Foundation.Interfaces;

    public struct DeviceConflictData
    {
        public DeviceConflictData(IVenueDevice d, string p, VenueData vData)
        {
            Device = d;
            Path = p;
            VenueData = vData;
        }

        public IVenueDevice Device;
        public string Path;
        public VenueData VenueData;
    };
}
