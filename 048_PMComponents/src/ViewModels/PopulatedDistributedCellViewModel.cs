using System.Linq;
using System.Windows;
using System.Windows.Media;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents.ViewModels
{
	/// <summary>
	/// Cell container model for distributed housings.
	/// </summary>
	public sealed class PopulatedDistributedCellViewModel : SpeakerCellViewModel, ISpeakerCellViewModel
	{
		private readonly DistributedFillViewModel _viewModel;

		private const double CircuitLineMultiplierSpace = 0.004;
		private const double CircuitLineMultiplierDash = 0.005;
		private const int CircuitLineLocationFromDevice = 0;
		private const int SpaceBetweenDevices = 60;

		public PopulatedDistributedCellViewModel(
			SpeakerCollectionBaseViewModel viewModel,
			IDeviceViewModel deviceModel,
			int column,
			int row,
			int stackHeight)
			: base(viewModel, deviceModel, column, row, stackHeight) => _viewModel = viewModel as DistributedFillViewModel;

		public bool IsRotated => _viewModel.IsRotated;

		/// <summary>
		/// Dash and gap scale with the line width so the pattern stays proportional; a width of 200
		/// gives 0.8 and 1.0.
		/// </summary>
		public DoubleCollection DashedCircuitLineStyle => new DoubleCollection(new[]
		{
			CircuitLineWidth * CircuitLineMultiplierSpace,
			CircuitLineWidth * CircuitLineMultiplierDash
		});

		public Thickness CircuitJumperMargin =>
			new Thickness(
				CircuitLineWidth / 2.0,
				0.0,
				0.0,
				3.0
			);

		/// <summary>
		/// The two columns swap on the left side so the previous and later connectors face outward.
		/// </summary>
		public int GridColumnPrev => ContainerVM.CircuitGridModel.IsLeftSide
			? 2
			: 1;

		public int GridColumnLater => ContainerVM.CircuitGridModel.IsLeftSide
			? 1
			: 2;

		#region <STMWService> Dynamic Circuit Connectors and Wires

		/// <summary>
		/// The <see cref="Geometry"/> for "CircuitLine".
		/// </summary>
		public override Geometry CircuitConnectorGeometry1
		{
			get
			{
				var geometries = string.Empty;

				if (ContainerVM.IsMirrored && HasSharedCircuit1)
				{
					var maxColumn = ContainerVM.GetBusWidth(Stack, Slot, false);
					var specMaxLineWidth = ModifiedBusWidth;

					// Since it's only 96 this would mean the second/bottom "defined" device should have a flip of 48 ( subtract 1 from Column to get 0, 1 )
					var deviceIndex = Slot >= ContainerVM.GetSlotCount(Stack) / 2 ? 1 : 0;

					// Example: bus width 3 in the lower half gives ((3 - 1) + 1) * 16 = 48, so
					// with a 96 bus the line is 96 - 48 + 4 = 52 long.
					var scopingLength = ((maxColumn - 1) + deviceIndex) * 16;

					geometries += $"M 0 0 V {specMaxLineWidth - scopingLength + 4}";
				}
				else
				{
					// Without a mirrored shared circuit the connector keeps a fixed length of 108.
					geometries += $"M 0 0 V {108}";
				}

				return Geometry.Parse(geometries);
			}
		}

		/// <summary>
		/// The <see cref="Geometry"/> for "AltCircuitLine".
		/// </summary>
		public override Geometry CircuitConnectorGeometry2 => null;

		/// <summary>
		/// The <see cref="Geometry"/> for "CircuitBus".
		/// </summary>
		public override Geometry CircuitBusGeometry1 => LeftBusGeometry(false);

		/// <summary>
		/// The <see cref="Geometry"/> for "AltCircuitBus".
		/// </summary>
		public override Geometry CircuitBusGeometry2 => null;
		
		/// <summary>
		/// Handles wire generation for "CircuitBus" and "AltCircuitBus"
		/// </summary>
		private Geometry LeftBusGeometry(bool isAlt)
		{
			var geometries = $"M 0 {96} H {-(CircuitLineWidth+12)}";
					
			if (ContainerVM.IsMirrored)
			{
				var moreGeometries = string.Empty;
				// Mirrored layouts replace the default single wire entirely instead of adding to
				// it.
				geometries = string.Empty;
				var specMaxLineWidth = ModifiedBusWidth;
				// Slot 0 has no previous slot, so it reads its own bus width; other slots use the
				// slot above.
				var slot = Slot == 0 ? 0 : Slot - 1;
				var maxColumn = ContainerVM.GetBusWidth(Stack, slot, isAlt);

				// In circuit hierarchy mode at least one bus line is drawn even when the bus width
				// is 0.
				if (maxColumn == 0 && ContainerVM.CircuitGridModel.TopBoxCircuitMode == BasicCircuitModes.CircuitHierarchy)
				{
					maxColumn = 1;
				}

				// Lines are spaced 16 apart working upward from the bottom of the bus; with width
				// 0 nothing is drawn.
				for (var i = 0; i < maxColumn; i++)
				{
					//* "y" was being calculated backwards, so it was always mirrored everywhere. Also subtract 16 because bus width is 16 larger than line length
					moreGeometries += $"M 0 {specMaxLineWidth - 16 * i} H {- (CircuitLineWidth+12)} ";
				}
				geometries += moreGeometries;
			}

			return Geometry.Parse(geometries);
		}

		private int ModifiedBusWidth
		{
			get {
				var slotCount = ContainerVM.GetSlotCount(Stack);
				if(slotCount <= 13)
				{
					return 96;
				}

				// Above 13 slots the bus grows 16 per two extra slots, rounded down: 15 slots
				// gives 96 + (1 + 1) * 16 = 128, 14 slots gives 112.
				return 96 + (((slotCount - 13) / 2 + 1) * 16);
			}
		}

		public int CircuitLineWidth
		{
			get
			{
				// Stacked layouts add the 60-unit gap between devices so the line reaches the next
				// cell.
				if (_viewModel.IsSideBySide)
				{
					//* Only draw the necessary width
					return Width;
				}
				else
				{
					//* Only draw the necessary width
					return Width + SpaceBetweenDevices;
				}
			}
		}

		#endregion
	}
}
