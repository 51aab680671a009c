namespace Foundation.Interfaces
{
    /// <summary>
    /// Finds the shell's docked panes; started and stopped with the application's other
    /// dependencies.
    /// </summary>
    public interface IPaneFinder : IDependency
    {
    }
}
