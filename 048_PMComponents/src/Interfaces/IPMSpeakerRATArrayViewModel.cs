using System;

using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Storage.Interfaces;

namespace PMComponents.Interfaces
{
    /// <summary>
    /// Object's that implement this contract must conform to all the following sub contracts
    /// </summary>
    public interface IPMSpeakerRATArrayViewModel : ISpeakerCollectionBaseViewModel
                                                , ICircuitableContainerViewModel
                                                , IRackOrSpeakerCollectionViewModel
                                                , IHaveRackRegions
                                                , ILACSpeaker
                                                , IHandleModeChanged<IModeChangedMessage>
                                                , IHandle<CollectionNameChangedEvent>
                                                , ICanChangeOrientation
                                                , ISGFViewModel
                                                , IHandleSGFSelection
                                                , IHaveSGFIdentity
                                                , System.IDisposable
    {
        /// <summary>
        /// Command to call to request the item to open its settings window
        /// </summary>
        Utilities.RelayCommand OpenRATSettings { get; }

        /// <summary>
        /// Called when the Item's <see cref="IDistributedSubwooferArrayOptions.Orientation"/> is updated
        /// </summary>
        /// <param name="value">The new <see cref="Foundation.DistributedSubwooferOrientation"/> value</param>
        void SetDistributedSubwooferOrientation(DistributedSubwooferOrientation value);
        
        /// <summary>
        /// Method to Update the <see cref="IConnectionPoint.HouseOrientation"/> of circuits that belong to this 
        /// items containing collection
        /// </summary>
        /// <param name="orientation">The current view's orientation</param>
        /// <param name="refreshCircuiting">If true, triggers the <see cref="IVenueItem"/> model to rebuild the 
        /// circuiting UI. To avoid unnecessary rebuilds, this should typically only be true when drag-drop 
        /// operations complete for vertical alignment changes</param>
        void SetUpdateHouseOrientation(HouseOrientation orientation, bool refreshCircuiting);
        
        /// <summary>
        /// Method to update the <see cref="Name"/> property of the item
        /// </summary>
        /// <param name="value">The new value for <see cref="Name"/></param>
        /// <param name="newAddition">Whether the item is being added for the first time and no array yet exist</param>
        void UpdateArrayName(string value, bool newAddition);
    }
}
