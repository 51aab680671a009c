namespace PMShell
{
    /// <summary>
    /// Guards going online.
    /// </summary>
    public interface IGoOnlineGatekeeper
    {
    }
}
