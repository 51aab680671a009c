namespace PMShell
{
    /// <summary>
    /// Makes processing objects (bound to an inert mock in Performance Manager).
    /// </summary>
    public interface IProcessingObjectFactory
    {
    }
}
