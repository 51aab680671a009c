namespace PMShell
{
    /// <summary>
    /// The behaviours the explorer item factories hand to their items.
    /// </summary>
    public interface IBehaviorStore
    {
    }
}
