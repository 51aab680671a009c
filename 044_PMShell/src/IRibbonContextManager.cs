namespace PMShell
{
    /// <summary>
    /// Shows the ribbon's contextual tabs.
    /// </summary>
    public interface IRibbonContextManager
    {
    }
}
