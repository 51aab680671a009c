/*
 * Declares one read-only boolean, CanMute, for implementing view models.
 */
namespace Foundation.Interfaces
{
    public interface IGoOnlineAlertViewModel
    {
        bool CanMute { get; }
    }
}
