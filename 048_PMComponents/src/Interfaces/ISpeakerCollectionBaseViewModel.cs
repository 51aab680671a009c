/*
 * Bundles the contracts a speaker collection view model shares: circuitable container,
 * rack-or-speaker collection, rack regions, LAC speaker, mode-change handling and Caliburn.Micro
 * handling of collection-name changes, plus a generic flag. IPMSpeakerRATArrayViewModel derives
 * from it.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace PMComponents.Interfaces
{
    public interface ISpeakerCollectionBaseViewModel : ICircuitableContainerViewModel
                                                        , IRackOrSpeakerCollectionViewModel
                                                        , IHaveRackRegions
                                                        , ILACSpeaker
                                                        , IHandleModeChanged<IModeChangedMessage>
                                                        , IHandle<CollectionNameChangedEvent>
    {
        bool IsGeneric { get; }
    }
}
