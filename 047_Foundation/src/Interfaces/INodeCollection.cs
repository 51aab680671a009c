using System.Collections;
using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A venue collection (rack, array, group) holding devices and further collections.
    /// </summary>
    public interface INodeCollection : IVenueItem, IEnumerable
    {
        IEnumerable<IVenueDevice> AllVenueDevices { get; }

        string DisplayName { get; }

        new string Name { get; set; }

        /// <summary>The collection's items, nested collections' items first, each before its collection.</summary>
        List<IVenueItem> GetChildrenInDeletionOrder();

        IVenueItem GetByElementKey(IVenueElementKey key);

        /// <summary>Reads the collection from its venue-file element.</summary>
        void FromXml(System.Xml.Linq.XElement element);

        /// <summary>Tells the collection's watchers that the property changed.</summary>
        void NotifyOfPropertyChange(string propertyName);
    }
}
