namespace Foundation
{
    /// <summary>
    /// Published when the application preferences change.
    /// </summary>
    public class ApplicationPreferencesEvent
    {
    }
}
