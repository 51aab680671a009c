/*
 * Contract that resolves a venue element key to a device view model.
 */
namespace Foundation.Interfaces
{
    public interface IFindDevice
    {
        IDeviceViewModel FindDevice(IVenueElementKey key);
    }
}
