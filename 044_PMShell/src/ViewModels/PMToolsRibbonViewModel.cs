/*
 * Drives the Tools ribbon tab: the device tools menu, HiQnet readdressing, alignment and spacing
 * of selected groups, and the launchers for the event log, firmware update, access control, rack
 * builder, speaker builder and NetSetter. The constructor subscribes to the event aggregator and
 * to eight state machine modes, and Dispose undoes both. Selection events fill the cached
 * selection lists, and the readdress, align and space guards and commands read those lists.
 * Session, file-new, amplify and clipboard messages, together with network state changes, make the
 * ribbon re-read its guard properties. Layout commands turn LayoutHelper vectors into moves on the
 * venue canvas through the venue item mediator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using AccessControl;
using Caliburn.Micro;
using ControlPanels;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.Device;
using Foundation.Interfaces.Factories;
using Foundation.Interfaces.PMComponents;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Foundation.Events;
using FirmwareUpdate;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Infragistics.Windows.Ribbon;
using PMAccessControl;
using PMComponents;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using PMShell.Controls;
using Utilities;
using Utilities.Canvases;
using LayoutOrder = Foundation.Interfaces.LayoutOrder;

namespace PMShell.ViewModels
{
    public class PMToolsRibbonViewModel : PropertyChangedBase, IPMToolsRibbonViewModel, IApplicationDependency, IStartupDependency, IDependency, IAlign, ISpace, IDisposable, IHandle<SelectionEvent>, IHandle<ISessionChangedMessage>, ISupportLayout<Point>, IHandle<PMAmplifyEvent>, IHandle<FileNewEvent>, IHandle<NotifyClipboardMessages>
    {
        /// <summary>
        /// Constants used only by GetSpace: ElementSpacing is the fallback step when the smallest
        /// gap works out to zero, and the divisors turn a measured gap into a quarter (horizontal)
        /// or half (vertical) step.
        /// </summary>
        private const int ElementSpacing = 10;
        private const int MinusOne = -1;
        private const int Zero = 0;
        private const int HorizontalSpaceDivisor = 4;
        private const int VerticalSpaceDivisor = 2;

        /// <summary>
        /// Rebuilt from scratch on every SelectionEvent. These hold the selected device view
        /// models, including every device inside a selected collection.
        /// </summary>
        private readonly List<IDeviceViewModel> _selectedDevices = new List<IDeviceViewModel>();
        private readonly List<IAddressableDevice> _addresssableSelectedDevices = new List<IAddressableDevice>();
        private readonly List<INodeOperations> _selectedNodes = new List<INodeOperations>();
        private readonly List<IPMCommandHandler> _selectedCommandHandlers = new List<IPMCommandHandler>();
        /// <summary>
        /// Raw copy of the last SelectionEvent's items, and the source that the other selection
        /// lists are derived from.
        /// </summary>
        private readonly List<object> _selectedItems = new List<object>();
        /// <summary>
        /// Selected collections that can be aligned. Every align, space and concatenate command
        /// operates only on this list.
        /// </summary>
        private readonly List<IAlignable<Point>> _selectedGroups = new List<IAlignable<Point>>(); 

        private readonly IRibbonComposer _ribbonComposer;                  // new Ribbon Services.
        private readonly IWindowGovernor _windowGovernor;
        private readonly IDisplayEventLog _displayEventLog;
        private readonly IPMProducts _addSpeakers;
        private readonly IEventAggregator _events;
        private readonly IFormFactory _formFactory;
        private readonly IStateMachine _stateMachine;
        private readonly IPMSupportOptions _prefsContainer;
        /// <summary>
        /// Locate icons loaded from pack URIs and frozen, which makes them read-only and shareable
        /// across threads in WPF. The "reversed" pair are separate bitmaps for the off state.
        /// </summary>
        private readonly BitmapImage _locateOnLargeIcon;
        private readonly BitmapImage _locateOnSmallIcon;
        private readonly BitmapImage _locateOffLargeIcon;
        private readonly BitmapImage _locateOffSmallIcon;
        private readonly BitmapImage _locateOffLargeIconDaylight;
        private readonly BitmapImage _locateOffSmallIconDaylight;
        /// <summary>
        /// Found once in the constructor. If that lookup returns null, IsDeviceToolsButtonEnabled
        /// retries it on each call until it is found.
        /// </summary>
        private Infragistics.Windows.Ribbon.MenuTool _deviceToolsControl;
        private readonly IPMVenueItemMediator _pmVenueItemMediater;
        private readonly INodeEvents _nodeEvents;
        private readonly NodeCollectionManager _ncm;
        protected IRibbonSubItemNotifier _guardMethodChangedNotifier;
        protected IControlPanelFactory _controlPanelFactory;
        private readonly ISynchronizeEQViewModel _synchronizeEQViewModel;

        /// <summary>
        /// Set after the first SynchronizeEQ so the EQ view model's Initialize runs only once for
        /// the lifetime of this instance.
        /// </summary>
        private bool _initializedSynchronizeEQViewModel = false;

        public PMToolsRibbonViewModel(IRibbonComposer ribbonComposer,
            IWindowGovernor windowGovernor,
            IDisplayEventLog displayEventLog,
            IPMProducts pmProducts,
            IEventAggregator events,
            IFormFactory formFactory,
            IStateMachine stateMachine,
            INodeEvents nodeEvents,
            IPMVenueItemMediator pmVenueItemMediater,
            IRibbonSubItemNotifier ribbonSubItemNotifier,
            IPMSupportOptions prefsContainer,
            IControlPanelFactory controlPanelFactory,
            IActiveDocumentTracker activeDocumentTracker,
            ISynchronizeEQViewModel synchronizeEQViewModel)
        {
            // Validates every injected dependency before any of them is stored or used.
            GuardClause.Confirm("PMDebugRibbonViewModel", ribbonComposer, windowGovernor, displayEventLog, pmProducts, events, formFactory, stateMachine, nodeEvents, pmVenueItemMediater, ribbonSubItemNotifier, prefsContainer, controlPanelFactory, activeDocumentTracker, synchronizeEQViewModel);

            _ribbonComposer = ribbonComposer;
            _windowGovernor = windowGovernor;
            _displayEventLog = displayEventLog;
            _addSpeakers = pmProducts;
            _events = events;
            _formFactory = formFactory;
            _stateMachine = stateMachine;
            _nodeEvents = nodeEvents;
            _pmVenueItemMediater = pmVenueItemMediater;
            _guardMethodChangedNotifier = ribbonSubItemNotifier;
            _prefsContainer = prefsContainer;
            _controlPanelFactory = controlPanelFactory;
            _synchronizeEQViewModel = synchronizeEQViewModel;

            // Registers this instance for the IHandle messages it declares (selection, session
            // changed, amplify, file new, clipboard).
            _events.Subscribe(this);

            // These eight mode subscriptions must match the eight Unsubscribe calls in Dispose
            // exactly. Adding one here means adding the matching call there.
            _stateMachine.Subscribe(this, PMRootWorkflow.OnLine);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.PreShow);
            _stateMachine.Subscribe(this, PMRootModeFunctions.Edit);
            _stateMachine.Subscribe(this, PMOfflineDesign.AddAmplifiers);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.Design);  
            _stateMachine.Subscribe(this, PMOnlineControl.Idle);
            _stateMachine.Subscribe(this, PMOnlineControl.Busy);
            _stateMachine.Subscribe(this, PMRootDelayType.OfflineProject);

            _locateOnLargeIcon = new BitmapImage(new Uri("pack://application:,,,/PerformanceManager;component/Resources/LargeIcons/Locate On.png"));
            _locateOnSmallIcon = new BitmapImage(new Uri("pack://application:,,,/PerformanceManager;component/Resources/SmallIcons/Locate On.png"));
            _locateOnLargeIcon.Freeze();
            _locateOnSmallIcon.Freeze();

            _locateOffLargeIcon = new BitmapImage(new Uri("pack://application:,,,/PerformanceManager;component/Resources/LargeIcons/Locate Off.png"));
            _locateOffSmallIcon = new BitmapImage(new Uri("pack://application:,,,/PerformanceManager;component/Resources/SmallIcons/Locate Off.png"));
            _locateOffLargeIcon.Freeze();
            _locateOffSmallIcon.Freeze();

            _locateOffLargeIconDaylight = new BitmapImage(new Uri("pack://application:,,,/PerformanceManager;component/Resources/LargeIcons/Locate Off reversed.png"));
            _locateOffSmallIconDaylight = new BitmapImage(new Uri("pack://application:,,,/PerformanceManager;component/Resources/SmallIcons/Locate Off reversed.png"));
            _locateOffLargeIconDaylight.Freeze();
            _locateOffSmallIconDaylight.Freeze();

            // May return null at this point. Callers never rely on this value being set.
            _deviceToolsControl = GetDeviceToolsControl();
            _ncm = NodeCollectionManager.Instance;
            if (_ncm != null)
            {
                // Only the firmware update guard depends on network state, so this handler
                // refreshes only that property.
                _ncm.NetworkStateChanged += NetworkStateChanged;
            }
        }

        private bool IsAccessAllowed(GuiFunctionIndexes accessType)
        {
            // With no current session, every GUI function is treated as allowed.
            var session = AccessControlProvider.Manager.CurrentSessionAccessor;
            return session == null || session.IsAllowedGuiFunction(accessType);
        }

        #region IHandle Implementation

        /// <summary>
        /// This is a custom class which implements the Observer Pattern with Caliburn.Micro.
        /// PM Registers with AppEvents for the events it wants to subscribe to.
        /// The creator of an event can notify all registered modules of the event by raising it.
        /// There may be many creators and many subscribers but they (thankfully!) don't know about each other.
        /// </summary>
        public void Handle(ISessionChangedMessage message)
        {
            // After a login or logout, re-reads each launcher guard and then the
            // selection-dependent guards in NotifyRibbonItems.
            NotifyOfPropertyChange(() => CanShowEventLog);
            NotifyOfPropertyChange(() => CanShowFirmwareUpdate);
            NotifyOfPropertyChange(() => CanShowAccessControl);
            NotifyOfPropertyChange(() => CanShowRackBuilder);
            NotifyOfPropertyChange(() => CanShowSpeakerBuilder);
            NotifyRibbonItems();
        }

        public void Handle(FileNewEvent message)
        {
            // A new project can change amplifier containers and modes, so all selection and device
            // tools guards are re-evaluated.
            NotifyRibbonItems();
        }

        private bool IsCanExecuteReady
        {
            // Guards that reach into the mediator or the node collection manager check this first,
            // so they never touch a null mediator or manager.
            get { return _pmVenueItemMediater != null && NodeCollectionManager.Instance != null; }
        }

        public void Handle(PMAmplifyEvent message)
        {
            // Only the two amplified states refresh the device tools button. Other states and a
            // null message are ignored.
            if (message != null && (message.State == AmplificationState.PossiblyAmplified ||
                message.State == AmplificationState.AlreadyAmplified))
            {
                NotifyDeviceToolsButton();
            }
        }

        public void Handle(NotifyClipboardMessages message)
        {
            // Clipboard operations can add or remove amplified containers, so the device tools
            // enablement is recomputed.
            NotifyDeviceToolsButton();
        }
        #endregion IHandle Implementation


        /// <summary>
        /// Called whenever an object is selected in either device view or the venue panel.
        /// </summary>
        /// <param name="message">The SelectionChangedMessenger which is passed in.</param>
        public void Handle(SelectionEvent message)
        {
            // Clear the lists since we're adding new stuff here.
            _selectedDevices.Clear();
            _selectedNodes.Clear();
            _selectedItems.Clear();
            _addresssableSelectedDevices.Clear();
            _selectedGroups.Clear();

            // Convert IEnumerable into a List
            _selectedItems.AddRange(message.SelectedItems);
            // First pass sorts the selection into devices and groups. Blank device placeholders
            // are skipped, and a collection contributes both itself (when alignable) and each item
            // inside it.
            foreach (var item in _selectedItems)
            {
                var deviceVM = item as IDeviceViewModel;
                var collectionVM = item as ICollectionViewModel;

                // A device view model wins over a collection. An item that is both is treated only
                // as a device.
                if (deviceVM != null && !(deviceVM is IBlankDeviceViewModel))
                {
                    _selectedDevices.Add(deviceVM);
                }
                else if (collectionVM != null)
                {
                    //function to pull out nodes in collection
                    if (collectionVM is IAlignable<Point>)
                    {
                        // A collection that is not IAlignable<Point> still contributes its devices
                        // but cannot be aligned or spaced.
                        _selectedGroups.Add(collectionVM as IAlignable<Point>);
                    }
                    foreach (var vo in collectionVM.Items)
                    {
                        // Direct cast: every item in a selected collection must be an
                        // IDeviceViewModel, otherwise an InvalidCastException is thrown here.
                        var d = (IDeviceViewModel)vo;
                        _selectedDevices.Add(d);
                    }
                }
            }

            // Second pass looks at each device's model. One model can land in both _selectedNodes
            // and _addresssableSelectedDevices, or in neither.
            foreach (var device in _selectedDevices)
            {
                var nodeDevice = device.Model as INodeOperations;
                var addresserDevice = device.Model as IAddressableDevice;
                if (nodeDevice != null)
                {
                    _selectedNodes.Add(nodeDevice);
                }
                if (addresserDevice != null)
                {
                    _addresssableSelectedDevices.Add(addresserDevice);
                }
            }

            // Runs once, after all lists are rebuilt, so the guards always see a consistent
            // selection.
            NotifyRibbonItems();
        }

        #region INotification implementations

        /// <summary>
        /// Determines whether the given DeviceTools menu item is available.
        /// </summary>
        /// <returns>Determines whether to show or hide DeviceTools button.</returns>
        public bool CanDeviceTools(Foundation.PMDeviceTools deviceToolsType)
        {
            // This call also switches the ribbon MenuTool's IsEnabled on or off as a side effect,
            // so every menu item check keeps the parent button in step.
            if (!IsDeviceToolsButtonEnabled())
                return false;

            // Device tools are unavailable in pre-show mode even when the button itself is
            // enabled.
            if (_stateMachine.IsInMode(PMPreShowWorkflow.PreShow) )
                return false;
            
            // The candidates are all venue devices that support node operations, not the current
            // selection.
            var deviceToolsDevices = GetDeviceToolsDevices();
            switch (deviceToolsType)
            {
                case Foundation.PMDeviceTools.StorePreset:
                    return deviceToolsDevices.Any(dev => dev is IPresetParser);
                case Foundation.PMDeviceTools.LockFrontPanel:
                    // Lock is offered when at least one device's front panel is currently unlocked
                    // (HasLockFrontPanel with false). Unlock is offered, below, when at least one
                    // is locked.
                    return deviceToolsDevices.Any(dev => HasLockFrontPanel(dev, false));
                case Foundation.PMDeviceTools.UnLockFrontPanel:
                    return deviceToolsDevices.Any(dev => HasLockFrontPanel(dev, true));
            }

            // Any other menu item, such as SynchronizeEQ or the amplifier info entries, only needs
            // one node-capable device to exist.
            return deviceToolsDevices.Any();
        }


        private void NotifyDeviceToolsButton()
        {
            if (IsDeviceToolsButtonEnabled())
                _guardMethodChangedNotifier.Notify(typeof(Foundation.PMDeviceTools));         // For CM
        }

        private bool IsDeviceToolsButtonEnabled()
        {
            // Lazy retry of the ribbon control lookup. While it stays null, the button is reported
            // disabled and nothing else is evaluated.
            if (_deviceToolsControl == null)
            {
                _deviceToolsControl = GetDeviceToolsControl();
            }
            if (_deviceToolsControl == null)
                return false;

            // Needs tools tab permission, a ready mediator and node manager, and at least one
            // amplified container. Otherwise the control is disabled and false is returned.
            if(!CanEnableToolsTab || !IsCanExecuteReady || !_pmVenueItemMediater.HasAmplifiedContainers)
            {
                _deviceToolsControl.IsEnabled = false;
                return false;
            }
            _deviceToolsControl.IsEnabled = true;
            return true;
        }

        public void DeviceTools(object menuItem)
        {
            // Ribbon sub-items pass their PMDeviceTools value as an object. Anything else is
            // ignored without error.
            if (!(menuItem is Foundation.PMDeviceTools)) return;
            switch ((Foundation.PMDeviceTools)menuItem)
            {
                case Foundation.PMDeviceTools.SynchronizeEQ:
                    SynchronizeEQ();
                    break;
                case Foundation.PMDeviceTools.StorePreset:
                    StoreToPresets();
                    break;
                case Foundation.PMDeviceTools.LockFrontPanel:
                    LockFrontPanels();
                    break;
                case Foundation.PMDeviceTools.UnLockFrontPanel:
                    UnlockFrontPanels();
                    break;
                case Foundation.PMDeviceTools.UpdateAmpChannelInfoNormal:
                    AmpChannelInfoUtility.SendParameters(_pmVenueItemMediater.CircuitableContainers, (int)AmplifierChannelInfoType.Normal);
                    break;
                case Foundation.PMDeviceTools.UpdateAmpChannelInfoSleep:
                    AmpChannelInfoUtility.SendParameters(_pmVenueItemMediater.CircuitableContainers, (int)AmplifierChannelInfoType.Sleep);
                    break;
                case Foundation.PMDeviceTools.UpdateAmpChannelInfoDisabled:
                    AmpChannelInfoUtility.SendParameters(_pmVenueItemMediater.CircuitableContainers, (int)AmplifierChannelInfoType.Disabled);
                    break;
                case Foundation.PMDeviceTools.UpdateSpkrTuningInfo:
                    AmpChannelInfoUtility.SendParameters(_pmVenueItemMediater.SpeakerTuningContainers, (int)AmplifierChannelInfoType.TuningBits);
                    break;
                case Foundation.PMDeviceTools.EnableAmplifierSleepMode:
                    EnableAmplifierSleepMode();
                    break;
                case Foundation.PMDeviceTools.DisableAmplifierSleepMode:
                    DisableAmplifierSleepMode();
                    // After outputs are re-enabled, tuning bit info is sent to the speaker tuning
                    // containers, as the UpdateSpkrTuningInfo item also does.
                    AmpChannelInfoUtility.SendParameters(_pmVenueItemMediater.SpeakerTuningContainers, (int)AmplifierChannelInfoType.TuningBits);
                    break;
            }
        }

        private void SynchronizeEQ()
        {
            // Grouping toolbox and venue view models are fetched from the service locator on first
            // use only and passed to the EQ view model once.
            if(!_initializedSynchronizeEQViewModel)
            {
                IGroupingToolboxViewModel groupingToolboxViewModel = ServiceLocator.Instance.GetService<IGroupingToolboxViewModel>();
                IPMVenueViewModel venueViewModel = ServiceLocator.Instance.GetService<IPMVenueViewModel>();

                _synchronizeEQViewModel.Initialize(groupingToolboxViewModel, venueViewModel);
                _initializedSynchronizeEQViewModel = true;
            }

            // Runs on every call, including the first, after initialization.
            _synchronizeEQViewModel.SynchronizeEQ(false);
        }

        private void StoreToPresets()
        {
            var devices = GetDeviceToolsDevices();

            var viewModel = new DevicePresetDialogViewModel();

            viewModel.Initialize(true);
            viewModel.SetDevices(devices);
            // ShowDialog is modal, so the view model is disposed only after the user closes the
            // dialog.
            _windowGovernor.ShowDialog(viewModel);

            viewModel.Dispose();
        }

        private void LockFrontPanels()
        {
            var devices = GetDeviceToolsDevices();
            // Applied to every node-capable venue device, not just the selection. The notify call
            // then refreshes the Lock and Unlock guards, whose answers depend on the new panel
            // states.
            devices.ForEach(dev => LockFrontPanel(dev, true));
            _guardMethodChangedNotifier.Notify(typeof (Foundation.PMDeviceTools));
        }

        private void UnlockFrontPanels()
        {
            var devices = GetDeviceToolsDevices();
            devices.ForEach(dev => LockFrontPanel(dev, false));
            _guardMethodChangedNotifier.Notify(typeof(Foundation.PMDeviceTools));
        }

        private void LockFrontPanel(IVenueDevice dev, bool isLocked)
        {
            var node = dev as Node;
            // Devices that are not a Node, or have no front panel lock interface, are skipped
            // without error.
            if (node == null) return;
            var lfp = node.LockFrontPanelInterface;
            if (lfp == null) return;
            if (isLocked)
                lfp.LockFrontPanel();
            else
                lfp.UnlockFrontPanel();
        }

        private void EnableAmplifierSleepMode()
        {
            const string message = "System Sleep will disable amplifier outputs.\nDo you want to proceed?";
            // Asks for confirmation because sleep turns amplifier outputs off. Nothing is sent
            // unless the user answers Yes.
            var result = WPFMessageBox.Show("System Sleep", message, WPFMessageBoxButtons.YesNo,
                WPFMessageBoxImage.Question);
            if (result == WPFMessageBoxResult.Yes)
            {
                // Outputs are disabled first, then sleep channel info is sent to every circuitable
                // container.
                AmpChannelInfoUtility.SendOutputEnabledParameters(false);
                AmpChannelInfoUtility.SendParameters(_pmVenueItemMediater.CircuitableContainers, (int)AmplifierChannelInfoType.Sleep);
            }
        }

        private void DisableAmplifierSleepMode()
        {
            AmpChannelInfoUtility.SendOutputEnabledParameters(true);
        }

        private bool HasLockFrontPanel(IVenueDevice dev, bool isLocked)
        {
            // Returns false for devices with no lock support, so such devices never make the Lock
            // or Unlock items available.
            var node = dev as Node;
            if (node == null) return false;
            var lfp = node.LockFrontPanelInterface;
            if (lfp == null) return false;
            return isLocked == lfp.FrontPanelIsLocked;
        }

        private List<IVenueDevice> GetDeviceToolsDevices()
        {
            var allDevices = NodeCollectionManager.Instance.RootNodeCollection.AllVenueDevices;
            // Filters the whole root node collection. It reads NodeCollectionManager.Instance
            // without a null check, so callers depend on the IsCanExecuteReady check in
            // IsDeviceToolsButtonEnabled.
            return allDevices.Where(device => device is INodeOperations).ToList();
        }

        /// <summary>
        /// Determines whether to show or hide the Readdress button
        /// </summary>
        public bool CanReaddressHiQnet
        {
            get
            {
                // Permission check comes first, then mode and readiness. Any failure hides
                // readdressing.
                if (!PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.Readdress))
                    return false;

                if (!_stateMachine.IsInMode(PMOfflineDesign.ProjectReadWrite) || !IsCanExecuteReady || !CanEnableToolsTab)
                    return false;


                // Needs at least one selected device, and every selected device must be non-null
                // and not a passive speaker. A selection containing a passive speaker disables
                // readdressing entirely.
                if (_selectedDevices.Count <= 0 || !_selectedDevices.All(deviceVM => deviceVM != null && !IsPassiveSpeaker(deviceVM.Model)))
                {
                    return false;
                }

                // Each addressable device must pass AllowsReaddress. If no selected model is
                // addressable, All returns true for the empty list and the guard passes.
                return _addresssableSelectedDevices.All(nodeDevice => nodeDevice != null && AllowsReaddress(nodeDevice.Address));
            }
        }

        public bool CanReaddressHiQnetInAddAmplifierMode
        {
            get
            {
                // Same rules as CanReaddressHiQnet. Kept as its own property so the add-amplifier
                // ribbon item has a guard that Caliburn can bind to.
                return CanReaddressHiQnet;
            }
        }

        public void ReaddressHiQnetInAddAmplifierMode()
        {
            LaunchDeviceAddresser(false);
        }

        /// <summary>
        /// The user has chosen the Readdressing HiQnet menu option
        /// </summary>
        private void LaunchDeviceAddresser(bool isIpReaddress)
        {
            // Collects the HiQnet addresses of the non-passive addressable selected devices.
            var addresses = _addresssableSelectedDevices.FindAll(model => !IsPassiveSpeaker(model)).ConvertAll(
                deviceModel =>
                {
                    IAddressableDevice interfaceModel = deviceModel;
                    return interfaceModel.Address;
                });

            // Sorting puts equal addresses next to each other so the loop below can drop repeats
            // in one pass.
            addresses.Sort();
            // When a neighbour repeats, it is removed and i steps back, so the same slot is
            // compared again. For example, [3,5,5,5,7] becomes [3,5,7].
            for (int i = 0; i < addresses.Count - 1; i++)
                if (addresses[i].Equals(addresses[i + 1]))
                    addresses.RemoveAt(i--);

            // The form factory builds the readdressing form from the deduplicated address list.
            var readdresser = _formFactory.Create(addresses);

            readdresser.IsIpReaddress = isIpReaddress;

            // Since device Readdressing is a modal view, we can go ahead and use values that are on the
            // view object right here without the need to use Properties that are bound through Caliburn.

            // Additionally, since myReAddresser is modal view, we don't need to dispose of the view.

            readdresser.Readdress();
        }

        private bool AllowsReaddress(ushort nodeAddress)
        {
            // A node is refused when it is locked in the node manager, lacks readdress write
            // permission, the bulk readdressing GUI function is denied, or the project is not in
            // read-write mode.
            if ( NodeCollectionManager.Instance.IsDeviceLocked(nodeAddress) ||
                    !CheckPoint.IsAllowedDeviceFunction(nodeAddress, eNmPermissions.HQ_WRITE_READADRESS_PERMISSION) ||
                    !CheckPoint.IsAllowedGuiFunction(GuiFunctionIndexes.BulkReaddressingDlg)
                    || !_stateMachine.IsInMode(PMOfflineDesign.ProjectReadWrite))
            {
                return false;
            }

            return true;
        }

        #endregion INotification implementations


        public void AlignToGridCommand()
        {
        }

        public void AlignLeftCommand()
        {
            // Each align command gives LayoutHelper the axis, the order and the edge to measure.
            // Left uses X, horizontal centre X + Width/2, and right the right edge in Inverse
            // order.
            Move(LayoutHelper<Point>.MakeAlignmentVectors(_selectedGroups, LayoutAxis.Horizontal, LayoutOrder.Normal,
                element => element.Location.X));
        }

        public void AlignHorizontalCenterCommand()
        {
            Move(LayoutHelper<Point>.MakeAlignmentVectors(_selectedGroups, LayoutAxis.Horizontal, LayoutOrder.Normal,
                element => element.Location.X + (element.Width/2)));
        }

        public void AlignRightCommand()
        {
            // Inverse order is used for the right and bottom edges, matching the far-edge measure
            // passed in the lambda.
            Move(LayoutHelper<Point>.MakeAlignmentVectors(_selectedGroups, LayoutAxis.Horizontal, LayoutOrder.Inverse,
                element => element.Location.X + element.Width));
        }

        public void AlignTopCommand()
        {
            Move(LayoutHelper<Point>.MakeAlignmentVectors(_selectedGroups, LayoutAxis.Vertical, LayoutOrder.Normal,
                element => element.Location.Y));
        }

        public void AlignVerticalCenterCommand()
        {
            Move(LayoutHelper<Point>.MakeAlignmentVectors(_selectedGroups, LayoutAxis.Vertical, LayoutOrder.Normal,
                element => element.Location.Y + (element.Height/2)));
        }

        public void AlignBottomCommand()
        {
            Move(LayoutHelper<Point>.MakeAlignmentVectors(_selectedGroups, LayoutAxis.Vertical, LayoutOrder.Inverse,
                element => element.Location.Y + element.Height));
        }

        public void CenterHorizontallyCommand()
        {
            AlignHorizontalCenterCommand();
        }

        public void CenterVerticallyCommand()
        {
            AlignVerticalCenterCommand();
        }

        public void MakeHorizontalSpacingEqualCommand()
        {
            // The gap between neighbours is the next element's start minus the current element's
            // end. For example, X=0, Width=100 followed by X=150 gives a gap of 50.
            Move(LayoutHelper<Point>.MakeEqualSpaceVectors(_selectedGroups, LayoutAxis.Horizontal, LayoutOrder.Normal,
                (element, nextElement) => nextElement.Location.X - (element.Location.X + element.Width)));
        }

        public void MakeVerticalSpacingEqualCommand()
        {
            Move(LayoutHelper<Point>.MakeEqualSpaceVectors(_selectedGroups, LayoutAxis.Vertical, LayoutOrder.Normal,
                (element, nextElement) => nextElement.Location.Y - (element.Location.Y + element.Height)));
        }

        public void IncreaseHorizontalSpacingCommand()
        {
            // Increase uses the step computed by GetSpace as is. The Decrease commands pass the
            // negated step, so the same helper moves elements closer together.
            int space = GetSpace(LayoutAxis.Horizontal, LayoutOrder.Normal);
            Move(LayoutHelper<Point>.MakeSpacingVectors(_selectedGroups, LayoutAxis.Horizontal, space));
        }

        public void DecreaseHorizontalSpacingCommand()
        {
            int space = GetSpace(LayoutAxis.Horizontal, LayoutOrder.Inverse);
            // GetSpace never returns a negative value, so multiplying by -1 here always gives a
            // negative spacing.
            Move(LayoutHelper<Point>.MakeSpacingVectors(_selectedGroups, LayoutAxis.Horizontal, (-1)*space));
        }

        public void IncreaseVerticalSpacingCommand()
        {
            int space = GetSpace(LayoutAxis.Vertical, LayoutOrder.Normal);
            Move(LayoutHelper<Point>.MakeSpacingVectors(_selectedGroups, LayoutAxis.Vertical, space));
        }

        public void DecreaseVerticalSpacingCommand()
        {
            int space = GetSpace(LayoutAxis.Vertical, LayoutOrder.Inverse);
            Move(LayoutHelper<Point>.MakeSpacingVectors(_selectedGroups, LayoutAxis.Vertical, (-1)*space));
        }

        /// <summary>
        /// Makes the current selected models the ability to touch
        /// by modifying the horizontal spacing and positions of the 
        /// current selected objects
        /// </summary> 
        public void ConcatenateHorizontalSpacingCommand()
        {
            // Fit spacing closes gaps so the groups touch, using each element's X as the sort key.
            Move(LayoutHelper<Point>.MakeFitSpacingVectors(_selectedGroups, LayoutAxis.Horizontal,
                element => element.Location.X));
        }

        /// <summary>
        /// Makes the current selected models the ability to touch
        /// by modifying the vertical spacing and positions of the 
        /// current selected objects
        /// </summary>
        public void ConcatenateVerticalSpacingCommand()
        {
            Move(LayoutHelper<Point>.MakeFitSpacingVectors(_selectedGroups, LayoutAxis.Vertical,
                element => element.Location.Y));
        }


        /// <summary>
        /// Uses the elementDeltas to move the elements to the new Editor locations. This is used for Align, Spacing, and AutoRev.
        /// </summary>
        /// <param name="elementDeltas"></param>
        public void Move(Dictionary<IAlignable<Point>, Vector2D> elementDeltas)
        {
            var elementModelOffsets = new Dictionary<ICollectionViewModel, Vector>();

            // Only keys that are ICollectionViewModel are carried over, converted from Vector2D to
            // a WPF Vector. Other alignables in the delta map are dropped.
            foreach (var kvp in elementDeltas)
                if (kvp.Key is ICollectionViewModel)
                    elementModelOffsets.Add(kvp.Key as ICollectionViewModel, new Vector(kvp.Value.X, kvp.Value.Y));

            MoveElements(elementModelOffsets);
        }


        private int GetSpace(LayoutAxis axis, LayoutOrder order)
        {
            // This is the same list object as _selectedGroups, so the sort below reorders the
            // selection list itself.
            var sortedElements = _selectedGroups;
            SortElementsUsingAnchorPoints(ref sortedElements, axis, order);
            int space = 0;
            int currentSpace = 0;
            for (int i = 0; i < sortedElements.Count - 1; ++i)
            {
                if (order == LayoutOrder.Normal)
                {
                    // Normal order measures the gap after element i. The cast to int applies to
                    // the gap before integer division, so a 38 px horizontal gap gives 38 / 4 = 9.
                    currentSpace = axis == LayoutAxis.Horizontal
                        ? (int)(sortedElements[i + 1].Location.X - (sortedElements[i].Location.X + sortedElements[i].Width)) / HorizontalSpaceDivisor
                        : (int)(sortedElements[i + 1].Location.Y - (sortedElements[i].Location.Y + sortedElements[i].Height)) / VerticalSpaceDivisor;
                }
                else
                {
                    // Inverse order is sorted from the far end, so the gap is measured from
                    // element i back to the end of element i+1.
                    currentSpace = axis == LayoutAxis.Horizontal
                        ? (int) (sortedElements[i].Location.X - (sortedElements[i + 1].Location.X + sortedElements[i + 1].Width)) / HorizontalSpaceDivisor
                        : (int) (sortedElements[i].Location.Y - (sortedElements[i + 1].Location.Y + sortedElements[i + 1].Height)) / VerticalSpaceDivisor;
                }
                // Keeps the smallest step over all neighbour pairs. For example, horizontal gaps
                // of 40 and 60 give steps 10 and 15, so 10 is returned.
                if (i == 0)
                {
                    space = currentSpace;
                }
                else
                    space = space < currentSpace ? space : currentSpace;
            }


            // Fewer than two groups, or a smallest step of zero, falls back to ElementSpacing, so
            // a spacing command always moves something.
            if (space == Zero)
            {
                space = ElementSpacing;
            }
            // Overlapping neighbours give a negative gap. Its absolute value is used so the caller
            // sets the direction.
            if (space < Zero)
            {
                space = space * MinusOne;
            }
            return space;
        }

        /// <summary>
        /// Moves the elements to the new locations as specified by the vector offsets.
        /// </summary>
        /// <param name="elementModelOffsets">
        ///     A dictionary mapping elements to the vector offsets,
        ///     the dictionary is keyed with ICollectionViewModels that have been found by the method
        ///     and the value is a vector describing how and in what direction the element
        ///     needs to be shifted. If the a selected iAlignable is not a collection but a
        ///     a single element it will never have an entry in the dictionary.
        /// </param>
        private void MoveElements(Dictionary<ICollectionViewModel, Vector> elementModelOffsets)
        {
            var elementOffsets = new Dictionary<IMovable, Vector>();

            foreach (var kvp in elementModelOffsets)
            {
                // Each view model's Key is resolved to its canvas element through the mediator.
                // Keys not found are skipped, and a found element must be IMovable or the cast
                // throws.
                var element = _pmVenueItemMediater.Find(kvp.Key.Key);

                if (element != null)
                    if (element != null) elementOffsets.Add((IMovable)element, kvp.Value);
            }
            // Each element is moved by its own offset through Placement.MoveElements.
            if (elementOffsets.Count > 0)
                foreach (var kvp in elementOffsets)
                    Placement.MoveElements(kvp.Key, kvp.Value, 50);
        }


        /// <summary>
        /// The sort method for the alignment methods. This will sort the elements
        /// based on the ran in order to find the anchor element.
        /// </summary>
        /// <param name="elements">The elements you would like to sort</param>
        /// <param name="axis">the axis on which you want to sort on</param>
        /// <param name="order">the order which you want to sort it Eg Inverse or otherwise</param>
        private void SortElementsUsingAnchorPoints(ref List<IAlignable<Point>> elements, LayoutAxis axis, LayoutOrder order)
        {
            // Sorts in place by the elements' own Compare for the given axis and order, so the
            // first element is the anchor that LayoutHelper aligns to.
            elements.Sort((element1, element2) =>
            {
                return element1.Compare(element2, axis, order, true);
            });
        }

        public void Initialize()
        {
            // Gives the device tools control its initial enabled state before any event arrives.
            NotifyDeviceToolsButton();
        }

        private void NotifyRibbonItems()
        {
            // Tells the ribbon to re-query each selection-dependent guard, then refreshes the
            // device tools sub-items through the notifier.
            NotifyOfPropertyChange(() => CanReaddressHiQnet);
            NotifyOfPropertyChange(() => CanReaddressHiQnetInAddAmplifierMode);
            NotifyOfPropertyChange(() => CanAlign);
            NotifyOfPropertyChange(() => CanSpace);
            NotifyDeviceToolsButton();
        }

        private void NetworkStateChanged(bool on)
        {
            // The event's on/off value is not used. The guard reads the network state again from
            // NodeCollectionManager.
            NotifyOfPropertyChange(() => CanShowFirmwareUpdate);
        }

        /// <summary>
        /// This gets the DeviceToolsControl.
        /// </summary>
        private Infragistics.Windows.Ribbon.MenuTool GetDeviceToolsControl()
        {
            // Returns null if the control is missing or is not a MenuTool.
            return _ribbonComposer.FindControl(RibbonTabs.Tools, RibbonGroups.DevicesToolsGroup, "DeviceTools") as Infragistics.Windows.Ribbon.MenuTool;
        }

        private bool IsPassiveSpeaker(IVenueDevice device)
        {
            // Devices without product info count as not passive, so they are allowed through the
            // readdress checks.
            if (device == null || device.ProductInfo == null)
            {
                return false;
            }

            return device.ProductInfo.IsPassive;
        }

        public bool CanAlign
        {
            get
            {
                // Needs tools tab access, the align permission, one of four offline design modes,
                // and at least two selected alignable groups. A single group has nothing to align
                // against.
                return CanEnableToolsTab
                    && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.AlignSpacingObjects)
                    && (_stateMachine.IsInMode(PMOfflineDesign.ProjectReadWrite)
                    || _stateMachine.IsInMode(PMOfflineDesign.HasNoAmplifiers)
                    || _stateMachine.IsInMode(PMOfflineDesign.AddRoom)
                    || _stateMachine.IsInMode(PMOfflineDesign.CopyRoom))
                    && (_selectedGroups != null && _selectedGroups.Count > 1);
            }
        }

        public bool CanSpace
        {
            get
            {
                // Spacing is allowed exactly when alignment is allowed. CanAlign already includes
                // CanEnableToolsTab.
                return CanEnableToolsTab && CanAlign;
            }
        }

        public void Dispose()
        {
            // Undoes the constructor's aggregator subscription and network handler, so this
            // instance stops receiving messages once disposed.
            _events.Unsubscribe(this);
            if (_ncm != null)
            {
                _ncm.NetworkStateChanged -= NetworkStateChanged;
            }

            // Must mirror the constructor's eight Subscribe calls.
            _stateMachine.Unsubscribe(this, PMRootWorkflow.OnLine);
            _stateMachine.Unsubscribe(this, PMPreShowWorkflow.PreShow);
            _stateMachine.Unsubscribe(this, PMRootModeFunctions.Edit);
            _stateMachine.Unsubscribe(this, PMOfflineDesign.AddAmplifiers);
            _stateMachine.Unsubscribe(this, PMPreShowWorkflow.Design);
            _stateMachine.Unsubscribe(this, PMOnlineControl.Idle);
            _stateMachine.Unsubscribe(this, PMOnlineControl.Busy);
            _stateMachine.Unsubscribe(this, PMRootDelayType.OfflineProject);
        }

        public void Start()
        {
            // Registers this view model with the ribbon composer. This is separate from
            // construction, so the ribbon bindings start only when the startup dependency is
            // started.
            _ribbonComposer.Add(this);
        }

        public void Stop()
        {
        }

        public bool CanShowEventLog
        {
            // Event log access also requires the EventLog GUI function in the current session, or
            // no session at all.
            get { return CanEnableToolsTab && IsAccessAllowed(GuiFunctionIndexes.EventLog); }
        }

        public bool CanShowFirmwareUpdate
        {
            // Reads NodeCollectionManager.Instance without a null check, and is refreshed whenever
            // the network state changes.
            get { return CanEnableToolsTab && NodeCollectionManager.Instance.IsNetworkActive(); }
        }

        public bool CanShowAccessControl
        {
            // Access control setup requires tools tab access plus the admin rule in
            // IsCurrentUserAdmin.
            get { return CanEnableToolsTab && IsCurrentUserAdmin; }
        }

        public bool IsCurrentUserAdmin
        {
            get 
            {
                PMAccessControlManager accessControlManagerInstance = PMAccessControlManager.Instance;
                // With a manager but no current user, the user is treated as an admin. Otherwise
                // only the TechnicalEngineer user type qualifies. No manager means false.
                return accessControlManagerInstance != null && ((accessControlManagerInstance.CurrentUser == null || accessControlManagerInstance.CurrentUser.UserType == PMUserType.TechnicalEngineer));
            }
        }

        public bool CanEnableToolsTab
        {
            get
            {
                PMAccessControlManager accessControlManagerInstance = PMAccessControlManager.Instance;
                // No manager means false. No user, or a user with no permissions object, means the
                // tab is allowed. Otherwise the ToolsTab permission decides.
                return accessControlManagerInstance != null
                    && (accessControlManagerInstance.CurrentUser == null
                    || accessControlManagerInstance.CurrentUser.UserPermissions == null
                    || accessControlManagerInstance.CurrentUser.UserPermissions.IsPermissionAllowed(PMAccessFunctions.ToolsTab));
            }
        }

        public bool CanShowRackBuilder { get { return CanEnableToolsTab; } }

        public bool CanShowSpeakerBuilder { get { return CanEnableToolsTab; } }

        public bool CanShowNetSetter
        {
            // Uses the GUI function helper rather than CanEnableToolsTab, so NetSetter follows
            // different permission rules from the other launchers.
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.ToolsTab); }
        }

        public void ShowNetSetter()
        {
            // Starts the NetSetter executable from the application's startup folder.
            ProcessStarter.StartProcess(System.Windows.Forms.Application.StartupPath, "HiQnet NetSetter.exe", "HiQnet NetSetter");
        }

        public void ShowEventLog()
        {
            // The event log display uses the window governor to host its window.
            _displayEventLog.Display(_windowGovernor);
        }

        public void ShowFirmwareUpdate()
        {
            // Nothing opens when user resources are not available.
            if (!UserObjectInterop.HaveAvailableUserResources())
            {
                return;
            }

            ShowFirmwareUpdateWithMessage(null);
        }

        public void ShowFirmwareUpdateWithMessage(string additionalMessage)
        {
            // In case someone tries to open the firmware update dialog while in Server haven mode or when
            // the SuspendActionType is DateTimeSet, we need to do nothing except exit this method.
            if (ApplicationState.IsServer || SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.DateTimeSet))
            {
                return;
            }
            
            // When firmware update is not allowed, a warning naming the extra message is shown
            // only while connected online. Otherwise the call returns without feedback.
            if (!CanShowFirmwareUpdate)
            {
                if (_stateMachine.IsInMode(Online.Connected))
                {
                    var result = WPFMessageBox.Show(TeltaNexApplication.AppName, string.Format("{0} \nCannot proceed to Synchronize Venue as the current User does not have access to perform firmware updates.", additionalMessage), WPFMessageBoxButtons.OK, WPFMessageBoxImage.Warning);
                }
            }
            else
            {
                var firmWareUpdateView = _formFactory.CreateWindow(Foundation.Interfaces.Factories.Tools.FirmwareUpdate);

                // Extra text is handed to the dialog only when it has content and the window's
                // data context is an IBundleHelper.
                if (!string.IsNullOrWhiteSpace(additionalMessage))
                {
                    var bundleHelper = firmWareUpdateView.DataContext as IBundleHelper;

                    if (bundleHelper != null)
                    {
                        bundleHelper.SetWarningDialogAdditionalText(additionalMessage);
                    }
                }

                // Owned by the main window and shown modally, so this method returns only after
                // the dialog closes.
                firmWareUpdateView.Owner = Application.Current.MainWindow;
                firmWareUpdateView.ShowDialog();
            }
        }

        public void ShowAccessControl()
        {
            SetupAccessControl window = new SetupAccessControl();
            window.ShowDialog();

            if (_events != null)
            {
                // This class also handles SessionChangedMessage, so publishing it after the modal
                // dialog closes re-reads every access-dependent guard.
                _events.Publish(new SessionChangedMessage());
            }

        }

        public void ShowRackBuilder()
        {
            RackBuilder rackbuilder = new RackBuilder();
            bool? result = rackbuilder.ShowDialog();

            // Only true if: RackBuilder window finished complete and "Accept" was chosen, and therefore we need to save it to the Storage List.
            if (result.HasValue && result.Value)
            {
                // Runs only when the rack builder dialog returned true. The template is built from
                // the dialog, stored in the template manager, and the project is marked dirty.
                RackTemplate rackTemplate = new RackTemplate(rackbuilder);
                RackTemplateManager.Instance.Add(rackTemplate);

                // Mark the project as dirty since we've just added a new rack template
                Caretaker.Instance.SetIsDirtyManually(ManualSetDirtyReason.ConfigChange);
            }
        }

        public void ShowSpeakerBuilder()
        {
            Debug.WriteLine("@@@@@@@ ShowSpeakerBuilder @@@@@@@");
            // Creation of the generic speaker is delegated to the injected products service.
            _addSpeakers.CreateGenericSpeaker();
        }
    }
}
