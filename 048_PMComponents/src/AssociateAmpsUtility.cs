/*
 * Amplifies selected speaker containers by creating racks of amplifier devices and wiring the
 * containers' unassociated bandpasses to rack channels. AssociateContainers is the entry point. It
 * may first show an address dialog, then switches to amp mode and publishes a Started event. It
 * expands the containers with their aliases, sorts them into amplification order, and associates
 * each one in turn. Finally it publishes a Completed event listing the affected devices. Racks
 * built for each container are recorded in a dictionary so later racks stack below earlier ones.
 * Node-removal events prune that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Caliburn.Micro;

using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using HousesOfTalvitra.VALRIBEX.AuxDLL;

using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;

using Storage.Interfaces;
using Storage.Models;
using Storage.RackBuilder;

using PMComponents.Interfaces;

using Utilities;

using AmplificationState = Foundation.Events.AmplificationState;

namespace PMComponents
{
    /// <summary>
    /// Holds the addressing state and the per-container rack registry across calls, so each call
    /// adds to the results of earlier ones. The NodeCollectionKeyRemoved subscription made in the
    /// constructor stays live until Dispose is called.
    /// </summary>
    public class AssociateAmpsUtility : IAssociateAmpsUtility, IDisposable
    {
        #region Data Members

        private readonly IActiveDocumentTracker _activeDocumentTracker;
        private readonly IEventAggregator _events;
        private readonly IStateMachine _stateMachine;
        private readonly IPMSupportOptions _prefsContainer;
        private readonly IWindowGovernor _windowGoverner;
        private readonly IAddressRacksViewModel _rackAddressViewModel;
        /// <summary>
        /// Not readonly because ShowAddressRackDialog replaces it with the dialog's result.
        /// ReaddressDevicesContainedInRacks then advances its per-orientation start addresses after
        /// each container.
        /// </summary>
        private IPMRackAddressInformation _rackAddressInformation;
        private readonly IPMNodeCollectionFactory _collectionFactory;

        private INodeEvents _nodeEvents;

        /// <summary>
        /// Maps a container model to the racks created for it. The list length is the stacking
        /// index used when the next new rack is positioned. Entries are pruned when the container
        /// or one of its racks is removed, so the index counts only racks that still exist.
        /// </summary>
        private readonly Dictionary<INodeCollection, List<PMRackModel>> _newRacksCreatedDict = new Dictionary<INodeCollection, List<PMRackModel>>();

        #endregion Data Members

        public AssociateAmpsUtility(IActiveDocumentTracker activeDocumentTracker, IStateMachine stateMachine, IPMSupportOptions prefsContainer, IWindowGovernor windowGoverner,
                                    IAddressRacksViewModel rackAddressViewModel, IPMRackAddressInformation rackAddressInfo, IEventAggregator events,
                                    IPMNodeCollectionFactory collectionFactory, INodeEvents nodeEvents)
        {
            // Rejects any missing dependency before the event subscription below, so a failed
            // construction leaves no handler attached.
            GuardClause.Confirm(nameof(AssociateAmpsUtility), activeDocumentTracker, stateMachine, prefsContainer, windowGoverner, rackAddressViewModel, rackAddressInfo, events, collectionFactory, nodeEvents);

            _activeDocumentTracker = activeDocumentTracker;
            _stateMachine = stateMachine;
            _prefsContainer = prefsContainer;
            _windowGoverner = windowGoverner;

            _rackAddressViewModel = rackAddressViewModel;
            _rackAddressInformation = rackAddressInfo;

            _events = events;
            _collectionFactory = collectionFactory;
            _nodeEvents = nodeEvents;

            // This handler keeps _newRacksCreatedDict in step with deletions. Dispose must detach
            // it, or the event source keeps this instance alive.
            _nodeEvents.NodeCollectionKeyRemoved += _nodeEvents_NodeCollectionKeyRemoved;
        }

        #region IDisposable

        public void Dispose()
        {
            if (_nodeEvents != null)
            {
                _nodeEvents.NodeCollectionKeyRemoved -= _nodeEvents_NodeCollectionKeyRemoved;
            }
        }

        #endregion IDisposable



        #region IAssociateAmpsUtilityMethods

        public void AssociateSelectedContainers()
        {
            // GetSelectedCiruitContainers yields only the selected leaf items that are circuitable
            // containers; null entries are filtered out here.
            List<ICircuitableContainerViewModel> containers =
            GetSelectedCiruitContainers()
                .Where(viewModel => viewModel != null)
                .ToList();

            AssociateContainers(containers);
        }

        public void AssociateContainers(List<ICircuitableContainerViewModel> containers)
        {
            // The dialog is shown only when the preference is set. A cancel in the dialog aborts
            // the whole operation before the mode changes or any event is published.
            if (_prefsContainer.Prefs is IPMPreferences p && p.SpecifyHiQnetAddOnAutoAmp)
                if (!ShowAddressRackDialog(containers))
                    return;

            _stateMachine.ChangeMode(PMDeviceMode.AmpMode);
            _events.Publish(new PMAmplifyEvent { State = AmplificationState.Started });

            // The returned list includes the aliases added during sorting, so the device scan
            // below also covers racks that aliases were wired to.
            List<ICircuitableContainerViewModel> associatedContainers = AssociateContainersAndAliases(containers);

            // Each rack device that ends up behind a bandpass is listed once, with the value
            // false. For example, eight bandpasses spread over two amplifiers give two entries.
            // Containers already associated before this call are included too, because every
            // bandpass is scanned, not only new ones.
            Dictionary<IVenueElementKey, bool> amplifiedDevices = new Dictionary<IVenueElementKey, bool>();
            foreach (IBandpass bp in associatedContainers.SelectMany(c => c.CircuitGridModel.AllBandpasses))
            {
                if (bp.AssociatedBandpass is RackBandpass rbp)
                {
                    if (!amplifiedDevices.ContainsKey(rbp.DeviceKey))
                        amplifiedDevices.Add(rbp.DeviceKey, false);
                }
            }
            _events.Publish(new PMAmplifyEvent { State = AmplificationState.Completed, DoZoom = true, DeviceStatus = amplifiedDevices });

            // Clearing the selection and zooming run only when the active document is a venue view
            // model, and zooming also needs zoom support.
            IPMVenueViewModel viewModel = _activeDocumentTracker.ActiveDocument as IPMVenueViewModel;
            viewModel?.UnselectAllBandpasses(true);
            (viewModel as IZoomSupport)?.ZoomToFit();
        }
        #endregion IAssociateAmpsUtilityMethods

        /// <summary>
        /// Handles two kinds of removed key. If the key belongs to a tracked container, that
        /// container's entry is dropped. Otherwise the rack lists are searched for a rack with that
        /// key. The rack is removed from every list that holds it, and any list left empty loses
        /// its container entry as well.
        /// </summary>
        private void _nodeEvents_NodeCollectionKeyRemoved(IVenueElementKey key)
        {
            if (key != null && _newRacksCreatedDict != null && _newRacksCreatedDict.Count > 0)
            {
                INodeCollection col = _newRacksCreatedDict.Keys.FirstOrDefault(d => d.Key.Equals(key));
                if (col != null)
                {
                    _newRacksCreatedDict.Remove(col);
                }
                else
                {
                    // The matches are collected first and removed afterwards, because removing
                    // entries from the dictionary while enumerating it would throw.
                    PMRackModel rackModel = null;
                    List<INodeCollection> listRemove = new List<INodeCollection>();

                    foreach (KeyValuePair<INodeCollection, List<PMRackModel>> pair in _newRacksCreatedDict)
                    {
                        foreach (PMRackModel model in pair.Value)
                        {
                            if (model.Key.Equals(key))
                            {
                                rackModel = model;
                                listRemove.Add(pair.Key);
                            }
                        }
                    }

                    if (rackModel != null)
                    {
                        foreach (INodeCollection collection in listRemove)
                        {
                            _newRacksCreatedDict[collection].Remove(rackModel);
                            if (_newRacksCreatedDict[collection].Count == 0)
                            {
                                _newRacksCreatedDict.Remove(collection);
                            }
                        }
                    }
                }
            }
        }

        #region PrivateMethods

        /// <summary>
        /// Returns false only when new racks are needed and the user cancels the dialog. When no
        /// new racks are required, the dialog is skipped and amplification goes ahead.
        /// </summary>
        private bool ShowAddressRackDialog(List<ICircuitableContainerViewModel> containers)
        {
            if (IsNewRacksRequiredForAmplification(containers))
            {
                TelnetLog.Assert(_rackAddressViewModel != null, "NULL FOund");
                _rackAddressViewModel.Initialize(_rackAddressInformation, containers);
                _windowGoverner.ShowDialog(_rackAddressViewModel);
                // Takes back the address information edited in the dialog. Later readdressing
                // reads its start addresses from it.
                _rackAddressInformation = _rackAddressViewModel.AssociatedRackAddressInfo;
                return !_rackAddressViewModel.IsOperationCanceled;
            }
            return true;
        }
        /// <summary>
        /// Clears the running totals and recounts, per house orientation, the devices that the new
        /// rack templates would create. For example, a Left-oriented array needing templates of 2
        /// and 1 devices adds 3 to HouseLeftAmplifiersCount. Returns true if any container needs at
        /// least one new template.
        /// </summary>
        private bool IsNewRacksRequiredForAmplification(List<ICircuitableContainerViewModel> viewModels)
        {
            _rackAddressInformation.Clear();
            bool isRequired = false;
            // Uses the same alias expansion and ordering as the association pass, so the dialog's
            // counts cover every container that will actually be amplified.
            viewModels = GetSortedArraysAndAliases(viewModels);
            foreach (ICircuitableContainerViewModel viewModel in viewModels)
            {
                if (viewModel.Model is CircuitableGriddedNodeCollection collection)
                {
                    // No rack list is passed here, unlike in AssociateContainer, so these are the
                    // templates needed with no racks supplied.
                    IList<IRackTemplate> templates = SpeakerArrayHelpers.GetNewRackTemplates(collection, null, false);
                    if (templates.Count > 0)
                    {
                        isRequired = true;
                        foreach (IRackTemplate t in templates)
                        {
                            switch (collection.AssociatedRackOrientation)
                            {
                                case HouseOrientation.Left:
                                    _rackAddressInformation.HouseLeftAmplifiersCount += t.NumberOfDevices;
                                    break;
                                case HouseOrientation.Right:
                                    _rackAddressInformation.HouseRightAmplifiersCount += t.NumberOfDevices;
                                    break;
                                case HouseOrientation.Center:
                                    _rackAddressInformation.HouseCentreAmplifiersCount += t.NumberOfDevices;
                                    break;
                                case HouseOrientation.None:
                                    _rackAddressInformation.HouseNoneAmplifiersCount += t.NumberOfDevices;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }

            return isRequired;
        }

        /// <summary>
        /// Processes the containers one at a time in sorted order. Racks made for an earlier
        /// container are therefore created before those of later ones.
        /// </summary>
        private List<ICircuitableContainerViewModel> AssociateContainersAndAliases(List<ICircuitableContainerViewModel> models)
        {
            List<ICircuitableContainerViewModel> viewModels = null;

            // GUI refresh and action-history recording are suspended for the whole batch. The
            // inner block also suspends performance-related work. Both are restored when the using
            // blocks dispose, even if association throws.
            using (new SuspendAction(SuspendAction.SuspendActionType.GUI
                                            | SuspendAction.SuspendActionType.ActionsHistory
                                            ))
            {
                using (new SuspendAction(SuspendAction.SuspendActionType.PerformanceOptimize))
                {
                    viewModels = GetSortedArraysAndAliases(models);

                    foreach (ICircuitableContainerViewModel vm in viewModels)
                    {
                        AssociateContainer(vm);
                    }
                }
            }

            return viewModels;
        }

        /// <summary>
        /// Contructs a sorted lists of the container and aliases
        /// sorted based on the amplification order
        /// </summary>
        /// <param name="viewModels"></param>
        /// <returns></returns>
        private List<ICircuitableContainerViewModel> GetSortedArraysAndAliases(List<ICircuitableContainerViewModel> viewModels)
        {
            //create a copy of the viewmodels
            List<ICircuitableContainerViewModel> availableViewModels = new List<ICircuitableContainerViewModel>();
            // The copy lets aliases be appended while the caller's list is enumerated. An alias
            // already present, or already added from another container, is not added twice.
            availableViewModels.AddRange(viewModels);

            //find list of models to amplify
            foreach (ICircuitableContainerViewModel viewModel in viewModels)
            {
                //collect corresponding Aliases
                foreach (ICircuitableContainerViewModel alias in viewModel.GetViewModelsToAmplify())
                {
                    //don't add it twice
                    if (!availableViewModels.Contains(alias))
                        availableViewModels.Add(alias);
                }
            }

            //Sorting based on amplification order
            List<ICircuitableContainerViewModel> autoAmplifiedRacksViewModels = new List<ICircuitableContainerViewModel>();
            // A gridded model with AmplificationOrder -1 goes into the trailing group, which is
            // sorted by house orientation. Everything else, including non-gridded models, is
            // sorted by AmplificationOrder. For example, orders 2, -1 and 0 come out as 0, 2, then
            // -1.
            List<ICircuitableContainerViewModel> unAutoAmplifiedRacksViewModels = new List<ICircuitableContainerViewModel>();

            foreach (ICircuitableContainerViewModel viewModel in availableViewModels)
            {
                if (viewModel.Model is CircuitableGriddedNodeCollection m && m.AmplificationOrder == -1)
                    unAutoAmplifiedRacksViewModels.Add(viewModel);
                else
                    autoAmplifiedRacksViewModels.Add(viewModel);
            }

            autoAmplifiedRacksViewModels.InsertionSort(CompareAmplificationOrder);
            unAutoAmplifiedRacksViewModels.InsertionSort(CompareHouseOrientation);
            autoAmplifiedRacksViewModels.AddRange(unAutoAmplifiedRacksViewModels);

            return autoAmplifiedRacksViewModels;
        }

        /// <summary>
        /// Skips non-gridded containers and containers whose bandpasses are all associated.
        /// Otherwise it creates the racks the templates call for, then walks the circuits, wiring
        /// each unassociated bandpass to the first rack that accepts it.
        /// </summary>
        private void AssociateContainer(ICircuitableContainerViewModel container)
        {
            if (!(container.Model is CircuitableGriddedNodeCollection model))
                return;

            if (!model.HasUnassociatedBandpasses())
                return;

            using (new WaitCursor())
            {
                List<PMRackModel> allRacks = new List<PMRackModel>();
                // allRacks is passed in before any new racks exist. The new racks are appended to
                // it afterwards, so association can choose among both the racks in that list and
                // the newly created ones.
                List<IRackTemplate> newRackTemplates = SpeakerArrayHelpers.GetNewRackTemplates(model, allRacks, false);
                SetAutoAmplifiedMode(container, newRackTemplates);

                List<PMRackModel> newRacks = new List<PMRackModel>();
                foreach (IRackTemplate template in newRackTemplates)
                {
                    // The factory's product name must be set before each AddNewRack, so that
                    // collection creation inside it uses this template's product.
                    _collectionFactory.ProductName = template.ProductName;
                    PMRackModel newRack = AddNewRack(container, template);
                    if (newRack != null)
                        newRacks.Add(newRack);
                }
                allRacks.AddRange(newRacks);

                List<ICircuit> sortedCircuits = model.GetCircuitsSortedInsideToOutside();
                // Left-side, end-stacked arrays that are not mirrored take their circuits in
                // outside-to-inside order instead.
                if (model.IsLeftSide && model.IsStackedOnEnd && !model.IsMirrored)
                    sortedCircuits.Reverse();

                IGenericSpeaker genSpeaker = SpeakerArrayHelpers.GetGenericSpeaker(model);
                foreach (SpeakerCircuit circuit in sortedCircuits)
                {
                    foreach (IBandpass bp in circuit.UnassociatedBandpasses)
                    {
                        AssociateBandpass(allRacks, bp, container, circuit.AmplifierSide);
                        if (genSpeaker != null)
                            LoadPresetsForGenericSpeakers(genSpeaker, bp);
                    }
                }

                //Re-addressing Devices Contained in Newly Created Racks
                if ((((_prefsContainer.Prefs as IPMPreferences)?.SpecifyHiQnetAddOnAutoAmp) ?? false) && _rackAddressInformation.IsAddressSpecified && newRacks.Count > 0)
                    ReaddressDevicesContainedInRacks(model.AssociatedRackOrientation, newRacks);
            }
        }

        /// <summary>
        /// Runs only when the container's own rack template is a split-wiring V-rack. It then
        /// copies the wiring mode of the first V-rack template among the new templates onto the
        /// model. If no new template is a V-rack, AutoAmplifiedMode is left unchanged.
        /// </summary>
        private void SetAutoAmplifiedMode(ICircuitableContainerViewModel container, List<IRackTemplate> newRackTemplates)
        {
            if (!(container.Model is CircuitableGriddedNodeCollection model))
                return;

            GetVRackWiringMode(model.RackTemplate, out VRackOutputWiringModes mode);
            if (mode.Equals(VRackOutputWiringModes.SPLIT2Y2) || mode.Equals(VRackOutputWiringModes.SPLIT4Y4))
            {
                List<VRackOutputWiringModes> modes = new List<VRackOutputWiringModes>();
                foreach (IRackTemplate template in newRackTemplates)
                {
                    if (GetVRackWiringMode(template, out VRackOutputWiringModes templateMode))
                        modes.Add(templateMode);
                }

                if (modes.Count > 0)
                    model.AutoAmplifiedMode = (modes.Distinct()).First();
            }
        }

        /// <summary>
        /// Returns true and the template's output wiring mode for 2- or 4-channel V-rack templates.
        /// For any other template, including null, it returns false with mode set to NONE.
        /// </summary>
        private bool GetVRackWiringMode(IRackTemplate template, out VRackOutputWiringModes mode)
        {
            mode = VRackOutputWiringModes.NONE;
            if (template is VRack2ChannelTemplate template2Channel)
            {
                mode = template2Channel.OutputWiringMode;
                return true;
            }
            else if (template is VRack4ChannelTemplate template4Channel)
            {
                mode = template4Channel.OutputWiringMode;
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method is used to address devices which are in the newly created racks
        /// after racks have the correct product in it.
        /// </summary>
        private void ReaddressDevicesContainedInRacks(HouseOrientation houseOrientation, IList<PMRackModel> newRacks)
        {
            // The orientation's stored start address is moved forward past the devices being
            // assigned, so the next container continues from there. For example, with
            // HouseLeftAddress 10 and three devices in total, address becomes 12 and
            // HouseLeftAddress becomes 13. The reverse loops then assign 12, 11 and 10, which
            // gives the first node of the first rack address 10.
            ushort address = 0x0001;
            int count = newRacks.Select(rack => rack.AllNodes).Select(nodes => nodes.Count).Sum();
            switch (houseOrientation)
            {
                case HouseOrientation.Left:
                    address = (ushort)(_rackAddressInformation.HouseLeftAddress + count - 1);
                    _rackAddressInformation.HouseLeftAddress = (ushort)(address + 1);
                    break;
                case HouseOrientation.Right:
                    address = (ushort)(_rackAddressInformation.HouseRightAddress + count - 1);
                    _rackAddressInformation.HouseRightAddress = (ushort)(address + 1);
                    break;
                case HouseOrientation.Center:
                    address = (ushort)(_rackAddressInformation.HouseCentreAddress + count - 1);
                    _rackAddressInformation.HouseCentreAddress = (ushort)(address + 1);
                    break;
                case HouseOrientation.None:
                    address = (ushort)(_rackAddressInformation.HouseNoneAddress + count - 1);
                    _rackAddressInformation.HouseNoneAddress = (ushort)(address + 1);
                    break;
                default:
                    break;
            }

            for (int i = newRacks.Count - 1; i >= 0; i--)
            {
                List<Node> allNodes = newRacks[i].AllNodes;
                for (int j = allNodes.Count - 1; j >= 0; j--)
                {
                    NodeCollectionManager.Instance.ReaddressDevice(allNodes[j].Address, address--, true);
                }
            }
        }
        /// <summary>
        /// Presets are loaded only when the bandpass was actually wired to a rack channel. A
        /// bandpass left unassociated is skipped.
        /// </summary>
        private void LoadPresetsForGenericSpeakers(IGenericSpeaker genSpeaker, IBandpass bandpass)
        {
            if (bandpass.AssociatedBandpass is RackBandpass rbp)
                GenericSpeakerHelpers.LoadPreset(bandpass, rbp.DeviceKey, rbp.ChannelNumber, genSpeaker);
        }

        /// <summary>
        /// Tries each rack that still has a free bandpass, in list order, and stops at the first
        /// rack that returns an association. If no rack accepts, bp.AssociatedBandpass holds the
        /// result of the last attempt made, or stays as it was if no rack qualified.
        /// </summary>
        private void AssociateBandpass(IEnumerable<PMRackModel> racks, IBandpass bp, ICircuitableContainerViewModel container, HouseOrientation ampSide)
        {
            // A snapshot is taken because associating changes HasUnassociatedBandpass while the
            // loop runs.
            foreach (PMRackModel rack in racks.Where(r => r.HasUnassociatedBandpass).ToList())
            {
                if (container.Model is CircuitableGriddedNodeCollection model)
                {
                    // A rack that can still be reoriented, and whose orientation differs from the
                    // array's, is first switched to the array's orientation so it can qualify
                    // below.
                    if (SpeakerArrayHelpers.SafeToChangeOrientation(rack) && !SpeakerArrayHelpers.StageOrientationMatches(model, rack))
                        rack.AssociationOrientation = model.AssociatedRackOrientation;

                    if ((model.UseSpareChannels && SpeakerArrayHelpers.SpareChannelOrientationMatchesRackOrientation(model, rack))
                    //if model and rack orientations match, then we will use up spare channels older first (Confirmed)
                        || SpeakerArrayHelpers.StageOrientationMatches(model, rack))
                    {
                        bp.AssociatedBandpass = rack.AssociateBandpass(bp, ampSide);
                        if (bp.AssociatedBandpass != null)
                            break;
                    }
                }
            }
        }

        private PMRackModel AddNewRack(ICircuitableContainerViewModel container, IRackTemplate template)
        {
            // The entry is created before any early return, so a container with failed rack
            // creation still has an empty list.
            if (!_newRacksCreatedDict.ContainsKey(container.Model))
                _newRacksCreatedDict.Add(container.Model, new List<PMRackModel>());

            // Where do we want to position the new rack?
            // We will move it later to maintain auto-amplification order
            Point containerPoint = new Point(0, 0);
            // All new racks are created at the root level.
            IVenueElementKey parentNodeCollectionKey = NodeCollectionManager.Instance.RootNodeCollection.Key;
            // The new rack needs a creation preset.
            IDeviceCreationSettings creationSettings = null;

            // Creating new VrackTemplate device
            bool vrack = template is VRackTemplate;
            // V-rack templates produce a V-rack container, and all other templates a plain rack.
            DeviceContainerType rackContainerType = vrack ? DeviceContainerType.VRack : DeviceContainerType.Rack;

            if (!(_activeDocumentTracker.ActiveDocument is IPMVenueViewModel venueViewModel))
                return null;

            INodeCollection newCollectionModel = venueViewModel.CollectionModel(
                Foundation.NodeCollectionPurpose.CustomNodeCollection,
                parentNodeCollectionKey,
                rackContainerType,
                null,
                null,
                containerPoint);

            ICollectionViewModel newCollectionViewModel = venueViewModel.CollectionViewModel(
                 parentNodeCollectionKey,
                 newCollectionModel,
                 containerPoint);

            // The new collection is hidden while products are added, and its previous visibility
            // is restored afterwards.
            bool old = newCollectionViewModel.IsVisible;
            newCollectionViewModel.IsVisible = false;

            PMRackModel pmrack;
            // With mixed product names, each product is added separately at the next row down.
            // With one shared product, the devices are first created in parallel and then added
            // one per product name.
            if (template.ProductNames.Distinct().Count() != 1)
            {
                System.Drawing.Point currentLocation = new System.Drawing.Point(0, 0);
                foreach (string productName in template.ProductNames)
                {
                    // The product name gets a space inserted before it is looked up in the product
                    // collection.
                    string product = productName.Replace("4x3500HD", "4x3500 HD");
                    //here, fetching the ProductClass TO BE USED FOR THE CONTAINER NODECOLLECTION ITSELF
                    IProductInfo pci = QuantityItem<IProductInfo>.TheProductInfoCollection.FindProductClassName(product);
                    // Products with no container type are given the Rack type so they can sit in
                    // the new collection.
                    if (pci.ContainerType == DeviceContainerType.NoContainer)
                        pci.ContainerType = DeviceContainerType.Rack;

                    newCollectionViewModel.AddProducts(new QuantityItem<IProductInfo>(pci), false, ref creationSettings, currentLocation);
                    currentLocation.Y++;
                }
            }
            else
            {
                string product = template.ProductNames[0].Replace("4x3500HD", "4x3500 HD");
                //here, fetching the ProductClass TO BE USED FOR THE CONTAINER NODECOLLECTION ITSELF
                IProductInfo pci = QuantityItem<IProductInfo>.TheProductInfoCollection.FindProductClassName(product);
                if (pci.ContainerType == DeviceContainerType.NoContainer)
                    pci.ContainerType = DeviceContainerType.Rack;
                QuantityItem<IProductInfo> quantityItem = new QuantityItem<IProductInfo>(pci);
                if (rackContainerType == DeviceContainerType.Rack)
                {
                    // A plain rack takes one device per product name. For a V-rack the quantity is
                    // left at its default.
                    quantityItem.Quantity = template.ProductNames.Count;
                }

                ParallelCreateDevices pcd = new ParallelCreateDevices();
                var creationOfDevices = venueViewModel.CreationofParallelDevices(pci, quantityItem, null, rackContainerType == DeviceContainerType.VRack);
                // The third argument passed to Start is 3 for products whose type is
                // DN_PRODTYP_FLT and 1 for all others. Complete is called before the devices are
                // added below.
                pcd.Start(creationOfDevices, venueViewModel.CreateProduct, AUXNative.DN_Product.DN_PRODTYP_FLT == pci.m_ProductType ? 3 : 1, 1);
                pcd.Complete();

                System.Drawing.Point cumulativeLocation = new System.Drawing.Point(0, 0);
                foreach (string productName in template.ProductNames)
                {
                    newCollectionViewModel.AddProducts(new QuantityItem<IProductInfo>(pci), false, ref creationSettings, cumulativeLocation, pcd);
                    cumulativeLocation.Y++;
                }
            }

            pmrack = newCollectionViewModel.Model as PMRackModel;

            if (pmrack != null)
            {
                pmrack.Template = template;
                if (container.Model is CircuitableGriddedNodeCollection model)
                {
                    pmrack.AssociationOrientation = model.AssociatedRackOrientation;
                    // The current list length is the new rack's stacking index, and the rack is
                    // added after positioning. So the first rack for a container gets index 0, the
                    // second index 1, and so on.
                    ResetRackLocationToTemplateRegion(container, _newRacksCreatedDict[container.Model].Count, newCollectionViewModel);
                    _newRacksCreatedDict[container.Model].Add(pmrack);
                }
            }

            newCollectionViewModel.IsVisible = old;
            // Called before the null check; ConfigureRackBandpasses returns at once when the rack
            // is null.
            ConfigureRackBandpasses(pmrack, template.BandpassLabels);

            if (pmrack == null)
                return null;

            pmrack.Template = template;
            if (template is VRackTemplate)
                pmrack.OutputWiringMode = VRackTemplate.GetVRackOutputWiringMode(template.BandpassLabels.ToArray());

            SetRackTemplateDevicePowerModels(pmrack);

            return pmrack;
        }

        /// <summary>
        /// Making sure amplifiers created with the default number of channels of the rack template
        /// </summary>
        private static void SetRackTemplateDevicePowerModels(PMRackModel rack)
        {
            // Walks ProductNames, AmplifierModels and AllNodes by the same index, so node order in
            // the rack must follow the template's product order. Only entries whose product name
            // matches the literal get a power model set.
            var template = rack.Template;
            if (template == null || template.ProductNames == null || template.ProductNames.Count == 0)
                return;

            for (int i = 0; i < template.ProductNames.Count; ++i)
            {
                if (template.ProductNames[i] == "I-Tech HD Series")
                {
                    string modelStr = template.AmplifierModels[i];
                    var device = rack.AllNodes[i];

                    TelnetLog.Assert(device != null && device.ProductName == "I-Tech HD Series");
                    SetAmpPowerModel(modelStr, device);
                }
            }
        }
        /// <summary>
        /// Maps each of the three known model strings to the integers 0, 1 and 2. Any other string
        /// throws, and device state is only touched after a successful match.
        /// </summary>
        private static void SetAmpPowerModel(string modelStr, Node device)
        {
            TelnetLog.Assert(device != null);
            TelnetLog.Assert(!string.IsNullOrEmpty(modelStr));

            int powerModel;
            switch (modelStr)
            {
                case "I-T5000":
                    powerModel = 0; //I-T5000
                    break;
                case "I-T9000":
                    powerModel = 1; //I-T9000
                    break;
                case "I-T12000":
                    powerModel = 2; //I-T12000
                    break;
                default:
                    throw new Exception("Amp viewModel not known");
            }

            // The value is written to state variable 0 of the object at that fixed key. A change
            // notification is then raised so listeners see the new value.
            var statevar = device.NodeManager.Objects[1703936u].StateVariables[(ushort)0];
            statevar.SetValue(null, powerModel);
            statevar.FireChangeNotification(null, eSvChangeType.eSvCopied);
        }

        /// <summary>
        /// Hands out the template's labels to the rack's devices in order, one label per channel.
        /// For example, two 4-channel nodes get labels 0–3 and 4–7. Devices that are not Node
        /// consume no labels. The label list must be at least as long as the total channel count.
        /// </summary>
        private void ConfigureRackBandpasses(PMRackModel rack, IList<string> bandpassLabels)
        {
            if (rack == null)
                return;

            int bandIndex = 0;

            foreach (IVenueDevice device in rack.AllVenueDevices)
            {
                if (device is Node node)
                {
                    List<string> circuitPath = new List<string>();
                    for (int i = bandIndex, n = bandIndex + node.NumberOfChannels; i < n; i++)
                        circuitPath.Add(bandpassLabels[i]);

                    rack.ConfigureChannels(node, circuitPath);
                    bandIndex += node.NumberOfChannels;
                }
            }
        }

        /// <summary>
        /// Places a new rack relative to its speaker container. It sits at the container's top edge
        /// when the suggested offset is Top, otherwise at its bottom edge, plus the suggested rack
        /// offset. It is then pushed down by its stacking index times this rack's height. For
        /// example, a height of 40 and index 2 add 80.
        /// </summary>
        private void ResetRackLocationToTemplateRegion(ICircuitableContainerViewModel container, int positionInRackRegion, ICollectionViewModel viewModel)
        {

            int cumulativeHeight = (int)viewModel.RectangleBounds.Height;

            CircuitableGriddedNodeCollection c = container.Model as CircuitableGriddedNodeCollection;
            Point loc = (c != null && c.SuggestedOffsetFrom == OffsetOrientation.Top
                                ? container.Location // new racks placed on top of speaker in model coordinates
                                : container.Location + new Vector(0, container.Height)) // new racks placed below speaker in model coordinates
                              + container.SuggestedRackOffset;    // shared by both model and viewmodel coords
            loc.Y += positionInRackRegion * cumulativeHeight;
            viewModel.Location = loc;
        }
        #endregion PrivateMethods

        #region IComparer methods

        /// <summary>
        /// Orders by ascending AmplificationOrder. On a tie, a container without subs sorts before
        /// one with subs. It returns 0 when either model is not gridded, leaving those pairs
        /// unordered.
        /// </summary>
        public static int CompareAmplificationOrder(ICircuitableContainerViewModel x, ICircuitableContainerViewModel y)
        {
            CircuitableGriddedNodeCollection m1 = x.Model as CircuitableGriddedNodeCollection;
            CircuitableGriddedNodeCollection m2 = y.Model as CircuitableGriddedNodeCollection;
            if (m1 == null || m2 == null)
                return 0;

            int i1 = m1.AmplificationOrder;
            int i2 = m2.AmplificationOrder;
            if (i1 > i2)
                return 1;
            if (i1 < i2)
                return -1;

            List<SpeakerModel> xModels = SpeakerArrayHelpers.GetAllModels((IHaveICircuits)x.Model);
            List<SpeakerModel> yModels = SpeakerArrayHelpers.GetAllModels((IHaveICircuits)y.Model);

            bool xContainsSub = xModels.Any(m => m.IsSub);
            bool yContainsSub = yModels.Any(m => m.IsSub);
            if (!xContainsSub && yContainsSub)
                return -1;
            if (xContainsSub && !yContainsSub)
                return 1;

            return 0;
        }
        /// <summary>
        /// Orders by the numeric value of the house orientation. Within the same orientation, both
        /// branches put the smaller X location first.
        /// </summary>
        public static int CompareHouseOrientation(ICircuitableContainerViewModel x, ICircuitableContainerViewModel y)
        {
            CircuitableGriddedNodeCollection mx = x.Model as CircuitableGriddedNodeCollection;
            CircuitableGriddedNodeCollection my = y.Model as CircuitableGriddedNodeCollection;
            if (mx == null || my == null)
                return 0;

            int i1 = (int)mx.AssociatedRackOrientation;
            int i2 = (int)my.AssociatedRackOrientation;
            if (i1 == i2)
            {
                double xPos = x.Location.X;
                double yPos = y.Location.X;

                if (i1 == (int)HouseOrientation.Left)
                {
                    if (xPos < yPos)
                        return -1;
                    if (xPos > yPos)
                        return 1;
                }
                else
                {
                    if (xPos > yPos)
                        return 1;
                    if (xPos < yPos)
                        return -1;
                }

                return 0;
            }

            if (i1 > i2)
                return 1;
            return -1;
        }
        #endregion IComparer methods

        /// <summary>
        /// Returns null when there is no active venue document. Otherwise it returns the selected
        /// leaf items that are circuitable containers, evaluated lazily.
        /// </summary>
        private IEnumerable<ICircuitableContainerViewModel> GetSelectedCiruitContainers()
        {
            if (_activeDocumentTracker != null && _activeDocumentTracker.ActiveDocument != null)
            {
                var viewModel = _activeDocumentTracker.ActiveDocument as IPMVenueViewModel;
                if (viewModel != null)
                    return viewModel.GetSelectedLeafItems().OfType<ICircuitableContainerViewModel>();
            }
            return null;
        }
    }
}
