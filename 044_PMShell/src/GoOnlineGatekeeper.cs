namespace PMShell
{
    /// <summary>
    /// Guards going online (one shared instance; nothing in the tree calls on it yet).
    /// </summary>
    public class GoOnlineGatekeeper : IGoOnlineGatekeeper
    {
    }
}
