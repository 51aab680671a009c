namespace PMShell
{
    /// <summary>
    /// The report of a compiled venue (a screen of the shell; bound to an inert mock in Performance Manager).
    /// </summary>
    public interface ICompilerReport
    {
    }
}
