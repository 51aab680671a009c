namespace Foundation.Interfaces
{
    /// <summary>
    /// The venue's data: its devices and collections.
    /// </summary>
    public interface IVenueModel
    {
        int MatchedDeviceCount { get; }

        void Add(IVenueItem item);

        IVenueItem Find(IVenueElementKey key);

        void Remove(IVenueItem item);

        /// <summary>Removes the item with that key, from whichever collection holds it.</summary>
        void Remove(IVenueElementKey key);

        /// <summary>A new room collection of the given kind.</summary>
        INodeCollection Create(RoomTypes type, IVenueElementKey key);

        /// <summary>Puts a device into the container with that key, at the position in it.</summary>
        void InsertDevice(IVenueDevice device, IVenueElementKey containerKey, System.Drawing.Point position = default(System.Drawing.Point));

        /// <summary>Puts a device into the container with that key, at its place on the surface.</summary>
        void InsertDevice(IVenueDevice device, IVenueElementKey containerKey, System.Windows.Point location);

        /// <summary>
        /// Creates a device of the product (or takes it from parallelCreateDevices when it was
        /// created beforehand) and puts it into the container with that key.
        /// </summary>
        IVenueDevice CreateAndInsertDevice(IProductInfo productInfo, IVenueElementKey containerKey, System.Drawing.Point position = default(System.Drawing.Point), ushort address = 0,
            ushort startNodeAddress = 0, string name = null, IDeviceCreationSettings creationSettings = null, ParallelCreateDevices parallelCreateDevices = null);

        /// <summary>Creates a device of the product with that name and network address.</summary>
        IVenueDevice CreateProduct(string name, ushort address, string productName);

        /// <summary>Creates a collection of that type and adds it to the container with that key.</summary>
        INodeCollection CreateAndAdd(DeviceContainerType containerType, IVenueElementKey key = null, IVenueElementKey containerKey = null, string name = null, bool repeated = false);

        /// <summary>Moves the item with that key into the container with that key, at the position in it.</summary>
        void MoveToContainer(IVenueElementKey itemKey, IVenueElementKey containerKey, System.Drawing.Point position, bool isChild = false);

        /// <summary>Gives the item with oldKey the key newKey; false when it was not found or newKey is taken.</summary>
        bool ChangeElementKey(IVenueElementKey oldKey, IVenueElementKey newKey);

        /// <summary>count free network addresses for devices of the product.</summary>
        System.Collections.Generic.List<ushort> GetNewNodeAddresses(string productName, int count);

        /// <summary>Reads the venue model entry of a venue file.</summary>
        void FromXml(System.Xml.XmlReader reader);

        /// <summary>Writes the given items as a venue model entry.</summary>
        void ExportToXml(System.Collections.Generic.IList<ISimpleVenueItem> models, System.Xml.XmlWriter writer);
    }
}
