namespace PMShell
{
    /// <summary>
    /// The key of a RALRAREX preset group or column in the explorer.
    /// </summary>
    public interface IRalrarexPresetKey
    {
    }
}
