using Foundation.Interfaces;

namespace Foundation
{
    /// <summary>The application's object notification service (one per program).</summary>
    public class ObjectNotificationProvider : IObjectNotificationProvider
    {
    }
}
