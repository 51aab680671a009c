using Utilities;

namespace Foundation.Interfaces
{
    /// <summary>
    /// An object holding state variables: the node it belongs to and its HiQnet address.
    /// </summary>
    public interface ISVObject
    {
        INode INode { get; }

        IQNetAddress IQAddress { get; }
    }
}
