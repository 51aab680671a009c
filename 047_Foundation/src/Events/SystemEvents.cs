namespace Foundation.Events
{
    /// <summary>
    /// Asks the shell for a system-level action (cursor, lock-out, closing tabs).
    /// </summary>
    public class SystemEvents
    {
        public SystemEvents(SystemAction action)
        {
            Action = action;
        }

        public SystemAction Action { get; private set; }
    }
}
