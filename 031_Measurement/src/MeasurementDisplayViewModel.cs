using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Infragistics.Windows.DockManager;
using PMComponents;
using PMComponents.Controls;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using Controls;
using Utilities;

namespace Measurement
{
    /// <summary>
    /// View model that handles the measurement display window.
    /// </summary>
    public class MeasurementDisplayViewModel : AuxiliaryScreen, IMeasurementDisplayViewModel, IDisposable, IHandle<ClearMsrmtGraph>
    {
        #region Fields
        readonly IWindowRemote _remote;
        readonly IEventAggregator _events;
        readonly INodeAggregator _nodeAggregator;
        readonly ICommonRemoteFactory _commonRemoteFactory;
        readonly IWindowGovernor _windowGovernor;
        readonly IStateMachine _stateMachine;

        IMeasurementMessageManager _msrmtManager;
        ISAPIConnectionManager _commManager;
        private EQTuningPanelViewModel _eqTuningPanelVM;

        #endregion

        #region C'tor
        public MeasurementDisplayViewModel(IEventAggregator events, INodeAggregator nodeAggregator, IStateMachine stateMachine,
            ICommonRemoteFactory commonRemoteFactory, IWindowGovernor windowGovernor, IMeasurementMessageManager msrmtManager, ISAPIConnectionManager commManager,
            IEQTuningPanelViewModel eqTuningPanelVM)
        {
            GuardClause.Confirm("Measurement ControlPanel ViewModel", events, nodeAggregator, stateMachine, commonRemoteFactory, windowGovernor, msrmtManager, commManager, eqTuningPanelVM);
            _events = events;
            _nodeAggregator = nodeAggregator;
            _stateMachine = stateMachine;
            _commonRemoteFactory = commonRemoteFactory;
            _windowGovernor = windowGovernor;
            _msrmtManager = msrmtManager;
            _commManager = commManager;
            DisplayName = "Measurement";

            // The cast yields null if a different IEQTuningPanelViewModel implementation is
            // injected, and the next use of the field then throws.
            _eqTuningPanelVM = eqTuningPanelVM as EQTuningPanelViewModel;


            // The window can only be closed, not hidden or minimised away.
            _remote = commonRemoteFactory.CreateRemote(() => this, WaysToDisappear.CloseOnly);
            // Subscribes so that ClearMsrmtGraph messages reach Handle.
            _events.Subscribe(this);
            _eqTuningPanelVM.IsEnabled = true;
  
            // Starts empty so the curve display binds to a live collection before any data
            // arrives.
            Data = new ObservableCollection<IDataPoint>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns an instance of the underlying EQ Tuning Panel VM
        /// </summary>
        public EQTuningPanelViewModel EQPanelVM => _eqTuningPanelVM;

        /// <summary>
        /// Gets the view remote.
        /// </summary>
        /// <value>The view remote.</value>
        public IWindowRemote Remote
        {
            get { return _remote; }
        }
        #endregion

        #region Implementation of IMeasurementDisplayViewModel
        /// <summary>
        /// Gets the suggested settings to be applied when the window is loaded for the first time.
        /// </summary>
        /// <value>The default display settings.</value>
        public DockManagerSettings DefaultDisplaySettings
        {
            get
            {
                return new DockManagerSettings(true, PaneLocation.Unpinned, true, true, false, false, false, false, default(Size?));
            }
        }

        /// <summary>
        /// The pane docks to the left of the document area.
        /// </summary>
        public DocumentOrderOptions DockOrder
        {
            get { return DocumentOrderOptions.Left; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance replaces views of same order.
        /// </summary>
        /// <value><c>true</c> if [replaces views of same order]; otherwise, <c>false</c>.</value>
        public bool ReplacesViewsOfSameOrder
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the key of the element with which this transient view wants to be associated.
        /// </summary>
        /// <value>The associated element key, or <see langword="null"/> if it wants to be associated with the whole venue.</value>
        public IVenueElementKey AssociatedElementKey
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The Data to be consumed by the IRTA Curve Display.
        /// </summary>
        public ObservableCollection<IDataPoint> Data
        {
            get; set;
        }

        public void Dispose()
        {

        }


        #endregion
        #region Methods
        /// <summary>
        /// Updates the data to be consumed by the IRTA Curve Display.
        /// </summary>
        /// <param name="newData">The New Data.</param>
        public void UpdateData(List<IDataPoint> newData)
        {
            // When the point count is unchanged, only the Y values are copied into the existing
            // points, so the curve keeps its point objects and X positions. A count change
            // replaces the whole set, and an empty list leaves the display empty. A null list
            // throws.
            if (Data.Count == newData.Count)
            {
                for (int i = 0; i < newData.Count; i++)
                {
                    Data[i].Y = newData[i].Y;
                }
            }
            else
            {
                Data.Clear();
                newData.Apply(d => Data.Add(d));
            }
            // Raised even after in-place edits, because changing Y on existing points does not
            // change the collection.
            NotifyOfPropertyChange(() => Data);
        }

        /// <summary>
        /// Sent when the graph must be blanked. A null message leaves the data untouched.
        /// </summary>
        public void Handle(ClearMsrmtGraph message)
        {
            if (message != null)
            {
                Data.Clear();
                NotifyOfPropertyChange(() => Data);
            }
        }
        #endregion
    }
}
