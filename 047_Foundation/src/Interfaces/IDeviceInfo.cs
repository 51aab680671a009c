namespace Foundation.Interfaces
{
    /// <summary>
    /// Brand, model and rack size of a (possibly user-created, generic) device.
    /// </summary>
    public interface IDeviceInfo
    {
        string Brand { get; }

        IGenericSpeaker GenericSpeaker { get; }

        string Model { get; }

        int RackHeightUnits { get; }

        DeviceContainerType ContainerType { get; }

        /// <summary>The only speaker container the product may go in (None: any).</summary>
        SpeakerContainers PMSpeakerContainerConstraint { get; }

        bool IsGenericSpeakerConflict(IDeviceInfo info);
    }
}
