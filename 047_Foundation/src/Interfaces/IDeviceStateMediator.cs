namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the service that keeps device states and their displays in step.
    /// </summary>
    public interface IDeviceStateMediator
    {
    }
}
