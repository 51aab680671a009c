namespace Foundation.Interfaces
{
    /// <summary>
    /// Finds the view model of a venue device and opens its device window.
    /// </summary>
    public interface IDeviceWindowHelper
    {
        object GetDevice(IVenueDevice device);

        void ShowDeviceView(IVenueDevice device);
    }
}
