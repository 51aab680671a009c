using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.Controls;
using PMComponents.Interfaces;
using PMComponents.Views;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// This part of the speaker collection view model holds its stacks of cells, the array
    /// configuration dialog, the circuit drawing canvas, delays, muting and the LAC columns.
    /// </summary>
    public partial class SpeakerCollectionBaseViewModel : ISpeakerCollectionBaseViewModel
    {
        private readonly BindableCollection<SpeakerStackViewModel> _stacks = new BindableCollection<SpeakerStackViewModel>();
        protected readonly IArrayConfigViewModelFactory _arrayConfigVMFactory;
        private List<MasterDelayViewModel> _fineDelays = new List<MasterDelayViewModel>();

        public SpeakerCollectionBaseViewModel(INodeCollection model, VenueViewPresenter presenter, ISurface parent, IVenueModel venueModel, IPMVenueViewModelFactory viewModelFactory, IEventAggregator events, IIOCardDialogFactory ioCardDialogFactory, IStateMachine stateMachine, IWpfDeviceScreenManager wpfDeviceScreenManager, INetworkSynchronizationVmFactory stateMachineViewModelFactory, IMasterPanelGalleryViewModel masterPanelGalleryViewModel, IWindowGovernor windowGovernor, IDeviceCount numericPad, IContainerPanelFactory containerPanelFactory, INodeAggregator ncm, ProductInfoCollection prodInfo, IDiscoveryManager dm, IAssociateAmpsUtility associateAmpsUtility, IArrayConfigViewModelFactory arrayConfigVMFactory)
            : this(model, presenter, parent, venueModel, viewModelFactory, events, ioCardDialogFactory, stateMachine, wpfDeviceScreenManager, stateMachineViewModelFactory, masterPanelGalleryViewModel, windowGovernor, numericPad, containerPanelFactory, ncm, prodInfo, dm, associateAmpsUtility)
        {
            _arrayConfigVMFactory = arrayConfigVMFactory;
        }

        public BindableCollection<SpeakerStackViewModel> Stacks
        {
            get { return _stacks; }
        }

        public SpeakerStackViewModel FirstStack
        {
            get { return _stacks.FirstOrDefault(); }
        }


        private IEnumerable<SpeakerCellViewModel> AllCells
        {
            get { return _stacks.SelectMany(s => s.Items).Where(c => c != null); }
        }


        /// <summary>
        /// Brings the stacks in line with the model's grid: one stack per column, one cell per
        /// row, each populated cell showing the view model of the box at its place.
        /// </summary>
        public void PopulateCells()
        {
            while (_stacks.Count > _model.ColumnCount)
            {
                _stacks.RemoveAt(_stacks.Count - 1);
            }

            for (int column = 0; column < _model.ColumnCount; column++)
            {
                if (column == _stacks.Count)
                {
                    _stacks.Add(new SpeakerStackViewModel(this, _parent as IPMVenueViewModel));
                }
                var stack = _stacks[column];
                stack.Index = column;
                stack.NumColumns = _model.ColumnCount;
                stack.NumRows = (ushort)_model.GetRowCount(column);

                for (int row = 0; row < _model.GetRowCount(column); row++)
                {
                    var cell = stack.Items.FirstOrDefault(c => c != null && c.Slot == row);
                    var item = _model.GetItemAtPosition(column, row);
                    if (item == null)
                    {
                        if (cell == null || cell.Model != null)
                        {
                            stack.ReplaceWithEmptyCell(row);
                        }
                        continue;
                    }

                    var viewModel = CheckCreateAndInsertViewModel(item, _items.Count);
                    if (cell == null || !ReferenceEquals(cell.Model, viewModel))
                    {
                        stack.AddItem(viewModel, row);
                    }
                }
            }
            NotifyOfPropertyChange(() => Stacks);
            NotifyOfPropertyChange(() => FirstStack);
        }


        public bool HasIllegalCircuitingConfiguration
        {
            get { return AllCells.Any(c => c.HasIllegalCircuitingConfiguration1 || c.HasIllegalCircuitingConfiguration2); }
        }


        /// <summary>Redraws every cell's jumpers and buses, then their colours.</summary>
        public void UpdateCellCircuiting()
        {
            foreach (var cell in AllCells)
            {
                cell.RefreshCellBindings(_model.IsStackedOnEnd);
            }
            UpdateCircuitColors();
            NotifyOfPropertyChange(() => HasIllegalCircuitingConfiguration);
        }

        /// <summary>Recolours the jumpers first; a bus takes the colour of the jumper above it.</summary>
        public void UpdateCircuitColors()
        {
            var cells = AllCells.ToList();
            foreach (var cell in cells)
            {
                cell.CircuitConnectorColor1 = cell.GetCircuitConnectorColor(false);
                cell.CircuitConnectorColor2 = cell.GetCircuitConnectorColor(true);
            }
            foreach (var cell in cells)
            {
                cell.CircuitBusColor1 = cell.GetCircuitBusColor(false);
                cell.CircuitBusColor2 = cell.GetCircuitBusColor(true);
            }
        }

        /// <summary>A mirrored array's state shows on the arrays of its template as well.</summary>
        public void TryUpdateMirroredCircuitColors()
        {
            UpdateCircuitColors();
            if (!IsMirrored)
            {
                return;
            }
            foreach (var viewModel in GetLinkedViewModels().OfType<SpeakerCollectionBaseViewModel>())
            {
                viewModel.UpdateCircuitColors();
            }
        }

        public void UpdateCircuiting()
        {
            UpdateCellCircuiting();
        }

        public virtual void OnConfigureButtonClicked(object source, EventArgs e)
        {
            PopulateCells();
            UpdateCellCircuiting();
            NotifyOfPropertyChange(() => IsConfigurable);
        }

        partial void CellCircuitingChanged()
        {
            UpdateCellCircuiting();
        }

        partial void DisposeCells()
        {
            foreach (var address in _stacks.SelectMany(s => s.NodeAddresses).ToList())
            {
                address.Dispose();
            }
            _stacks.Clear();
        }

        /// <summary>The canvas the view draws the circuits on.</summary>
        public CircuitContainer Controls { get; set; }

        public void RefreshView()
        {
            if (Controls != null)
            {
                Controls.Refresh();
            }
        }

        /// <summary>The array's master delay spinner (the top-level one), and its fine delays.</summary>
        public MasterDelayViewModel MasterDelay { get; set; }

        public List<MasterDelayViewModel> FineDelays
        {
            get { return _fineDelays; }
            set { _fineDelays = value; }
        }

        /// <summary>One column of the array as LAC sees it (the model's column helper).</summary>
        public IConfigByLAC GetLacColumnHelper(int column = 0)
        {
            return _model.GetLacColumnHelper(column);
        }

        /// <summary>The same column of this array and of every array aliased to it.</summary>
        public List<IConfigByLAC> GetAliasedColumns(int columnNumber)
        {
            return GetLacColumnHelper(columnNumber).GetAliasedItemsAndSelf();
        }

        /// <summary>Opens the array configuration dialog, then lays the cells out again.</summary>
        public void ConfigureArray(Window owner, ISpeakerCollectionBaseViewModel collectionVM)
        {
            var configuration = _arrayConfigVMFactory.CreateArrayConfig(owner, collectionVM);
            _windowGovernor.ShowDialog(configuration);
            PopulateCells();
            UpdateCellCircuiting();
        }

        /// <summary>Mutes every bandpass of the array, or unmutes them all when all are muted.</summary>
        public void OnMuteCommand()
        {
            var bandpasses = _model.AllBandpasses;
            bool mute = bandpasses.Any(b => !b.IsMuted);
            using (new SuspendAction(SuspendAction.SuspendActionType.OptionSelection))
            {
                bandpasses.ForEach(b => b.SetMuteValue(mute));
            }
            MuteMediator.Instance.MutingChange();
        }
    }
}
