/*
 * Supplies the ribbon commands of the venue design surface as Caliburn.Micro-style pairs, where a
 * CanX guard property decides whether the matching X method is available. Most guards combine a
 * PMAccessControlHelper permission check with state checks, and online-only commands also require
 * CanOpenOnlineControlModes. The command methods drive the shared _stateMachine through a fixed
 * order of ChangeMode calls, set the rack and speaker circuit indications, and usually finish with
 * AutoZoomToFit. Group editing commands publish events through _events for the grouping toolbox to
 * act on. Device tools query the matched-devices and online-devices toolbox view models, trying
 * the matched one first in most cases.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Enumerations;
using Foundation.Events;
using Foundation.Extensions;
using Foundation.HrtfClasses;
using Foundation.Interfaces;
using Foundation.Interfaces.Venue;
using Foundation.Persistence;
using Foundation.Services;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using TeltaNexDiscovery;
using Hqnet;
using PMAccessControl;
using PMComponents;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using Storage;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Utilities;
using Venue.ModeTransition;

namespace Venue.ViewModels
{
    /// <summary>
    /// This ViewModel represents the working surface (IDesignSurface) of the main Venue GUI.
    /// </summary>
    public partial class PMVenueViewModel
    {
        #region Properties

        /// <summary>
        /// This is true only if ALL the following are true
        /// - The network is in online mode
        /// - Online modes can be executed, or auto match is pressed
        /// - There is no conflict present
        /// - No matched node is still busy synchronizing
        /// </summary>
        public bool CanOpenOnlineControlModes
        {
            // The checks short-circuit left to right, so a null NodeCollectionManager.Instance
            // returns false before any member is read. Example: OnlineMode true,
            // CanExecuteOnlineModes false, IsAutoMatchPressed true and no conflict lets the node
            // scan decide the result.
            get
            {
                if (NodeCollectionManager.Instance != null && NodeCollectionManager.Instance.OnlineMode
                    && (NodeCollectionManager.Instance.CanExecuteOnlineModes || IsAutoMatchPressed)
                    && !IsConflictPresent)
                {
                    // The per-node scan runs only after the cheaper checks pass. A single
                    // matched-but-offline node turns the whole result false.
                    return !IsAnyNodeBusyInSynchronization();
                }
                return false;
            }
        }

        /// <summary>
        /// Returns at the first matched node that is offline, and returns false for an empty node
        /// list. It reads NodeCollectionManager.Instance without a null check; its caller here has
        /// already checked it.
        /// </summary>
        private bool IsAnyNodeBusyInSynchronization()
        {
            foreach (INode node in NodeCollectionManager.Instance.VenueNodes)
            {
                //If Matched but Offline, means not synchronized - Node is Busy in Synchronization
                if (node.IsMatched && !node.Online)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The indications are rewritten when either one differs from Test. Example: speaker Test
        /// and rack Normal makes the condition true, and both are set to Test.
        /// </summary>
        private void SetCircuitIndicationToTestMode()
        {
            if (!SpeakerCircuitTypeShown.Equals(CircuitIndications.Test) || !RackCircuitTypeShown.Equals(CircuitIndications.Test))
            {
                SetCircuitIndication(CircuitIndications.Test, CircuitIndications.Test, false);
            }

            // The mode change is skipped when the machine is already in device mapping, so calling
            // this repeatedly does not re-enter that mode.
            if (!_stateMachine.IsInMode(PMDeviceMode.PM7000DeviceMapping))
            {
                _stateMachine.ChangeMode(PMDeviceMode.PM7000DeviceMapping);
            }
        }

        /// <summary>
        /// Returns the first item in the set of selected items or null if there are no selected items.
        /// </summary>
        public IVenueObject FirstSelectedItem
        {
            // Gives null for an empty selection. Unlike CanAmplifySelection, this getter does not
            // check _selectedItems for null first.
            get { return _selectedItems.FirstOrDefault(); }
        }


        /// <summary>
        /// Subscribe or Unsubscribe to OnlineStatusChanged event from all venue nodes
        /// After passing the subscribe as true: Whenever there is any change in venue node online status, this function will be called
        /// </summary>
        private void SubscribeToNodeOnlineStatusChanged(bool subscribe)
        {
            // Adds or removes the handler on every venue node. Calling with true twice adds the
            // handler twice under C# event rules, so subscribe and unsubscribe calls need to be
            // paired.
            foreach (INode currNode in NodeCollectionManager.Instance.VenueNodes)
            {
                Node nodeObj = currNode as Node;
                // Nodes that are not the concrete Node type have no NodeStatusChangedOnlineEvent
                // to hook and are skipped silently.
                if (nodeObj != null)
                {
                    if (subscribe)
                    {
                        nodeObj.NodeStatusChangedOnlineEvent += OnNodeOnlineStateChanged;
                    }
                    else
                    {
                        nodeObj.NodeStatusChangedOnlineEvent -= OnNodeOnlineStateChanged;
                    }
                }
            }
        }

        /// <summary>
        /// This function will be called by Node only when there is a change in Online state
        /// </summary>
        /// <param name="node">Node for which the state has changed</param>
        private void OnNodeOnlineStateChanged(Node node)
        {
            // Re-raises the online-mode guards first, so ribbon buttons reflect the node's new
            // state before other subscribers receive the sync event.
            NotifyOnlineControlModes();
            _events.Publish(new PMNodeSyncCompletedEvent() { OnlineNode = node }); //Notify if Venue node transitions between Offline and Online
        }

        #endregion

        #region Menu Items

        /// <summary>
        /// In WPF, marking ContextMenuOpening as handled stops the menu from opening. The menu
        /// therefore appears only while IsDeleteVisible is true.
        /// </summary>
        public override void OnContextMenuOpened(ContextMenuEventArgs e)
        {
            if (IsDeleteVisible)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        public void PreviousMode()
        {
            // Both directions are delegated to _modeTransition, which decides which mode comes
            // before or after the current one.
            _modeTransition.Handle(ModeTransitionType.Previous);
        }

        public void NextMode()
        {
            _modeTransition.Handle(ModeTransitionType.Next);
        }

        #region BackStage Control Mode

        public bool CanOpenImportDesign
        {
            //used to indicate if the user can enter the Import Design mode;
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.ImportDesignFileAccess); }
        }

        public void OpenImportDesign()
        {
            // Resets the function mode to None before entering the design mode. OpenAddSpeakers,
            // OpenAddAmplifiers and ShowLoad follow the same pattern; ShowAddArrayTemplates does
            // not.
            _stateMachine.ChangeMode(PMModeFunctions.None);
            _stateMachine.ChangeMode(PMOfflineDesign.ImportDesign);
            RackCircuitTypeShown = CircuitIndications.Normal;
            SpeakerCircuitTypeShown = CircuitIndications.Normal;
            AutoZoomToFit();
        }

        #endregion

        #region Offline Setup submenu

        public bool CanShowAddArrayTemplates
        {
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.ConfigOfflineDesign); }
        }

        public void ShowAddArrayTemplates()
        {
            // Enters the template mode directly, without the None reset used by the neighbouring
            // commands.
            _stateMachine.ChangeMode(PMOfflineDesign.AddArrayTemplates);
            RackCircuitTypeShown = CircuitIndications.Normal;
            SpeakerCircuitTypeShown = CircuitIndications.Normal;
            AutoZoomToFit();
        }

        public bool CanOpenAddSpeakers
        {
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.AddSpeakers); }
        }

        public void OpenAddSpeakers()
        {
            _stateMachine.ChangeMode(PMModeFunctions.None);
            _stateMachine.ChangeMode(PMOfflineDesign.AddSpeakers);
            RackCircuitTypeShown = CircuitIndications.Normal;
            SpeakerCircuitTypeShown = CircuitIndications.Normal;
            AutoZoomToFit();
        }

        /// <summary>
        /// Gets if the user may amplify and all selected Containers have passives and bandpasses unassociated
        /// </summary>
        public bool CanAmplifySelection
        {
            get
            {
                // Permission is checked first; without it the selection is never examined.
                if (!PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.AmplifySelectionAccess))
                {
                    return false;
                }
                // Starts as false, so a selection holding no circuitable containers stays false
                // even if it is not empty.
                bool isAmplifyAllowed = false;
                if (_selectedItems != null && _selectedItems.Any() && AllContainersHaveLegalCircuits)
                {
                    // Each circuitable container must pass all five conditions. The first failure
                    // sets false and breaks out of the loop. Items that are not
                    // ICircuitableContainerViewModel are skipped and leave the current value
                    // unchanged. Example: [passing container, plain item] gives true; [passing
                    // container, container whose bandpasses are all associated] gives false.
                    foreach (IVenueObject venueObject in _selectedItems)
                    {
                        ICircuitableContainerViewModel venueObjectVM = venueObject as ICircuitableContainerViewModel;
                        if (venueObjectVM != null)
                        {
                            // A view model whose Model is not IAmplifiableVenueItemContainer makes
                            // container null, which fails the check and ends the loop with false.
                            IAmplifiableVenueItemContainer container = venueObjectVM.Model as IAmplifiableVenueItemContainer;
                            if (container != null && venueObjectVM.ContainsPassiveDevices && container.HasUnassociatedBandpass && container.CanBeAmplified && container.CanBeGenericAmplified)
                            {
                                isAmplifyAllowed = true;
                            }
                            else
                            {
                                isAmplifyAllowed = false;
                                break;
                            }
                        }
                    }
                }
                return isAmplifyAllowed;
            }
        }

        /// <summary>
        /// Auto Amplify: show list of amplifiers and assign as appropriate to any bandpasses which don't already have amplifiers
        /// </summary>
        public void AmplifySelection()
        {
            // Associating amplifiers can leave the selected containers with no unassociated
            // bandpass, so the guard is re-raised and may now turn false.
            _associateAmpsUtility.AssociateSelectedContainers();
            NotifyOfPropertyChange(() => CanAmplifySelection);
        }

        public bool CanOpenAddAmplifiers
        {
            // Requires the add-amplifiers permission and that every container already holds legal
            // circuits.
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.AddAmplifiers) && AllContainersHaveLegalCircuits; }
        }

        public void OpenAddAmplifiers()
        {
            _stateMachine.ChangeMode(PMModeFunctions.None);
            _stateMachine.ChangeMode(PMOfflineDesign.AddAmps);
            SpeakerCircuitTypeShown = CircuitIndications.Normal;
            RackCircuitTypeShown = CircuitIndications.Normal;
            AutoZoomToFit();
        }

        
        #region Speaker Tunings Mode

        public bool CanSetSpeakerTunings
        {
            get
            {
                // Needs at least one counted venue amplifier or amplified containers. Example:
                // VenueAmplifierCount 0 with HasAmplifiedContainers true still allows the command.
                return (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.SpkrTuningsAccess)
                        && (_speakerAndAmpCounter.VenueAmplifierCount > 0 || HasAmplifiedContainers));
            }
        }

        /// <summary>
        /// Set Speaker Tunings
        /// </summary>
        public void SetSpeakerTunings()
        {
            // The mode changes and indication updates run inside the using block, so the
            // suspension of speaker-tuning batch actions covers all of them and ends when the
            // block disposes, even if an exception is thrown.
            using (new BatchProcessingSuspendAction(SuspendAction.SuspendActionType.SpeakerTuningActions))
            {
                // Two modes are entered in order: manufacturer tunings first, then device mapping.
                // Speakers show amplifier assignment status and racks are hidden.
                _stateMachine.ChangeMode(PMOfflineDesign.SpeakerManufacturerTunings);
                _stateMachine.ChangeMode(PMDeviceMode.PM7000DeviceMapping);
                SpeakerCircuitTypeShown = CircuitIndications.AmpAssignStatus;
                RackCircuitTypeShown = CircuitIndications.Hidden;
                AutoZoomToFit();
            }
        }

        #endregion

        #region Online Control Mode

        public void GoOnline()
        {
            // Passes through ConnectNodes before the GoOnline mode is entered.
            _stateMachine.ChangeMode(PMPreShowWorkflow.ConnectNodes);
            _stateMachine.ChangeMode(PMOnlineControl.GoOnline);
            // The mute-protection flag is cleared on the mediator before the MuteProtectionStart
            // mode is entered.
            MuteMediator.Instance.IsMuteProtectionEnabled = false;
            _stateMachine.ChangeMode(PMMuteProtection.MuteProtectionStart);
            RackCircuitTypeShown = CircuitIndications.Hidden;
            SpeakerCircuitTypeShown = CircuitIndications.Hidden;
            // Network startup happens only when the network is not already active, and locate is
            // switched off before starting it.
            if (!NodeCollectionManager.Instance.IsNetworkActive())
            {
                NodeCollectionManager.Instance.LocateOff();
                NodeCollectionManager.Instance.StartNetwork();
            }
            AutoZoomToFit();
        }

        public bool CanShowNetSetter
        {
            get
            {
                return (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.NetSetterAccess));
            }
        }

        public bool CanGoOnline
        {
            get
            {
                // A missing manager disables going online before any other condition is read.
                if (NodeCollectionManager.Instance == null)
                {
                    return false;
                }
                // Needs the node setter permission, networking allowed by preferences, no old
                // tuning data, at least one venue node, and an amplifier or amplified container.
                // Only then does the legal-circuit check decide. Example: every condition true
                // except AllContainersHaveLegalCircuits gives false.
                if (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.NodeSetterAccess)
                        && _prefContainer.OkToStartNetworking
                        && !_speakerTuningMediator.HasOldTuningData
                        && NodeCollectionManager.Instance.VenueNodeCount > 0
                        && (_speakerAndAmpCounter.VenueAmplifierCount > 0 || HasAmplifiedContainers))
                {
                    return AllContainersHaveLegalCircuits;
                }
                return false;
            }
        }

        public void ShowNetSetter()
        {
            // Launches the external tool executable from the application's startup folder, outside
            // this process.
            ProcessStarter.StartProcess(System.Windows.Forms.Application.StartupPath, "HiQnet NetSetter.exe", "HiQnet NetSetter");
        }

        #endregion

        #region Edit Groups Tool Elements

        public bool CanOpenEditGroups
        {
            // Edit-group entry needs both the permission and the online-mode conditions. The other
            // group guards below only mirror flags exposed by _groupingToolboxViewModel.
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.EditGroupsAccess) && CanOpenOnlineControlModes; }
        }

        public bool CanNewEditGroups
        {
            get { return _groupingToolboxViewModel.NewEnabled; }
        }

        public void NewEditGroups()
        {
            // Enters online control and then the Groups function before publishing. The new-group
            // event is sent only once those modes are active.
            _stateMachine.ChangeMode(PMOnlineControl.OnlineControlMode);
            _stateMachine.ChangeMode(PMModeFunctions.Groups);
            RackCircuitTypeShown = CircuitIndications.Hidden;
            SpeakerCircuitTypeShown = CircuitIndications.Normal;
            _events.Publish(new PMGroupNewEvent()); //New Mode
            AutoZoomToFit();
        }

        public bool CanEditGroups
        {
            get { return _groupingToolboxViewModel.EditEnabled; }
        }

        public void EditGroups()
        {
            // Same as NewEditGroups, but it also enters device mapping and publishes the edit
            // event instead of the new event.
            _stateMachine.ChangeMode(PMOnlineControl.OnlineControlMode);
            _stateMachine.ChangeMode(PMModeFunctions.Groups);
            _stateMachine.ChangeMode(PMDeviceMode.PM7000DeviceMapping);
            RackCircuitTypeShown = CircuitIndications.Hidden;
            SpeakerCircuitTypeShown = CircuitIndications.Normal;
            _events.Publish(new PMGroupEditEvent());
            AutoZoomToFit();
        }

        public bool CanRenameEditGroups
        {
            get { return _groupingToolboxViewModel.RenameEnabled; }
        }

        public void RenameEditGroups()
        {
            // Rename, duplicate and delete only publish their event; they change no mode and no
            // circuit indication.
            _events.Publish(new PMGroupRenameEvent());
        }

        public bool CanDuplicateEditGroups
        {
            get { return _groupingToolboxViewModel.DupEnabled; }
        }

        public void DuplicateEditGroups()
        {
            _events.Publish(new PMGroupDuplicateEvent());
        }

        public bool CanDeleteEditGroups
        {
            get { return _groupingToolboxViewModel.DelEnabled; }
        }

        public void DeleteEditGroups()
        {
            _events.Publish(new PMGroupDeleteEvent());
        }

        public void OKNewEditGroups()
        {
            // The OK event is published while the Groups function is still active, and the
            // function is reset to None only afterwards.
            _stateMachine.ChangeMode(PMOnlineControl.OnlineControlMode);
            _stateMachine.ChangeMode(PMDeviceMode.PM7000DeviceMapping);
            RackCircuitTypeShown = CircuitIndications.Hidden;
            SpeakerCircuitTypeShown = CircuitIndications.Normal;
            _events.Publish(new PMGroupOKEvent()); 
            _stateMachine.ChangeMode(PMModeFunctions.None);
        }

        public bool CanOKNewEditGroups
        {
            get { return _groupingToolboxViewModel.OkEnabled; }
        }

        public void OKCancelEditGroups()
        {
            // Mirrors OKNewEditGroups: the cancel event goes out before the function is reset to
            // None.
            _stateMachine.ChangeMode(PMOnlineControl.OnlineControlMode);
            _stateMachine.ChangeMode(PMDeviceMode.PM7000DeviceMapping);
            RackCircuitTypeShown = CircuitIndications.Hidden;
            SpeakerCircuitTypeShown = CircuitIndications.Normal;
            _events.Publish(new PMGroupCancelEvent());
            _stateMachine.ChangeMode(PMModeFunctions.None);
        }

        public bool CanCancelNewEditGroups
        {
            get { return _groupingToolboxViewModel.CancelEnabled; }
        }

        #endregion

        public bool CanOpenSelectInputSources
        {
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.SelectSourcesAccess) && CanOpenOnlineControlModes; }
        }

        /// <summary>
        /// Shows the 7000 Select Array Input Sources view
        /// </summary>
        public void ShowSelectArrayInputSources()
        {
            HLogger.Information("User entered Array Input Sources mode");

            // Device mapping is entered before the select-array-sources mode. Speakers use the
            // Simulator indication and racks are hidden.
            _stateMachine.ChangeMode(PMDeviceMode.PM7000DeviceMapping);
            _stateMachine.ChangeMode(PMSelectInputSources.SelectArrayInputSources);
            SpeakerCircuitTypeShown = CircuitIndications.Simulator;
            RackCircuitTypeShown = CircuitIndications.Hidden;
            AutoZoomToFit();
        }

        #region Test Mode
        
        public bool CanOpenTestSystem
        {
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.DeviceTestAccess) && CanOpenOnlineControlModes; }
        }

        /// <summary>
        /// Test System
        /// </summary>
        public void OpenTestSystem()
        {
            // Sets the Test function and the online Test mode, then adjusts the indications and
            // device mapping only where they differ from test settings.
            _stateMachine.ChangeMode(PMModeFunctions.Test);
            _stateMachine.ChangeMode(PMOnlineControl.Test);
            SetCircuitIndicationToTestMode();
            AutoZoomToFit();
        }

        #endregion

        #region Monitor Mode

        public bool CanShowInputMeters
        {
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.MeterAccess); }
        }

        public void ShowInputMeters()
        {
            // Three state levels are set in order: meter function, graphic meter type and input
            // meter kind.
            _stateMachine.ChangeMode(PMModeFunctions.Meter);
            _stateMachine.ChangeMode(PMMeterType.Graphic);
            _stateMachine.ChangeMode(PMMeterKind.InputMeter);
            // The singleton meter helper is configured for graphic input before the event is
            // published, so handlers reading it see these values. StartMeters asks the subscribers
            // to begin metering.
            MeterControlsCreationHelper.Instance.MeterType = MeterTypes.Graphic;
            MeterControlsCreationHelper.Instance.MeterAttribute = MeterAttributes.In;
            _events.Publish(new PMMeterTypeChangeEvent { NewType = PMMeterType.Graphic, StartMeters = true });
            AutoZoomToFit();
        }

        #endregion

        #region Mute Matrix Mode
        
        public bool CanOpenTuneSystem
        {
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.MatrixMuteAccess) && CanOpenOnlineControlModes; }
        }

        /// <summary>
        /// Mute Matrix - Shows the mute matrix to set mute deltas.
        /// </summary>
        public void ShowMuteMatrixTune()
        {
            // Uses the same Test function as OpenTestSystem, but it enters no online Test mode and
            // leaves the circuit indications unchanged.
            _stateMachine.ChangeMode(PMModeFunctions.Test);
            AutoZoomToFit();
        }

        #endregion

        #region  Delay Mode


        public bool CanShowDelay
        {
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.DelayModeAccess); }
        }

        /// <summary>
        /// Shows the delay editor and switches to online delay mode
        /// </summary>
        public void ShowDelay()
        {
            HLogger.Information("User entered Delay mode");
            _stateMachine.ChangeMode(PMModeFunctions.Delay);
            AutoZoomToFit();
        }

        #endregion

        #region Measurement

        public bool CanOpenMeasurementMode
        {
            // The preference cast is evaluated only when the permission and online checks pass. It
            // throws if Prefs does not implement IPMPreferences.
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.MeasurementModeAccess) && CanOpenOnlineControlModes && ((IPMPreferences)_prefContainer.Prefs).IsMeasurementTabEnabled; }
        }

        public void ConnectionStatus()
        {

        }

        #endregion

        #region Run Show

        public bool CanOpenRunShow
        {
            // Run-show entry needs the online conditions, while CanShowLoad below needs only the
            // same permission.
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.RunShowControlAccess) && CanOpenOnlineControlModes; }
        }

        public bool CanShowLoad
        {
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.RunShowControlAccess); }
        }

        public void ShowLoad()
        {
            // Resets the function to None and enters the run-show Load mode. The circuit
            // indications are left as they are.
            _stateMachine.ChangeMode(PMModeFunctions.None);
            _stateMachine.ChangeMode(PMRunShow.Load);
            AutoZoomToFit();
        }

        #endregion

        #region Online Devices Tools elements

        public bool CanChangeContainerName
        {
            get
            {
                // Evaluated from the matched-devices toolbox first. The online toolbox is
                // consulted only when that gives false.
                bool result = false;
                ITreeViewItem SelectedTreeItem = null;
                IMatchDevicesToolboxViewModel devicesToolbox = IoC.Get<IMatchDevicesToolboxViewModel>();
                // A missing matched-devices toolbox leaves this false, so the online toolbox check
                // below still runs.
                result = devicesToolbox != null && devicesToolbox.CanChangeContainerName;
                if (devicesToolbox?.SelectedTreeItem != null)
                {
                    SelectedTreeItem = devicesToolbox.SelectedTreeItem;
                }
                if (!result)
                {
                    // The fallback is true only when the selected online item is a node collection
                    // with children. Example: a collection holding three devices gives true; an
                    // empty collection or a single device item gives false.
                    IOnlineDevicesToolboxViewModel onlineDevicesToolbox = IoC.Get<IOnlineDevicesToolboxViewModel>();
                    if (onlineDevicesToolbox?.SelectedTreeItem != null)
                    {
                        SelectedTreeItem = onlineDevicesToolbox.SelectedTreeItem;
                        result = ((SelectedTreeItem.Model is INodeCollection) && (SelectedTreeItem.Children.Count > 0));
                    }
                }
                return result;
            }
        }

        public void ChangeContainerName()
        {
            // Takes the selection from the matched-devices toolbox when it has one, and reads the
            // old name from its container. Otherwise it falls back to the online toolbox and the
            // collection's own DisplayName.
            ITreeViewItem SelectedTreeItem = null;
            String OldName = String.Empty;
            IMatchDevicesToolboxViewModel devicesToolbox = IoC.Get<IMatchDevicesToolboxViewModel>();
            if (devicesToolbox?.SelectedTreeItem != null)
            {
                SelectedTreeItem = devicesToolbox.SelectedTreeItem;
            }

            if (SelectedTreeItem == null)
            {
                IOnlineDevicesToolboxViewModel onlineDevicesToolbox = IoC.Get<IOnlineDevicesToolboxViewModel>();
                if (onlineDevicesToolbox?.SelectedTreeItem != null)
                {
                    SelectedTreeItem = onlineDevicesToolbox.SelectedTreeItem;
                    var collectionModel = SelectedTreeItem.Model as INodeCollection;
                    OldName = collectionModel?.DisplayName;
                }
            }
            else
            {
                var deviceModel = SelectedTreeItem?.Model as IDiscoveredCollectionModel;
                OldName = deviceModel?.Container.DisplayName;
            }
            // A null or empty old name ends the command before any dialog is shown.
            if (String.IsNullOrEmpty(OldName))
            {
                return;
            }
            // The keypad window is created prefilled with the old name. The rest of the command
            // runs only if that window implements IOnScreenKeyPad.
            Window window = ServiceLocator.Instance.GetService<IOnScreenKeypadFactory>().CreateOnScreenKeypad(OldName, true);
            if (window is IOnScreenKeyPad keyPad)
            {
                bool? isOkPressed = window.ShowDialog();

                // Proceeds only when the dialog returns true, not false or null, and the entered
                // text is not blank. Each child of the selected item is then renamed.
                if (isOkPressed.HasValue && isOkPressed.Value && !String.IsNullOrWhiteSpace(keyPad.Value))
                {
                    foreach (ITreeViewItem deviceItem in SelectedTreeItem.Children)
                    {
                        // Children that are not discovered-device models are treated as
                        // addressable devices. For these the design model's parent is also
                        // renamed, and a Name change is raised so bound views update. Discovered
                        // devices only get the online rename.
                        var dicoveredNode = deviceItem.Model as IDiscoveredDeviceModel;
                        if (dicoveredNode == null)
                        {
                            var deviceModel = deviceItem.Model as IAddressableDevice;
                            IDetectedNode detectedNode = _dm.GetOnlineNode(deviceModel.Address);
                            IoC.Get<PMNodeCollectionManager>().PMRenameContainerNameofOnlineNode(detectedNode, keyPad.Value);
                            IVenueElementKey venueKey = deviceModel.Key;
                            IVenueItem venueItem = NodeCollectionManager.Instance.GetByElementKey(venueKey);
                            venueItem.Parent.Name = keyPad.Value;
                            venueItem.Parent.NotifyOfPropertyChange("Name");
                        }
                        else
                        {
                            IDetectedNode detectedNode = _dm.GetOnlineNode(dicoveredNode.Address);
                            IoC.Get<PMNodeCollectionManager>().PMRenameContainerNameofOnlineNode(detectedNode, keyPad.Value);
                        }
                    }
                    // The network is restarted once, after every child has been renamed, not once
                    // per device.
                    _netInitializer.StopNetwork();
                    _netInitializer.StartNetwork();
                }
                // Ribbon selection is refreshed whenever the keypad was shown, including when it
                // was cancelled.
                NotifyChangeLocateRackRibbonSelection();
            }
        }

        /// <summary>
        /// Executes the  OnlineSetupTool Menu Item
        /// </summary>
        public void LocateDevices()
        {
            // The online toolbox takes priority when it can locate. The matched toolbox is used
            // only when CanLocateDevices is true and it has a selection. The ribbon selection is
            // refreshed in either case.
            IOnlineDevicesToolboxViewModel onlinedevices = ServiceLocator.Instance.GetService<IOnlineDevicesToolboxViewModel>();
            if (onlinedevices != null && onlinedevices.CanLocate)
            {
                onlinedevices.LocateOrStopLocate();
            }
            else
            {
                IMatchDevicesToolboxViewModel matcheddevices = ServiceLocator.Instance.GetService<IMatchDevicesToolboxViewModel>();
                if (matcheddevices != null && this.CanLocateDevices && matcheddevices.SelectedTreeItem != null)
                {
                    matcheddevices.LocateOrStopLocate();
                }
            }
            NotifyChangeLocateRackRibbonSelection();

        }

        public bool CanLocateDevices
        {
            get
            {
                // The matched toolbox comes from IoC here, while the online toolbox comes from
                // ServiceLocator.
                ITreeViewItem SelectedTreeItem = null;
                bool result = false;
                IMatchDevicesToolboxViewModel devicesToolbox = IoC.Get<IMatchDevicesToolboxViewModel>();
                if (devicesToolbox?.SelectedTreeItem != null)
                {
                    SelectedTreeItem = devicesToolbox.SelectedTreeItem;
                }
                if (SelectedTreeItem != null)
                {
                    // Parent.Children includes the selected item itself, so this is true when at
                    // least one item among its siblings, or the item, is selected.
                    if (SelectedTreeItem.Parent.Children.Where(d => d.IsSelected).Count() > 0)
                    {
                        return true;
                    }
                }
                // Reached only when the matched check did not return, so the online toolbox's
                // CanLocate decides the result, and a missing online toolbox leaves it false.
                if (!result)
                {
                    IOnlineDevicesToolboxViewModel onlinedevices = ServiceLocator.Instance.GetService<IOnlineDevicesToolboxViewModel>();
                    if (onlinedevices != null)
                    {
                        result = (onlinedevices).CanLocate;
                    }
                }
                return result;
            }
        }

        public bool CanClearRackGroups
        {
            get
            {
                // Uses the same matched-selection test as CanLocateDevices but has no online
                // fallback, so it returns false when the matched toolbox has no selection.
                ITreeViewItem SelectedTreeItem = null;
                bool result = false;
                IMatchDevicesToolboxViewModel devicesToolbox = IoC.Get<IMatchDevicesToolboxViewModel>();
                if (devicesToolbox?.SelectedTreeItem != null)
                {
                    SelectedTreeItem = devicesToolbox.SelectedTreeItem;
                }
                if (SelectedTreeItem != null)
                {
                    if (SelectedTreeItem.Parent.Children.Where(d => d.IsSelected).Count() > 0)
                    {
                        return true;
                    }
                }
                return result;
            }
        }
        #endregion
        #endregion
        #endregion


    }
}
