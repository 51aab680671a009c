using Foundation.Interfaces;
using System.Collections.Generic;

namespace PMComponents.Interfaces
{
    /// <summary>
    /// This contract defines a mechanisim to persist the collection containing each contained
    /// VenueObject View/ViewModel.
    /// </summary>
    public interface IViewModelCollection
    {
        /// <summary>
        /// path identifies where in the collection the element was added or removed.
        /// </summary>
        void ElementAdded(string path, IViewModel elementModel);
        void ElementRemoved(string path, IViewModel elementModel);
        void ElementNameChanged(IViewModel model);
        /// <summary>
        /// oldAddress holds the element's previous address, so the entry stored under it can be
        /// found.
        /// </summary>
        void ElementIdChanged(IViewModel model, ushort oldAddress);
        void ElementStateChanged(IViewModel model);
        void ModelDataChanged(string path);
        /// <summary>
        /// Applies the changes reported through the notification members above.
        /// </summary>
        void Update();

        /// <summary>
        ///     Get all the devices
        /// </summary>
        List<IVenueObject> ContainedDeviceVMs { get; }
    }
}
