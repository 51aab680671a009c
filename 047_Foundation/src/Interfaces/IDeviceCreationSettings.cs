namespace Foundation.Interfaces
{
    /// <summary>
    /// Settings used while devices are created from the toolbox.
    /// </summary>
    public interface IDeviceCreationSettings
    {
        string Name { get; }
    }
}
