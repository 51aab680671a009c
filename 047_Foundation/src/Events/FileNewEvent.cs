namespace Foundation.Events
{
    /// <summary>
    /// Published when a new venue file is started.
    /// </summary>
    public class FileNewEvent
    {
    }
}
