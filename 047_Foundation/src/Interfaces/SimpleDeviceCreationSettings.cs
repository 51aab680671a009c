namespace Foundation.Interfaces
{
    /// <summary>
    /// Creation settings that only name the new device.
    /// </summary>
    public class SimpleDeviceCreationSettings : IDeviceCreationSettings
    {
        public string Name { get; set; }
    }
}
