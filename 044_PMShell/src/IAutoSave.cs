namespace PMShell
{
    /// <summary>
    /// Saves the open venue on a timer (bound to an inert mock in Performance Manager).
    /// </summary>
    public interface IAutoSave
    {
    }
}
