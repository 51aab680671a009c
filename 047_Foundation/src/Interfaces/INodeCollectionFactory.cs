namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes venue collections (racks, arrays, groups) of a container type.
    /// </summary>
    public interface INodeCollectionFactory
    {
        INodeCollection Create(DeviceContainerType containerType, IVenueElementKey key, string name, INodeCollection parent);
    }
}
