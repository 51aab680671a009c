namespace Foundation.Events
{
    /// <summary>
    /// A system-level event (such as closing) passed to the shell.
    /// </summary>
    public class SystemEvents
    {
        public SystemEvents(object eventType)
        {
            EventType = eventType;
        }

        public object EventType { get; private set; }
    }
}
