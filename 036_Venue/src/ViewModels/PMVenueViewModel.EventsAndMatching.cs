/*
 * Handles event-aggregator messages, mode changes and device matching for the venue surface view
 * model. Most handlers end by raising property-change notifications for the view model's Can*
 * properties or by refreshing the ribbon. Mode-change messages decide whether the venue view, the
 * EQ tuning panel or the group array tapering panel is shown; the window governor swaps the views.
 * MatchAndSynchronize pairs offline venue devices with online nodes by address, renames rack
 * containers where preferences allow, and then sends or receives each matched device's state. The
 * remaining helpers cover bandpass unassociation, LAC configure mode, the DPDA education dialog
 * and adding racks dropped from the toolbox.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using Caliburn.Micro;
using System.Windows;
using System.Windows.Controls;

using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.DefaultItemCreationFactory;
using Foundation.EventCommands;
using Foundation;
using Foundation.Constants;
using Foundation.Enumerations;

using Foundation.Extensions;
using LACUtilities;
using Foundation.Events;
using Foundation.Interfaces;

using PMComponents.Controls;

using PMComponents.ViewModels;
using PMComponents.Undo;
using PMComponents.Interfaces;
using PMComponents.UndoRedo;

using Foundation.Interfaces.Venue;

using HiQnet.Message;
using Utilities.Canvases;
using Utilities.Helpers;
using Utilities.Attach;
using Utilities.ViewModels;

using TELTANEX.VALRIBEX.Storage.Helpers;
using TELTANEX.VALRIBEX.Storage.Items;
using TELTANEX.VALRIBEX.Controls.Containers;

using Infragistics.Windows.Ribbon;
using TELTANEX.VALRIBEX.Controls.Converters;
using PMComponents;
using Controls.Items;
using NetworkSynchronization;
using System.Security.Cryptography;
using AccessControl;

using TELTANEX.VALRIBEX.Storage.Interfaces;
using EventLog;
using static Venue.Constants.RibbonFlags;
using Venue.Commands.Undo;
using Utilities;
using Foundation.Attributes;
using System.Threading.Tasks;
#endregion

namespace Venue.ViewModels
{
    public partial class PMVenueViewModel : Surface<IVenueObject>, IPMVenueViewModel,
        IHandle<PMAmplifyEvent>,
        IHandle<PMRearFiringChangedEvent>,
        IHandle<FileNewEvent>,
        IHandle<FileClearEvent>,
        IHandle<ExplorerItemIsMatchChangedMessage>,
        IHandle<PMArrayConfigDialogChanged>,
        IHandle<ApplicationPreferencesEvent>,
        IVenueViewModelUndo
    {    
        #region Private Functions

        /// <summary>
        /// Shows or hides the EQ and group array tapering panels
        /// when their modes are entered or left.
        /// </summary>
        /// <param name="message">TELTANEX's version of a HiQnet Dispatched message.</param>
        private void HandleModeChangeForEQs(IModeChangedMessage message)
        {
            // The four flags are gathered first and acted on afterwards. A message may be both a
            // submode change and a mode-entered message, so both checks can set flags. The actions
            // below then run in a fixed order: reset the views, handle leaving, then show panels.
            bool doEnterEQs = false, doLeaveEQs = false, doEnterGroupArrayTapering = false, doLeaveGroupArrayTapering = false;

            // A submode change lists entered and left modes separately. EQ and GripMode are tested
            // independently, so one message can enter one mode and leave the other.
            if (message is ISubModeChangedMessage submodeChange)
            {
                if (submodeChange.ModesEntered.Contains(PMModeFunctions.EQ))
                {
                    doEnterEQs = true;
                }
                if (submodeChange.ModesEntered.Contains(PMModeFunctions.GripMode))
                {
                    doEnterGroupArrayTapering = true;
                }

                if (submodeChange.ModesLeft.Contains(PMModeFunctions.EQ))
                {
                    doLeaveEQs = true;
                }

                if (submodeChange.ModesLeft.Contains(PMModeFunctions.GripMode))
                {
                    doLeaveGroupArrayTapering = true;
                }
            };

            // A mode-entered message carries only its calling mode, so it can set the enter flags
            // but never the leave flags.
            if (message is IModeEnteredMessage enterMessage)
            {
                if (enterMessage.CallingMode.Equals(PMModeFunctions.EQ))
                {
                    doEnterEQs = true;
                }
                if (enterMessage.CallingMode.Equals(PMModeFunctions.GripMode))
                {
                    doEnterGroupArrayTapering = true;
                }
            }

            // Before either panel is shown, the venue view is brought back and both panel view
            // models are hidden. Switching straight from EQ to grip mode therefore does not leave
            // the old panel on screen.
            if (doEnterEQs | doEnterGroupArrayTapering)
            {
                _windowGovernor.Show(this);
                _windowGovernor.Hide(ServiceLocator.Instance.GetService<IGroupArrayTaperingViewModel>());
                _windowGovernor.Hide(ServiceLocator.Instance.GetService<IEQTuningPanelViewModel>());
            }

            // Leaving only does work when a panel was created earlier. With no panel there is
            // nothing to uninitialize, and the venue view is not re-shown.
            if (doLeaveEQs)
            {
                if (_eqTuningPanel != null)
                {
                    _eqTuningPanel.UninitializeViewModel();
                    _windowGovernor.Show(this);
                }
            }

            if (doLeaveGroupArrayTapering)
            {
                if (_groupArrayTaperingPanel != null)
                {
                    _groupArrayTaperingPanel.UninitializeViewModel();
                    _windowGovernor.Show(this);
                }
            }

            // The panels are opened last, after the hide and leave steps. A newly created panel
            // then hides the venue view again through the governor.
            if (doEnterEQs)
            {
                ShowEQPanel();
            }

            if (doEnterGroupArrayTapering)
            {
                ShowGroupArrayTaperingPanel();
            }
        }


        /// <summary>
        /// Based on the automatic zoom to fit command, automatically
        /// zooms to fit when the conditions are appropriate.
        /// </summary>
        public void AutoZoomToFit()
        {
            // When the preference is off this call does nothing. Callers such as the online
            // transition and LAC configure mode call it unconditionally and rely on that.
            if (TeltaNexApplication.PMPreferences.AutomaticZoomFitEnabled)
            {
                base.ZoomToFit();
            }
        }

        /// <summary>
        /// Called after a new file is loaded.
        /// </summary>
        public override void FileLoaded()
        {
            // The base load runs first, so the ribbon buttons compute their enabled state against
            // the loaded file.
            base.FileLoaded();
            NotifyRibbonButtons();
        }

        private void SwitchACDisplay()
        {
            foreach (GlobalQSubrangedViewModel item in GlobalQSubrangedViewModel.GlobalCollection)
            {
            }
        }

        /// <summary>
        /// Checks to see if the state of the venue display 
        /// as a whole is in the parallel delay mode.
        /// </summary>
        /// <returns>true if the venue is in parallel delay mode, false otherwise.</returns>
        private bool IsDelayModeChange()
        {
            // Both conditions must hold: delay mode is active and the root delay type is Parallel.
            // Delay mode with any other root type returns false.
            return (_stateMachine.IsInMode(PMModeFunctions.DelayMode) && _stateMachine.IsInMode(PMRootDelayType.Parallel));
        }
        
        /// <summary>
        /// Sets the proper circuit type indication when the delay mode has changed.
        /// </summary>
        private void HandleDelayModeChange()
        {
            // Outside delay mode the circuit indication is left unchanged. Inside it, Relative
            // maps to DelaySpeaker, Distance to DelayRack, and any other delay type falls back to
            // Under60L.
            if (_stateMachine.IsInMode(PMModeFunctions.DelayMode))
            {
                if (_stateMachine.IsInMode(PMDelayType.Relative))
                {
                    this.SetCircuitIndication(CircuitIndications.DelaySpeaker, CircuitIndications.None, false);
                }
                else if (_stateMachine.IsInMode(PMDelayType.Distance))
                {
                    this.SetCircuitIndication(CircuitIndications.DelayRack, CircuitIndications.None, false);
                }
                else
                {
                    this.SetCircuitIndication(CircuitIndications.Under60L, CircuitIndications.None, false);
                }
            }
        }

        #endregion

        #region IHandle Methods

        /// <summary>
        /// A null message is ignored. Otherwise speaker tuning availability and the ribbon are
        /// refreshed. The per-device preset recall flags are applied whether or not the zoom branch
        /// runs.
        /// </summary>
        public virtual void Handle(PMAmplifyEvent message)
        {
            if (message != null)
            {
                NotifyOfPropertyChange(() => this.CanSetSpeakerTunings);
                NotifyRibbonButtons();
                
                // Only a transition to Online that also asks for a zoom clears the selection and
                // fits the view. AutoZoomToFit still honours the zoom preference.
                if (message.State == AmplificationState.Online && message.DoZoom)
                {
                    base.UnselectAll();
                    this.AutoZoomToFit();
                }

                SetDevicePresetRecallStatus(message.DeviceStatus);
            }
        }


        /// <summary>
        /// Returns the input keys that are not the device of any associated rack bandpass, in input
        /// order. Example: devices [A, B, C] with associated rack bandpasses on A and C gives [B].
        /// An empty input gives an empty list.
        /// </summary>
        public IEnumerable<IVenueElementKey> FilterDisconnectedDevices(List<IVenueElementKey> devices)
        {
            List<IVenueElementKey> result = new List<IVenueElementKey>();

            // Distinct keeps each device key once, even when several associated bandpasses sit on
            // the same device.
            var filterDevices = GetAllRackBandpass().Where(b => b.IsAssociated).Select(b => (b as RackBandpass).DeviceKey).Distinct();

            foreach (var device in devices)
            {
                if (!(filterDevices.Contains(device)))
                {
                    result.Add(device);
                }
            }

            return result;
        }

        /// <summary>
        /// A null dictionary is ignored. Keys whose node does not implement IAllowPresetRecall are
        /// skipped. Every other node gets the bool stored under its key.
        /// </summary>
        private void SetDevicePresetRecallStatus(Dictionary<IVenueElementKey, bool> devices)
        {
            if (devices != null)
            {
                foreach (IVenueElementKey deviceKey in devices.Keys)
                {
                    IAllowPresetRecall device = NodeCollectionManager.Instance.GetNodeByKey(deviceKey) as IAllowPresetRecall;
                    if (device != null)
                    {
                        device.AllowPresetRecall = devices[deviceKey];
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the ribbon buttons when the rear firing setting changes.
        /// </summary>
        /// <param name="message">The rear firing change message.</param>
        public virtual void Handle(PMRearFiringChangedEvent message)
        {
            if (message != null)
            {
                NotifyRibbonButtons();
            }
        }

        /// <summary>
        /// Called when a new file is opened.
        /// </summary>
        public void Handle(FileNewEvent message)
        {
            // Both sync events are reset so that synchronization for the new file starts from
            // scratch. The measurement tab visibility is then reapplied from preferences.
            _pmNetworkSyncEvents.ResetSyncInitializationEvent();
            _pmNetworkSyncEvents.ResetDeviceSyncCompletionEvent();
            TryDisplayMeasurementMode();
        }

        /// <summary>
        /// Called when a file is cleared.
        /// </summary>
        public void Handle(FileClearEvent message)
        {
            _pmNetworkSyncEvents.ResetSyncInitializationEvent();
            _pmNetworkSyncEvents.ResetDeviceSyncCompletionEvent();
            // Clearing also resets the factory's speaker containers to None, which the new-file
            // handler does not do.
            _collectionFactory.SpeakerContainers = SpeakerContainers.None;
        }

        /// <summary>
        /// Called when the root model has found a match between a venue device and an onlinenode.
        /// </summary>
        /// <param name="message">A message containing the matched node.</param>
        public void Handle(ExplorerItemIsMatchChangedMessage message)
        {
            // FindDevice can return null when the node has no device view model. The matched-count
            // subscribers are updated in either case.
            IDeviceViewModel vm = FindDevice(message.Node.Key);
            if (vm != null)
            {
                vm.RaiseIsMatchedChanged();
            }

            UpdateMatchedDeviceCountSubscribers();
        }

        public void Handle(PMArrayConfigDialogChanged message)
        {
            // Messages that report no change are ignored. Only the three availability properties
            // that depend on array configuration are re-evaluated.
            if (message != null && message.IsChanged)
            {
                NotifyOfPropertyChange(() => this.CanSetSpeakerTunings);
                NotifyOfPropertyChange(() => this.CanGoOnline);
                NotifyOfPropertyChange(() => this.CanOpenAddAmplifiers);
            }
        }

        public void Handle(Foundation.ApplicationPreferencesEvent message)
        {
            TryDisplayMeasurementMode();
        }

        /// <summary>
        /// The tab is found by comparing each ribbon tab header with the Measurement tab's
        /// description text. If the preferences are not PM preferences or no tab matches, the
        /// visibility is left as it is.
        /// </summary>
        private void TryDisplayMeasurementMode()
        {           
            var pmPref = _prefContainer.Prefs as IPMPreferences;
            RibbonTabItem measurementTab = _composer.Ribbon.Tabs.FirstOrDefault(x => x.Header.Equals(RibbonTabs.Measurement.GetDescription()));

            if (pmPref != null && measurementTab != null)
            {
                if (pmPref.IsMeasurementTabEnabled)
                {
                    measurementTab.Visibility = Visibility.Visible;
                }
                else
                {
                    measurementTab.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void UpdateMatchedDeviceCountSubscribers()
        {
            // Each entry's Target is taken and filtered with OfType, so targets that are null or
            // do not implement IReceiveDeviceCountUpdates are skipped. Every remaining subscriber
            // receives the model's current matched device count.
            foreach (IReceiveDeviceCountUpdates subscriber in
                    _matchedDeviceCountSubscribers.Select(x => x.Target).OfType<IReceiveDeviceCountUpdates>())
            {
                if (subscriber != null)
                {
                    subscriber.DeviceCountChanged(DeviceState.MatchedDeviceCount, _model.MatchedDeviceCount);
                }
            }
        }
        #endregion

        /// <summary>
        /// True when at least one circuitable container's grid model has an associated bandpass,
        /// and false when there are no containers.
        /// </summary>
        public bool HasAmplifiedContainers { get { return _pmVenueMed.CircuitableContainers.Any(vm => vm.CircuitGridModel.HasAssociatedBandpass); } }

        /// <summary>
        /// Holds the wrapper built by the latest LaunchLacInConfigureMode call. Each launch
        /// replaces it.
        /// </summary>
        private PMComponents.LACWrapper LacWrapper { get; set; }

        /// <summary>
        /// Launches a LAC into configure mode. Warns first when EQs set for
        /// the array might be lost by the change.
        /// </summary>
        /// <param name="lacArrayViewModel">View Model for the Configurable Array LAC</param>
        /// <param name="column">Index of the LAC column to configure.</param>
        public void LaunchLacInConfigureMode(ILACSpeaker lacArrayViewModel, int column)
        {
            // The helper for the requested column can be null. The assertion only logs this, and
            // the null-conditional access makes the model null, which skips the EQ warning.
            IConfigByLAC helper = lacArrayViewModel.GetLacColumnHelper(column);
            TelnetLog.Assert(helper != null);

            CircuitableGriddedNodeCollection model = helper?.Model;
            if (model != null && model.AllBandpasses.Any())
            {
                // The warning is informational only. It has a single OK button, and configuration
                // continues whatever the user does.
                var groups = GroupingToolboxViewModel.FindGroupsOfArrayKeyWithEQCurves(model);
                if (groups.Any())
                {
                    string msg = "There are some EQs set for this array/venue.\nThis change might result in their loss.";
                    WPFMessageBox.Show(Foundation.TeltaNexStrings.APP_NAME, msg, WPFMessageBoxButtons.Ok, WPFMessageBoxImage.Warning);
                }
            }

            // The wrapper is built and imports from the LAC before the ribbon is refreshed. The
            // ribbon's Can* state then reflects the imported configuration before the selection is
            // cleared and the view refits.
            this.LacWrapper = this.CreateLACWrapper(helper);
            TelnetLog.Assert(this.LacWrapper != null);
            this.LacWrapper.ImportFromLAC();

            NotifyRibbonButtons();

            base.UnselectAll();
            this.AutoZoomToFit();
        }
        /// <summary>
        /// Shows the EQ Panel
        /// </summary>
        public void ShowEQPanel()
        {
            // While UI activity is suspended the panel is neither created nor shown.
            if (SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.UIActivity))
            {
                return;
            }

            // An existing panel is reused only when its EQ graph exists and has state variables.
            // It is then switched to the current mode and re-initialized without touching the
            // window governor.
            if (_eqTuningPanel != null && _eqTuningPanel.EQGraph != null && _eqTuningPanel.EQGraph.HasStateVariables)
            {
                _eqTuningPanel.SetMode();
                _eqTuningPanel.InitializeViewModel();
            }
            else
            {
                // A fresh panel comes from the service locator and is initialized before the
                // governor swaps the views. Its panel content and buttons are initialized only
                // after it is shown.
                _eqTuningPanel = (PMComponents.ViewModels.EQTuningPanelViewModel)ServiceLocator.Instance.GetService<IEQTuningPanelViewModel>();    
                _eqTuningPanel.InitializeViewModel();

                var governor = ServiceLocator.Instance.GetService<IWindowGovernor>();
                governor.Hide(this);
                governor.Show(_eqTuningPanel);

                _eqTuningPanel.InitializePanel();
                _eqTuningPanel.InitializeButtons();
            }
        }

        /// <summary>
        /// Shows the Group Array tapering Panel
        /// </summary>
        public void ShowGroupArrayTaperingPanel()
        {
            if (SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.UIActivity))
            {
                return;
            }

            // Unlike the EQ panel, a reused tapering panel is only re-initialized; no mode is set.
            if (_groupArrayTaperingPanel != null && _groupArrayTaperingPanel.EQGraph != null && _groupArrayTaperingPanel.EQGraph.HasStateVariables)
            {
                _groupArrayTaperingPanel.InitializeViewModel();
            }
            else
            {
                var governor = ServiceLocator.Instance.GetService<IWindowGovernor>();
                _groupArrayTaperingPanel = (PMComponents.ViewModels.GroupArrayTaperingViewModel)ServiceLocator.Instance.GetService<IGroupArrayTaperingViewModel>();

                // On the new-panel path the view is initialized before the governor shows the
                // panel, and the buttons are initialized after it is shown.
                _groupArrayTaperingPanel.InitializeViewModel();
                _groupArrayTaperingPanel.InitializeView();

                governor.Hide(this);
                governor.Show(_groupArrayTaperingPanel);
                _groupArrayTaperingPanel.InitializeButtons();
            }
        }

        /// <summary>
        /// Setting the value also copies it into the shared sync events as IsAutoMatchDone. It then
        /// refreshes the online control modes, even when the value does not change.
        /// </summary>
        private bool IsAutoMatchPressed
        {
            get { return _isAutoMatchPressed; }
            set
            {
                _isAutoMatchPressed = value;
                _pmNetworkSyncEvents.IsAutoMatchDone = value;
                NotifyOnlineControlModes();
            }
        }

        /// <summary>
        /// Any node's match-state change re-evaluates the online control availability properties.
        /// </summary>
        private void _ncmEvents_IsMatchedChanged(IAddressableDevice node)
        {
            this.NotifyOnlineControlModes();
        }

        /// <summary>
        /// Clears the bandpass associations of every circuit in the selected circuitable
        /// containers. Returns the distinct device keys of the rack bandpasses that were linked, in
        /// the order they were found.
        /// </summary>
        private List<IVenueElementKey> UnassociateBandpass()
        {
            List<IVenueElementKey> devices = new List<IVenueElementKey>();
            // ToList takes a snapshot before any association is cleared, so the list holds the
            // rack bandpasses that were associated on entry. The final deselection works on that
            // snapshot.
            List<IBandpass> allRackBandpass = GetAllRackBandpass().Where(x => x.IsAssociated).ToList();

            foreach (IAmplifiableVenueItemContainer collection in this.SelectedCircuitableContainersModels)
            {
                if (collection != null)
                {
                    // For each circuit in the collection, clear bandpass association
                    foreach (ICircuit circuit in collection.GetCircuits())
                    {
                        foreach (IBandpass bandpass in circuit.Bandpasses)
                        {
                            ISelectable bandpassSelectable = bandpass.ControlViewModel;
                            var rackBandpass = bandpass.AssociatedBandpass as RackBandpass;
                            // A device key is added only once, even when several speaker
                            // bandpasses were linked to the same rack device.
                            if (rackBandpass != null && !devices.Contains(rackBandpass.DeviceKey))
                            {
                                devices.Add(rackBandpass.DeviceKey);
                            }

                            // Only bandpasses that are still associated have their control view
                            // model passed to the canvas selection update before their link is
                            // cleared.
                            if (bandpass.IsAssociated)
                            {
                                ((SelectionCanvas)_canvas).UpdateSelectionForItem(bandpassSelectable, true);
                            }

                            bandpass.ClearBandpassAssociation();
                        }
                    }
                }
            }
            UnselectRackBandpasses(allRackBandpass);

            return devices;
        }

        /// <summary>
        /// Returns at once when the application-wide flag says the dialog was already seen or when
        /// no collection is given.
        /// </summary>
        private void CheckAndDisplayDPDAEducationDialog(ICollectionViewModel collectionVM)
        {
            if (!TeltaNexApplication.HaveNotAlreadySeenDPDA || collectionVM == null)
            {
                return;
            }

            IPMSupportOptions supportOptions = _prefContainer as IPMSupportOptions;
            TelnetLog.Assert(supportOptions != null);

            foreach (IVenueObject item in collectionVM.Items)
            {
                // Show pop up the first time a DPDA device is added to the venue
                IBasicDeviceInfo node = collectionVM.Model.GetByElementKey(item.Key) as IBasicDeviceInfo;

                // The first item that resolves to device info with a powered speaker model shows
                // the dialog, provided the preference allows it. The flag is then cleared and the
                // loop stops, so the dialog appears at most once for the flag's lifetime.
                if (supportOptions.Prefs is IPMPreferences && ((IPMPreferences)supportOptions.Prefs).ShowDPDAEducation &&
                    node != null && new SpeakerModel(node.Model).IsPoweredSpeaker)
                {
                    this._windowGovernor.ShowDialog(_dpdaEducationDialog);

                    TeltaNexApplication.HaveNotAlreadySeenDPDA = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Runs in three phases: match offline venue devices to online nodes at the same address,
        /// synchronize each matched device, then check firmware. When send is true the local state
        /// is pushed; when false the device state is pulled.
        /// </summary>
        private void MatchAndSynchronize(bool send)
        {
            List<IVenueDevice> allVenueDevice = NodeCollectionManager.Instance.Root.AllVenueDevices.ToList();
            // For each venue device, match it with the corresponding Online device
            List<INode> matchedOfflineNode = new List<INode>();
            foreach (IVenueDevice venueDevice in allVenueDevice)
            {
                INode offlineNode = venueDevice as INode;
                IAddressableDevice offlineAddressableDevice = venueDevice as IAddressableDevice;
                // Only devices that are both INode and IAddressableDevice and not already online
                // are considered.
                if (offlineAddressableDevice != null && offlineNode != null && !(offlineNode.Online))
                {
                    IDetectedNode onlineNode = _dm.GetOnlineNode(offlineAddressableDevice.Address);
                    if (onlineNode != null)
                    {
                        // A device whose online node reports an admin password is not matched. A
                        // warning entry is written to the event log instead.
                        if (!MD5HashPassword.IsEmpty(onlineNode.AdminPassword))
                        {
                            // can't match a device if it is online and has an admin password - thus, log it instead
                            EventLog.TeltaNexLog.Log(onlineNode.NodeAddress, logType.Error, logCategory.Warn, logPriority.Medium, DateTime.Now, "Access Control",
                                                 "Device " + onlineNode.ClassName + " (" + onlineNode.Name + ") is access controlled." + Environment.NewLine +
                                                 "Please visit System Architect and disable access control for the Venue." + Environment.NewLine + onlineNode.NetInfo?.ToString());
                        }
                        else if (!(offlineNode.Parent.ContainerType == DeviceContainerType.PowerBlock && onlineNode.VenueData.ContainerType == DeviceContainerType.RackRoot)
                                  && !(offlineNode.Parent.ContainerType == DeviceContainerType.RackRoot && onlineNode.VenueData.ContainerType == DeviceContainerType.PowerBlock))
                        {
                            // Change of venues during downloads of data can cause an association of 
                            // a power block to a rack, and they look equal but they are not.
                            // These two lines check to insure against that.                           
                            if (NodeCollectionManager.Instance.IsEquivalentClassName(onlineNode.ClassName, venueDevice.ClassName))
                            {
                                // Matching is confirmed by looking the node up again by address
                                // and checking IsMatched. Only confirmed matches are renamed or
                                // synchronized.
                                NodeCollectionManager.Instance.MatchDevice(offlineAddressableDevice.Address, true);
                                INode matchedOfflineDevice = NodeCollectionManager.Instance.GetByHiQnetAddress(offlineAddressableDevice.Address);
                                if (matchedOfflineDevice != null && matchedOfflineDevice.IsMatched)
                                {
                                    var pmSupportOptions = _prefContainer as IPMSupportOptions;
                                    if (pmSupportOptions != null)
                                    {
                                        // When preferences say matching should not use venue rack
                                        // names, the parent container takes the online node's
                                        // non-empty container name. A property-change notification
                                        // is raised so the view updates.
                                        if (pmSupportOptions.PMPrefs != null && !pmSupportOptions.PMPrefs.MatchDevicesUsesVenueRackNames)
                                        {
                                            string containerName = ((OnlineNode)onlineNode).VenueData.ContainerName;
                                            if (!string.IsNullOrEmpty(containerName) && containerName != matchedOfflineDevice.Parent.Name)
                                            {
                                                matchedOfflineDevice.Parent.Name = containerName;
                                                matchedOfflineDevice.Parent.NotifyOfPropertyChange("Name");
                                            }
                                        }
                                    }
                                    matchedOfflineNode.Add(matchedOfflineDevice);
                                }
                            }
                        }
                    }
                }
            }

            // For each matched offline Nodes, synchronize states with corresponding Online state machines
            foreach (INode device in matchedOfflineNode)
            {
                // Devices without a state machine, or whose state machine cannot send requests,
                // are left unsynchronized.
                IRequestSendingStateMachine networkSynchronizer = _syncMediator.FindDeviceStateMachine(device.Address) as IRequestSendingStateMachine;
                if (networkSynchronizer != null)
                {
                    SyncDeviceConfiguration(networkSynchronizer, send);
                }
            }
            // The firmware check runs even when no device was matched.
            _pmGoOnlineVerification.CheckIfFirmwareAllowsUsOnline();
        }

        private void SyncDeviceConfiguration(IRequestSendingStateMachine networkSynchronizer, bool send)
        {
            if (send)
            {
                networkSynchronizer.Send();
            }
            else
            {
                networkSynchronizer.Receive();
            }
        }
        private bool IsConflictPresent
        {
            get
            {
                // Returns true at the first venue device whose online node at the same address has
                // a class name that is not equivalent. Null nodes and devices with no online node
                // are skipped, and an empty venue gives false.
                IEnumerable<Node> allDevices = NodeCollectionManager.Instance.GetAllVenueDevices<Node>();
                foreach (Node offlineNode in allDevices)
                {
                    if (offlineNode != null)
                    {
                        IDetectedNode onlineNode = _dm.GetOnlineNode(offlineNode.Address);
                        if (onlineNode != null)
                        {
                            if (!NodeCollectionManager.Instance.IsEquivalentClassName(onlineNode.ClassName, offlineNode.ClassName))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// NotifyOnlineControlModes is used when it is 
        /// known that an operation that changes CanXXX for Run/Mon, Select Inputs, Edit Groups, Meas, etc
        /// Then all the action controls (Like Ribbon icons) get the message they must recompute.
        /// </summary>
        private void NotifyOnlineControlModes()
        {
            NotifyOfPropertyChange(() => this.CanOpenEditGroups);
            NotifyOfPropertyChange(() => this.CanOpenSelectInputSources);
            NotifyOfPropertyChange(() => this.CanOpenMeasurementMode);
            NotifyOfPropertyChange(() => this.CanOpenRunShow);
            NotifyOfPropertyChange(() => this.CanOpenTestSystem);
            NotifyOfPropertyChange(() => this.CanOpenTuneSystem);
        }
        /// <summary>
        /// Resets bandpass and circuit type to show speaker bandpasses and Custom circuits.
        /// </summary>
        private void ResetBandpassAndCircuitType()
        {
            // Bandpasses are shown again, and the speaker and rack circuit types both return to
            // Custom.
            this.ShowBandpasses = true;
            this.SpeakerCircuitTypeShown = CircuitIndications.Custom;
            this.RackCircuitTypeShown = CircuitIndications.Custom;
        }

        private PMComponents.LACWrapper CreateLACWrapper(IConfigByLAC source)
        {
            // The wrapper is tied to this view model, the delete container and the product info,
            // along with the LAC helper it configures.
            return new PMComponents.LACWrapper(source, this, this._deleteContainer, this._prodInfo);
        }

        private bool AddRackFromToolBox(IProductInfo productInfo, Point dropPoint,IVenueElementKey key, IVenueElementKey containerKey, QuantityItem<IProductInfo> actualItem, ref IDeviceCreationSettings creationSettings,
            IPMSupportOptions pmSupportPref, ref ICollectionViewModel collectionViewModel)
        {
            // A composite product always creates three devices, whatever the quantity. Any other
            // product creates actualItem.Quantity devices; for example, quantity 4 gives 4.
            int numberOfRacksToAdd = productInfo.IsComposite ? 3 : actualItem.Quantity;   // LAC has 3 nodes
            ParallelCreateDevices pcs = new ParallelCreateDevices();
            List<DeviceToCreate> listDevicesToCreate = new List<DeviceToCreate>();
            bool returnValue = false;
            listDevicesToCreate = CreationofParallelDevices(productInfo, actualItem, pmSupportPref,false);
            // When no device list can be built, false is returned before any device is created or
            // any container is made.
            if (listDevicesToCreate == null)
            {
                return false;
            }
            // Devices are created through the ParallelCreateDevices batch. The batch is completed
            // before the container model and view model are built, and it is then passed to each
            // AddProducts call.
            pcs.Start(listDevicesToCreate, CreateProduct, numberOfRacksToAdd, 1);
            pcs.Complete();
            var containerModel = CollectionModel(containerKey, productInfo.ContainerType, key, null, dropPoint);
            collectionViewModel = CollectionViewModel(containerKey, containerModel, dropPoint);
            if (productInfo.IsComposite)
            {
                // For a composite product AddProducts runs once per device, three times in all. A
                // failed add removes the whole collection view model and ends the loop, so false
                // is returned.
                for (int i = 0; i < numberOfRacksToAdd; i++)
                {
                    returnValue = collectionViewModel.AddProducts(actualItem, false, ref creationSettings, dropPoint.ToDrawingPoint(), pcs);
                    if (!returnValue)
                    {
                        this.Remove(collectionViewModel, true,true);
                        break;
                    }
                }
            }
            else
            {
                // A non-composite product is added once. If that add fails, the new collection
                // view model is removed and false is returned.
                returnValue = collectionViewModel.AddProducts(actualItem, false, ref creationSettings, dropPoint.ToDrawingPoint(), pcs);
                if (!returnValue)
                {
                    this.Remove(collectionViewModel, true, true);
                }
            }
            return returnValue;
        }
    }
}
