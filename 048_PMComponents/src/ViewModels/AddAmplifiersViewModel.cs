/*
 * Backs the "Devices" toolbox panel, which offers device items and rack templates as drag sources.
 * On view load it fetches product models unless the base class reports them loaded, rebuilds
 * RackTemplates from the shared RackTemplateManager, and subscribes so that every later change to
 * the manager's template collection triggers another full rebuild. That subscription is removed
 * only when the screen is deactivated with close. Each library template is copied through an XML
 * round trip into a DroppableRackTemplate, whose drag payload is a new UserRackBuilder. A
 * FileNewEvent resets the outlook bar selection and all toolbox quantities, and mouse-wheel input
 * on the list view scrolls a separate scroll viewer captured when that viewer loads.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using System.Xml.Linq;
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.Interfaces;
using Storage.RackBuilder;
using Utilities;
using Infragistics.Windows.OutlookBar;

namespace PMComponents.ViewModels
{
    public sealed class AddAmplifiersViewModel : AddProductsBaseViewModel, IAddAmplifiers,
    IHandleModeChanged<IModeChangedMessage>, IHandle<ISessionChangedMessage>, IHaveDockingPrecedence, IHandle<FileNewEvent>
    {
        private readonly IEventAggregator _events;
        private readonly ProductInfoCollection _productCollection;
        private readonly IWindowGovernor _windowGovernor;
        private ScrollViewer _addAmpsScrollViewer;
        private readonly IAddressRacksViewModel _addressRacksViewModel;
        private const int DefaultProcessorQuantity = 1;
        private XamOutlookBar _outlookBar;

        public AddAmplifiersViewModel(IEventAggregator events,
        IStateMachine stateMachine,
        ICommonRemoteFactory commonRemoteFactory,
        IWindowGovernor windowGovernor,
        ProductInfoCollection productCollection,
        IGenericSpeakerManager deviceInfoManager,
        IProductHost productHost,
            IAddressRacksViewModel addressRacksViewModel)
        : base(events, stateMachine, commonRemoteFactory, windowGovernor, productCollection, deviceInfoManager, productHost)
        {
            GuardClause.Confirm("AddAmplifiersViewModel", events, stateMachine, commonRemoteFactory, productCollection, productHost, addressRacksViewModel);
            DisplayName = "Devices";
            _events = events;
            // Registers with the aggregator so the IHandle implementations, including
            // Handle(FileNewEvent), receive published messages.
            _events.Subscribe(this);
            _windowGovernor = windowGovernor;
            _remote = commonRemoteFactory.CreateRemote(() => this, WaysToDisappear.Hide);
            _productCollection = productCollection;
            _addressRacksViewModel = addressRacksViewModel;
            
        }

        #region Event Handlers

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);

            if (!_modelsLoaded)
            {
                // GetModels is skipped when models are already loaded, so reloading the view does
                // not refill them.
                GetModels(_productCollection);
            }

            // Rebuilds once now, then relies on the CollectionChanged handler for later library
            // changes.
            LoadRackTemplates();
            RackTemplateManager.Instance.Templates.CollectionChanged += Templates_CollectionChanged;
        }
        
        protected override void OnDeactivate(bool close)
        {
            // A deactivation without close keeps the handler attached, so the list stays in sync
            // while the screen is only hidden.
            if (close)
            {
                RackTemplateManager.Instance.Templates.CollectionChanged -= Templates_CollectionChanged;
            }

            base.OnDeactivate(close);
        }

        public void OnOutlookBarLoaded(RoutedEventArgs args)
        {
            // The as-cast yields null for any other source, and Handle(FileNewEvent) checks for
            // null before using the bar.
            _outlookBar = args.Source as XamOutlookBar;
        }

        public void AddAmpsScrollViewerLoaded(RoutedEventArgs args)
        {
            _addAmpsScrollViewer = args.Source as ScrollViewer;
        }

        public void AddAmpsListViewLoaded(RoutedEventArgs args)
        {
            var listview = args.Source as ListView;
            // Need to subscribe to the MouseWheel event to bind the two scroll viewers together
            if (listview != null)
            {
                // Passing true for handledEventsToo makes the handler run even after the
                // ListView's own scrolling has marked the wheel event handled.
                listview.AddHandler(UIElement.MouseWheelEvent, new RoutedEventHandler(AddAmpsListView_MouseWheel), true);
            }
        }
        
        public ICommand ImportRackTemplatesCommand
        {
            get
            {
                // Each read of the property builds a fresh RelayCommand around the shared manager.
                return new RelayCommand(o =>
                {
                    RackTemplateManager.Instance.Import();
                });
            }
        }
        
        public ICommand ExportRackTemplatesCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    RackTemplateManager.Instance.Export();
                },
                o =>
                {
                    // Export and clean are disabled while the template library is empty.
                    return RackTemplateManager.Instance.Templates.Count > 0;
                });
            }
        }

        public ICommand CleanRackTemplatesCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    RackTemplateManager.Instance.ClearLibrary();
                },
                o =>
                {
                    return RackTemplateManager.Instance.Templates.Count > 0;
                });
            }
        }

        public ObservableCollection<IRackTemplate> RackTemplates => _rackTemplates;

        public void LoadRackTemplates()
        {
            // The list is cleared and refilled in full rather than updated per change, so order
            // follows the manager's Templates order.
            RackTemplates.Clear();
            RackTemplateManager.Instance.Templates.ForEach(x =>
            {
                // VRackTemplate entries are left out of the toolbox.
                if (x is VRackTemplate) return;

                // Each library entry is wrapped in a RackBuilder and a new RackTemplate, then
                // copied into a droppable item.
                var rackTemplate = new RackTemplate(new RackBuilder(x, true));
                RackTemplates.Add(MakeDroppable(rackTemplate));
            });
        }

        public void Handle(FileNewEvent message)
        {
            // Falls back to no change when the bar has not loaded yet or has no groups.
            if (_outlookBar != null && _outlookBar.Groups != null && _outlookBar.Groups.Count > 0)
            {
                _outlookBar.SelectedGroup = _outlookBar.Groups[0];
            }
            // Every device, template and Telvero item goes back to a quantity of 1.
            RackDevices.ForEach(rackDevice => rackDevice.ProductQuantity = DefaultProcessorQuantity);
            RackTemplates.ForEach(rackTemplate => rackTemplate.ProductQuantity = DefaultProcessorQuantity);
            TelveroDevices.ForEach(device => device.ProductQuantity = DefaultProcessorQuantity);
        }

        public void CreateNewRackTemplate()
        {
            var builder = new RackBuilder();
            // ShowDialog returns bool?, so a cancelled or closed dialog (false or null) adds
            // nothing.
            if (builder.ShowDialog() == true)
            {
                var rackTemplate = new RackTemplate(builder);
                RackTemplateManager.Instance.Add(rackTemplate);
                // Flags stored data as changed after the new template is added to the library.
                TeltaNexStorage.IsDirty = true;
            }
        }

        #endregion

        #region Private Methods

        private void Templates_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            LoadRackTemplates();
        }

        private void AddAmpsListView_MouseWheel(object sender, RoutedEventArgs e)
        {
            if (_addAmpsScrollViewer != null)
            {
                // The cast holds because this handler is registered only for MouseWheelEvent.
                var e2 = (MouseWheelEventArgs) e;
                double newValue = e2.Delta;

                var offset = _addAmpsScrollViewer.VerticalOffset;
                // Delta is positive when the wheel rolls forward, so subtracting it scrolls up:
                // offset 300 with Delta 120 moves to 180.
                _addAmpsScrollViewer.ScrollToVerticalOffset(offset - newValue);
            }
        }

        private DroppableRackTemplate MakeDroppable(IRackTemplate template)
        {
            // Serialising to XML and parsing into a fresh object gives the droppable item its own
            // state, separate from the library template.
            var s = template.ToXml().ToString();
            // Deserialize the item back and return as a net new item
            var newItem = new DroppableRackTemplate(_windowGovernor, _addressRacksViewModel, _events);
            newItem.FromXml(XElement.Parse(s));
            return newItem;
        }

        #endregion
    }

    /// <summary>
    /// Rack template that can be dragged from the toolbox; it keeps the services needed to build
    /// the drop payload.
    /// </summary>
    public class DroppableRackTemplate : RackTemplate, IDragSource, IDragIdentifier
    {
        private readonly IWindowGovernor _windowGoverner;
        private readonly IAddressRacksViewModel _addressRacksViewModel;
        private readonly IEventAggregator _events;

        public DroppableRackTemplate(IWindowGovernor windowGoverner, IAddressRacksViewModel addressRacksViewModel, IEventAggregator events)
        {
            _windowGoverner = windowGoverner;
            _addressRacksViewModel = addressRacksViewModel;
            _events = events;
        }

        /// <summary>
        /// Unique identifier for DragSource UI
        /// This is used to track State on the UI
        /// </summary>
        public string DragIdentifier
        {
            // Templates with equal names share one drag identifier.
            get { return Name; }
        }

        /// <summary>
        /// Whether to support drag or not
        /// </summary>
        public bool IsDragSource
        {
            get { return true; }
        }

        /// <summary>
        /// Provides the IDragSource with the Data attached to it
        /// This is the data which gets dropped onto a DropTarget
        /// </summary>
        public object ProvideDataObject()
        {
            // Each call creates a new UserRackBuilder over this template, so every drop gets its
            // own builder.
            return new UserRackBuilder(this, _windowGoverner, _addressRacksViewModel, _events);
        }
    }
}
