namespace Foundation
{
    /// <summary>
    /// The application's top-level modes.
    /// </summary>
    public enum MainWorkflow
    {
        Default,
        Idle,
        Offline,
        Presentation
    }
}
