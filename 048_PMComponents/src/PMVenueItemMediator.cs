/*
 * Answers queries about the items of one venue view model, set by InitializeMediator, which must
 * run before any other member because every member reads that field. Each property and method
 * queries the view model's current items again on every call and returns a new list. Bandpasses
 * are gathered in two ways: from each rack-or-speaker collection's CircuitModel, or from each
 * circuitable container's CircuitGridModel. Single lookups such as GetSpeakerBandpass and
 * GetModelWithKey are built on those lists.
 */
using Components.Interfaces;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PMComponents
{
    public class PMVenueItemMediator : IPMVenueItemMediator
    {
        private IPMVenueViewModel _pmVenueViewModel;

        public void InitializeMediator(IPMVenueViewModel pmVenueViewModel)
        {
            _pmVenueViewModel = pmVenueViewModel;
        }

        public List<ICircuitableContainerViewModel> CircuitableContainers { get { return _pmVenueViewModel.Items.OfType<ICircuitableContainerViewModel>().ToList(); } }


        public IEnumerable<IBandpass> GetAllBandpasses()
        {
            var bandpasses = new List<IBandpass>();
            // Items with no circuit model are skipped here, so they add nothing instead of
            // throwing.
            foreach (var venueItem in _pmVenueViewModel.Items.OfType<IRackOrSpeakerCollectionViewModel>().Where(
                venueItem => venueItem != null && venueItem.CircuitModel != null))
            {
                bandpasses.AddRange(venueItem.CircuitModel.GetCircuits().SelectMany(circuit => circuit.Bandpasses).ToList());
            }

            return bandpasses;
        }

        public List<IBandpass> GetSpeakerBandpasses()
        {
            return CircuitableContainers
                .SelectMany(vm => vm.CircuitGridModel.GetCircuits())
                .SelectMany(circuit => circuit.Bandpasses).ToList();
        }

        public IBandpass GetSpeakerBandpass(Guid guidid)
        {
            // Returns null when no bandpass has this id; each call walks every container's
            // circuits again.
            return GetSpeakerBandpasses().FirstOrDefault(bp => bp.GuidId == guidid);
        }

        public List<IContainerViewModel> SelectedAmps
        {
            get
            {
                // Of the selected leaf items, only rack view models are kept.
                return _pmVenueViewModel.GetSelectedLeafItems().OfType<IContainerViewModel>().Where(x => x is IPMRackViewModel).Select(x => x).ToList();
            }
        }

        public CircuitableGriddedNodeCollection GetModelWithKey(IVenueElementKey key)
        {
            // Returns null when no model has a matching key; the static Equals also copes with a
            // null key.
            return CircuitableContainers.Select(container => container.Model).OfType<CircuitableGriddedNodeCollection>().FirstOrDefault(model => Equals(model.Key, key));
        }

        public bool HasAmplifiedContainers
        {
            get
            {
                return CircuitableContainers.Any(vm => vm.CircuitGridModel.HasAssociatedBandpass);
            }
        }

        public bool AllContainersHaveLegalCircuits
        {
            get
            {
                // An empty item list gives true, because All over no elements is true.
                return _pmVenueViewModel.Items.OfType<ICircuitableContainerViewModel>().All(vm => !vm.HasIllegalCircuitingConfiguration);
            }
        }

        public void GoOnlineAutoMatchRunShow(bool receive)
        {
            _pmVenueViewModel.GoOnlineAutoMatchRunShow(receive);
        }

        public List<ICircuitableContainerViewModel> SpeakerTuningContainers
        {
            get
            {
                // Only distributed fills whose IsGeneric is true are dropped; every other
                // container is kept.
                return CircuitableContainers.Where(vm =>
                {
                    var fill = vm as DistributedFillViewModel;
                    return fill == null || !fill.IsGeneric;}).ToList();
            }
        }

        public IVenueObject Find(IVenueElementKey key)
        {
            return _pmVenueViewModel.Find(key);
        }
    }
}
