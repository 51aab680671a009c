namespace Foundation
{
    /// <summary>
    /// Handles a change of the user session, passing the message that told of it.
    /// </summary>
    public delegate void SessionChangedEventHandler(ISessionChangedMessage message);
}
