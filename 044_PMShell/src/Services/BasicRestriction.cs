namespace PMShell.Services
{
    /// <summary>
    /// The restriction of the basic user level (a new one per request).
    /// </summary>
    public class BasicRestriction
    {
    }
}
