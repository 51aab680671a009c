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

        /// <summary>A new room collection of the given kind.</summary>
        INodeCollection Create(RoomTypes type, IVenueElementKey key);

        /// <summary>Puts a device into the container with that key, at the position in it.</summary>
        void InsertDevice(IVenueDevice device, IVenueElementKey containerKey, System.Drawing.Point position);

        /// <summary>Reads the venue model entry of a venue file.</summary>
        void FromXml(System.Xml.XmlReader reader);

        /// <summary>Writes the given items as a venue model entry.</summary>
        void ExportToXml(System.Collections.Generic.IList<ISimpleVenueItem> models, System.Xml.XmlWriter writer);
    }
}
