namespace PMShell.Controls
{
    /// <summary>
    /// A selected item that handles the tools ribbon's commands itself.
    /// </summary>
    public interface IPMCommandHandler
    {
    }
}
