namespace PMShell
{
    /// <summary>
    /// Draws the venue's logic statements off the UI thread (bound to an inert mock: Performance Manager has no logic view).
    /// </summary>
    public interface IAsynchronousLogicRenderer
    {
    }
}
