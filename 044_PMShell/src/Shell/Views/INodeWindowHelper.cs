namespace Shell.Views
{
    /// <summary>
    /// Helps with the windows of a node.
    /// </summary>
    public interface INodeWindowHelper
    {
    }
}
