namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes venue collections (racks, arrays, groups) of a container type.
    /// </summary>
    public interface INodeCollectionFactory
    {
        INodeCollection Create(DeviceContainerType type, string name, IVenueElementKey key = null, bool isRepeatingArray = false);
    }
}
