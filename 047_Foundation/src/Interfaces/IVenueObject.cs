using System;
using System.Windows;

namespace Foundation.Interfaces
{
    /// <summary>
    /// An object drawn on the venue surface (a device or a collection view model).
    /// </summary>
    public interface IVenueObject : IDisposable, IHaveKey<IVenueElementKey>, ISurfaceObject
    {
        DeviceContainerType ContainerType { get; }

        IVenueDisplayOptions DisplayOptions { get; }

        bool IsSelected { get; set; }

        Point Location { get; }

        IVenueItem Model { get; }

        string Name { get; }
    }
}
