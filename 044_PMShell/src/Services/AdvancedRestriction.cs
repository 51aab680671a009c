namespace PMShell.Services
{
    /// <summary>
    /// The restriction of the advanced user level (a new one per request).
    /// </summary>
    public class AdvancedRestriction
    {
    }
}
