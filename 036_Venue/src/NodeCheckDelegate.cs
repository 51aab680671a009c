using Foundation.Interfaces;

namespace Venue
{
    /// <summary>
    /// An extra test a PMDeviceStateTable row makes on the storage node.
    /// </summary>
    public delegate bool NodeCheckDelegate(INode node);
}
