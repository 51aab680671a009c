/*
 * Declares the operations a venue view model delegates: circuitable and speaker-tuning containers,
 * bandpass lookups, selected amplifiers, checks for amplified containers and legal circuits,
 * online auto-match, and lookups by venue element key. The venue view model is handed over through
 * InitializeMediator rather than a constructor argument.
 */
using System.Collections.Generic;

using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using Storage.Interfaces;

namespace PMComponents.Interfaces
{
    /// <summary>
    /// Defines the contract that defines and encapsulates all functionality of the <see cref="IPMVenueViewModel"/>
    /// </summary>
    public interface IPMVenueItemMediator
    {
        void InitializeMediator(IPMVenueViewModel pmVenueViewModel);
        
        List<ICircuitableContainerViewModel> CircuitableContainers { get; }

        IEnumerable<IBandpass> GetAllBandpasses();
     
        List<IBandpass> GetSpeakerBandpasses();

        /// <summary>
        /// Looks up a single speaker bandpass by its Guid.
        /// </summary>
        IBandpass GetSpeakerBandpass(System.Guid guidid);

        List<IContainerViewModel> SelectedAmps { get; }

        bool HasAmplifiedContainers { get; }

        bool AllContainersHaveLegalCircuits { get; }
        
        void GoOnlineAutoMatchRunShow(bool receive);

        List<ICircuitableContainerViewModel> SpeakerTuningContainers { get; }

        CircuitableGriddedNodeCollection GetModelWithKey(IVenueElementKey key);

        IVenueObject Find(IVenueElementKey key);
    }
}
