namespace Foundation.Events
{
    /// <summary>
    /// Published when the active workspace changes.
    /// </summary>
    public class WorkspaceChangedMessage
    {
    }
}
