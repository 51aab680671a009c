namespace PMShell
{
    /// <summary>
    /// Helps with room partitions (bound to an inert mock: Performance Manager has no rooms).
    /// </summary>
    public interface IPartitionHelper
    {
    }
}
