using Foundation;

namespace AccessControl
{
    /// <summary>
    /// Published on the event aggregator whenever the current user or one of the session's users changes.
    /// </summary>
    public class SessionChangedMessage : ISessionChangedMessage
    {
    }
}
