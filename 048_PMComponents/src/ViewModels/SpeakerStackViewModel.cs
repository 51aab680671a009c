/*
 * Models one vertical stack (column) of an array as a list of speaker cells. Each cell is located
 * at Point(Index, y), the list is kept ordered by Slot, and NodeAddresses mirrors the node address
 * of each cell that has one. Adding or replacing a cell first removes any cell at the same
 * location and disposes its node address, then re-sorts. NumRows keeps one cell per slot below the
 * height, filling gaps with blank cells, and Index moves every cell's X to the new column. The
 * orientation-based properties lay out the LAC panel from the array's rack orientation, and
 * ConfigureLac hands the array and column index to the venue.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Utilities;
using System.Windows.Controls;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;
using Point = System.Drawing.Point;
using HouseOrientation = TELTANEX.VALRIBEX.Storage.HouseOrientation;
using Orientation = System.Windows.Controls.Orientation;
using PMComponents.Properties;
using PMComponents.ViewModels;


namespace PMComponents.ViewModels
{
	public class SpeakerStackViewModel : PropertyChangedBase, IBlockMouseCapture
	{
		#region Fields

		private readonly SpeakerCollectionBaseViewModel _arrayViewModel;
		private readonly IPMVenueViewModel _pmVenueViewModel;
		public System.Windows.Media.Brush Foreground { get; set; } = Brushes.White;
		private readonly BindableCollection<SpeakerCellViewModel> _items;
		/// <summary>
		/// The view binds to this read-only wrapper, so only this class's methods change the cell
		/// list.
		/// </summary>
		private readonly ReadOnlyObservableCollection<SpeakerCellViewModel> _readOnlyWrapper;
		private UInt16 _numRows;
		private int _numColumns;
		private int _index;
		private ICommand _configureLacCommand;
        #endregion

		public SpeakerStackViewModel(SpeakerCollectionBaseViewModel arrayViewModel, IPMVenueViewModel pmVenueViewModel)
		{
			_items = new BindableCollection<SpeakerCellViewModel>();
			_readOnlyWrapper = new ReadOnlyObservableCollection<SpeakerCellViewModel>(_items);
			NodeAddresses = new ObservableCollection<NodeAddressWrapper>();
			_arrayViewModel = arrayViewModel;
			_pmVenueViewModel = pmVenueViewModel;
		}

		/// <summary>
		/// Any cell already at (Index, slot) is removed first, so each location holds at most one
		/// cell. The device is null when viewModel is not an IDeviceViewModel.
		/// </summary>
		public void AddItem(IVenueObject viewModel, int slot)
		{
			RemoveCellViewModel(_items.FirstOrDefault(x => x.Location.Equals(new Point(Index, slot))));

			SpeakerCellViewModel newItem = null;
			var device = viewModel as IDeviceViewModel;

			// For any other array type newItem stays null and nothing is added to Items.
			if( this._arrayViewModel is PMSpeakerArrayViewModel)
			{
				newItem = new PopulatedSpeakerArrayCellViewModel( this._arrayViewModel, device, Index, slot, NumRows );
			}
			else if( this._arrayViewModel is DistributedFillViewModel )
			{
				newItem = new PopulatedDistributedCellViewModel(this._arrayViewModel, device, Index, slot, NumRows);
			}
			if (newItem != null)
			{
				_items.Add(newItem);
			}

			SortByRow();
			
			if (newItem != null && newItem.NodeAddress != null)
			{
				NodeAddresses.Add(newItem.NodeAddress);
			}
		}

		/// <summary>
		/// The cell is moved into this column by replacing its X with Index while keeping its Y.
		/// </summary>
		public void AddItem(SpeakerCellViewModel cell)
		{
			TelnetLog.Assert(cell != null);

			RemoveCellViewModel(_items.FirstOrDefault(x => x.Location.Equals(new Point(Index, cell.Location.Y))));

			cell.Location = new Point( Index, cell.Location.Y );
			_items.Add(cell);

			SortByRow();

			if (cell.NodeAddress != null)
			{
				NodeAddresses.Add(cell.NodeAddress);
			}
		}

		public Orientation LacPanelOrientation
		{
			get
			{
				// South gives a horizontal panel and every other orientation gives a vertical one.
				return ( this._arrayViewModel.AssociatedRackOrientation == HouseOrientation.South ? 
					Orientation.Horizontal : Orientation.Vertical );                 
			}
		}

		public Transform LacPanelRotation
		{
			get
			{
				// North rotates by -90 degrees, while South, East and West rotate by +90. Any
				// other value leaves the panel unrotated.
				switch ( this._arrayViewModel.AssociatedRackOrientation )
				{
					case HouseOrientation.North:
						return new RotateTransform( -90 );

					case HouseOrientation.South:
					case HouseOrientation.East:
					case HouseOrientation.West:
						return new RotateTransform( 90 );

					default:
						return Transform.Identity;
				}
			}
		}

		public Point LacButtonsPosition
		{
			get
			{
				// For South the buttons sit at (0,0) and the column at (1,0). GsoeColumnPosition
				// below swaps these for every other orientation, so the two never share a
				// position.
				return ( this._arrayViewModel.AssociatedRackOrientation == HouseOrientation.South ? 
					new Point( 0, 0 ) : new Point( 1, 0 ) );
			}	
		}

        public Point GsoeColumnPosition
        {
            get
            {
                return (this._arrayViewModel.AssociatedRackOrientation == HouseOrientation.South ?
                    new Point(1, 0) : new Point(0, 0));
            }
        }

        // This method will insert a blank cell at a given Index item vertical position.
        // Then will resort the collection by row position.
        public void ReplaceWithEmptyCell( int row )
		{
			RemoveCellViewModel(_items.FirstOrDefault(x => x.Location.Equals(new Point(Index, row))));

			// The blank cell has a null device and takes the current Index and NumRows.
			SpeakerCellViewModel cell = new SpeakerCellViewModel( this._arrayViewModel, null, Index, row, NumRows );
			_items.Add( cell );

			SortByRow();
		}

		private void RemoveCellViewModel(SpeakerCellViewModel existingItem)
		{
			if (existingItem == null) return;

			// The wrapper is taken out of NodeAddresses before it is disposed, so the collection
			// never lists a disposed wrapper.
			if (existingItem.NodeAddress != null)
			{
				NodeAddresses.Remove(existingItem.NodeAddress);
				if (existingItem.NodeAddress != null)
				{
					existingItem.NodeAddress.Dispose();
				}
			}
			_items.Remove(existingItem);

			SortByRow();
		}

		private void SortByRow()
		{
			// OrderBy is stable, so cells with equal slots keep their relative order. Each Move
			// raises a move notification instead of a reset. With slots [2,0,1], slot 0 moves to
			// index 0 giving [0,2,1], then slot 1 moves to index 1 giving [0,1,2], and slot 2
			// stays put.
			var newSortedList = _items.OrderBy(i => i.Slot).ToList();
			foreach (var c in newSortedList)
			{
				_items.Move(_items.IndexOf(c), newSortedList.IndexOf(c));
			}
		}

		public NodeAddressWrapper FindNodeAddress(ushort address)
		{
			// Returns the first wrapper with a matching NodeId, or null when there is none.
			return NodeAddresses.FirstOrDefault(nodeAddrW => nodeAddrW.NodeId == address);
		}

        #region Properties

		[Browsable(false)]
		public ReadOnlyObservableCollection<SpeakerCellViewModel> Items
		{
			get { return _readOnlyWrapper; }
		}

		public bool InvertYAxis
		{
			get { return _arrayViewModel.InvertYAxis; }
		}

		public UInt16 NumRows
		{
			get { return _numRows; }
			set
			{
				if (_numRows == value)
				{
			   		return;
				}

				_numRows = value;

				// found[s] records whether some cell already occupies slot s below the new height.
				bool[] found = new bool[_numRows];


				// The loop runs backwards because RemoveCellViewModel takes items out of _items.
				// The exact-type check removes only blank cells, so populated subclasses past the
				// new height survive. Going from 4 to 2 rows drops a blank slot-2 cell but keeps a
				// populated slot-3 cell.
				for (int i = Items.Count - 1; i >= 0; i--)
				{

					if (_items[i].Slot >= _numRows && _items[i].GetType() == typeof(SpeakerCellViewModel))
					{
						RemoveCellViewModel(_items[i]);
					}
				}

				foreach (SpeakerCellViewModel item in _items)
				{
					// A populated cell whose slot is at or past the new height has no entry in
					// found and is skipped here.
					if (item.Slot < found.Length)
					{
						found[(UInt16)item.Slot] = true;
					}
					// Every cell, including a populated one past the height, is told the new stack
					// height.
					item.StackHeight = _numRows;
				}

				// Unfilled slots get blank cells. Going from 2 to 4 rows with slots 0 and 1 filled
				// appends blank cells for slots 2 and 3, each with height 4.
				for (UInt16 slot = 0; slot < found.Length; slot++)
				{
					if (found[slot])
					{
						continue;
					}

					_items.Add(new SpeakerCellViewModel(this._arrayViewModel, null, this._index, slot, found.Length));
				}

				NotifyOfPropertyChange(() => NumRows);
			}
		}

		public int NumColumns
		{
			get { return _numColumns; }
			set
			{
				if ( _numColumns != value )
				{
					_numColumns = value;
					NotifyOfPropertyChange( () => NumColumns );
				}
			}
		}

		#region Implementation of IBlockMouseCapture

		public ObservableCollection<NodeAddressWrapper> NodeAddresses { get; private set; }

		#endregion

		public int Index
		{
			get { return _index; }
			set
			{
				if ( _index != value )
				{
					_index = value;

					// Only X changes, so each cell keeps its vertical position when the column is
					// renumbered.
					foreach ( var cell in _items )
					{
						cell.Location = new Point( _index, cell.Location.Y );
					}

					NotifyOfPropertyChange( () => Index );
				}
			}
		}


		public ICommand ConfigureLacCommand
		{
			get
			{
				// The command is created once and cached. It can execute only while a venue view
				// model is present.
				return _configureLacCommand ?? ( _configureLacCommand =
					new RelayCommand( param => ConfigureLac(), param => CanExecuteConfigureLac() ) );
			}
		}

		#endregion Properties

		public void ConfigureLac()
		{
			( this._pmVenueViewModel as ISupportLAC )?.LaunchLacInConfigureMode( this._arrayViewModel,
				this.Index );
		}

		private bool CanExecuteConfigureLac()
		{
			return this._pmVenueViewModel != null;
		}
	}
}
