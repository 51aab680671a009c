namespace Foundation.Interfaces
{
    /// <summary>
    /// The direction of a mode transition.
    /// </summary>
    public enum ModeTransitionType
    {
        Enter,
        Next,
        Previous
    }
}
