namespace PMShell
{
    /// <summary>
    /// Links the work modes to the panels and explorer filters shown in them.
    /// </summary>
    public interface IModeTransitionManager
    {
    }
}
