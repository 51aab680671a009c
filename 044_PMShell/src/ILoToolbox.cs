namespace PMShell
{
    /// <summary>
    /// The logic-object toolbox (bound to an inert mock in Performance Manager).
    /// </summary>
    public interface ILoToolbox
    {
    }
}
