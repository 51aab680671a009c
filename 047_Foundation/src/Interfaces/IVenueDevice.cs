namespace Foundation.Interfaces
{
    /// <summary>
    /// A single device placed in the venue.
    /// </summary>
    public interface IVenueDevice : IVenueItem
    {
        string ClassName { get; }

        IProductInfo ProductInfo { get; }

        /// <summary>The image the device's tile shows.</summary>
        System.Drawing.Image ItemImage { get; }

        void ToXml(System.Xml.XmlTextWriter w);

        /// <summary>The key path of the collection the device sits in (empty when it has none).</summary>
        string ParentPath { get; }
    }
}
