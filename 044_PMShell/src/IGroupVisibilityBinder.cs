namespace PMShell
{
    /// <summary>
    /// Binds the visibility of the ribbon's groups.
    /// </summary>
    public interface IGroupVisibilityBinder
    {
    }
}
