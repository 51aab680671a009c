/*
 * Read-only flag reporting whether a device locate is currently running.
 */
namespace Foundation.Interfaces
{
    public interface IPMHaveDeviceLocate
    {
        bool IsLocating { get; }
    }
}
