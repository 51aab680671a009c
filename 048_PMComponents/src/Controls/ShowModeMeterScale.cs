/*
 * Draws a dB meter scale of nine evenly spaced ticks, full length on even indices and half length
 * on odd ones, labelled 0 dB at the first tick and -40 dB at the last. Left and Right lay the
 * ticks down the height; the four corner placements run them along the width. Each tick property
 * is registered with AffectsRender, so setting one reruns OnRender, which recomputes spacing from
 * the actual size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PMComponents.Controls
{
	public enum MeterScalePlacement
	{
		Left,
		Right,
		TopRight,
		TopLeft,
		BottomRight,
		BottomLeft
	}

	public class ShowModeMeterScale : Control
	{
		#region Dependency Properties

		public static readonly DependencyProperty TickLengthProperty =
			DependencyProperty.Register("TickLength", typeof(double), typeof(ShowModeMeterScale),
				new FrameworkPropertyMetadata(20.0, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty TickThicknessProperty =
			DependencyProperty.Register("TickThickness", typeof(double), typeof(ShowModeMeterScale),
				new FrameworkPropertyMetadata(2.0, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty TickPlacementProperty =
			DependencyProperty.Register("TickPlacement", typeof(MeterScalePlacement), typeof(ShowModeMeterScale),
				new FrameworkPropertyMetadata(MeterScalePlacement.Left, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty DrawMinorTicksProperty =
			DependencyProperty.Register("DrawMinorTicks", typeof(bool), typeof(ShowModeMeterScale),
				new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

		static ShowModeMeterScale()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
				typeof(ShowModeMeterScale),
				new FrameworkPropertyMetadata(typeof(ShowModeMeterScale)));
		}

		#endregion

		#region Public Properties

		public double TickLength { get => (double)GetValue(TickLengthProperty); set => SetValue(TickLengthProperty, value); }
		public double TickThickness { get => (double)GetValue(TickThicknessProperty); set => SetValue(TickThicknessProperty, value); }
		public MeterScalePlacement TickPlacement { get => (MeterScalePlacement)GetValue(TickPlacementProperty); set => SetValue(TickPlacementProperty, value); }
		public bool DrawMinorTicks { get => (bool)GetValue(DrawMinorTicksProperty); set => SetValue(DrawMinorTicksProperty, value); }

		#endregion

		#region Overrides

		protected override void OnRender(DrawingContext drawingContext)
		{
			// Width and Height are the explicit values here. An unset one is NaN and fails this
			// comparison, so only an explicit near-zero size skips drawing.
			if (Math.Abs(Width) < .01 || Math.Abs(Height) < .01)
			{
				return;
			}

			var pen = new Pen(Foreground, TickThickness);

			var length = IsRotatedMeter(TickPlacement)
				? ActualWidth
				: ActualHeight - Margin.Top - Margin.Bottom;

			// There are eight gaps between nine ticks. For example, with ActualHeight 200 and
			// margins of 10 above and below, length is 180 and the ticks fall every 22.5 units
			// from y 0 to 180.
			var tick = length / 8.0;

			var left = IsLeftSideScale(TickPlacement);
			var horizontalScale = IsRotatedMeter(TickPlacement);
			// TopRight and BottomRight start at x = length and step leftwards, so their 0 dB tick
			// is on the right.
			var reverseX = IsRotatedMeter(TickPlacement)
				&& (TickPlacement == MeterScalePlacement.BottomRight || TickPlacement == MeterScalePlacement.TopRight);
			var x1 = reverseX ? length : 0.0;
			var x2 = x1;
			var y1 = .0;
			var y2 = .0;

			for (var tIdx = 0; tIdx < 9; tIdx++)
			{
				var tickIdxOdd = tIdx % 2 == 1;
				if (!DrawMinorTicks && tickIdxOdd)
				{
					if (horizontalScale)
					{
						x1 = x2 = x2 + (reverseX ? -tick : tick);
					}
					else
					{
						y1 = y2 = y2 + tick;
					}
					continue;
				}

				// With the default TickLength of 20, minor ticks are 10 long.
				var tickLength = tickIdxOdd
					? TickLength / 2.0
					: TickLength;

				// Left-side scales grow their ticks from coordinate 0 at the top or left edge. The
				// others grow inward from ActualHeight or ActualWidth.
				if (left)
				{
					if (horizontalScale) // bottom left
					{
						y2 = tickLength;
					}
					else // left
					{
						x2 = tickLength;
					}
				}
				else
				{
					if (horizontalScale)
					{
						y1 = ActualHeight;
						y2 = ActualHeight - tickLength;
					}
					else // right
					{
						x1 = ActualWidth;
						x2 = ActualWidth - tickLength;
					}
				}

				drawingContext.DrawLine(pen, new System.Windows.Point(x1, y1), new System.Windows.Point(x2, y2));
				// The label is placed relative to the tick's free end (x2, y2).
				DrawLabelIfNecessary(drawingContext, tIdx, x2, y2);

				// Advance happens after drawing; a skipped minor tick advances in its skip
				// branch instead, so the remaining ticks keep the tick spacing.
				if (horizontalScale)
				{
					x1 = x2 = x2 + (reverseX ? -tick : tick);
				}
				else
				{
					y1 = y2 = y2 + tick;
				}
			}
		}

		private void DrawLabelIfNecessary(DrawingContext drawingContext, int tickIdx, double tickXd, double tickY)
		{
			// Text is measured at a fixed 1.0 pixels per DIP, whatever the display scale is.
			var pixelsPerDip = 1.0;
			if (tickIdx == 0)
			{
				var ft = new FormattedText(
					"0 dB",
					System.Globalization.CultureInfo.InvariantCulture,
					FlowDirection.LeftToRight,
					new Typeface("Arial"),
					FontSize,
					Foreground,
					pixelsPerDip
				);


				// Left-side labels start 8 units past the tick end; others end 8 units before it,
				// so the text width is subtracted.
				var tickX = IsLeftSideScale(TickPlacement)
				   ? tickXd + 8
				   : tickXd - 8 - ft.Width;

				drawingContext.DrawText(ft, new Point(tickX, tickY - 8));
			}
			else if (tickIdx == (8))
			{
				var ft = new FormattedText(
					"-40 dB",
					System.Globalization.CultureInfo.InvariantCulture,
					FlowDirection.LeftToRight,
					new Typeface("Arial"),
					FontSize,
					Foreground,
					pixelsPerDip
				);

				var tickX = IsLeftSideScale(TickPlacement)
					? tickXd + 8
					: tickXd - 8 - ft.Width;

				// The label is raised by its own height so that its bottom edge sits 8 below the
				// tick, mirroring the 0 dB label's top at 8 above.
				drawingContext.DrawText(ft, new Point(tickX, tickY + 8 - ft.Height));
			}
		}

		/// <summary>
		/// TopRight counts as left-side: its ticks hang from the top edge while its run starts at
		/// the right.
		/// </summary>
		private bool IsLeftSideScale(MeterScalePlacement scalePlacement)
		{
			return scalePlacement switch
			{
				MeterScalePlacement.Left or MeterScalePlacement.TopRight  or MeterScalePlacement.BottomLeft => true,
				_ => false,
			};
		}

		private bool IsRotatedMeter(MeterScalePlacement scalePlacement)
		{
			return scalePlacement switch
			{
				MeterScalePlacement.TopRight or MeterScalePlacement.TopLeft or MeterScalePlacement.BottomRight or MeterScalePlacement.BottomLeft => true,
				_ => false,
			};
		}

		#endregion
	}
}
