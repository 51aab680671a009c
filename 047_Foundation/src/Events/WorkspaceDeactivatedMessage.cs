namespace Foundation.Events
{
    /// <summary>
    /// Published when a workspace is deactivated.
    /// </summary>
    public class WorkspaceDeactivatedMessage
    {
    }
}
