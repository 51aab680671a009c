namespace Foundation.Interfaces
{
    /// <summary>
    /// The application service that passes on object notifications; started and cleaned up with
    /// the other dependencies.
    /// </summary>
    public interface IObjectNotificationProvider : IDependency
    {
    }
}
