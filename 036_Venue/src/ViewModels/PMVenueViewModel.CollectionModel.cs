using System.Windows;
using Foundation;
using Foundation.Interfaces;

namespace Venue.ViewModels
{
    public partial class PMVenueViewModel
    {
        /// <summary>
        /// The collection for a purpose (048 AssociateAmpsUtility.cs:511); the only purpose there
        /// is, a custom collection, is made as the five-argument form makes one.
        /// </summary>
        public INodeCollection CollectionModel(NodeCollectionPurpose purpose, IVenueElementKey containerKey, DeviceContainerType containerType, IVenueElementKey key, string startname, Point dropPoint)
        {
            return CollectionModel(containerKey, containerType, key, startname, dropPoint);
        }
    }
}
