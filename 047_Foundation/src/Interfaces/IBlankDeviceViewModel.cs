namespace Foundation.Interfaces
{
    /// <summary>
    /// The tile of an empty place in a container; ribbons and navigation skip it when collecting
    /// selected devices.
    /// </summary>
    public interface IBlankDeviceViewModel : IDeviceViewModel
    {
    }
}
