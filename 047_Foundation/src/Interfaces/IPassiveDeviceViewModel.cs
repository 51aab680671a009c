namespace Foundation.Interfaces
{
    /// <summary>
    /// The tile of a passive device (a speaker without its own network connection): its image
    /// turns with the array it sits in.
    /// </summary>
    public interface IPassiveDeviceViewModel : IDeviceViewModel
    {
        new bool HasRotatedImage { get; set; }

        void NotifyOfPropertyChange(string propertyName);
    }
}
