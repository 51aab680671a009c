namespace Foundation.Interfaces
{
    /// <summary>
    /// Receives the mode-change messages of type T.
    /// </summary>
    public interface IHandleModeChanged<T> where T : IModeChangedMessage
    {
        void Handle(T message);
    }
}
