using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The venue container a discovered device says it sits in (its VenueData): what the explorer
    /// needs to show that container.
    /// </summary>
    public interface IVenueData
    {
        Guid ContainerGuid { get; }

        string ContainerName { get; }

        DeviceContainerType ContainerType { get; }
    }
}
