/*
 * Explorer item contract exposing a class name and clearing its container's nodes.
 */
namespace Foundation.Interfaces
{
    public interface IPMDiscoveredRackExplorerItem
    {
        string ClassName { get; }
        void RemoveAllNodesFromContainer();
    }
}
