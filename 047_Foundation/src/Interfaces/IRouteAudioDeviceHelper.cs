namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the helper that routes audio between devices.
    /// </summary>
    public interface IRouteAudioDeviceHelper : IHaveDefaultState
    {
    }
}
