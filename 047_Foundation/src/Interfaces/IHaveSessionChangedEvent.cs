namespace Foundation.Interfaces
{
    /// <summary>
    /// Passes user session changes on to its subscribers.
    /// </summary>
    public interface IHaveSessionChangedEvent
    {
        event SessionChangedEventHandler SessionChanged;
    }
}
