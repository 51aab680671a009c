/*
 * Draws the circuit wiring for an array-speaker cell as WPF path geometry, built from path
 * mini-language strings on a track 96 units wide. FlipSides chooses between the left and right
 * connector and bus builders. A mirrored container adds one extra parallel bus line per column
 * reported by GetBusWidth, spaced 16 units apart. Location changes and RefreshCellBindings raise
 * property-change notifications so that bound columns, rotations and geometry are read again.
 */
using System.Windows;
using System.Windows.Media;
using Point = System.Drawing.Point;
using Foundation.Interfaces;

namespace PMComponents.ViewModels
{
	public class PopulatedSpeakerArrayCellViewModel : SpeakerCellViewModel, ISpeakerCellViewModel
	{
		private const double CircuitLineMultiplier = 0.00834;
		private const int CircuitBusStartLocation = 12;

		#region Constructors

		public PopulatedSpeakerArrayCellViewModel(
			SpeakerCollectionBaseViewModel viewModel,
			IDeviceViewModel deviceModel,
			int column,
			int row,
			int stackHeight)
			: base(viewModel, deviceModel, column, row, stackHeight) { }

		#endregion

		#region Public Properties

		public override Point Location
		{
			get
			{
				return base.Location;
			}
			set
			{
				// Notifications for the two circuiting toggles are raised only when the location
				// actually changes.
				if (base.Location != value)
				{
					base.Location = value;
					NotifyOfPropertyChange(() => CircuitingButtonToggle1);
					NotifyOfPropertyChange(() => CircuitingButtonToggle2);
				}
			}
		}

		public override Brush Background
		{
			get
			{
				// A new brush keeps its default colour and is frozen, which makes it read-only.
				var brush = new SolidColorBrush();
				brush.Freeze();
				return brush;
			}
		}

		public override Thickness BorderThickness => new Thickness(0.0);

		/// <summary>
		/// Dash and gap are equal and scale with the cell height, e.g. Height 120 gives about 1.0
		/// for each.
		/// </summary>
		public DoubleCollection DashedCircuitLineStyle => new DoubleCollection(new[] { Height * CircuitLineMultiplier, Height * CircuitLineMultiplier });

		/// <summary>
		/// The bottom margin is negative for any height above 12, e.g. Height 60 gives top 30 and
		/// bottom -48.
		/// </summary>
		public Thickness CircuitJumperMargin =>
			new Thickness(
				10,
				Height / 2.0,
				10,
				CircuitBusStartLocation - Height
			);

		/// <summary>
		/// The two jumper columns are always swapped when FlipSides changes.
		/// </summary>
		public int CircuitJumper1Column => FlipSides ? 2 : 0;

		//since array speakers and subwoofers only have 2 slots and are always centered, jumper is always colunms 0 and 2
		public int CircuitJumper2Column => FlipSides ? 0 : 2;

		#endregion

		#region <STMWService> Dynamic Circuit Connectors and Wires

		/// <summary>
		/// The <see cref="Geometry"/> for "CircuitLine".
		/// </summary>
		public override Geometry CircuitConnectorGeometry1 =>
			FlipSides
				? RightConnectorGeometry(!FlipSides)
				: LeftConnectorGeometry(ContainerVM.CircuitGridModel.IsStackedOnEnd && FlipSides);

		/// <summary>
		/// The <see cref="Geometry"/> for "AltCircuitLine".
		/// </summary>
		public override Geometry CircuitConnectorGeometry2 =>
			FlipSides
				? LeftConnectorGeometry(FlipSides)
				: RightConnectorGeometry(!ContainerVM.CircuitGridModel.IsStackedOnEnd || !FlipSides);

		/// <summary>
		/// Without mirroring, the line runs from 0 to 96. With mirroring, the start is offset by 16
		/// per bus column. A slot in the lower half of the stack adds one more column, e.g.
		/// maxColumn 2 with the second of two slots gives "M 32 0 H 96".
		/// </summary>
		private Geometry LeftConnectorGeometry(bool isAlt)
		{
			if (ContainerVM.IsMirrored)
			{
				var maxColumn = ContainerVM.GetBusWidth(Stack, Slot, isAlt);
				// Since it's only 96 this would mean the second/bottom "defined" device should have a flip of 48 ( subtract 1 from Column to get 0, 1 )
				var deviceIndex = Slot >= ContainerVM.GetSlotCount(Stack) / 2 ? 1 : 0;
				var geometries = $"M {((maxColumn - 1) + deviceIndex) * 16} 0 H {96}";
				return Geometry.Parse(geometries);
			}
			return Geometry.Parse($"M 0 0 H {96}");
		}

		/// <summary>
		/// Mirror image of LeftConnectorGeometry measured from x = 96, e.g. an offset of 32 gives
		/// "M 64 0 H 0".
		/// </summary>
		private Geometry RightConnectorGeometry(bool isAlt)
		{
			if (ContainerVM.IsMirrored)
			{
				var maxColumn = ContainerVM.GetBusWidth(Stack, Slot, isAlt);
				// Since it's only 96 this would mean the second/bottom "defined" device should have a flip of 48 ( subtract 1 from Column to get 0, 1 )
				var deviceIndex = Slot >= ContainerVM.GetSlotCount(Stack) / 2 ? 1 : 0;
				var geometries = $"M {96 - ((maxColumn - 1) + deviceIndex) * 16} 0 H 0";
				return Geometry.Parse(geometries);
			}
			return Geometry.Parse($"M {96} 0 H 0");
		}

		/// <summary>
		/// The <see cref="Geometry"/> for "CircuitBus".
		/// </summary>
		public override Geometry CircuitBusGeometry1 => FlipSides
			? RightBusGeometry(!FlipSides)
			: LeftBusGeometry(ContainerVM.CircuitGridModel.IsStackedOnEnd && FlipSides);

		/// <summary>
		/// Widens the base circuit width by the 12-unit bus start offset.
		/// </summary>
		public override int CircuitWidthPlusMargin => base.CircuitWidthPlusMargin + CircuitBusStartLocation;

		/// <summary>
		/// The <see cref="Geometry"/> for "AltCircuitBus".
		/// </summary>
		public override Geometry CircuitBusGeometry2 => FlipSides
			? LeftBusGeometry(FlipSides)
			: RightBusGeometry(!ContainerVM.CircuitGridModel.IsStackedOnEnd || !FlipSides);

		/// <summary>
		/// Handles wire generation for "CircuitBus" and "AltCircuitBus" left side
		/// </summary>
		private Geometry LeftBusGeometry(bool isAlt)
		{
			// The main bus is a vertical line at x = 0 running from 12 above the cell to 12 below
			// it.
			var geometries = $"M {0} {-12} V {Height + CircuitBusStartLocation} ";

			if (ContainerVM.IsMirrored)
			{
				var moreGeometries = string.Empty;
				var maxColumn = ContainerVM.GetBusWidth(Stack, Slot, isAlt);

				// Starting at 1 skips the main line already drawn, so a maxColumn of 1 or less
				// adds nothing. For example, 3 adds lines at x = 16 and x = 32.
				for (var i = 1; i < maxColumn; i++)
				{
					moreGeometries += $"M {16 * i} -{CircuitBusStartLocation} V {Height + CircuitBusStartLocation} ";
				}
				geometries += moreGeometries;
			}
			return Geometry.Parse(geometries);
		}

		/// <summary>
		/// Handles wire generation for "CircuitBus" and "AltCircuitBus" right side
		/// </summary>
		private Geometry RightBusGeometry(bool isAlt)
		{
			var geometries = $"M {96} {-12} V {Height + CircuitBusStartLocation}";

			if (ContainerVM.IsMirrored)
			{
				var moreGeometries = string.Empty;
				var maxColumn = ContainerVM.GetBusWidth(Stack, Slot, isAlt);

				for (var i = 1; i < maxColumn; i++)
				{
					// Extra lines step leftwards from x = 96, e.g. maxColumn 3 gives x = 80 and x
					// = 64.
					moreGeometries += $"M {96 - 16 * i} -{CircuitBusStartLocation} V {Height + CircuitBusStartLocation} ";
				}
				geometries += moreGeometries;
			}
			return Geometry.Parse(geometries);
		}

		#endregion

		/// <summary>
		/// Each Point holds a pair of grid columns that FlipSides swaps.
		/// </summary>
		public Point GsoeCircuitColumn => FlipSides
			? new Point(0,2)
			: new Point(2,0);

		public Point GsoeVenueDeviceColumns => FlipSides
			? new Point(0,1)
			: new Point(1,0);

		public Transform GsoeDeviceAddressRotation => FlipSides
			? new RotateTransform(90)
			: new RotateTransform(-90);

		/// <summary>
		/// Integer division truncates, e.g. Height 75 gives 37.
		/// </summary>
		public int CustomCircuitPickerHeight => Height / 2;

		/// <summary>
		/// The base refresh runs first. Then the FlipSides-dependent properties are re-notified,
		/// and the underlying device model is asked to refresh its own bindings.
		/// </summary>
		public override void RefreshCellBindings(bool isStackedOnEnd)
		{
			base.RefreshCellBindings(isStackedOnEnd);
			NotifyOfPropertyChange(() => CircuitJumper1Column);
			NotifyOfPropertyChange(() => CircuitJumper2Column);
			NotifyOfPropertyChange(() => FlipSides);
			NotifyOfPropertyChange(() => GsoeDeviceAddressRotation);
			NotifyOfPropertyChange(() => GsoeVenueDeviceColumns);
			NotifyOfPropertyChange(() => GsoeCircuitColumn);
			(Model as IPMDeviceBaseViewModel).RefreshBindings();
		}
	}
}
