using System.Windows;

namespace Foundation.Interfaces
{
    /// <summary>
    /// An item stored in the venue model: a device or a collection of devices.
    /// </summary>
    public interface IVenueItem : IHaveKey<IVenueElementKey>, INameable, IHaveContainerType
    {
        Point LocationHint { get; set; }

        INodeCollection Parent { get; }

        IVenueElementKey Path { get; }

        /// <summary>The item's drawn size on the venue.</summary>
        double ItemWidth { get; }

        double ItemHeight { get; }
    }
}
