/*
 * Presents one device in a venue design and reacts to the shared state machine, whose modes decide
 * what the device may do: edit its name or address, reverse it, or show bandpass and orientation.
 * Rear-firing follows one path. HandleCardioidClick checks the parent array and sets IsRearFiring.
 * The setter calls UpdateCardiodSettings, which updates the circuit grid, swaps the image through
 * a static cache and copies the state to aliased or linked arrays. Drag and drop of discovered
 * online devices is gated by BlockConflictingDrag and HandleDrop. Group drops are walked in
 * container order to pair devices, and MatchAndSyncDiscoveredWithOfflineDevices matches each pair
 * and then syncs at once or defers the sync. A deferred sync is stored as an address in
 * _needSyncForDevice and sent by TrySendData when IsMatchedChanged reports that device as matched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Linq;
using Caliburn.Micro;
using EventLog;
using Foundation;
using Foundation.Caliburn;
using Foundation.Controls;
using Foundation.Events;
using Foundation.Factories;
using Foundation.Interfaces;
using Foundation.Interfaces.Application;
using Foundation.Interfaces.PMComponents;
using Foundation.Interfaces.ProductControlLibrary;
using Foundation.Messages;
using TELTANEX.VALRIBEX.AdvNamedEvent;
using TELTANEX.VALRIBEX.Communication.HiQnet;
using TELTANEX.VALRIBEX.Storage;
using Infragistics.Controls.Grids;
using Infragistics.Windows.DockManager.Dragging;
using Infragistics.Windows.DockManager.Events;
using Infragistics.Windows.Menus;
using NetworkSynchronization;
using PMAccessControl;
using PMComponents;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using Utilities;
using Utilities.ViewModels;
using DragEventArgs = System.Windows.DragEventArgs;
using DropAction = Foundation.DropAction;
using IMovable = Foundation.Interfaces.IMovable;
using IPMSupportOptions = Foundation.Interfaces.IPMSupportOptions;
using Node = TELTANEX.VALRIBEX.Storage.Node;
using Size = System.Windows.Size;

namespace Venue
{
    public class PMDeviceBaseViewModel : DeviceViewModel, IPMDeviceBaseViewModel
    {
        #region IVenueDisplayOptions Members

        /// <summary>
        /// Image cache shared by every instance, keyed by speaker model name for the front image
        /// and by model name plus a fixed suffix for the rear image; the shown code only adds
        /// entries and never removes them.
        /// </summary>
        private static readonly Dictionary<string, ImageSource> FrontrearImageBrushes =
            new Dictionary<string, ImageSource>();

        /// <summary>
        /// Explicit interface implementation that forwards both get and set to the base
        /// DisplayOptionsProxy, so callers that go through IDeviceViewModel reach the same value.
        /// </summary>
        IVenueDisplayOptions IDeviceViewModel.DisplayOptionsProxy
        {
            get { return base.DisplayOptionsProxy; }
            set { base.DisplayOptionsProxy = value; }
        }

        #endregion

        #region Member vars

        /// <summary>
        /// Value that the CantReverseDevice getter falls back to when none of its mode or container
        /// rules already forces true.
        /// </summary>
        private bool _cantReverseDevice;

        /// <summary>
        /// Backing state for IsRearFiring; it is written only in the setter, after the cardioid
        /// fixed sub check, and UpdateCardiodSettings reads it right after it changes.
        /// </summary>
        private bool _isRearFiring;

        /// <summary>
        /// Set in the constructor from the parent surface; it is null when the parent is not an
        /// IPMVenueViewModel, and every lookup of the container view model checks for that first.
        /// </summary>
        protected readonly IPMVenueViewModel _pmVenueVM;

        #endregion

        #region Passive Members

        /// <summary>
        /// Exposes the base image dimensions under the plain names Height and Width.
        /// </summary>
        public int Height
        {
            get { return ImageHeight; }
        }

        public int Width
        {
            get { return ImageWidth; }
        }

        /// <summary>
        /// Enables/disables HitTest for this device Viewmodel and all child viewmodels.
        /// </summary>
        public bool IsPassive { get; set; }

        #endregion

        #region PMDevice Members

        /// <summary>
        /// Injected services kept for matching: preferences decide how names and addresses are
        /// matched, the window helper maps an offline device to its sync-capable view model, and
        /// the verification object checks firmware after data is sent.
        /// </summary>
        private readonly IPMSupportOptions _prefsContainer;
        private readonly IDeviceWindowHelper _deviceWindowHelper;
        private readonly IPMGoOnlineVerification _pmGoOnlineVerification;

        private readonly IEQTuningPanelViewModel _eqTuningPanelViewModel;

        public PMDeviceBaseViewModel(IVenueDevice model,
                                     ISurface parent,
                                     IVenueViewModelFactory viewModelFactory,
                                     ISurfaceFactory surfaceFactory,
                                     IEventAggregator events,
                                     IControlPanelFactory controlPanelFactory,
                                     IRouteAudioDeviceHelper routeAudioDeviceHelper,
                                     ProductInfoCollection prodInfo,
                                     INodeAggregator nodeAggregator,
                                     Foundation.Interfaces.Factories.IFormFactory formFactory,
                                     IStateMachine stateMachine,
                                     INodeEvents ncmEvents,
                                     IFTPClientFactory ftpClientFactory,
                                     INetworkSynchronizationVmFactory synchronizationVmFactory,
                                     IDeviceStateMediator deviceStateMediator,
                                     IPMSupportOptions prefsContainer,
                                     IDeviceWindowHelper deviceWindowHelper,
                                     IPMGoOnlineVerification pmGoOnlineVerification, 
                                     IEQTuningPanelViewModel eqTuningPanelViewModel
            ) :
            base(model,
                 parent,
                 viewModelFactory,
                 surfaceFactory,
                 events,
                 controlPanelFactory,
                 routeAudioDeviceHelper,
                 prodInfo,
                 nodeAggregator,
                 formFactory,
                 stateMachine,
                 ncmEvents,
                 ftpClientFactory,
                 synchronizationVmFactory,
                 deviceStateMediator)
        {
            // Only prefsContainer and deviceWindowHelper are passed to the guard;
            // pmGoOnlineVerification and eqTuningPanelViewModel are stored without it.
            GuardClause.Confirm("PM Device Base View model c'tor", prefsContainer, deviceWindowHelper);

            // Registers for each mode whose entry or exit changes a property of this view model;
            // the changes arrive through Handle(IModeChangedMessage), which raises the
            // mode-dependent properties again.
            _stateMachine.Subscribe(this, PMDeviceMode.EditMode);
            _stateMachine.Subscribe(this, PMDeviceMode.OrientationMode);
            _stateMachine.Subscribe(this, PMOfflineDesign.PreviewRackScaling);
            _stateMachine.Subscribe(this, PMOfflineDesign.RackScalingOffline);
            _stateMachine.Subscribe(this, PMOfflineDesign.RackScalingOnline);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.Online);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.GoingOnline);
            _stateMachine.Subscribe(this, PMOnlineControl.OnlineDeviceWindow);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.Offline);

            // These two properties only read _stateMachine, which the base constructor already set
            // up, so raising them before the fields below are assigned is harmless.
            NotifyOfPropertyChange(() => ShowBandpasses);
            NotifyOfPropertyChange(() => ShowOrientation);

            _pmVenueVM = _parent as IPMVenueViewModel;

            _prefsContainer = prefsContainer;
            _deviceWindowHelper = deviceWindowHelper;
            _pmGoOnlineVerification = pmGoOnlineVerification;
            _eqTuningPanelViewModel = eqTuningPanelViewModel;
        }

        /// <summary>
        /// Exposes the base state machine so callers can test the same modes this view model
        /// subscribed to.
        /// </summary>
        public IStateMachine StateMachine { get { return _stateMachine; } }

        public Boolean ShowBandpasses
        {
            get { return _stateMachine.IsInMode(PMDeviceMode.ShowBandpass); }
        }

        /// <summary>
        /// Lets a device inside a stacked container cancel the container's own
        /// StackedOnEndTransform. It finds the parent container view model by the parent key and
        /// returns its inverse. Without a parent, without the venue view model, or when the lookup
        /// is not a speaker collection, it falls back to Identity, so the device is drawn
        /// unchanged.
        /// </summary>
        public Transform InverseTransform
        {
            get
            {
                if (Model.Parent != null && _pmVenueVM != null)
                {
                    PMComponents.ViewModels.SpeakerCollectionBaseViewModel venueContainer =
                        _pmVenueVM.Find(Model.Parent.Key) as PMComponents.ViewModels.SpeakerCollectionBaseViewModel;
                    if (venueContainer != null)
                    {
                        return venueContainer.StackedOnEndTransform.Inverse as MatrixTransform;
                    }
                }

                return Transform.Identity;
            }
        }

        public Boolean ShowOrientation
        {
            get { return _stateMachine.IsInMode(PMDeviceMode.OrientationMode); }
        }

        /// <summary>
        /// Reads straight through the model's product info, so a model without product info fails
        /// here rather than returning null.
        /// </summary>
        public IDeviceInfo DeviceInfo
        {
            get { return Model.ProductInfo.DeviceInfo; }
        }

        [Browsable(false)]
        public virtual Boolean IsRearFiring
        {
            get { return _isRearFiring; }
            // A true value is refused for a cardioid fixed sub before any state changes; false is
            // always let through, so such a device can still be reset to front firing.
            set
            {
                if ( value )
                {
                    // don't set rearFiring for a Cardiod FixedSub
                    Node onlineNode = Model as Node;
                    // The speaker model name comes from the stored node model when the model is a
                    // Node, and from the class name otherwise; CantReverseDevice resolves the name
                    // the same way.
                    var speakerModel = new SpeakerModel( onlineNode != null ? onlineNode.Model : ClassName );
                    if ( speakerModel.IsCardioidFixedSub )
                    {
                        return;
                    }
                }
                // The work runs only on a real change. UpdateCardiodSettings runs before the
                // change notification, so bindings that react to IsRearFiring already see the
                // updated grid and image. The event published last tells other listeners that some
                // device changed its rear-firing state.
                if (_isRearFiring != value)
                {
                    _isRearFiring = value;
                    UpdateCardiodSettings();
                    NotifyOfPropertyChange(() => IsRearFiring);
                    _events.Publish(new PMRearFiringChangedEvent(), null);
                }
            }
        }

        /// <summary>
        /// Devices of this type cannot be moved in the venue, whatever the mode.
        /// </summary>
        public override Boolean CanMove
        {
            get { return false; }
        }

        [Browsable(false)]
        public override Boolean IsDeviceAccessEnabled
        {
            // Both the access-control function and the base rule must allow access.
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.PMDeviceAccess) && base.IsDeviceAccessEnabled; }
        }

        [Browsable(false)]
        public override Boolean DeviceIsLocating
        {
            // Only models that support node operations can locate. A device is reported as
            // locating only while the workflow is not Offline, the node is online and its locate
            // flag is on.
            get
            {
                if ( !(Model is INodeOperations) )
                {
                    return false;
                }

                return !_stateMachine.IsInMode( PMPreShowWorkflow.Offline ) && Node.Online && Node.IsLocateOn;
            }
        }

        /// <summary>
        /// Forces the view to fetch InverseTransform again, for use after the parent container's
        /// stacking transform has changed.
        /// </summary>
        public void RefreshBindings()
        {
            NotifyOfPropertyChange( () => InverseTransform );
        }

        /// <summary>
        /// Base handling runs first. Then every property derived from the current mode is raised,
        /// because the getters compute their values from the state machine and keep no copy of
        /// their own.
        /// </summary>
        public override void Handle(IModeChangedMessage message)
        {
            base.Handle(message);

            NotifyOfPropertyChange(() => ShowBandpasses);
            NotifyOfPropertyChange(() => ShowOrientation);
            NotifyOfPropertyChange(() => CantReverseDevice);

            // The cast yields null for mode-changed messages that are not mode-entered messages,
            // and IsLeavingOnlineMode returns false for null, so only a real entry into Offline
            // from an online mode clears the matched flag.
            var enterMessage = message as IModeEnteredMessage;
            Node onlineNode = Model as Node;
            if (onlineNode != null && IsLeavingOnlineMode( enterMessage ))
            {
                onlineNode.WasMatched = false;
            }
	    }
        #endregion

	    #region Venue / Rack RearFiring Support
	    /// <summary>
	    /// Handles the cardioid toggle click to switch the rear firing state of the device.
	    /// </summary>
	    /// <param name="sender">The source of the click event.</param>
	    /// <param name="e">The routed event arguments.</param>
        public void HandleCardioidClick(object sender, RoutedEventArgs e)
        {
            // The parent stays null when the model has no parent or the venue view model is
            // missing. In that case the side-by-side branch is skipped and null data models go to
            // the EQ deletion check.
            PMComponents.Interfaces.ISpeakerCollectionBaseViewModel parent = null;
            if ( Model == null )
            {
                return;
            }

            if ( Model.Parent != null && _pmVenueVM != null )
            {
                parent = _pmVenueVM.Find( Model.Parent.Key ) as PMComponents.Interfaces.ISpeakerCollectionBaseViewModel;
            }

            // A side-by-side array cannot reverse, so the click only raises IsRearFiring again and
            // a toggle bound to it reads back the unchanged value.
            if ( parent != null && parent.CircuitGridModel.IsSideBySide )
            {
                UpdateRearFiringProperty();
                return;
            }

            IEnumerable<CircuitableGriddedNodeCollection> dataModels = null;

            // A custom rack collects its linked arrays and any other array collects its aliases
            // plus itself. These are the arrays whose EQ data the toggle could affect.
            if ( parent != null && (parent.CircuitGridModel != null) )
            {
                dataModels     = (parent.CircuitGridModel.DroppedArrayType == DroppedArrayType.CustomRack)
                                     ? parent.CircuitGridModel.GetLinkedArrays( true )
                                     : parent.CircuitGridModel.AliasedArraysPlusSelf;
            }

            // If the grouping toolbox check returns false, the click is undone in the same way as
            // the side-by-side case: the stored value is kept and the binding is refreshed.
            if ( !ServiceLocator.Instance.GetService<IGroupingToolboxViewModel>().VerifyEqDataDeletion( dataModels, true )  )
            {
                UpdateRearFiringProperty();
                return;
            }

            // Flipping goes through the setter, so a cardioid fixed sub still ignores a switch to
            // true here.
            IsRearFiring = !IsRearFiring;
        }

	    /// <summary>
	    /// Sets the device image to use the alternative (rear firing) image when the isRearfiring state is true;
	    /// the normal front firing image otherwise.
	    /// </summary>
	    /// <param name="useRearImage">True to show the rear firing image.</param>
	    /// <remarks>Rear firing images carry the model name and are loaded from the rear-firing speaker
	    /// resources; both kinds of image are cached per model.</remarks>
        public void SetFrontRearDeviceImage( bool useRearImage )
        {
            // Any failure is logged in the catch below; _image and the change notification are
            // then skipped, so the old image stays.
            try
            {
                // The name is taken as in the IsRearFiring setter, so a front image and a rear
                // image of the same model share the same base key.
                string speakerModelName = Model is Node
                                        ? (Model as Node).Model
                                        : ClassName;
                string imageFilename = speakerModelName;

                if (useRearImage)
                {
                    // The suffix only makes the rear key differ from the front key for the same
                    // model in the shared cache.
                    imageFilename += "Rear{}][";

                    if (FrontrearImageBrushes.ContainsKey(imageFilename) == false)
                    {
                        // The rear image is a PNG named after the model in the rear-firing
                        // speakers resource folder of the PMComponents assembly. The pack URI is
                        // resolved when the image loads, so a missing file fails here and is
                        // logged.
                        var imageSource = new BitmapImage(new Uri(
                            String.Format("{0}/{1}.png", "pack://application:,,,/PMComponents;component/Resources/Venue/Rear-Firing Speakers", speakerModelName),
                            UriKind.RelativeOrAbsolute));

                        // Freeze the image so that it remains shareable.
                        imageSource.Freeze();

                        FrontrearImageBrushes.Add(imageFilename, imageSource);
                    }
                }
                else
                {
                    // The front image is converted from the model's GDI ItemImage only the first
                    // time a model name is seen. Later devices of the same model reuse that cached
                    // bitmap and do not convert their own ItemImage again.
                    if (FrontrearImageBrushes.ContainsKey(imageFilename) == false)
                    {
                        var imageSource = ImageHelpers.ImageSourceFromGdiImage(Model.ItemImage) as BitmapSource;
                        FrontrearImageBrushes.Add(imageFilename, imageSource);
                    }
                }

                // The protected _image field is set directly and Image is raised by hand, so the
                // view picks up the cached source.
                _image = FrontrearImageBrushes[imageFilename];
                NotifyOfPropertyChange(() => Image);
            }
            catch ( Exception ex )
            {
                TeltaNexLog.Log(ex);
            }
        }

	    /// <summary>
	    /// Raises IsRearFiring without changing it, so a control that already toggled itself reads
	    /// back the stored value.
	    /// </summary>
	    public void UpdateRearFiringProperty()
	    {
            NotifyOfPropertyChange( () => IsRearFiring );
        }

        /// <summary>
        /// True means the user may not reverse the device. The getter checks, in order: the online
        /// modes, the parent container lookup, a side-by-side grid, a cardioid fixed sub model, and
        /// whether the model can reverse in this grid. Only when all of these allow reversing does
        /// it return the stored _cantReverseDevice.
        /// </summary>
        public Boolean CantReverseDevice
        {
            get
            {
                IStateMachine machine = _stateMachine;
                if ( machine.IsInMode(PMOfflineDesign      .RackScalingOnline)                  || 
                     machine.IsInMode(PMPreShowWorkflow    .Online         )                       ||
                     machine.IsInMode(PMOnlineControl      .OnlineDeviceWindow)                    )
                {
                    return true;
                }

                // When the venue view model, model, parent or parent key is missing, the container
                // rules are skipped and the stored flag alone decides.
                if ( _pmVenueVM != null &&
                     Model != null &&
                     Model.Parent != null &&
                     Model.Parent.Key != null )
                {
                    var container = _pmVenueVM.Find(Model.Parent.Key) as ICircuitableContainerViewModel;

                    // A parent that is not a circuitable container cannot hold a reversed device,
                    // so the answer is true.
                    if ( container == null )
                    {
                        return true;
                    }

                    if ( container.CircuitGridModel.IsSideBySide )
                    {
                        return true;
                    }

                    Node onlineNode = Model as Node;
                    string deviceModelName = onlineNode != null ? onlineNode.Model : ClassName;

                    if ( new SpeakerModel( deviceModelName ).IsCardioidFixedSub )
                    {
                        return true;
                    }

                    if ( !SpeakerModel.IsReversibleSubModel(deviceModelName, container.CircuitGridModel) )
                    {
                        return true;
                    }
                }

                return _cantReverseDevice;
            }

            // The stored flag is always updated, but forcing front firing is held back while a
            // file load is suspended; then IsRearFiring keeps the value read from the file.
            set
            {
                _cantReverseDevice = value;

                //if in PM File load process, delay the setting of IsRearFiring after SpeakerViewModel is ready
                if ( !SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.LoadFilePath) )
                {
                    if ( value )
                    {
                        IsRearFiring = false;
                    }
                }
                NotifyOfPropertyChange(() => CantReverseDevice);
            }
        }

        /// <summary>
        /// Holds the address of a matched device whose data sync is postponed until
        /// IsMatchedChanged reports it matched; 0 means no sync is pending, since TrySendData
        /// resets it to 0 after sending.
        /// </summary>
        private int _needSyncForDevice;
        public int NeedSyncForDevice
        {
            get { return _needSyncForDevice; }
            set { _needSyncForDevice = value; }
        }

        /// <summary>
        /// Sends synchronization data only when the node at the discovered address already counts
        /// as matched. The firmware check runs in every case, even when nothing was sent or the
        /// network view model is not an ISynchronizeDevices.
        /// </summary>
        public void SendDataWithoutWait(IDiscoveredDeviceModel deviceModel)
        {
            var node = _nodeAggregator.GetByHiQnetAddress(deviceModel.Address);
            if (node != null && node.IsMatched)
            {
                var vm = _networkSynchronizationViewModel as ISynchronizeDevices;
                if (vm != null)
                {
                    vm.Send();
                }
            }

            _pmGoOnlineVerification.CheckIfFirmwareAllowsUsOnline();
        }

        #endregion

        #region public overrides

        /// <summary>
        /// The setter stores nothing itself; it hands the new address to the base readdressing
        /// routine, and the getter keeps reading the base value.
        /// </summary>
        public override string HiQNetAddress
        {
            get { return base.HiQNetAddress; }
            set { TryReaddressDeviceAddress(value); }
        }

        /// <summary>
        /// The attribute names IsNameEditable, and the setter goes through the base TryUpdateName
        /// instead of assigning directly.
        /// </summary>
        [SituationalReadonly("IsNameEditable")]
        public override string Name
        {
            get { return base.Name; }
            set { TryUpdateName(value); }
        }

        [Browsable(false)]
        public override bool IsDeviceAddressEditable
        {
            // Address and name may change only in the Offline workflow mode or while online
            // control is in OnlineWaiting; both overrides use the same rule.
            get
            {
                return _stateMachine.IsInMode(PMPreShowWorkflow.Offline) ||
                       _stateMachine.IsInMode(PMOnlineControl.OnlineWaiting);
            }
        }

        [Browsable(false)]
        public override bool IsNameEditable
        {
            get
            {
                return _stateMachine.IsInMode(PMPreShowWorkflow.Offline) ||
                       _stateMachine.IsInMode(PMOnlineControl.OnlineWaiting);
            }
        }

	    #endregion

        #region overrides

        /// <summary>
        /// A read-only device consumes the drop without acting on it. Otherwise the matching work
        /// is queued on the dispatcher, trying the cases in order: speaker or amplifier array
        /// groups, then custom rack groups, then the single-device handling of the base. Only the
        /// first case that fits is queued.
        /// </summary>
        public override void HandleDrop(DragEventArgs e)
        {
            if ( IsReadOnly )
            {
                e.Handled = true;
                return;
            }

            try
            {
                // The flag is cleared in finally when this method returns, which covers only the
                // synchronous part; the actions queued with BeginInvoke run afterwards.
                Caretaker.Instance.IsAutoCompositing = true;

                Dispatcher dispatcher = Application.Current.Dispatcher;
                if (dispatcher == null)
                {
                    return;
                }

                List<IDiscoveredDeviceModel> discoveredDevices;
                if (GetDraggedArrayDevices(e.Data, out discoveredDevices))
                {
                    // The lambda captures the event args and the dragged list, which the queued
                    // match later sorts in place.
                    dispatcher.BeginInvoke(new Action(() => MatchGroupOfSpeakers(e, discoveredDevices)));
                    return;
                }
                if (GetDraggedCustomRackGroup(e.Data, out discoveredDevices))
                {
                    dispatcher.BeginInvoke(new Action(() => MatchGroupOfCustomRackAmplifiers(discoveredDevices)));
                    return;
                }

                // Fall back and attempt to match the single device.
                dispatcher.BeginInvoke(new Action( () => base.HandleDrop(e)));
            }
            finally
            {
                Caretaker.Instance.IsAutoCompositing = false;
            }
        }

        /// <summary>
        /// The base match runs only when BlockDropForDraggedVRack lets the drop through, which
        /// needs at least one pair and no partly discovered VRACK.
        /// </summary>
        protected override void TryMatchDroppedContainer(IDiscoveredCollectionModel collectionModel,
                                       List<Tuple<IDiscoveredDeviceModel, IVenueDevice>> matchables)
        {
            if (!BlockDropForDraggedVRack(collectionModel, matchables))
            {
                MatchAndSyncDiscoveredWithOfflineDevices(matchables);
            }
        }

        /// <summary>
        /// In match-devices mode, this decides the drag feedback itself and returns true whenever
        /// it has set the effects. A VRACK or custom rack drag gets Move only when this device's
        /// parent has the same container type and the same product info string as the first dragged
        /// child, and None otherwise. An empty device list gets None, and a non-empty array or rack
        /// group gets Move. Anything else goes to the base.
        /// </summary>
        protected override bool BlockConflictingDrag(DragEventArgs e)
        {
            if (IsMatchDevicesMode == false)
            {
                return base.BlockConflictingDrag(e);
            }

            List<IDiscoveredDeviceModel> discoveredDevices;
            int childrenCount;
            IDiscoveredCollectionModel collectionModel;
            string productInfoString = string.Empty;
            // The same helper is called twice with different container types. The out values from
            // the VRACK attempt are overwritten by the custom rack attempt, so only the last call
            // counts.
            var deviceContainerType = DeviceContainerType.Vrack;
            if (CheckIfRackDraggedMatch(e.Data, out childrenCount, out collectionModel, out productInfoString, deviceContainerType))
            {
                if (CheckContainerTypes(deviceContainerType, productInfoString))
                {
                    e.Effects = DragDropEffects.Move;
                    e.Handled = true;
                    return true;
                }

                e.Effects = DragDropEffects.None;
                e.Handled = true;
                return true;
            }

            deviceContainerType = DeviceContainerType.CustomRack;
            if (CheckIfRackDraggedMatch(e.Data, out childrenCount, out collectionModel, out productInfoString, deviceContainerType))
            {
                if (CheckContainerTypes(deviceContainerType, productInfoString))
                {
                    e.Effects = DragDropEffects.Move;
                    e.Handled = true;
                    return true;
                }

                e.Effects = DragDropEffects.None;
                e.Handled = true;
                return true;
            }

            // IsAnyDeviceDragged returns true when no device list is on the drag at all, so only a
            // present but empty or unreadable list is rejected here.
            if (!IsAnyDeviceDragged(e.Data))
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                return true;
            }

            // The two tests are joined by a short-circuit or, so the custom rack test runs only if
            // the array test fails. Each test sets the out list to null before looking, so the
            // list checked below comes from the last test that ran.
            if (GetDraggedArrayDevices(e.Data, out discoveredDevices) || GetDraggedCustomRackGroup(e.Data, out discoveredDevices))
            {
                if (discoveredDevices.Count > 0)
                {
                    e.Effects = DragDropEffects.Move;
                    e.Handled = true;
                    return true;
                }
            }

            return base.BlockConflictingDrag(e);
        }

        /// <summary>
        /// Matches one dropped discovered device to this offline device. The drop is ignored unless
        /// the data is a discovered device, the model is addressable and the class names are
        /// equivalent. The preferences then decide whether the container name is copied and whether
        /// the offline address is kept or replaced by the discovered one.
        /// </summary>
        protected override void TryMatchDroppedDevice(DragEventArgs e, string dataFormatType)
        {
            var discoveredDevice = e.Data.GetData(dataFormatType) as IDiscoveredDeviceModel;
            var node = _model as IAddressableDevice;

            if (discoveredDevice == null || node == null) return;
            // Equivalent class names, not equal ones, are accepted, so a related product class can
            // match.
            if (!_prodInfo.IsEquivalentClassName(discoveredDevice.ClassName, ClassName)) return;

            // When the preferences object is not IPMPreferences, the container name is kept and
            // the else branch below, which takes the discovered address, runs.
            var prefsContainer = _prefsContainer.Prefs as IPMPreferences;
            if (prefsContainer != null && !prefsContainer.MatchDevicesUsesVenueRackNames)
            {
                ChangeContainerName(discoveredDevice, node);
            }

            if (prefsContainer != null && prefsContainer.MatchDevicesUsesVenueNodeAddresses)
            {
                // The local is true when the two addresses are equal. In that case data goes out
                // at once. Otherwise the offline address is parked in _needSyncForDevice and
                // TrySendData sends it once the node reports it matched.
                bool differentAddress = discoveredDevice.Address.Equals(node.Address);
                MatchAndNotify(discoveredDevice, node);

                if (differentAddress)
                {
                    SendDataWithoutWait(discoveredDevice);
                }
                else
                {
                    _needSyncForDevice = node.Address;
                }
            }
            else
            {
                // Any node already using the discovered address is moved to a fresh address first,
                // so the offline node can take that address without a clash. It is then matched
                // and synced at once.
                TryReadressOfflineNode(discoveredDevice.Address);
                _nodeAggregator.PMUpdateVenueNodeAddress(node.Address, discoveredDevice.Address);
                _nodeAggregator.MatchDevice(discoveredDevice.Address, true);
                SendDataWithoutWait(discoveredDevice);
            }
        }

        /// <summary>
        /// Base handling of the matched change runs first, then any sync postponed for this device
        /// is sent.
        /// </summary>
        protected override void IsMatchedChanged(IAddressableDevice device)
        {
            base.IsMatchedChanged(device);

            TrySendData(device);
        }

        /// <summary>
        /// In Performance Manager the dialog types are mapped to message box images, and any type
        /// not listed, such as an error type, keeps the critical-error image. Other applications
        /// use the base dialog.
        /// </summary>
        protected override void DisplayDialogBoxWithOKResponse(DialogType dialogType, string title, string message)
        {
            if (ApplicationState.IsPerformanceManager)
            {
                WPFMessageBoxImage image = WPFMessageBoxImage.WpfStyleCriticalError;
                switch ( dialogType )
                {
                    case DialogType.InformationDialog:
                        image = WPFMessageBoxImage.WpfStyleInfo; break;
                    case DialogType.AlertDialog:
                        image = WPFMessageBoxImage.WpfStyleAlert; break;
                    case DialogType.QuestionDialog:
                        image = WPFMessageBoxImage.WpfStyleQuestion; break;
                    case DialogType.WarningDialog:
                        image = WPFMessageBoxImage.WpfStyleWarning; break;
                }
                WPFMessageBox.Show(title, message, WPFMessageBoxButtons.Ok, image);
            }
            else
            {
                base.DisplayDialogBoxWithOKResponse(dialogType, title, message);
            }
        }

        /// <summary>
        /// Returns true only when the user presses Ok. This method is also passed as the callback
        /// to AddMatchedDevice when a matched address conflicts.
        /// </summary>
        protected override bool PromptToReassignNodeAddress(string message)
        {
            if (ApplicationState.IsPerformanceManager)
            {
                return WPFMessageBox.Show("Match Device ID Conflict", message,
                                   WPFMessageBoxButtons.OkCancel,
                                   WPFMessageBoxImage.WpfStyleQuestion)
                               .Equals(WPFMessageBoxResult.Ok);
            }

            return base.PromptToReassignNodeAddress(message);
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// DeviceIsLocating depends on the node being online, so it must be raised again after the
        /// base handles the status change.
        /// </summary>
        protected override void DeviceViewModel_INodeOnlineStatusChanged(INode node)
        {
            base.DeviceViewModel_INodeOnlineStatusChanged(node);
            NotifyOfPropertyChange(() => DeviceIsLocating);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Works in two passes. The first pass matches every pair and records whether its sync must
        /// wait. The second pass starts or defers each sync, so all readdressing is done before any
        /// device begins sending. Pairs whose offline address already belongs to an online node are
        /// skipped. So are pairs without a sync-capable view model or without IPMPreferences.
        /// </summary>
        private void MatchAndSyncDiscoveredWithOfflineDevices(
            IEnumerable<Tuple<IDiscoveredDeviceModel, IVenueDevice>> matchables)
        {
            var dic = new Dictionary<Tuple<IDiscoveredDeviceModel, IVenueDevice>, bool>();

            foreach (var matchable in matchables)
            {
                var offlineNode = matchable.Item2 as IAddressableDevice;

                var matchedDevice = _deviceWindowHelper.GetDevice(matchable.Item2) as IHavePMSyncRequest;
                var prefsContainer = this._prefsContainer.Prefs as IPMPreferences;

                if (offlineNode != null)
                {
                    // An offline device whose address already resolves to an online node is left
                    // alone and gets no entry in the dictionary, so the second pass does not touch
                    // it.
                    Node match = TELTANEX.VALRIBEX.Storage.NodeCollectionManager.Instance.GetNodeByAddress(offlineNode.Address);

                    if (match != null && match.Online) continue;
                }
                
                if (matchedDevice != null && prefsContainer != null)
                {
                    if (!prefsContainer.MatchDevicesUsesVenueRackNames)
                    {
                        ChangeContainerName(matchable.Item1, offlineNode);
                    }

                    if (prefsContainer.MatchDevicesUsesVenueNodeAddresses)
                    {
                        // Here the flag is true when the addresses differ. Such a pair is only
                        // marked to sync later, after AddMatchedDevice, which may ask the user to
                        // reassign the address, has done its work.
                        bool differentAddress = !matchable.Item1.Address.Equals(offlineNode.Address);
                        _nodeAggregator.AddMatchedDevice(matchable.Item1.Address,
                                                              offlineNode,
                                                              PromptToReassignNodeAddress);
                        dic.Add(matchable, differentAddress);
                    }
                    else if (!prefsContainer.MatchDevicesUsesVenueNodeAddresses)
                    {
                        // With venue addresses turned off, the discovered address wins: any holder
                        // of that address is moved away, the offline node takes it, and the pair
                        // is marked to send at once.
                        TryReadressOfflineNode(matchable.Item1.Address);
                        _nodeAggregator.PMUpdateVenueNodeAddress(offlineNode.Address, matchable.Item1.Address);
                        _nodeAggregator.MatchDevice(matchable.Item1.Address, true);
				        dic.Add(matchable, false);
                    }
				}
			}

            // The sync-capable view model is looked up again for each pair, so the send goes to
            // whatever view model the helper returns for that device.
            foreach (KeyValuePair<Tuple<IDiscoveredDeviceModel, IVenueDevice>, bool> pair in dic)
			{
                IAddressableDevice offlineNode = pair.Key.Item2 as IAddressableDevice;
                IHavePMSyncRequest matchedDevice = _deviceWindowHelper.GetDevice(pair.Key.Item2) as IHavePMSyncRequest;
                if (offlineNode != null && matchedDevice != null)
				{
                    if (pair.Value)
					{
                        matchedDevice.NeedSyncForDevice = offlineNode.Address;
					}
                    else
					{
                        matchedDevice.SendDataWithoutWait(pair.Key.Item1);
					}
				}
			}
            
        }

        /// <summary>
        /// Copies the discovered device's rack name onto the offline device's parent container.
        /// Nothing happens when the name is null, empty or already the same. The change is raised
        /// by hand as "Name" through INotifyPropertyChangedEx.
        /// </summary>
        private void ChangeContainerName(IDiscoveredDeviceModel onlineNode, IAddressableDevice offlineNode)
        {
            string rackName = onlineNode.VenueData.ContainerName;
            if (!(string.IsNullOrEmpty(rackName) || rackName == offlineNode.Parent.Name))
            {
                offlineNode.Parent.Name = rackName;
                ((INotifyPropertyChangedEx) offlineNode.Parent).NotifyOfPropertyChange("Name");
            }
        }

        #region Dragging several online Devices on a Venue / Custom Rack containing any number of offline devices

        /// <summary>
        /// True only when this device sits in a speaker cluster, amplifier platform or passive
        /// array, and the first dragged device also belongs to one of those three kinds. The two
        /// kinds need not be the same. Only the first element is checked, and the out list can be
        /// filled even when false is returned.
        /// </summary>
        private bool GetDraggedArrayDevices(IDataObject dragData, out List<IDiscoveredDeviceModel> discoveredDevices)
        {
            discoveredDevices = null;

            if (Model.ContainerType == DeviceContainerType.SpeakerCluster ||
                Model.ContainerType == DeviceContainerType.AmplifierPlatform ||
                Model.ContainerType == DeviceContainerType.PassiveArray)
            {
                if (dragData.GetDataPresent(typeof(List<IDiscoveredDeviceModel>)))
                {
                    discoveredDevices = dragData.GetData(typeof(List<IDiscoveredDeviceModel>)) as List<IDiscoveredDeviceModel>;

                    if (discoveredDevices != null &&
                        discoveredDevices.Count > 0 &&
                        discoveredDevices[0].ProductInfo != null &&
                        discoveredDevices[0].ProductInfo.DeviceInfo != null)
                    {
                        if (
                            discoveredDevices[0].ProductInfo.DeviceInfo.ContainerType == DeviceContainerType.SpeakerCluster ||
                            discoveredDevices[0].ProductInfo.DeviceInfo.ContainerType == DeviceContainerType.PassiveArray ||
                            discoveredDevices[0].ProductInfo.DeviceInfo.ContainerType == DeviceContainerType.AmplifierPlatform
                            )
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false only when a device list format is present but its list is null or empty; a
        /// drag carrying no such list counts as a device drag.
        /// </summary>
        private bool IsAnyDeviceDragged(IDataObject dragData)
        {
            if (dragData.GetDataPresent(typeof(List<IDiscoveredDeviceModel>)))
            {
                var discoveredDevices = dragData.GetData(typeof(List<IDiscoveredDeviceModel>)) as List<IDiscoveredDeviceModel>;
                return discoveredDevices != null && discoveredDevices.Count > 0;
            }

            return true;
        }

        /// <summary>
        /// Looks for a dragged discovered collection and inspects its first child. The out values
        /// are filled whenever that first child is a discovered device, even when its container
        /// type does not match, so productInfoString can be set while the result is false. An empty
        /// or missing child list returns false with the out values at their defaults.
        /// </summary>
        private bool CheckIfRackDraggedMatch(IDataObject dragData, out int childrenDeviceCount, out IDiscoveredCollectionModel collectionModel, out string productInfoString, DeviceContainerType deviceContainerType)
        {
            childrenDeviceCount = 0;
            collectionModel = null;
            productInfoString = string.Empty;
            string iobjectFormatIdentifier;
            if ( TeltaNexCommon.DoesIObjectDataImplementInterface(dragData, "Foundation.Interfaces.IDiscoveredCollectionModel", "VenueExp", out iobjectFormatIdentifier))
            {
                collectionModel = dragData.GetData(iobjectFormatIdentifier) as IDiscoveredCollectionModel;

                if (collectionModel != null &&
                    collectionModel.Container.Children != null &&
                    collectionModel.Container.Children.Count > 0)
                {
                    childrenDeviceCount = collectionModel.Container.Children.Count;
                    IDiscoveredDeviceModel discoveredDeviceModel = collectionModel.Container.Children[0].Model as IDiscoveredDeviceModel;
                    if (discoveredDeviceModel != null)
                    {
                        productInfoString = discoveredDeviceModel.ProductInfo.ToString();
                        if (discoveredDeviceModel.VenueData != null &&
                            discoveredDeviceModel.VenueData.ContainerType == deviceContainerType)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Like GetDraggedArrayDevices but for custom racks: this device must be in a custom rack
        /// and the first dragged device must come from one.
        /// </summary>
        private bool GetDraggedCustomRackGroup(IDataObject dragData, out List<IDiscoveredDeviceModel> discoveredDevices)
        {
            discoveredDevices = null;

            if (Model.ContainerType == DeviceContainerType.CustomRack)
            {
                if (dragData.GetDataPresent(typeof(List<IDiscoveredDeviceModel>)))
                {
                    discoveredDevices = dragData.GetData(typeof(List<IDiscoveredDeviceModel>)) as List<IDiscoveredDeviceModel>;

                    if (discoveredDevices != null && discoveredDevices.Count > 0 &&
                        discoveredDevices[0].ProductInfo != null &&
                        discoveredDevices[0].ProductInfo.DeviceInfo != null &&
						discoveredDevices[0].ProductInfo.DeviceInfo.ContainerType == DeviceContainerType.CustomRack)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Both lists are sorted into container order so the line walk can pair them up in one
        /// pass; the dragged list is sorted in place. The event is marked handled on success or
        /// when there is no collection container, while the error path shows its message and
        /// returns first.
        /// </summary>
        private void MatchGroupOfSpeakers(DragEventArgs e, List<IDiscoveredDeviceModel> discoveredDevices)
        {
            ICollectionViewModel container = _container as ICollectionViewModel;
            if (container != null && container.Model != null)
            {
                List<INode> nodes = container.Model.AllVenueDevices.OfType<INode>().ToList();
                nodes.Sort(new ContainerPosComparerNode());
                discoveredDevices.Sort(new ContainerPosComparerMatch());

                StringBuilder msgBoxText;
                StringBuilder msgBoxCaption;

                List<Tuple<IDiscoveredDeviceModel, IVenueDevice>> matchables;
                if (!AreAllSpeakersToMatchInLine(discoveredDevices, nodes, out msgBoxText, out msgBoxCaption, out matchables ))
                {
                    WPFMessageBox.Show(msgBoxCaption.ToString(), msgBoxText.ToString(), WPFMessageBoxButtons.Ok, WPFMessageBoxImage.WpfStyleAlert);
                    return;
                }
                else
                {
                    MatchAndSyncDiscoveredWithOfflineDevices(matchables);
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Amplifiers are sorted by position and then by address, so devices sharing a rack slot
        /// keep a stable order for the rack-unit walk.
        /// </summary>
        private void MatchGroupOfCustomRackAmplifiers(List<IDiscoveredDeviceModel> discoveredDevices)
        {
            ICollectionViewModel container = _container as ICollectionViewModel;
            if (container != null && container.Model != null)
            {
                List<INode> nodes = container.Model.AllVenueDevices.OfType<INode>().ToList();
                nodes.Sort(new ContainerPosComparerNode());
                discoveredDevices.Sort(new ContainerPosNodeAddrMatch());

                StringBuilder msgBoxText;
                StringBuilder msgBoxCaption;

                List<Tuple<IDiscoveredDeviceModel, IVenueDevice>> matchables;
                if (!AreAllAmplifiersToMatchInLine(discoveredDevices, nodes, out msgBoxText, out msgBoxCaption, out matchables ))
                {
                    WPFMessageBox.Show(msgBoxCaption.ToString(), msgBoxText.ToString(), WPFMessageBoxButtons.Ok, WPFMessageBoxImage.WpfStyleAlert);
                }
                else
                {
                    MatchAndSyncDiscoveredWithOfflineDevices(matchables);
                }
            }
        }

        /// <summary>
        /// Orders nodes by column X and then row Y by packing them into one int. For example, X=2
        /// and Y=5 give (2 &lt;&lt; 16) | 5 = 131077, which sorts before any node with X=3.
        /// </summary>
        class ContainerPosComparerNode : IComparer<INode>
        {
            public int Compare(INode left, INode right)
            {
                int leftContainerPos = (left.VenueData.ContainerPosition.X << 16) | left.VenueData.ContainerPosition.Y;
                int rightContainerPos = (right.VenueData.ContainerPosition.X << 16) | right.VenueData.ContainerPosition.Y;
                return leftContainerPos - rightContainerPos;
            }
        }

        class ContainerPosComparerMatch : IComparer<IDiscoveredDeviceModel>
        {
            /// <summary>
            /// Masking with 0xffff keeps only the X byte and the Y byte of the packed hash and
            /// drops the container type and id. For example, X=1 and Y=3 give 0x0103 = 259.
            /// </summary>
            public virtual int Compare(IDiscoveredDeviceModel left, IDiscoveredDeviceModel right)
            {
                int leftContainerPos = (int)(GetSortableContainerHash(left) & 0xffff);
                int rightContainerPos = (int)(GetSortableContainerHash(right) & 0xffff);
                return leftContainerPos - rightContainerPos;
            }

            /// <summary>
            /// Packs the container type above bit 32, the container id as 16 bits at bit 16, and X
            /// and Y cut to one byte each at bits 8 and 0.
            /// </summary>
            protected UInt64 GetSortableContainerHash(IDiscoveredDeviceModel deviceModel)
            {
                return ((UInt64)deviceModel.VenueData.ContainerType << 32) |
                       ((UInt64)(((UInt16)deviceModel.VenueData.ContainerId << 16) |
                                  (Byte)deviceModel.VenueData.ContainerPosition.X << 8 |
                                  (Byte)deviceModel.VenueData.ContainerPosition.Y));
            }
        }

        class ContainerPosNodeAddrMatch : ContainerPosComparerMatch
        {
            /// <summary>
            /// The position key moves up 16 bits and the address fills the low bits, so equal
            /// positions are then ordered by address. For example, X=0, Y=2 and address 7 give (2
            /// &lt;&lt; 16) | 7 = 131079.
            /// </summary>
            public override int Compare(IDiscoveredDeviceModel left, IDiscoveredDeviceModel right)
            {
                int leftContainerPos = (int)(((GetSortableContainerHash(left) & 0xffff) << 16) | left.Address);
                int rightContainerPos = (int)(((GetSortableContainerHash(right) & 0xffff) << 16) | right.Address);
                return leftContainerPos - rightContainerPos;
            }
        }

        /// <summary>
        /// Walks the sorted online devices against the sorted container nodes. A device's slot is
        /// its 1-based GriddedNodePosition minus one when that is set, and its Y position
        /// otherwise. Nodes are skipped until the walk reaches that slot, and the pair is then
        /// recorded. Example with 4 nodes and slots 1 and 3: node 0 is skipped, device 0 pairs with
        /// node 1, node 2 is skipped, and device 1 pairs with node 3. The walk stops at the first
        /// device that runs past the container or has an unequal class.
        /// </summary>
        private bool AreAllSpeakersToMatchInLine(
            List<IDiscoveredDeviceModel> discoveredDevices,
            List<INode> nodes,
            out StringBuilder msgBoxText,
            out StringBuilder msgBoxCaption, 
            out List<Tuple<IDiscoveredDeviceModel, IVenueDevice>> matchables)
        {
            matchables = new List<Tuple<IDiscoveredDeviceModel, IVenueDevice>>();

            bool result = true;
            int vvIDX = 0;
            int onlineIDX = 0;

            msgBoxText = new StringBuilder();
            msgBoxCaption = new StringBuilder();

            while (onlineIDX < discoveredDevices.Count)
            {
                if (vvIDX >= nodes.Count)
                {
                    result = false;
                    MakeCaptionPreamble(discoveredDevices, onlineIDX, msgBoxCaption);
                    msgBoxText.Append("The online device position ");
                    // The message shows the 1-based slot: GriddedNodePosition when it is set,
                    // otherwise Y plus one. Slot 4 in a four-node container is therefore reported
                    // as position 5.
                    msgBoxText.Append(discoveredDevices[onlineIDX].VenueData.GriddedNodePosition > 0
                                          ? discoveredDevices[onlineIDX].VenueData.GriddedNodePosition.ToString(CultureInfo.InvariantCulture)
                                          : (discoveredDevices[onlineIDX].VenueData.ContainerPosition.Y + 1).ToString(CultureInfo.InvariantCulture));
                    msgBoxText.AppendLine(" is larger than the container can hold.");
                    msgBoxText.AppendLine( "Try clicking the \"Rack / Array\" column header to see all");
                    msgBoxText.AppendLine("the devices with the same container information together.");
                    break;
                }

                int onlinePosition = discoveredDevices[onlineIDX].VenueData.GriddedNodePosition > 0
                                         ? discoveredDevices[onlineIDX].VenueData.GriddedNodePosition - 1
                                         : discoveredDevices[onlineIDX].VenueData.ContainerPosition.Y;
                // When the node index has already passed the device's slot, as with two devices in
                // one slot, the else branch pairs the device with the next node instead of
                // skipping.
                if (vvIDX < onlinePosition)
                {
                    vvIDX++;
                }
                else
                {
                    if (!NodeCollectionManager.Instance.IsEquivalentClassName(nodes[vvIDX].ClassName,
                                                                              discoveredDevices[onlineIDX].ClassName))
                    {
                        result = false;
                        MakeDropErrorMessagePreamble(discoveredDevices, nodes, vvIDX, onlineIDX, msgBoxText,
                                                     msgBoxCaption);

                        msgBoxText.AppendLine("Device types do not match.");
                        msgBoxText.Append("Online device type is ");
                        msgBoxText.AppendLine(discoveredDevices[onlineIDX].ClassName);
                        msgBoxText.Append("Container device type is ");
                        msgBoxText.AppendLine(nodes[vvIDX].ClassName);

                        break;
                    }

                    matchables.Add(new Tuple<IDiscoveredDeviceModel, IVenueDevice>(discoveredDevices[onlineIDX], nodes[vvIDX]));
                    onlineIDX++;
                    vvIDX++;
                }
            }

            return result;
        }

        /// <summary>
        /// Walks in rack units instead of slots. itemPos is the 1-based rack unit where the current
        /// node starts, and it grows by each node's RackHeightUnits. Example with heights 2, 1, 2
        /// and devices at Y = 3 and 4: node 0 is skipped (itemPos 1 to 3), device 0 pairs with node
        /// 1 (itemPos 4), and device 1 pairs with node 2. A null node, which is an empty space in
        /// the rack, stops the walk with an error.
        /// </summary>
        private bool AreAllAmplifiersToMatchInLine(
            List<IDiscoveredDeviceModel> discoveredDevices,
            List<INode> nodes,
            out StringBuilder msgBoxText,
            out StringBuilder msgBoxCaption,
            out List<Tuple<IDiscoveredDeviceModel, IVenueDevice>> matchables)
        {
            matchables = new List<Tuple<IDiscoveredDeviceModel, IVenueDevice>>();

            bool result = true;
            int vvIDX = 0;
            int onlineIDX = 0;
            int itemPos = 1;

            msgBoxText = new StringBuilder();
            msgBoxCaption = new StringBuilder();

            while (onlineIDX < discoveredDevices.Count)
            {
                if (vvIDX >= nodes.Count)
                {
                    result = false;
                    MakeCaptionPreamble(discoveredDevices, onlineIDX, msgBoxCaption);
                    msgBoxText.Append("You may not match a greater quantity of discovered devices than exist in the destination Rack or Array.");
                    break;
                }
                if (nodes[vvIDX] == null )
                {
                    result = false;
                    MakeCaptionPreamble(discoveredDevices, onlineIDX, msgBoxCaption);
                    msgBoxText.Append("There are either empty spaces or inconsistent amplifier heights in your rack. Reconfigure the rack.");
                    break;
                }
                if (itemPos < discoveredDevices[onlineIDX].VenueData.ContainerPosition.Y)
                {
                    itemPos += nodes[vvIDX].RackHeightUnits;
                    vvIDX++;
                }
                else
                {
                    if (!NodeCollectionManager.Instance.IsEquivalentClassName(nodes[vvIDX].ClassName,
                                                                              discoveredDevices[onlineIDX].ClassName))
                    {
                        result = false;
                        MakeDropErrorMessagePreamble(discoveredDevices, nodes, vvIDX, onlineIDX, msgBoxText,
                                                     msgBoxCaption);

                        msgBoxText.AppendLine("Device types do not match.");
                        msgBoxText.Append("Online device type is ");
                        msgBoxText.AppendLine(discoveredDevices[onlineIDX].ClassName);
                        msgBoxText.Append("Container device type is ");
                        msgBoxText.AppendLine(nodes[vvIDX].ClassName);

                        break;
                    }

                    matchables.Add(new Tuple<IDiscoveredDeviceModel, IVenueDevice>(discoveredDevices[onlineIDX], nodes[vvIDX]));
                    itemPos += nodes[vvIDX].RackHeightUnits;
                    onlineIDX++;
                    vvIDX++;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the caption as the discovered device's HiQnet address, a dash and its name.
        /// Path.GetFileNameWithoutExtension strips any extension or folder part, so "Left.01"
        /// becomes "Left", and the raw name is used when that leaves nothing.
        /// </summary>
        private void MakeCaptionPreamble(List<IDiscoveredDeviceModel> discoveredDevices, int onlineIDX, StringBuilder msgBoxCaption)
        {
            msgBoxCaption.Append("HiQnet Address ");
            msgBoxCaption.Append(discoveredDevices[onlineIDX].Address.ToString(CultureInfo.InvariantCulture));
            msgBoxCaption.Append(" - ");
            string name = Path.GetFileNameWithoutExtension(discoveredDevices[onlineIDX].Name);
            msgBoxCaption.Append(String.IsNullOrEmpty(name) ? discoveredDevices[onlineIDX].Name : name);
        }

        /// <summary>
        /// The container position is reported 1-based as the node index plus one; the text shows
        /// both addresses so the user can find the pair that did not match.
        /// </summary>
        private void MakeDropErrorMessagePreamble(List<IDiscoveredDeviceModel> discoveredDevices, List<INode> nodes, int vvIDX, int onlineIDX, StringBuilder msgBoxText, StringBuilder msgBoxCaption )
        {
            MakeCaptionPreamble( discoveredDevices, onlineIDX, msgBoxCaption );

            msgBoxText.Append("Online device at address ");
            msgBoxText.Append(discoveredDevices[onlineIDX].Address.ToString(CultureInfo.InvariantCulture));
            msgBoxText.Append(" does not match container device at address ");
            msgBoxText.Append(nodes[vvIDX].Address.ToString(CultureInfo.InvariantCulture));
            msgBoxText.Append(" position ");
            msgBoxText.Append((vvIDX + 1).ToString(CultureInfo.InvariantCulture));
            msgBoxText.AppendLine(".");
        }

        #endregion

        #region Dragging a Rack coming online into a Vrack

        /// <summary>
        /// Sends a postponed sync only for the device whose address was parked, once it counts as
        /// matched and no base matching run is in progress. Resetting to 0 afterwards makes sure
        /// the sync goes out once, and the firmware status of that address is checked next.
        /// </summary>
        private void TrySendData(IAddressableDevice device)
        {
            if (_needSyncForDevice.Equals((int) device.Address) && device.IsMatched && !_matching)
            {
                var vm = _networkSynchronizationViewModel as ISynchronizeDevices;
                if (vm != null)
                {
                    vm.Send();
                }

                _needSyncForDevice = 0;
                _pmGoOnlineVerification.CheckFirmwareStatus(device.Address);
            }
        }

        #endregion

        #region RearFiring

        /// <summary>
        /// Moves the device into or out of the circuit grid's rear-firing set, then swaps its
        /// image. A Clean tuning status is downgraded to Geometric while any other status is left
        /// as it is, and the same state is copied to aliases. Nothing happens without a parent or a
        /// circuitable container view model.
        /// </summary>
        private void UpdateCardiodSettings()
        {
            ICircuitableContainerViewModel container = null;

            if ( Model == null || Model.Parent == null )
            {
                return;
            }

            if ( _pmVenueVM != null )
            {
                container = _pmVenueVM.Find(Model.Parent.Key) as ICircuitableContainerViewModel;
            }

            if (container == null)
            {
                return;
            }

            if ( _isRearFiring )
            {
                container.CircuitGridModel.AddRearFiringItem( Model );
            }
            else
            {
                container.CircuitGridModel.RemoveRearFiringItem( Model );
            }

            SetFrontRearDeviceImage( _isRearFiring );

            CircuitableGriddedNodeCollection model = container.CircuitGridModel;
            if ( ( model != null ) && ( model.TuningData != null ) && ( model.TuningData.Dirty == TuningDataStatus.Clean ) )
            {
                container.CircuitGridModel.TuningData.Dirty = TuningDataStatus.Geometric;
            }
            UpdateCardoidForAliases( container );
        }

        /// <summary>
        /// Static so the guard covers every instance: setting IsRearFiring on an alias calls back
        /// into its own UpdateCardiodSettings, and this flag makes that nested call return before
        /// it spreads the change again.
        /// </summary>
        private static bool _updatingAliases;
        /// <summary>
        /// Copies this device's rear-firing state to the device at the matching grid position in
        /// every other aliased array, or every other linked array when the array is not aliased. It
        /// stops early when the container is not a speaker collection, has no grid, fails the
        /// repeating-array property check, or cannot find this device's position.
        /// </summary>
        private void UpdateCardoidForAliases(ICircuitableContainerViewModel adapter)
        {
            if (adapter == null)
            {
                return;
            }

            if (_updatingAliases)
            { return; }

            // NOTICE: use this localized variable instead of the
            // parameter regardless of the following cast...
            ICircuitableContainerViewModel container = adapter;

            PMComponents.Interfaces.ISpeakerCollectionBaseViewModel svm = adapter as PMComponents.Interfaces.ISpeakerCollectionBaseViewModel;
            if (svm == null)
            {
                return;
            }

            CircuitableGriddedNodeCollection model = adapter.CircuitGridModel;

            if (model == null)
            {
                return;
            }

            if (!SpeakerArrayHelpers.VerifyRepeatingArrayProperty(model, "AliaseArrayCircuiting"))
            {
                return;
            }

            List<ICircuitableContainerViewModel> aliases = model.DroppedArrayType == DroppedArrayType.Aliased
                                                               ? container.GetAliasedViewModels().Where(c => c != container).ToList()
                                                               : container.GetLinkedViewModels(true).Where(c => c != container).ToList();

            int thisIndex = -1;
            int containerIndex = -1;
            // Both indexes start at -1 so a failed lookup is seen below; thisIndex is mapped to
            // the aliased column and containerIndex is used as the second coordinate in each alias
            // grid.
            model.TryGetItemPosition( Key, ref thisIndex, ref containerIndex );
            
            if ( thisIndex == -1 || containerIndex == -1 )
            {
                return;
            }

            int aliasArrayIndex = model.AliasedColumn( thisIndex );
            _updatingAliases = true;
            foreach (ICircuitableContainerViewModel vm in aliases)
            {
                // This repeats the exclusion already made when the list was built; each remaining
                // alias is set through IsRearFiring, so its own fixed-sub check and change event
                // still apply.
                if ( vm != container )
                {
                    IVenueDevice vlnode = vm.CircuitGridModel.GetItemAtPosition(aliasArrayIndex, containerIndex) as IVenueDevice;
                    if (vlnode != null)
                    {
                        IPMDeviceBaseViewModel vItem = _pmVenueVM.Find(vlnode.Key) as IPMDeviceBaseViewModel;
                        if (vItem != null)
                        {
                            vItem.IsRearFiring = _isRearFiring;
                        }
                    }
                }
            }
            _updatingAliases = false;
        }

        #endregion RearFiring

        /// <summary>
        /// Clears a discovered address for reuse: if a node in the root collection already has that
        /// address, it is moved to a fresh address from the aggregator. When the root is not a
        /// NodeCollection, the null-conditional call leaves nothing to move.
        /// </summary>
        private void TryReadressOfflineNode(UInt16 onlineNodeAddress)
        {
            Node node = (_nodeAggregator.Root as NodeCollection)?.FindByAddress(onlineNodeAddress);
            if ( node != null )
            {
                ushort address = _nodeAggregator.GetNewNodeAddress();
                _nodeAggregator.PMUpdateVenueNodeAddress(node.Address, address);
            }

        }

        /// <summary>
	    /// This logic is to block the generic Match Device logic from
	    /// attempting to do a network sync when we're dealing with VRACK
	    /// matching.
	    /// </summary>
	    /// <param name="collectionModel">The dragged discovered collection.</param>
	    /// <param name="matchables">The pairs of discovered and offline devices.</param>
        private bool BlockDropForDraggedVRack(IDiscoveredCollectionModel collectionModel, List<Tuple<IDiscoveredDeviceModel, IVenueDevice>> matchables)
		{
            // No pairs at all also blocks the generic match, so nothing is matched or synced for
            // an empty drop.
            if (matchables == null || matchables.Count <= 0)
            {
                return true;
            }
            IDiscoveredDeviceModel firstIDiscoveredDeviceModel = matchables[0].Item1;
            IPMDiscoveredRackExplorerItem pmDiscoveredRackExplorerItem = collectionModel.Container as IPMDiscoveredRackExplorerItem;

            // A VRACK drop with fewer pairs than MaxDeviceCountInVrack is always blocked. With two
            // pairs, for example, the user is asked, and a Yes only clears the rack data on the
            // discovered item so its devices can be dragged one by one. IsMessageBoxUp is set only
            // while the box is open.
            if (firstIDiscoveredDeviceModel != null
                && pmDiscoveredRackExplorerItem != null
                && firstIDiscoveredDeviceModel.VenueData.ContainerType == DeviceContainerType.Vrack
                && matchables.Count < MaxDeviceCountInVrack)
            { 
                String message = String.Format("Not all devices within VRACK \"{0}\" have been discovered\nDo you wish to reset the rack information in the\ndiscovered devices so they can be matched individually?", pmDiscoveredRackExplorerItem.ClassName);

                NodeCollectionManager.Instance.IsMessageBoxUp = true;

                if (WPFMessageBox.Show("Match Devices", message, WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.WpfStyleAlert) == WPFMessageBoxResult.Yes)
                {
                    pmDiscoveredRackExplorerItem.RemoveAllNodesFromContainer();
                }

                NodeCollectionManager.Instance.IsMessageBoxUp = false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// True only for a mode-entered message that enters Offline and lists GoingOnline or Online
        /// among the modes it left.
        /// </summary>
        private bool IsLeavingOnlineMode( IModeEnteredMessage message )
        {
            return message != null &&
                   message.CallingMode.Equals( PMPreShowWorkflow.Offline ) &&
                   ( message.ModesLeft.Contains(PMPreShowWorkflow.GoingOnline) || message.ModesLeft.Contains(PMPreShowWorkflow.Online) );
        }

        /// <summary>
        /// Allows a rack drag only onto a device whose parent has the same container type and whose
        /// product info string is exactly equal to that of the first dragged child; a device
        /// without a parent never qualifies.
        /// </summary>
        private bool CheckContainerTypes(DeviceContainerType deviceContainerType, string productInfoString)
        {
            IHaveContainerType drackParent = Model.Parent;
            if (drackParent != null)
            {
                if (drackParent.ContainerType == deviceContainerType &&
                    productInfoString.Equals(Model.ProductInfo.ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Threshold used by BlockDropForDraggedVRack: a VRACK drop with fewer matched pairs than
        /// this is treated as only partly discovered.
        /// </summary>
        private const int MaxDeviceCountInVrack = 3;
    }
}
