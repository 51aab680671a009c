namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Named by the generated wireless state variables (001) as their notifier; they use no
    /// member of it.
    /// </summary>
    public static class Notifier
    {
    }
}
