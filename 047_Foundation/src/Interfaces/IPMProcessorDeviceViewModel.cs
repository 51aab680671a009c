namespace Foundation.Interfaces
{
    /// <summary>
    /// The venue tile of a processor device, shown with the shared device view.
    /// </summary>
    public interface IPMProcessorDeviceViewModel : IDeviceViewModel
    {
    }
}
