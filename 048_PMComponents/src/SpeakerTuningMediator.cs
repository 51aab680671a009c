using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Newtonsoft.Json.Linq;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using Storage;
using Storage.Band;
using Utilities;

namespace PMComponents
{
    public class SpeakerTuningMediator : NotificationBase, ISpeakerTuningMediator, IDisposable,
        IHandleModeChanged<IModeChangedMessage>
    {
        private readonly IStateMachine _stateMachine;
        private readonly IActiveDocumentTracker _activeDocumentTracker;
        private readonly ICacheManager _cacheManager;
        private readonly Dictionary<ISpeakerCollectionBaseViewModel, SpeakerTuningData> _previousContainerData;
        private readonly SendPresetsUtility _sendPresetsUtility;
        private string _diagnosticText;

        public SpeakerTuningMediator(IStateMachine stateMachine, IActiveDocumentTracker activeDocumentTracker, ICacheManager cacheManager)
        {
            GuardClause.Confirm("SpeakerTuningMediator argument null", stateMachine, activeDocumentTracker);
            _stateMachine = stateMachine;
            _stateMachine.Subscribe(this,PMOfflineDesign.Tuning);
            _activeDocumentTracker = activeDocumentTracker;
            _cacheManager = cacheManager;
            _sendPresetsUtility = new SendPresetsUtility();
            _previousContainerData = new Dictionary<ISpeakerCollectionBaseViewModel, SpeakerTuningData>();
        }

        // used to assign new data to the offline speakers
        // if we are not in tuning mode at the start, then we have arrived from rebinding, prestream
        // or prevenue.
        public bool HasOldTuningData
        {
            get
            {
                // if we are in Offline Tuning do not bother with the old data
                if (_stateMachine.IsInMode(PMOfflineDesign.Tuning))
                    return false;

                foreach (ISpeakerCollectionBaseViewModel viewModel in
                    GetSpeakerCircuitContainers())
                {
                    var tuningData = viewModel.CircuitGridModel.TuningData;
                    // Check for pre-14.0 data, then check for command resend
                    if (tuningData.Dirty != TuningDataStatus.NotDirty || NeedsPreset(viewModel) || HasStaleRecipeSnapshot(viewModel))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Occurs at the conclusion of every tuning session (when we exit the tuning (offline) screen)
        /// or by pressing the reset speaker button in the debug ribbon.
        /// In either case we can assume that the tuning session just ended. It may only have been a
        /// temporary session or may be the busy time before a venue will be created.
        /// Checking for whether we have just received data from a venue hinges on having been in tuning
        /// mode before. Therefore if we are in an offline/tuning state just now, then we can be assured
        /// that no agent data has been exploded.
        /// </summary>
        public void SetTuningDataOld(bool fromDebugRibbon)
        {
            string message = fromDebugRibbon ?
                                 "Resetting speaker tunings will reset most everything.\nDo you want to proceed?" :
                                 "Reloading speaker tunings will reset output speaker processing.\nDo you want to proceed?";

            if (WPFMessageBox.Show("Reload Speaker Tunings", message, WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Question) == WPFMessageBoxResult.Yes)
            {
                foreach (ISpeakerCollectionBaseViewModel viewModel in GetSpeakerCircuitContainers())
                {
                    // From the debug ribbon, every container is forced to a full preset send and
                    // any existing mark is overwritten. Otherwise only clean containers are marked
                    // for a command resend, so an existing AllPresets mark is never downgraded.
                    if (fromDebugRibbon) {
                        viewModel.CircuitGridModel.TuningData.Dirty = TuningDataStatus.AllPresets;
                    }
                    // Only mark as reset if not already marked (preserve dirty state for edited speakers)
                    else   if (viewModel.CircuitGridModel.TuningData.Dirty == TuningDataStatus.NotDirty)
                    {
                        viewModel.CircuitGridModel.TuningData.Dirty = TuningDataStatus.CommandResend;
                    }
                }
            }
        }

        public string DiagnosticText
        {
            get { return _diagnosticText; }
            set
            {
                _diagnosticText = value;
                this.OnPropertyChanged(m => m.DiagnosticText);
            }
        }

        public void RevertToDefault()
        {
            DiagnosticText = string.Empty;

            // Only the snapshot copies are cleared here, without Dispose. A later exit from tuning
            // then finds no snapshot in UpdatePresets and treats each container as changed.
            if (_previousContainerData != null) {
                _previousContainerData.Clear();
            }
        }

        /// <summary>
        /// Send preset commands to all speakers that have changed from their original state.
        /// This method sends preset commands if any of the following conditions are met:
        /// 1. BoxesChanged: Speakers that were originally supplied from a preset but changed,
        ///    OR generic speakers that were changed to not be generic.
        ///    These speakers need preset commands sent since the venue processing doesn't know
        ///    that the speaker is based on a preset or is not a generic speaker.
        /// 2. SettingChanged: Non-generic speakers whose bandpass settings (but not generic status)
        ///    have changed. Settings commands are automatically sent by the command queue, but
        ///    preset commands are sent here to leave the protocol file in a valid state.
        /// 
        /// Note: Generic speakers and non-generic speakers cannot change state. Any change to
        /// a generic speaker's settings or to a non-generic speaker's generic status will be
        /// considered BoxesChanged (option 1), requiring preset commands to be sent.
        /// 
        /// Settings commands are sent automatically by the command queue.
        /// If a generic speaker's settings are changed, the bandpasses are moved to the non-generic speaker,
        /// which marks them as dirty, triggering preset commands.
        /// Preset commands are sent here to leave the protocol file in a valid state.
        /// </summary>
        private void UpdatePresets()
        {
            HLogger.Information("UpdatePresets: Entry - Starting preset update process", "Preset");

            List<ISpeakerCollectionBaseViewModel> updatePresetsList =
                new List<ISpeakerCollectionBaseViewModel>();

            var currentContainers = GetSpeakerCircuitContainers();
            PresetLogger.Debug(() => string.Format("UpdatePresets: Retrieved {0} speaker circuit containers", currentContainers?.Count() ?? 0));

            foreach (ISpeakerCollectionBaseViewModel viewModel in currentContainers) {

                if (viewModel.IsGeneric)
                {
                    PresetLogger.Trace(() => $"UpdatePresets: Skipping generic speaker '{viewModel.Name}'");
                    continue;
                }

                SpeakerTuningData currentSpeakerTuningData =
                   viewModel.CircuitGridModel.TuningData;
                // A non-generic container that was not present when SaveSpeakerTuningData ran on
                // entering tuning mode, for example one added during the session, has no snapshot.
                // It gets null here and is then treated as changed.
                _previousContainerData.TryGetValue(viewModel, out SpeakerTuningData previousSpeakerTuningData);
                
                // Containers flagged AllDDAPresets are skipped before SendFlag is reset, Dirty is
                // cleared or the snapshot is disposed and removed. Their Dirty state therefore
                // carries into the next session, and their entry stays in _previousContainerData.
                if(currentSpeakerTuningData.SendFlag == TuningDataStatus.AllDDAPresets)
                {
                    PresetLogger.Trace(() => $"UpdatePresets: Skipping '{viewModel.Name}' - SendFlag is DDA");
                    continue;
                }
                // SendFlag is reset on every pass so that a flag left over from the previous
                // session cannot put this container on the send list again.
                currentSpeakerTuningData.SendFlag = TuningDataStatus.NotDirty;

                PresetLogger.Trace(() => $"UpdatePresets: Processing '{viewModel.Name}' - Dirty={currentSpeakerTuningData.Dirty}, NeedsPreset={NeedsPreset(viewModel)}");

                // Check for pre-14 data. if 0, preset is being reset. send.
                if (currentSpeakerTuningData.Dirty == TuningDataStatus.AllPresets || NeedsPreset(viewModel))
                {
                    currentSpeakerTuningData.SendFlag = TuningDataStatus.AllPresets;
                    PresetLogger.Debug(() => $"UpdatePresets: '{viewModel.Name}' marked as BoxesChanged");
                }
                else  if (previousSpeakerTuningData == null || !(currentSpeakerTuningData).Equals(previousSpeakerTuningData) || currentSpeakerTuningData.Dirty == TuningDataStatus.CommandResend || HasStaleRecipeSnapshot(viewModel))
                {
                    currentSpeakerTuningData.SendFlag = TuningDataStatus.CommandResend;
                    PresetLogger.Debug(() => $"UpdatePresets: '{viewModel.Name}' marked as SettingChanged");
                }
                
                if (currentSpeakerTuningData.SendFlag != TuningDataStatus.NotDirty)
                {
                    updatePresetsList.Add(viewModel);
                    PresetLogger.Debug(() => string.Format("UpdatePresets: Added '{0}' to update list (SendFlag={1})", viewModel.Name, currentSpeakerTuningData.SendFlag));
                }

                // Dirty is cleared only after SendFlag has been derived from it, so the reset and
                // resend marks made by SetTuningDataOld are spent exactly once.
                currentSpeakerTuningData.Dirty = TuningDataStatus.NotDirty;

                // The snapshot is disposed before its key is removed, so each copy made in
                // SaveSpeakerTuningData is released once and the dictionary is empty again for the
                // Assert on the next mode entry.
                previousSpeakerTuningData?.Dispose();
                _previousContainerData.Remove(viewModel);
            }

            // After processing all containers, send preset commands
            HLogger.Information(string.Format("UpdatePresets: Sending presets to {0} container(s)", updatePresetsList.Count), "Preset");
            // Non-generic presets are sent before generic settings, limiter fixes and curves.
            // updatePresetsList is not cleared after the send, so the generic containers appended
            // below also take part in the curve pass at the end.
            _sendPresetsUtility.SendPresetsToContainers(updatePresetsList);

           
           
            // now handle the generic speaker:
            PresetLogger.Debug(() => "UpdatePresets: Processing generic speakers");
            // Generic containers were skipped in the first loop, so they never reach
            // SendPresetsToContainers. Their settings are only sent here, and only when
            // GenericStatus was already set on the way in.
            foreach (ISpeakerCollectionBaseViewModel viewModel in currentContainers)
            {
                if (viewModel.IsGeneric)
                {
                    SpeakerTuningData bg = viewModel.CircuitGridModel.TuningData;
                    if (bg.GenericStatus)
                    {
                        PresetLogger.Debug(() => "UpdatePresets: Sending generic speaker settings for '" + viewModel.Name + "'");
                        viewModel.CircuitGridModel.SendGenericSpeakerSettings();
                    }

                    // GenericStatus is set to true after the check, so a generic container sends
                    // its settings on the next exit from tuning but not on the first one.
                    bg.GenericStatus = true;

                    updatePresetsList.Add(viewModel);

                }
            }
            // finally, remedy any LimiterEnable wrongnesses that may have snuck into this tuning session (PM-930)
            PresetLogger.Debug(() => "UpdatePresets: Fixing limiter-enable (PM-930)");
            // A node can host bandpasses from many containers. Collecting the nodes first, with
            // the Contains check, means FixLimiterEnable runs once per node rather than once per
            // bandpass.
            List<Node> nodeList = new List<Node>();
            foreach (ISpeakerCollectionBaseViewModel viewModel in currentContainers)
            {
                foreach (ICircuit circuit in viewModel.CircuitGridModel.GetCircuits())
                {
                    foreach (IBandpass bandpass in circuit.Bandpasses)
                    {
                        if (bandpass.AssociatedBandpass is RackBandpass ourBp)
                        {
                            IChannelData theData = ourBp;
                            // The "as Node" cast yields null for a key that matches no Node. Such
                            // a null is not added to the list.
                            Node theNode = NodeCollectionManager.Instance.GetNodeByKey(theData.DeviceKey);
                            if (theNode != null && !nodeList.Contains(theNode))
                            {
                                nodeList.Add(theNode);
                            }
                        }
                    }
                }
            }
            PresetLogger.Trace(() => $"UpdatePresets: Calling FixLimiterEnable on {nodeList.Count} node(s)");
            nodeList.ForEach(nn => { nn.FixLimiterEnable(); });

            // (PM-505 and friends) Send curves for child channels that respond:
            PresetLogger.Debug(() => "UpdatePresets: Adding parent curves");
            // The limiter fix above still runs when the EQ panel view model is unavailable. Only
            // the curve pass is skipped by the early return.
            EQTuningPanelViewModel eqtpVM = ServiceLocator.Instance.GetService<IEQTuningPanelViewModel>() as EQTuningPanelViewModel;
            if (eqtpVM == null)
            {
                HLogger.Warning("UpdatePresets: Exit - EQTuningPanelViewModel is null, cannot add parent curves", "Preset");
                return;
            }
            // The global Sanitize runs once before any per-channel Sanitize with cached data and
            // before curves are added, so the cached values are applied on top of defaults rather
            // than being overwritten by them.
            eqtpVM.Sanitize();

            PresetLogger.Trace(() => string.Format("UpdatePresets: Processing {0} container(s) for parent curves", updatePresetsList.Count));
            foreach (ISpeakerCollectionBaseViewModel viewModel in updatePresetsList)
            {
                PresetLogger.Debug(() => string.Format("UpdatePresets: Processing container '{0}' with {1} bandpass(es)", viewModel.Name, viewModel.CircuitGridModel.AllBandpasses?.Count() ?? 0));
                foreach (IBandpass bandpass in viewModel.CircuitGridModel.AllBandpasses)
                {
                    // Adding parent curves to sibling types and sub-boxes
                    // This method was originally located in the OfflineDesignRebinding module at OfflineDesignRibbonViewModel class.
                    CircuitableGriddedNodeCollection circuitNode = bandpass.ParentContainer as CircuitableGriddedNodeCollection;
                    PresetLogger.Debug(() => "UpdatePresets: Bandpass ParentContainer type=" + (bandpass.ParentContainer?.GetType().Name) + ", circuitNode=" + (circuitNode?.Name ?? "null"));
                    if (circuitNode != null)
                    {
                        // Find EQ-related groups including hidden wild groups
                        // Use FindAllEQRelatedGroupsOfArrayKey to find groups that can be added to this circuitNode (EQ type)
                        // This includes:
                        // - isLinkable=true groups (already added to GroupingToolboxViewModel)
                        // - isLinkable=false groups containing circuitNode's AllBandpasses (including hidden wild groups)
                        // Both types are EQ groups because they share the same structure, even though isLinkable=false
                        // groups are not added to GroupingToolboxViewModel's collection
                        List<IGroupingItemModel> groups = GroupingToolboxViewModel.FindAllEQRelatedGroupsOfArrayKey(circuitNode);
                        PresetLogger.Debug(() => string.Format("UpdatePresets: Found {0} EQ-related groups for circuitNode '{1}'", groups.Count, circuitNode.Name));

                        // Checks whether the bandpass is a user group's target endpoint or with all wild targets.
                        // This is not from standard Pro works. This part was written to work with temporary user groups (client's requests).
                        // If there's any conflicts against standard Pro, assume those standard Pro is right and remove this part.
                        foreach (IGroupingItemModel userGroup in GroupingToolboxViewModel.FindAllEQRelatedUserGroupsForBandpass(bandpass))
                        {
                            // Contains keeps a group that is both array-related and a user group
                            // from having its curves added twice to the same band group.
                            if (!groups.Contains(userGroup))
                            {
                                groups.Add(userGroup);
                                PresetLogger.Debug(() => string.Format("UpdatePresets: Added user group '{0}' (GuidId={1}) to groups list", userGroup.Name, userGroup.GuidId));
                            }
                        }
                        
                        PresetLogger.Debug(() => string.Format("UpdatePresets: Processing {0} total EQ-related group(s) for bandpass in '{1}'", groups.Count, viewModel.Name));
                        foreach (IGroupingItemModel parentgrp in groups)
                        {
                            // Get the bandpass's device and channel info
                            PresetLogger.Debug(() => string.Format("UpdatePresets: Processing parent group '{0}' (GuidId={1})", parentgrp.Name, parentgrp.GuidId));
                            // Bandpasses that are not channel data themselves are resolved through
                            // AssociatedBandpass. If both routes fail, the group is skipped with
                            // only a debug log.
                            IChannelData bandpassData = bandpass as IChannelData;
                            if (bandpassData == null)
                            {
                                // For SpeakerBandpass, check AssociatedBandpass
                                // The associated bandpass is the venue bandpass associated to this speaker bandpass.
                                // It's the backing data storage. This speaker is a speaker computed from the venue data.
                                // The speaker information (freq, level, airDelay, etc.) are computed only once in SpeakerCircuit.
                                // Those are updated for each speaker box shape or each speaker based on the array key.
                                // Therefore, the SpeakerBandpass.AssociatesBandpass.ParentContainer is for preventing computed values from a
                                // sanitizing action from being applied to the speaker data in the venue data. We can exploit the parent data for
                                // group's target search and the associated bandpass's data for curve loading/applying.
                                bandpassData = bandpass.AssociatedBandpass as IChannelData;
                                PresetLogger.Debug(() => string.Format("UpdatePresets: Using AssociatedBandpass as IChannelData, result={0}", bandpassData != null));
                            }

                            if (bandpassData != null)
                            {
                                PresetLogger.Debug(() => string.Format("UpdatePresets: BandpassData - DeviceKey={0}, ChannelNumber={1}", bandpassData.DeviceKey, bandpassData.ChannelNumber));
                                // Find the device node - GetNodeByKey returns NodeCollection?, need to cast to Node
                                Node theDeviceNode = NodeCollectionManager.Instance.GetNodeByKey(bandpassData.DeviceKey);
                                if (theDeviceNode != null)
                                {
                                    PresetLogger.Debug(() => string.Format("UpdatePresets: Found device node '{0}' for DeviceKey={1}", theDeviceNode.Name, bandpassData.DeviceKey));
                                    // Get the relevant band groups for the specified device and channel
                                    BandGroup bandCollection = PMAmplifierSVTable.GetBandsForChannel(theDeviceNode, bandpassData.ChannelNumber);
                                    PresetLogger.Debug(() => string.Format("UpdatePresets: Retrieved bandGroup for channel {0}, bandGroup count={1}", bandpassData.ChannelNumber, bandCollection?.Count ?? 0));
                                    // When no mapping matches, FirstOrDefault returns a default
                                    // pair, so mapKey is the default BandGroupIndex and the cache
                                    // lookup uses that value.
                                    BandGroupIndex mapKey = viewModel.CircuitGridModel.DeviceChannelMapping
                                        .FirstOrDefault(m => m.Value.DeviceKey == bandpassData.DeviceKey && m.Value.ChannelNumber == bandpassData.ChannelNumber)
                                        .Key;
                                    PresetLogger.Debug(() => string.Format("UpdatePresets: DeviceChannelMapping lookup - mapKey={0}", mapKey));

                                    // Cached EQ values are applied only when a cache exists for
                                    // this mapping. Without one, the band group keeps whatever the
                                    // global Sanitize left before curves are added.
                                    if (_cacheManager.TryGetEQCache(mapKey, out Dictionary<int, CacheManager.EQCacheValue> data))
                                    {
                                        PresetLogger.Debug(() => string.Format("UpdatePresets: Found EQ cache for mapKey={0}, cache entries={1}, calling Sanitize", mapKey, data?.Count ?? 0));
                                        eqtpVM.Sanitize(bandCollection, data); //This is for setting wilds to the default value or previously left value(after a setting save)
                                    }
                                    else
                                    {
                                        PresetLogger.Debug(() => string.Format("UpdatePresets: No EQ cache found for mapKey={0}", mapKey));
                                    }
                                    PresetLogger.Debug(() => string.Format("UpdatePresets: Adding curves to bandpass for parentGroup GuidId={0}", parentgrp.GuidId));
                                    eqtpVM.AddCurvestoBandpass(bandCollection, parentgrp.GuidId);
                                }
                                else
                                {
                                    PresetLogger.Debug(() => string.Format("UpdatePresets: Device node not found for DeviceKey={0}", bandpassData.DeviceKey));
                                }
                            }
                            else
                            {
                                PresetLogger.Debug(() => "UpdatePresets: BandpassData is null, skipping parent group '" + parentgrp.Name + "'");
                            }
                        }
                    }
                    else
                    {
                        PresetLogger.Debug(() => "UpdatePresets: CircuitNode is null for bandpass, skipping");
                    }
                }
            }
            HLogger.Information("UpdatePresets: Exit - Preset update process completed", "Preset");
        }
        /// <summary>
        /// Occurs when state becomes OfflineTuning
        /// </summary>
        private void SaveSpeakerTuningData()
        {
            // The dictionary must be empty on entry, because Add below throws on a duplicate key.
            // Clear still runs after the Assert so that leftovers, such as entries for DDA-flagged
            // containers kept from the last exit, do not break a new session.
            TelnetLog.Assert(_previousContainerData.Count == 0);
            _previousContainerData.Clear();

            foreach (ISpeakerCollectionBaseViewModel viewModel in GetSpeakerCircuitContainers())
            {
                // A copy of the tuning data is stored rather than the live object, because
                // UpdateSpeakerInfo on the next line and edits during the session change the live
                // data. Equals in UpdatePresets depends on the copy keeping the entry state.
                _previousContainerData.Add(viewModel, new SpeakerTuningData(viewModel.CircuitGridModel.TuningData));
                viewModel.CircuitGridModel.TuningData.UpdateSpeakerInfo(viewModel.CircuitGridModel, viewModel.CircuitGridModel);
            }
        }
        /// <summary>
        /// Checks if the speaker needs preset to be set.
        /// finds if there is no preset is found
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        private bool NeedsPreset(ISpeakerCollectionBaseViewModel viewModel)
        {
            // PM-530: fix PM-520 patch
            // Checks from the speaker data sent from the venue if it doesn't have PresetInfo.
            // Mostly because it was imported from the DDAConfig. It gets its PresetInfo only in
            // Sanitize method or VM's bandpass control value set.
            // VM's bandpass control value set method is not called until loading the parameter from the venue
            // to the offline. So, although we cannot use the IBandpass.IsFromPreset anymore, but
            // we can use the check if it has PresetInfo here.

            foreach (SpeakerCircuit circuit in viewModel.CircuitGridModel.GetCircuits())
            {
                foreach (SpeakerBandpass b in circuit.Bandpasses)
                {
                    IBandpass associatedBandpass = b.AssociatedBandpass;
                    // Only bandpasses with an associated venue bandpass are checked. A container
                    // whose bandpasses all lack one never needs a preset from this test. The cast
                    // in the foreach throws if a circuit or bandpass is not of the Speaker type.
                    if (associatedBandpass != null && associatedBandpass.PresetInfo == null)
                        return true;
                }
            }

            return false;
        }

        // Recipe drift: catch the case where TuningData's scalar tuning state
        // diverges from the snapshot a bandpass retained at apply-time, without
        // landing in NeedsPreset (which only checks bandpasses missing PresetInfo
        // entirely) or the per-tick !Equals check (the bandpass was applied THIS
        // session, so the current state already matches the snapshot).
        //
        // Repro shape: startup applies a preset for Alpha; user changes the screen
        // Settings menu to 0dB and directly assigns Beta from that preset
        // (HandleBandpassControlValues stamps PresetInfo=Beta snapshot);
        // debug-ribbon Reset Speaker then clobbers Alpha-Prime with ExtremeErrors
        // (which carries D=1.0 dB residual from the prior screen setting). Nothing
        // else triggers a re-send for Alpha, leaving Level stuck at D per the
        // firmware's "leave channels untouched" semantics.
        private bool HasStaleRecipeSnapshot(ISpeakerCollectionBaseViewModel viewModel)
        {
            SpeakerTuningData tuningData = viewModel.CircuitGridModel.TuningData;

            foreach (SpeakerCircuit circuit in viewModel.CircuitGridModel.GetCircuits())
            {
                foreach (SpeakerBandpass b in circuit.Bandpasses)
                {
                    IBandpass associatedBandpass = b.AssociatedBandpass;
                    // Bandpasses without PresetInfo are left to NeedsPreset. Here they are skipped
                    // so that the two checks do not overlap.
                    if (associatedBandpass == null || associatedBandpass.PresetInfo == null)
                        continue;

                    var snap = associatedBandpass.PresetInfo.Snapshot;
                    if (snap != null && !snap.Matches(tuningData))
                    {
                        HLogger.Information(
                            "HasStaleRecipeSnapshot: Recipe drift detected for container '" + viewModel.Name + "' "
                            + string.Format("-- TopBox={0}, Sub={1}, Crossover={2}, Throw={3}; ",
                                  tuningData.TopBox, tuningData.Sub, tuningData.Crossover, tuningData.Throw)
                            + string.Format("snapshot Crossover={0}, ", snap.Crossover)
                            + string.Format("Throw={0}", snap.Throw),
                            "Preset");
                        // The first mismatch ends the scan, because the resend covers the whole
                        // container.
                        return true;
                    }
                    // One stale bandpass on the container is enough; per-band
                    // dirty bits are too fine-grained for the container-wide send.
                }
            }

            return false;
        }

        public void Dispose()
        {
            if (_previousContainerData != null) {
                _previousContainerData.Clear();
            }
        }

        /// <summary>
        /// IStateMachine pattern
        /// </summary>
        public void Handle(IModeChangedMessage message)
        {
            // The busy state is set for every mode message, including ones for other modes that
            // are otherwise ignored here.
            BusyState.SetBusy();

            // Entering and leaving must come in pairs. Entering fills the snapshot dictionary, and
            // leaving consumes it in UpdatePresets.
            if ((message is IModeEnteredMessage) && message.CallingMode.Equals(PMOfflineDesign.Tuning))
            {
                SaveSpeakerTuningData();
            }
            else if ((message is IModeLeavingMessage) && message.CallingMode.Equals(PMOfflineDesign.Tuning))
            {
                UpdatePresets();
            }
        }
        private IEnumerable<ISpeakerCollectionBaseViewModel> GetSpeakerCircuitContainers()
        {
            // With no active venue document an empty list is returned, so every caller loops zero
            // times instead of checking for null.
            if (_activeDocumentTracker != null && _activeDocumentTracker.ActiveDocument != null && _activeDocumentTracker.ActiveDocument is IPMVenueViewModel)
            {
                var vm = (IPMVenueViewModel)_activeDocumentTracker.ActiveDocument;
                IEnumerable speakers = vm.GetElements<ISpeakerCollectionBaseViewModel>();
                if (speakers != null)
                {
                    return speakers.Cast<ISpeakerCollectionBaseViewModel>();
                }
            }
            return new List<ISpeakerCollectionBaseViewModel>();
        }
    }
}
