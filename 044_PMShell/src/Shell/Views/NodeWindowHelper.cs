namespace Shell.Views
{
    /// <summary>
    /// Helps with the windows of a node (one shared instance; nothing in the tree calls on it
    /// yet).
    /// </summary>
    public class NodeWindowHelper : INodeWindowHelper
    {
    }
}
