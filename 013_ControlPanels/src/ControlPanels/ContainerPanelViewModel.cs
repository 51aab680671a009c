using System;
using System.Windows;
using Caliburn.Micro;
using Foundation.Interfaces;
using Foundation.Interfaces.Controls;
using Utilities.ViewModels;

namespace ControlPanels
{
	/// <summary>
	/// The view model of a container on the venue surface (a rack, an array, a fill): the items it
	/// holds, its selection, and its bounds, measured once its view has loaded. Subclasses follow
	/// the modes they subscribe to through Handle.
	/// </summary>
	public class ContainerPanelViewModel : VenueItemViewModel<INodeCollection>, IHandleModeChanged<IModeChangedMessage>, IDisposable
	{
		protected readonly ISurface _parent;
		protected readonly IVenueModel _venueModel;
		protected readonly IVenueViewModelFactory _viewModelFactory;
		protected readonly IEventAggregator _events;
		protected readonly IIOCardDialogFactory _ioCardDialogFactory;
		protected readonly IStateMachine _stateMachine;
		protected readonly IWpfDeviceScreenManager _wpfDeviceScreenManager;
		protected readonly INetworkSynchronizationVmFactory _stateMachineViewModelFactory;
		protected readonly IMasterPanelGalleryViewModel _masterPanelGalleryViewModel;
		protected readonly IWindowGovernor _windowGovernor;
		protected readonly IDeviceCount _numericPad;
		protected readonly IContainerPanelFactory _containerPanelFactory;
		protected readonly INodeAggregator _ncm;
		protected readonly ProductInfoCollection _prodInfo;
		protected readonly IDiscoveryManager _dm;
		protected readonly BindableCollection<IVenueObject> _items = new BindableCollection<IVenueObject>();

		private bool _isSelected;
		private Rect _actualRectangleBounds;

		public ContainerPanelViewModel(INodeCollection model, ISurface parent, IVenueModel venueModel, IVenueViewModelFactory viewModelFactory, IEventAggregator events,
			IIOCardDialogFactory ioCardDialogFactory, IStateMachine stateMachine, IWpfDeviceScreenManager wpfDeviceScreenManager, INetworkSynchronizationVmFactory stateMachineViewModelFactory,
			IMasterPanelGalleryViewModel masterPanelGalleryViewModel, IWindowGovernor windowGovernor, IDeviceCount numericPad, IContainerPanelFactory containerPanelFactory,
			INodeAggregator ncm, ProductInfoCollection prodInfo, IDiscoveryManager dm)
			: base(model)
		{
			_parent = parent;
			_venueModel = venueModel;
			_viewModelFactory = viewModelFactory;
			_events = events;
			_ioCardDialogFactory = ioCardDialogFactory;
			_stateMachine = stateMachine;
			_wpfDeviceScreenManager = wpfDeviceScreenManager;
			_stateMachineViewModelFactory = stateMachineViewModelFactory;
			_masterPanelGalleryViewModel = masterPanelGalleryViewModel;
			_windowGovernor = windowGovernor;
			_numericPad = numericPad;
			_containerPanelFactory = containerPanelFactory;
			_ncm = ncm;
			_prodInfo = prodInfo;
			_dm = dm;
		}

		/// <summary>The container's name: its model's.</summary>
		public new virtual string Name
		{
			get { return Model.Name; }
			set
			{
				Model.Name = value;
				NotifyOfPropertyChange(() => Name);
			}
		}

		/// <summary>The frame drawn around the container's contents (none here).</summary>
		public virtual Size FrameSize
		{
			get { return new Size(); }
		}

		/// <summary>The container's place on the surface: its location and its measured size.</summary>
		public virtual Rect RectangleBounds
		{
			get { return new Rect(Location, ActualRectangleBounds.Size); }
		}

		/// <summary>The size the view measured when it was laid out.</summary>
		public Rect ActualRectangleBounds
		{
			get { return _actualRectangleBounds; }
			set
			{
				_actualRectangleBounds = value;
				NotifyOfPropertyChange(() => ActualRectangleBounds);
				NotifyOfPropertyChange(() => RectangleBounds);
			}
		}

		public virtual BindableCollection<IVenueObject> Items
		{
			get { return _items; }
		}

		public virtual bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				_isSelected = value;
				NotifyOfPropertyChange(() => IsSelected);
			}
		}

		/// <summary>True in the mode where the container's devices are matched to the network.</summary>
		protected virtual bool IsMatchDevicesMode
		{
			get { return false; }
		}

		/// <summary>
		/// The container's view has loaded: its bounds are read again.
		/// </summary>
		public void ContainerLoaded(object sender, RoutedEventArgs e)
		{
			NotifyOfPropertyChange(() => RectangleBounds);
		}

		public virtual void Handle(IModeChangedMessage message)
		{
			NotifyOfPropertyChange(() => IsMatchDevicesMode);
		}

		public virtual void Dispose()
		{
			_items.Clear();
		}
	}
}
