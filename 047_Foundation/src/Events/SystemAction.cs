namespace Foundation.Events
{
    /// <summary>
    /// The system-level actions the shell carries out on request.
    /// </summary>
    public enum SystemAction
    {
        ChangeToWaitCursor,
        ChangeToArrowCursor,
        Lockout,
        TabsClose
    }
}
