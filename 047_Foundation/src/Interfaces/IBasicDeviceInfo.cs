namespace Foundation.Interfaces
{
    /// <summary>
    /// The model of a device and the rack units it takes.
    /// </summary>
    public interface IBasicDeviceInfo
    {
        string Model { get; }

        int RackHeightUnits { get; }
    }
}
