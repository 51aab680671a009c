namespace PMShell
{
    /// <summary>
    /// Routes the ribbon's sub-item actions to their handlers.
    /// </summary>
    public interface IActionRouterFactory
    {
    }
}
