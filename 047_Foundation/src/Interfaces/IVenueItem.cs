using System.Windows;

namespace Foundation.Interfaces
{
    /// <summary>
    /// An item stored in the venue model: a device or a collection of devices.
    /// </summary>
    public interface IVenueItem : IHaveKey<IVenueElementKey>, INameable
    {
        DeviceContainerType ContainerType { get; }

        Point LocationHint { get; set; }

        INodeCollection Parent { get; }

        IVenueElementKey Path { get; }
    }
}
