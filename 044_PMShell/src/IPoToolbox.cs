namespace PMShell
{
    /// <summary>
    /// The processing-object toolbox (bound to an inert mock in Performance Manager).
    /// </summary>
    public interface IPoToolbox
    {
    }
}
