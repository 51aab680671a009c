/*
 * Applies SGF group data to venue view models. It validates an update collection, attaches SGF
 * identity to container panels and reports success as a bool, builds arrays from a group model,
 * and updates existing arrays using a delete container and the chosen update options.
 */
using System.Collections.Generic;
using ControlPanels;
using Foundation.Interfaces;
using PMComponents.Interfaces;
using PMComponents.SystemGroupFormat.SGFPMModels;
using PMComponents.SystemGroupFormat.SGFUpdate;

namespace PMComponents.SystemGroupFormat
{
    public interface ISGFWrapper
    {
        void ValidateUpdateFlow(SGFUpdateCollection collection, IPMVenueViewModel venueViewModel);

        bool AttachSGFIdentity(List<ContainerPanelViewModel> viewModels, SGFPMGroupModel sgfModel);
        
        void BuildArrays(IPMVenueViewModel surface, IEnumerable<ISpeakerCollectionBaseViewModel> viewModels,
                         SGFPMGroupModel sgfModel);
        
        void UpdateArrays(IPMVenueViewModel surface, IDeleteContainer deleteContainer,
                          SGFUpdateCollection collection, ISGFUpdateOptions options);
    }
}
