namespace PMShell
{
    /// <summary>
    /// Selects and highlights rooms (Performance Manager has no rooms; the combinable-group
    /// factory keeps it but calls nothing on it).
    /// </summary>
    public interface IRoomSelectionAndHighlightingService
    {
    }
}
