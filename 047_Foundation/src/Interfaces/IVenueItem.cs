using System.Windows;

namespace Foundation.Interfaces
{
    /// <summary>
    /// An item stored in the venue model: a device or a collection of devices.
    /// </summary>
    public interface IVenueItem
    {
        DeviceContainerType ContainerType { get; }

        IVenueElementKey Key { get; }

        Point LocationHint { get; set; }

        string Name { get; }

        INodeCollection Parent { get; }

        IVenueElementKey Path { get; }
    }
}
