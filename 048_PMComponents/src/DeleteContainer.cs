/*
 * Deletes venue objects such as devices, arrays, racks and containers from a venue surface, and
 * first tears down the EQ grouping that depends on them. RemoveEQandGroupingFromElements collects
 * the affected EQ groups and bandpasses and can ask the user to confirm. It then deletes whole
 * group EQs or resets single bandpasses in the tuning panel, expands arrays and fills to their
 * aliases, and passes the result to RemoveElements. RemoveElements removes each element under a
 * DeleteContainer suspension, recursing into container children and into aliased copies of gridded
 * devices, and afterwards recomputes circuiting for the parent containers it recorded. The surface
 * is held in a field shared by all methods: it is set on each RemoveEQandGroupingFromElements
 * call, or taken from the active document while still null.
 */
namespace PMComponents
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;
    using System.Reflection;
    using ViewModels;
    using Foundation;
    using Utilities;
    using Utilities.ViewModels;
    using Foundation.Interfaces;
    using Storage.Models;
    using TELTANEX.VALRIBEX.Controls;
    using TELTANEX.VALRIBEX.Storage;
    using TELTANEX.VALRIBEX.Storage.Interfaces;
    using System.Drawing;
    using EventLog;
    using PMComponents.Interfaces;
    using Foundation.Interfaces.PMComponents;
    using ContainerViewModel = ControlPanels.ContainerPanelViewModel;
    using Rack = global::Storage.Models.PMRackModel;
    using ContainerCollection = TELTANEX.VALRIBEX.Storage.CircuitableGriddedNodeCollection;

    public class DeleteContainer : IDeleteContainer
    {
        /// <summary>
        /// Surface that Find and Remove work against. It is overwritten on every
        /// RemoveEQandGroupingFromElements call and, when still null, filled from the active
        /// document inside RemoveElements, so a value from one call carries over into later calls.
        /// </summary>
        IPMVenueViewModel _surface = null;
        IActiveDocumentTracker _activeDocumentTracker = null;
        IGroupingToolboxViewModel _groupingToolboxViewModel = null;


        public DeleteContainer(IActiveDocumentTracker activeDocumentTracker, IGroupingToolboxViewModel groupingToolboxVM)
        {
            // Only the document tracker is checked; the grouping toolbox view model is stored as
            // given and is used later in RemoveEQandGroupingFromElements and whenever a container
            // is removed.
            GuardClause.Confirm("DeleteContainer", activeDocumentTracker);
            _activeDocumentTracker = activeDocumentTracker;
            _groupingToolboxViewModel = groupingToolboxVM;
        }

        /// <summary>
        /// Returns false only when the confirmation prompt is declined, and then nothing is
        /// removed. With deleteEq false, or while a pseudo-delete or cut-move is suspended, the EQ
        /// steps are skipped and the elements are removed straight away. verifyDeletion also
        /// decides whether aliased or linked arrays count toward the affected EQ groups.
        /// </summary>
        public bool RemoveEQandGroupingFromElements(List<IVenueObject> venueObjects, IPMVenueViewModel surface, bool deleteEq = true, bool verifyDeletion = true)
        {
            _surface = surface;
            if (deleteEq == true)
            {
                List<IGroupingItemModel> affectedGroupGuids = new List<IGroupingItemModel>();
                List<IGroupingItemModel> deleteEqTabGroupGuids = new List<IGroupingItemModel>();
                // EQ teardown is skipped during pseudo-delete and cut-move, so group EQ survives
                // those operations; ClearGroups below then receives an empty list.
                if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.PseudoDelete)
                    && !SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.CutMove))
                {
                    _groupingToolboxViewModel.InitializeTree();
                    // affectedGroupGuids is filled by this call as an output list, and
                    // verifyDeletion is passed as the flag that widens the search to aliased or
                    // linked arrays.
                    List<IBandpass> bandpasses = FindAffectedEQGroupsAndBandpasses(venueObjects, affectedGroupGuids, verifyDeletion);
                    if (verifyDeletion == true)
                    {
                        bool proceed = true;
                        // The prompt appears only when at least one object is not a speaker
                        // collection and at least one active EQ group is affected, so deleting
                        // only speaker collections never asks.
                        if (venueObjects.Any(o => !(o is SpeakerCollectionBaseViewModel)) && affectedGroupGuids.Any() && !GroupingToolboxViewModel.VerifyLacAndEqDeletions(true, false, false))
                        { proceed = false; }
                        if (!proceed) return false;
                    }

                    // Called once with the full distinct bandpass list, before each affected group
                    // is sorted into whole-group deletion or bandpass reset.
                    _groupingToolboxViewModel.ClearAffectedUserGroups(bandpasses);
                    foreach (var affectedGrp in affectedGroupGuids)
                    {
                        // removeAll stays true only when this group's bandpass list holds the same
                        // bandpasses as the collected list, in any order. A match
                        // deletes the whole group EQ, while any difference only resets the deleted
                        // bandpasses. For example, group [A,B] with collected [A,B] or [B,A] is
                        // deleted whole, but collected [A,B,C] only resets bandpasses.
                        bool removeAll = (affectedGrp.Bandpasses.Count == bandpasses.Count);
                        if (removeAll)
                        {
                            for (int i = 0; i < bandpasses.Count; i++)
                            {
                                // Indexing the group's list by the collected list's count stays in
                                // range because the two counts were just found equal.
                                if (!bandpasses.Contains(affectedGrp.Bandpasses[i]))
                                {
                                    removeAll = false;
                                    break;
                                }
                            }
                        }

                        if (!removeAll)
                        {
                            // removeAll is always false on this branch, so the tuning panel is
                            // asked for a partial reset of the group's bands.
                            ClearDeletedBandpases(affectedGrp, bandpasses, removeAll);
                        }
                        else
                        {
                            // Whole-group deletions are gathered here and handled together by
                            // ClearGroups after the loop.
                            deleteEqTabGroupGuids.Add(affectedGrp);
                        }
                    }
                }
                // Sits outside the suspension check, so it runs whenever deleteEq is true, with an
                // empty list when the EQ step was skipped.
                ClearGroups(deleteEqTabGroupGuids);
            }

            // EQ is gone... Have to remove the devices provided or devices aliased from it.
            RemoveElements(SelectAliasedElements(venueObjects), false, true);
            // Returns true even when RemoveElements hit an exception, because that method catches
            // and logs it without rethrowing.
            return true;
        }

        /// <summary>
        /// Nothing happens unless at least one collected bandpass is associated. Once that holds,
        /// every bandpass is visited, and those whose AssociatedBandpass is not channel data, or
        /// whose device node is not found by key, are skipped. For each remaining channel the
        /// amplifier table supplies the band group, and the group's EQ is reset on that node's
        /// address.
        /// </summary>
        public void ClearDeletedBandpases(IGroupingItemModel affectedGrp, List<IBandpass> bandpasses, bool removeAll)
        {
            // Both this method and ClearGroups do nothing when the tuning panel service is missing
            // or is not the concrete EQTuningPanelViewModel.
            EQTuningPanelViewModel tuningpanelViewModel = ServiceLocator.Instance.GetService<IEQTuningPanelViewModel>() as EQTuningPanelViewModel;
            if (tuningpanelViewModel == null) { return; }

            if (bandpasses.Any(x => x.IsAssociated == true))
            {
                foreach (IBandpass bp in bandpasses)
                {
                    var channel = bp.AssociatedBandpass as IChannelData;
                    if (channel != null)
                    {
                        var node = NodeCollectionManager.Instance.GetNodeByKey(channel.DeviceKey);
                        if (node != null)
                        {
                            BandGroup band = PMAmplifierSVTable.GetBandsForChannel(node, channel.ChannelNumber);
                            tuningpanelViewModel.ResetEQforBandpass(affectedGrp.GuidId, node.Address, removeAll, band);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clear EQ From EQ TuningPanel and remove entry from EQ tuning table
        /// </summary>
        private void ClearGroups(List<IGroupingItemModel> groups)
        {
            EQTuningPanelViewModel tuningpanelViewModel = ServiceLocator.Instance.GetService<IEQTuningPanelViewModel>() as EQTuningPanelViewModel;
            if (tuningpanelViewModel == null) { return; }
            foreach (var affectedGrp in groups)
            {
                // Deletes by GuidId, so the group's whole EQ entry goes, unlike the per-bandpass
                // reset in ClearDeletedBandpases.
                tuningpanelViewModel.DeleteGroupEQ(affectedGrp.GuidId);
            }
        }

        /// <summary>
        /// Removes each element from the surface, recursing into container children and aliased
        /// device copies. removeAliases is true only on the call from
        /// RemoveEQandGroupingFromElements; recursive calls pass false so that removing an alias
        /// does not start another alias search. There is no rollback, so a failure part-way leaves
        /// the earlier removals in place.
        /// </summary>
        public void RemoveElements(List<IVenueObject> elements, bool addToUndo, bool removeAliases)
        {
            TelnetLog.Assert(elements != null);
            // An empty list returns before the surface fallback and before any circuiting update.
            if (elements.Count == 0) { return; }
            // Drops aliased copies of devices already in the list; those copies are removed later
            // through RemoveDeviceFromAliases, but only when removeAliases is true.
            elements = RemoveAliasedDevicesFromList(elements);

            try
            {
                // Used for updating circuiting after removal
                List<IVenueItem> containersToUpdate = new List<IVenueItem>();

                // Every surface removal, including the recursive ones, runs inside this
                // DeleteContainer suspension; circuiting is updated only after it is disposed.
                using (SuspendAction suspend = new SuspendAction(SuspendAction.SuspendActionType.DeleteContainer))
                {
                    // Falls back to the active document only while no surface is set; a surface
                    // from an earlier call is reused.
                    if (_surface == null && _activeDocumentTracker != null && _activeDocumentTracker.ActiveDocument != null)
                    {
                        _surface = _activeDocumentTracker.ActiveDocument as IPMVenueViewModel;
                        TelnetLog.Assert(_surface != null);
                    }
                    foreach (var viewModel in elements)
                    {
                        // Only these three device kinds get alias cleanup and circuiting updates;
                        // other non-container view models go straight to the surface removal
                        // below.
                        if ((viewModel is ICrownDRADETIADeviceViewModel) || (viewModel is IPassiveDeviceViewModel) || (viewModel is IPMProcessorDeviceViewModel))
                        {
                            IDeviceViewModel device = viewModel as IDeviceViewModel;
                            if (device.Model != null && device.Model.Parent != null)
                            {
                                // The parent is found through the node collection manager and must
                                // be a gridded collection for alias removal to happen.
                                TELTANEX.VALRIBEX.Storage.GriddedNodeCollection parentcollection = NodeCollectionManager.Instance.FindParentCollection(device.Model, device.Model.Parent as NodeCollection) as TELTANEX.VALRIBEX.Storage.GriddedNodeCollection;

                                if (parentcollection != null && removeAliases) // DONT remove when replacing the device data
                                {
                                    RemoveDeviceFromAliases(device.Model, parentcollection);
                                }

                                TelnetLog.Assert(Assembly.GetAssembly(device.Model.GetType()) != null);

                                // Update circuiting for only containters containing gridded node devices
                                if (parentcollection is IInitializeCircuitAssociations)
                                {
                                    // A parent holding several deleted devices is added once per
                                    // device, so its circuiting is updated once for each of them.
                                    containersToUpdate.Add(parentcollection);
                                }
                            }
                        }
                        else if (viewModel is ContainerViewModel)
                        {
                            ContainerViewModel folder = viewModel as ContainerViewModel;

                            // Log container deletion BEFORE removing children
                            LogContainerDeletion(folder);

                            // The container's key is purged from the grouping toolbox before its
                            // children are removed.
                            _groupingToolboxViewModel.PurgeKey(viewModel.Key);

                            // Need to recurse here and check the direct descendants of the folder
                            List<IVenueObject> descendants = GetDirectDescendants(folder);
                            // Children are removed in a nested call with its own update list, so
                            // devices sitting directly in this folder cause the folder itself to
                            // be recircuited in that call before the folder leaves the surface.
                            if (descendants.Count > 0)
                            {
                                RemoveElements(descendants, false, false);
                            }

                            if (folder.Model is IInitializeCircuitAssociations)
                            {
                                // Drops the folder from this call's list in case a device earlier
                                // in the same list put it there, since a deleted container needs
                                // no circuiting update.
                                containersToUpdate.Remove(folder.Model);
                            }
                        }

                        // Each element, whatever its kind, is removed from the surface after its
                        // special handling above.
                        _surface.Remove(viewModel, true, true);
                    }
                }

                // Runs after the suspension ends; a container recorded twice is updated twice.
                foreach (IVenueItem collection in containersToUpdate)
                {
                    UpdateCircuitingForContainer(collection);
                }

            }
            catch (System.Exception err)
            {
                // Any failure, including one during the circuiting updates, is asserted and logged
                // with its full text instead of being thrown to the caller.
                TelnetLog.Assert(false);
                TeltaNexLog.Log(ModuleIds.System, logType.Exception, logCategory.Software, logPriority.HighUser, DateTime.Now, "RemoveElements", err.ToString());
            }
        }

        /// <summary>
        /// Updates the circuiting for a given venue collection.
        /// </summary>
        /// <param name="collection">The container for which to update the circuiting.</param>
        private void UpdateCircuitingForContainer(IVenueItem collection)
        {

            // Only circuitable gridded collections and racks are handled; any other item passes
            // through with no effect.
            CircuitableGriddedNodeCollection grid = collection as CircuitableGriddedNodeCollection;

            using (SuspendAction suspend = new SuspendAction(SuspendAction.SuspendActionType.CabinetLaunching | SuspendAction.SuspendActionType.ImportAll))
            {
                if (grid != null)
                {
                    // Per-column work is done only for non-mirrored grids outside strip top-box
                    // mode; strip or mirrored grids are reinitialized as a whole.
                    if (grid.TopBoxCircuitMode != BasicCircuitModes.TopBoxCircuitmode_Strip && !grid.IsMirrored)
                    {
                        // Each child must be an ISimpleVenueItem or the cast throws, which
                        // RemoveElements catches. Example: children with hints (0,0), (0,1) and
                        // (2,0) yield columns 0 and 2.
                        var items = ((NodeCollection)collection).Collection.Cast<IVenueItem>().Select(c => ((ISimpleVenueItem)c).LocationHint).Distinct().ToList();

                        if (items.Any())
                        {
                            foreach (int index in items.Select(x => x.X).Distinct())
                            {
                                // A column flagged by CheckDiffTypes is reinitialized unless the
                                // grid has powered speakers; otherwise the column is only resized.
                                if (grid.CheckDiffTypes(index) && !grid.HasPoweredSpeakers)
                                {
                                    grid.ReInitializeCircuiting(index);
                                }
                                else
                                {
                                    grid.ResizeCircuiting(index);
                                }
                                grid.SetCurrentCircuit(index);
                            }
                        }
                        else
                        {
                            // A grid left with no children clears its LAC data at index 0 and
                            // reinitializes all circuiting.
                            grid.ClearLACData(0);
                            grid.ReInitializeCircuiting();
                        }
                    }
                    else
                    {
                        grid.ReInitializeCircuiting();
                    }
                }
                else if (collection is Rack)
                {
                    Rack rack = collection as Rack;
                    rack.ReInitializeCircuiting();
                }
            }
        }

        /// <summary>
        /// Do we need to reinitialize the circuiting of the container before deleting it
        /// </summary>
        /// <param name="folder">Container to check</param>
        private bool IsCollectionAssociated(ContainerViewModel folder)
        {
            // Gives true when the container's model exposes circuits and any circuit has an
            // associated bandpass; a model without circuits gives false.
            TELTANEX.VALRIBEX.Storage.Interfaces.IHaveICircuits collection = folder.Model as TELTANEX.VALRIBEX.Storage.Interfaces.IHaveICircuits;

            if (collection != null)
            {
                return collection.GetCircuits().Any(circuit => circuit.HasAssociatedBandpass);
            }

            return false;
        }

        /// <summary>
        /// Recursively gets the direct descendant leaves of the folder
        /// </summary>
        private List<IVenueObject> GetDirectDescendants(ContainerViewModel folder)
        {
            List<IVenueObject> containedObjects = new List<IVenueObject>();
            if (folder.Model != null)
            {
                // Children come in the model's deletion order, and that order is kept when they
                // are mapped to view models. Items with no view model on the surface are dropped,
                // and a folder without a model yields an empty list.
                List<IVenueItem> descendants = folder.Model.GetChildrenInDeletionOrder();
                containedObjects.AddRange(descendants.Select(FindElement).Where(model => model != null));
            }

            return containedObjects;
        }

        private IVenueObject FindElement(IVenueItem item)
        {
            // Relies on the shared surface field, so it works only after a surface has been set.
            return _surface.Find(item.Key);
        }

        /// <summary>
        /// Removes the elements from all the aliases containing the device and updates the LAC's accordingly.
        /// </summary>
        /// <param name="device">The gridded venue device which the user is trying to remove from the room.</param>
        /// <param name="collection">The parent collection of the device.</param>
        internal void RemoveDeviceFromAliases(IVenueDevice device, NodeCollection collection)
        {
            // grouped is true only for a repeating template with options whose type is Delay, or
            // MoveArray with linked hardware configuration; it selects which aliased columns the
            // LAC helper returns.
            bool grouped = false;
            if (collection is CircuitableGriddedNodeCollection)
            {
                var collToCheck = collection as CircuitableGriddedNodeCollection;
                if (collToCheck.IsRepeatingTemplate == true && collToCheck.RepeatingArrayOptions != null)
                {
                    var options = collToCheck.RepeatingArrayOptions;
                    grouped = options.ArrayType == DroppedArrayType.Delay || (options.ArrayType == DroppedArrayType.MoveArray && options.LinkHardwareConfiguration);
                }
            }

            Dictionary<string, IVenueElementKey> aliasedElementKeys = GetAliasedNodeElementKeys(device, grouped);
            foreach (var keypair in aliasedElementKeys)
            {
                // GetDeviceViewModel yields null when the surface has no view model for the key;
                // each found copy is removed in its own call with removeAliases false.
                IDeviceViewModel dev = GetDeviceViewModel(keypair.Value);

                RemoveElements(new List<IVenueObject> { dev }, false, false);
            }
        }

        /// <summary>
        /// Maps each aliased copy of the device to its key, keyed by the copy's parent path. The
        /// device's column and row in its own grid are looked up, then the same cell is read in
        /// every aliased column except the device's own. Example: a device at column 2, row 3 with
        /// two aliases yields the devices at (2, 3) in each alias grid. An empty dictionary comes
        /// back when the parent is not a circuitable gridded collection or the position is not
        /// found.
        /// </summary>
        private Dictionary<string, IVenueElementKey> GetAliasedNodeElementKeys(IVenueDevice device, bool grouped)
        {
            Dictionary<string, IVenueElementKey> helper = new Dictionary<string, IVenueElementKey>();

            CircuitableGriddedNodeCollection deviceParent = device.Parent as CircuitableGriddedNodeCollection;

            if (deviceParent == null) { return helper; }

            int colIndex = 0;
            int rowIndex = 0;
            int channel = 0;


            // colIndex and rowIndex are outputs of this lookup; they start at 0 only so they can
            // be passed by ref.
            if (!deviceParent.TryGetItemPosition(device, ref colIndex, ref rowIndex, ref channel)) { return helper; }

            foreach (ILacItem col in deviceParent.GetLacColumnHelper(colIndex).GetAliasedItemsAndSelfToDelete(grouped))
            {
                if (col.Path.ToString().Equals(deviceParent.Key.ToString())) { continue; } // This is the column containing the device to remove, skip it.

                var removeDevice = col.GetDeviceAtPosition(new Point(colIndex, rowIndex));

                if (removeDevice != null)
                {
                    helper.Add(removeDevice.ParentPath, removeDevice.Key);
                }
            }

            return helper;
        }

        private IDeviceViewModel GetDeviceViewModel(IVenueElementKey key)
        {
            return _surface.Find(key) as IDeviceViewModel;
        }

        /// <summary>
        /// Keeps one device per alias set when several aliased copies are selected together. For
        /// each device still kept, it reads the device's grid position, finds the devices at that
        /// position in the other aliased grids of its parent, and drops them from the copy.
        /// Example: with A in array X and its copy A' in aliased array X' both selected, A comes
        /// first and drops A', and A' is then skipped. Non-device elements pass through unchanged.
        /// </summary>
        private List<IVenueObject> RemoveAliasedDevicesFromList(List<IVenueObject> elements)
        {
            List<IVenueObject> temp = elements.ToList();
            // The loop iterates the original list, so removing from temp during the loop does not
            // disturb enumeration.
            foreach (IVenueObject item in elements.Where(e => e is IDeviceViewModel))
            {
                IDeviceViewModel deviceViewModel = item as IDeviceViewModel;
                if (temp.Contains(deviceViewModel))
                {
                    var tempKey = deviceViewModel.Model.Key;
                    // The position is computed from the key alone, and the same cell is then read
                    // in each aliased grid.
                    Point pos = ContainerCollection.PositionOf(tempKey);
                    ICompositable composite = deviceViewModel.Model.Parent as ICompositable;
                    if (composite != null)
                    {
                        foreach (var item1 in Composite.GetAliasedItems(composite).OfType<IVenueItem>())
                        {
                            if (item1 != deviceViewModel.Model.Parent&& item1 is ContainerCollection)
                            {
                                var venueObject = elements.Find(e => e.Model == ((ContainerCollection)item1).GetDeviceAtPosition(pos));
                                if (venueObject != null)
                                {
                                    temp.Remove(venueObject);
                                }
                            }
                        }
                    }
                }
            }
            return temp;
        }

        /// <summary>
        /// Collects the bandpasses that deleting the given objects affects and adds the groups with
        /// an active EQ map to affectedGroups. Arrays count through their own EQ-related groups,
        /// racks through the bandpasses associated with their circuits, and devices through the
        /// associated bandpasses of their parent array. With considerAlias true, aliased view
        /// models or linked arrays are included. Objects of other kinds add nothing.
        /// </summary>
        private List<IBandpass> FindAffectedEQGroupsAndBandpasses(IEnumerable<IVenueObject> deleteModels, List<IGroupingItemModel> affectedGroups, bool considerAlias)
        {
            List<IBandpass> bandpasses = new List<IBandpass>();

            foreach (var vmodel in deleteModels)
            {
                if (vmodel is IRackOrSpeakerCollectionViewModel)
                {
                    var rackOrSpeakerCollectionViewModelToDelete = vmodel as IRackOrSpeakerCollectionViewModel;
                    PMRackModel rack = rackOrSpeakerCollectionViewModelToDelete.Model as PMRackModel;

                    // Arrays contribute their full bandpass list, while racks and devices
                    // contribute only the bandpasses that also belong to some group.
                    if (vmodel is ICircuitableContainerViewModel)
                    {
                        List<ICircuitableContainerViewModel> arrays = new List<ICircuitableContainerViewModel>();
                        if (!considerAlias)
                            arrays.Add((ICircuitableContainerViewModel)vmodel);
                        else
                            arrays = ((ICircuitableContainerViewModel)vmodel).GetAliasedViewModels();

                        foreach (ICircuitableContainerViewModel speakerCollectionViewmodel in arrays)
                        {
                            CircuitableGriddedNodeCollection array = speakerCollectionViewmodel.Model as CircuitableGriddedNodeCollection;

                            List<IGroupingItemModel> result = GroupingToolboxViewModel.FindAllEQRelatedGroupsOfArrayKey(array);

                            foreach (var item in result)
                            {
                                // An array's full bandpass list is added for every group found
                                // here with an active EQ map. Duplicates from several groups
                                // are removed on return.
                                if (EQTuningPanelViewModel.GroupEQMapIsActive(item.GuidId))
                                {
                                    bandpasses.AddRange(array.AllBandpasses);
                                    if (!affectedGroups.Contains(item))
                                        affectedGroups.Add(item);
                                }
                            }
                        }
                    }
                    else if (rack != null)
                    {
                        List<IBandpass> associatedBandpasses = new List<IBandpass>();
                        //Get rack associated bandpasses
                        rack.GetCircuits().ForEach(o =>
                        {
                            o.Bandpasses.ForEach(b =>
                            {
                                associatedBandpasses.Add(b.AssociatedBandpass);
                            });
                        });

                        // Circuit bandpasses without an association give null entries, which are
                        // dropped here.
                        associatedBandpasses = associatedBandpasses.FindAll(o => (o != null));

                        //Get Bandpassed groups intersect bandpasses of rak
                        bandpasses.AddRange(this.ExtractAffectedBandpassesAndGroups(associatedBandpasses, affectedGroups));
                    }
                }
                else if (vmodel is IDeviceViewModel)
                {
                    if (vmodel is IDeviceViewModel)
                    {
                        CircuitableGriddedNodeCollection collection = (vmodel as IDeviceViewModel).Model.Parent as CircuitableGriddedNodeCollection;

                        if (collection != null)
                        {
                            List<CircuitableGriddedNodeCollection> collections = new List<CircuitableGriddedNodeCollection>();
                            if (!considerAlias)
                                collections.Add(collection);
                            else
                                collections = collection.GetLinkedArrays(true);

                            // Only non-null associated bandpasses of the array, or of its linked
                            // arrays, are considered.
                            List<IBandpass> bps = collections.SelectMany(a => a.AllBandpasses).Where(b => b != null && b.IsAssociated).ToList();
                            //Get Bandpassed groups intersect bandpasses of array
                            var newlist = ExtractAffectedBandpassesAndGroups(bps, affectedGroups);

                            bandpasses.AddRange(newlist);
                        }
                    }
                }
            }

            // The same bandpass can also arrive from aliased or linked arrays and from both the
            // rack and device paths; this distinct list is what each group is compared against.
            return bandpasses.Distinct().ToList();
        }

        //Intersect the bandpasses of the selected virtual array with the bandpasses attached to the affected groups
        //if the group didn't exist in AffectedGroups and is active add the group to affectedGroups; the intersected bandpasses of all related groups are returned
        private List<IBandpass> ExtractAffectedBandpassesAndGroups(List<IBandpass> bandpasses, List<IGroupingItemModel> affectedGroups)
        {
            //Get all groups bandpasses world
            List<IGroupingItemModel> virtualArrayRelatedGroups = new List<IGroupingItemModel>();
            // A group reached through several bandpasses is listed once.
            foreach (var item in bandpasses)
            {
                var bandpassGroups = GroupingToolboxViewModel.FindGroupsContainingBandpass(item, false);
                foreach (var group in bandpassGroups)
                {
                    if (!virtualArrayRelatedGroups.Contains(group))
                        virtualArrayRelatedGroups.Add(group);
                }
            }


            // Only groups with an active EQ map become affected groups, but the intersection below
            // uses every related group.
            CheckForAffectedGroup(virtualArrayRelatedGroups, affectedGroups);

            List<IBandpass> result = new List<IBandpass>();
            //Intersect all bandpasses of the rack with the bandpasses of all groups world
            foreach (var group in virtualArrayRelatedGroups)
            {
                // Example: input [A, B, C] with group G1 holding [A, X] and G2 holding [B] gives
                // [A, B]; C is in no group and is dropped.
                var intersect = group.Bandpasses.Intersect(bandpasses);
                result.AddRange(intersect);
            }

            return result.Distinct().ToList();
        }

        /// <summary>
        /// checks groupsToCheck for groups used by eq maps, adds them to affectedGroups if not already present.
        /// </summary>
        private void CheckForAffectedGroup(IEnumerable<IGroupingItemModel> groupsToCheck, List<IGroupingItemModel> affectedGroups)
        {
            foreach (var item in groupsToCheck)
            {
                if (!affectedGroups.Contains(item) && EQTuningPanelViewModel.GroupEQMapIsActive(item.GuidId))
                {
                    affectedGroups.Add(item);
                }
            }
        }

        /// <summary>
        /// Replaces each speaker array and each distributed fill with the view models from its
        /// GetAliasedViewModels, skipping any already collected; other objects are added as they
        /// are, without a duplicate check. The continue statements keep a matched array or fill
        /// from also being added in plain form.
        /// </summary>
        public List<IVenueObject> SelectAliasedElements(IEnumerable<IVenueObject> viewModels)
        {
            List<IVenueObject> temp = new List<IVenueObject>();

            foreach (IVenueObject vmodel in viewModels)
            {
                var arrayViewModel = vmodel as PMSpeakerArrayViewModel;
                if (arrayViewModel != null)
                {
                    var aliases = arrayViewModel.GetAliasedViewModels().Select(x => x as PMSpeakerArrayViewModel);
                    temp.AddRange(aliases.Where(x => !temp.Contains(x)));
                    continue;
                }

                var fillViewModel = vmodel as DistributedFillViewModel;
                if (fillViewModel != null)
                {
                    var fills = fillViewModel.GetAliasedViewModels().Select(x => x as DistributedFillViewModel);
                    temp.AddRange(fills.Where(x => !temp.Contains(x)));
                    continue;
                }

                temp.Add(vmodel);
            }

            return temp;
        }

        /// <summary>
        /// Writes one design-category information entry per container, and nothing for a null
        /// container or one without a model. Gridded collections are labelled Array, and repeating
        /// templates with options also log their template type and repeating count; a null name is
        /// logged as Unknown.
        /// </summary>
        private void LogContainerDeletion(ContainerViewModel container)
        {
            if (container == null || container.Model == null)
                return;

            var containerName = container.Name ?? "Unknown";
            var containerType = "Container";

            // Check if this is an array (CircuitableGriddedNodeCollection)
            var griddedCollection = container.Model as CircuitableGriddedNodeCollection;
            if (griddedCollection != null)
            {
                containerType = "Array";

                // Check if it's a repeating array
                if (griddedCollection.IsRepeatingTemplate && griddedCollection.RepeatingArrayOptions != null)
                {
                    var arrayType = griddedCollection.RepeatingArrayOptions.ArrayType.ToString();
                    var rowCount = griddedCollection.RepeatingArrayOptions.RepeatingArrayCount;

                    HLogger.Information($"{containerType} Deleted: Name='{containerName}', TemplateType={arrayType}, ArrayCount={rowCount}",
                        HLogger.Categories.Design);
                }
                else
                {
                    HLogger.Information($"{containerType} Deleted: Name='{containerName}'",
                        HLogger.Categories.Design);
                }
            }
            else
            {
                // Regular container/folder
                HLogger.Information($"{containerType} Deleted: Name='{containerName}'",
                    HLogger.Categories.Design);
            }
        }

    }
}
