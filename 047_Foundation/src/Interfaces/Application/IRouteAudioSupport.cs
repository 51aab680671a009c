namespace Foundation.Interfaces.Application
{
    /// <summary>
    /// Marks an item that takes part in audio routing.
    /// </summary>
    public interface IRouteAudioSupport
    {
    }
}
