namespace PMShell
{
    /// <summary>
    /// Shows the ribbon's contextual tabs (one shared instance; nothing in the tree calls on it
    /// yet).
    /// </summary>
    public class RibbonContextManager : IRibbonContextManager
    {
    }
}
