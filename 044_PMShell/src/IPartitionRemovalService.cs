namespace PMShell
{
    /// <summary>
    /// Removes room partitions (bound to an inert mock: Performance Manager has no rooms).
    /// </summary>
    public interface IPartitionRemovalService
    {
    }
}
