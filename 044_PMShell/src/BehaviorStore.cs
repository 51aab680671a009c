namespace PMShell
{
    /// <summary>
    /// The behaviours the explorer item factories hand to their items (one shared instance; the
    /// factories keep it but call nothing on it yet).
    /// </summary>
    public class BehaviorStore : IBehaviorStore
    {
    }
}
