/*
 * A Windows Forms meter control that shows a float value between Min and Max as a gradient bar,
 * either vertical or horizontal, with a peak line and optional ticks and labels. Setting Value
 * clamps it into range and can raise the peak, and UpdateControl lowers the peak again over time.
 * Setters that change layout only set _RedrawMeterImage, and the next DrawFast rebuilds the cached
 * _MeterImage and _BackgroundImage through DrawMeterImage. It then draws the background and
 * reveals the cached gradient through a clip that spans from the fill origin to the value.
 * ConvertGainToPixels maps values to pixel offsets for the bar, the peak, the ticks and the
 * gradient stops, and WriteProperties/ReadProperties persist the settings in a Hashtable.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Controls;
using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
	[ToolboxName( "telveroGradMeter" )]
	[TeltaNexControlAttribute()]
	[Designer( typeof( TeltaNexBaseDesigner ) )]
	public class telveroGradMeter : TeltaNexMeterBase, IDrawFastControl
	{
		/// <summary>
		/// Raised from StateVariableValueChanged with the SVString text after Value has been
		/// updated.
		/// </summary>
		public delegate void ValueDBChangedHandler( object sender, string valueDB );
		public event ValueDBChangedHandler ValueDBChanged;
		/// <summary>
		/// _Min and _Value start at -36, matching the DefaultValue attributes, while _Max is left
		/// at 0, so the default range is -36..0.
		/// </summary>
		private float _Min = -36;
		private float _Value = -36;
		/// <summary>
		/// Even indices hold segment weights and odd indices hold the breakpoints between segments,
		/// and the last segment ends at _Max. The single default weight gives a linear map across
		/// Min..Max.
		/// </summary>
		private double[] _ValueWeights = new double[] { 1.0 };
		/// <summary>
		/// Sum of the even-index entries of _ValueWeights, recomputed by the ValueWeights setter.
		/// ConvertGainToPixels divides by it.
		/// </summary>
		private float _WeightTotal = 1;
		private bool _DrawPeak = true;
		private int _PeakDecayRate = 10;
		private int _PeakWidth = 1;
		/// <summary>
		/// Dirty flag. While it is true, DrawFast rebuilds the cached bitmaps before it draws.
		/// </summary>
		private bool _RedrawMeterImage = true;
		private Color _PeakColor = Color.White;
		private Color[] _TransitionColors = new Color[] { Color.Green, Color.Yellow, Color.Red };
		/// <summary>
		/// Both Transition setters keep this array the same length as _TransitionColors.
		/// GetValueColor binary-searches it, so the values are expected in ascending order.
		/// </summary>
		private double[] _TransitionValues = new double[] { -24, -12, -3 };
		private float _TickSpacing = 1.0f;
		private string[] _TickLabels = new string[] { "-36", "-24", "-12", "-6" };
		private Font _TickFont = new Font( "Arial Narrow", 6 );
		/// <summary>
		/// Time the peak last rose or was last stepped. UpdateControl compares it with
		/// _PeakDecayRate.
		/// </summary>
		private DateTime _PeakLastSet = DateTime.MinValue;
	
		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Browsable( false )]
		public override double Version
		{
			get { return 1.1; }
		}

		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Browsable( false )]
		public override string HappyClassName
		{
			get { return "TELVERO - GradMeter"; }
		}

		private MeterOrientation _Orientation = MeterOrientation.Vertical;
		[Category("Appearance")]
		[Description("The vertical or horizontal orientation of the meter.")]
		[DefaultValue( MeterOrientation.Vertical )]
		public MeterOrientation Orientation
		{
			get
			{
				return _Orientation;
			}

			set
			{
				// Swapping the size keeps the long axis along the new direction, so a 10x100
				// vertical meter becomes 100x10 horizontal.
				if(value != _Orientation)
				{
					int w = this.Width;
					int h = this.Height;

					this.Width = h;
					this.Height = w;
				}
				_Orientation = value;
				_RedrawMeterImage = true;
				this.InvalidateEx();
			}
		}

		[Category("Appearance")]
		[Description("The colors at each of the transition values.")]
		public Color[] TransitionColors
		{
			get
			{
				return _TransitionColors;
			}

			set
			{
				_TransitionColors = value;
				// Trims or pads the values so both arrays stay the same length. Padded slots get
				// 0, so 4 colors over 3 values adds a fourth value of 0.
				if(_TransitionColors.Length < _TransitionValues.Length)
				{
					double[] temp = new double[_TransitionColors.Length];
					for(int i = 0; i < _TransitionColors.Length; i++)
					{
						temp[i] = _TransitionValues[i];
					}
					_TransitionValues = temp;
				}
				else if(_TransitionColors.Length > _TransitionValues.Length)
				{
					double[] temp = new double[_TransitionColors.Length];
					for(int i = 0; i < _TransitionColors.Length; i++)
					{
						if(i < _TransitionValues.Length)
						{
							temp[i] = _TransitionValues[i];
						}
						else
						{
							temp[i] = 0;
						}
					}
					_TransitionValues = temp;
				}
				_RedrawMeterImage = true;
				this.InvalidateEx();
			}
		}

		[Category("Appearance")]
		[Description("The transition values along the meter where colors are defined.")]
		public string[] TransitionValues
		{
			get
			{
				// Values are exposed as strings so the designer can edit them as text. Each get
				// builds a fresh array, so editing the returned array changes nothing.
				string[] returnValue = new string[_TransitionValues.Length];
				
				for(int i=0; i<returnValue.Length; i++)
				{
					returnValue[i] = _TransitionValues[i].ToString();
				}
				return returnValue;
			}

			set
			{
				// double.Parse uses the current culture and throws on text that is not a number,
				// leaving the old values in place.
				double[] temp = new double[value.Length];
				for(int i=0; i<temp.Length; i++)
				{
					temp[i] = double.Parse(value[i]);
				}
				_TransitionValues = temp;
				// Colors are resized to the new value count, and any added slots default to Green.
				if(_TransitionValues.Length < _TransitionColors.Length)
				{
					Color[] temp1 = new Color[_TransitionValues.Length];
					for(int i = 0; i < _TransitionValues.Length; i++)
					{
						temp1[i] = _TransitionColors[i];
					}
					_TransitionColors = temp1;
				}
				else if(_TransitionValues.Length > _TransitionColors.Length)
				{
					Color[] temp1 = new Color[_TransitionValues.Length];
					for(int i = 0; i < _TransitionValues.Length; i++)
					{
						if(i < _TransitionColors.Length)
						{
							temp1[i] = _TransitionColors[i];
						}
						else
						{
							temp1[i] = Color.Green;
						}
					}
					_TransitionColors = temp1;
				}
				_RedrawMeterImage = true;
				this.InvalidateEx();
			}
		}

		[Category("Appearance")]
		[Description("A weighted value list interspersed with value points.")]
		public string[] ValueWeights
		{
			get
			{
				string[] returnValue = new string[_ValueWeights.Length];
				
				for(int i=0; i<returnValue.Length; i++)
				{
					returnValue[i] = _ValueWeights[i].ToString();
				}
				return returnValue;
			}

			set
			{
				// Parses every entry, including the breakpoints at odd indices.
				double[] temp = new double[value.Length];
				for(int i=0; i<temp.Length; i++)
				{
					temp[i] = double.Parse(value[i]);
				}
				_ValueWeights = temp;

				_WeightTotal = 0;
				// Only the weights at even indices are summed, so "1","-12","3" gives a total of 4
				// with a breakpoint at -12.
				for(int i = 0; i < _ValueWeights.Length; i += 2)
				{
					_WeightTotal += (float)_ValueWeights[i];
				}

				_RedrawMeterImage = true;
				this.InvalidateEx();
			}
		}

		private GradientFillStyle _FillStyle = GradientFillStyle.FillFromZero;
		[Category("Appearance")]
		[Description("Defines how the meter should be filled.")]
		public GradientFillStyle FillStyle
		{
			get
			{
				return _FillStyle;
			}

			set
			{
				_FillStyle = value;
				_RedrawMeterImage = true;
				this.InvalidateEx();
			}
		}

		private GradientColorStyle _ColorStyle = GradientColorStyle.Fixed;
		[Category("Appearance")]
		[Description("Defines how colors are used for the meter.")]
		public GradientColorStyle ColorStyle
		{
			get
			{
				return _ColorStyle;
			}

			set
			{
				_ColorStyle = value;
				_RedrawMeterImage = true;
				this.InvalidateEx();
			}
		}

		[Category( "Appearance" )]
		[Description( "The color of the peak line." )]
		[DefaultValue( typeof( Color ), "White" )]
		public Color PeakColor
		{
			get
			{
				return _PeakColor;
			}

			set
			{
				_PeakColor = value;
				this.InvalidateEx();
			}
		}

		[Category( "Appearance" )]
		[Description( "Whether or not a peak line should be drawn." )]
		[DefaultValue( true )]
		public bool DrawPeak
		{
			get { return _DrawPeak; }
			set
			{
				_DrawPeak = value;
				this.InvalidateEx();
			}
		}

		[Category( "Appearance" )]
		[Description( "The width, in pixels, of the peak line." )]
		[DefaultValue( 1 )]
		public int PeakWidth
		{
			get { return _PeakWidth; }
			set
			{
				_PeakWidth = value;
				this.InvalidateEx();
			}
		}

		[Category( "Appearance" )]
		[Description( "The number of milliseconds before the peak line should decay by 1 pixel of the meter range, or how long until the peak resets, depending upon the peak style." )]
		[DefaultValue( 10 )]
		public int PeakDecayRate
		{
			get
			{
				return _PeakDecayRate;
			}

			set
			{
				_PeakDecayRate = value;
				// Clamps to a 5 ms minimum. There is no repaint because this only affects peak
				// timing.
				if( _PeakDecayRate < 5 )
				{
					_PeakDecayRate = 5;
				}
			}
		}

		private PeakDrawStyle _PeakStyle = PeakDrawStyle.Decay;
		[Category( "Appearance" )]
		[Description( "Defines how the peak decay should be handled." )]
		public PeakDrawStyle PeakStyle
		{
			get
			{
				return _PeakStyle;
			}

			set
			{
				_PeakStyle = value;
				this.InvalidateEx();
			}
		}

		private float _Max;
		[Category( "Data" ), Description( "The maximum value that the meter can show." )]
		[DefaultValue( 0f )]
		public float Max
		{
			get
			{
				return _Max;
			}

			set
			{
				// Keeps the range at least one unit wide by pushing Min down. With Min -36,
				// setting Max to -40 moves Min to -41. Value is then clamped to the new Max.
				if(value < _Min + 1)
				{
					_Min = value - 1;
				}
				_Max = value;
				if(_Value > _Max)
				{
					_Value = _Max;
				}
				_RedrawMeterImage = true;
				this.InvalidateEx();
			}
		}

		[ Category( "Data" ), Description( "The minimum value that the meter can show." ) ]
		[DefaultValue( -36f )]
		public float Min
		{
			get
			{
				return _Min;
			}

			set
			{
				// Mirror of the Max setter: Max is pushed up to value + 1 when needed, and Value
				// is raised to the new Min.
				if(value > _Max - 1)
				{
					_Max = value + 1;
				}
				_Min = value;
				if(_Value < _Min)
				{
					_Value = _Min;
				}
				_RedrawMeterImage = true;
				this.InvalidateEx();
			}
		}

		[Category( "Data" )]
		[Description( "The current value of the meter." )]
		[DefaultValue( -36f )]
		public float Value
		{
			get
			{
				return _Value;
			}

			set
			{
				// Clamps into [Min, Max] first, so the peak can never leave the range.
				if( value < _Min)
				{
					_Value = _Min;
				}
				else if( value > _Max )
				{
					_Value = _Max;
				}
				else
				{
					_Value = value;
				}

				// The peak only rises here. Lowering it is left to UpdateControl.
				if( _PeakValue < _Value )
				{
					_PeakValue = _Value;
					_PeakLastSet = DateTime.Now;
				}

				this.InvalidateEx();
			}
		}

		/// <summary>
		/// Highest recent value shown by the peak line. The constructor starts it at _Value.
		/// </summary>
		private float _PeakValue;

		private bool _ShowTicks = false;
		[Category("Appearance")]
		[Description( "Whether or not ticks and labels are to be shown." )]
		public bool ShowTicks
		{
			get
			{
				return _ShowTicks;
			}

			set
			{
				_ShowTicks = value;
				_RedrawMeterImage = true;
				this.InvalidateEx();
			}
		}

		[Category( "Appearance" )]
		[Description( "The font for the tick labels." )]
		[DefaultValue( typeof( Font ), "Microsoft Sans Serif" )]
		[TypeConverter( typeof( TeltaNexFontContverter ) )]
		[Editor( typeof( FontEditor ), typeof( UITypeEditor ) )]
		public Font TickFont
		{
			get
			{
				return _TickFont;
			}

			set
			{
				_TickFont = value;
				_RedrawMeterImage = true;
				this.InvalidateEx();
			}
		}

		[Category( "Appearance" )]
		[Description( "The spacing between each tick." )]
		public float TickSpacing
		{
			get { return _TickSpacing; }
			set
			{
				_TickSpacing = value;
				_RedrawMeterImage = true;
				this.InvalidateEx();
			}
		}

		[Category( "Appearance" )]
		[Description( "The tick labels that will be shown in the meter." )]
		public string[] TickLabels
		{
			get
			{
				return _TickLabels;
			}

			set
			{
				_TickLabels = value;
				_RedrawMeterImage = true;
				this.InvalidateEx();
			}
		}

		public override System.Collections.ArrayList HiddenProperties
		{
			get
			{
				// Adds inherited property names to the list returned by the base class, which
				// hides them from editing.
				ArrayList hidden = base.HiddenProperties;
				hidden.Add( "Font" );
				hidden.Add( "AccessibleDescription" );
				hidden.Add( "AccessibleName" );
				hidden.Add( "AccessibleRole" );
				hidden.Add( "RightToLeft" );
				hidden.Add( "AllowDrop" );
				hidden.Add( "ContextMenu" );
				hidden.Add( "Enabled" );
				hidden.Add( "ImeMode" );
				hidden.Add( "Locked" );
				hidden.Add( "CausesValidation" );
				hidden.Add( "Modifiers" );
				hidden.Add( "AutoScroll" );
				hidden.Add( "AutoScrollMargin" );
				hidden.Add( "AutoScrollMinSize" );
				hidden.Add( "Cursor" );
				hidden.Add( "Visible" );
				hidden.Add( "DynamicProperties" );
				hidden.Add( "Tag" );
				hidden.Add( "DataBindings" );
				hidden.Add( "Anchor" );
				hidden.Add( "Dock" );
				hidden.Add( "DockPadding" );
				hidden.Add( "BackgroundImage" );
				hidden.Add( "BackgroundImageInfo" );
				hidden.Add( "TabStop" );
				hidden.Add( "TabIndex" );
				return hidden;
			}
		}
		#endregion

		#region Component Designer defined methods.
		/// <summary>
		/// InitializeComponent sets the 10x100 size before DrawMeterImage runs, so the first cached
		/// bitmaps are built at that size.
		/// </summary>
		public telveroGradMeter()
		{
			InitializeComponent();
			SetStyle( ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true );

			#region TELTANEX.VALRIBEX Property Setup
			//Object Type Info
			this._controlType = eControlCompatibility.Meter;
			#endregion
			_PeakValue = _Value;
			DrawMeterImage();
			this.SizeChanged += new EventHandler( SizeChangedHandler );
		}

		/// <summary>
		/// Only flags the caches. The bitmaps are rebuilt at the new size on the next DrawFast.
		/// </summary>
		public void SizeChangedHandler( object sender, EventArgs e )
		{
			_RedrawMeterImage = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			this.SizeChanged -= new EventHandler( SizeChangedHandler );
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			BackColor = Color.Black;
			ForeColor = System.Drawing.Color.White;
			Name = "telveroGradMeter";
			Size = new Size( 10, 100 );
		}
		#endregion

		/// <summary>
		/// Moves the peak back toward the current value once per _PeakDecayRate milliseconds. In
		/// Decay style it drops by one pixel's worth of value per step, and in any other style it
		/// snaps straight to the value. Each call takes at most one step, so the visible speed also
		/// depends on how often this runs.
		/// </summary>
		protected override void UpdateControl( double deltaSecs )
		{
			DateTime now = DateTime.Now;
			DateTime lastSet = _PeakLastSet;
			// While the value is at or above the peak, the timestamp keeps refreshing, so decay
			// begins one full interval after the value falls away.
			if( _PeakValue <= _Value )	//If the peakvalue is lower, then the peak just overrides the value.
			{
				_PeakLastSet = now;
			}

			// Compares against the time captured before the refresh above, which lets an elapsed
			// interval still trigger this step.
			if( now > lastSet.AddMilliseconds( _PeakDecayRate ) )
			{
				_PeakLastSet = now;
				if( _PeakStyle == PeakDrawStyle.Decay )
				{
					float pixelUnit;
					if( _Orientation == MeterOrientation.Vertical )
					{
						// One pixel's worth of value. For the range -36..0 over 100 pixels, this
						// is 0.36 per step.
						pixelUnit = (_Max - _Min) / this.Height;
					}
					else
					{
						pixelUnit = (_Max - _Min) / this.Width;
					}
					if( _PeakValue > _Value )
					{
						_PeakValue -= pixelUnit;
						if( _PeakValue < _Value )
						{
							// Stops the peak at the value so it never drops below the bar.
							_PeakValue = _Value;
						}
						this.InvalidateEx();
					}
				}
				else if( _PeakValue > _Value )
				{
					_PeakValue = _Value;
					this.InvalidateEx();
				}
			}
		}

		/// <summary>
		/// Walks the weighted segments until it finds the first upper limit above gain. It then
		/// returns round(pixelCount / _WeightTotal × (weights of earlier segments + this weight ×
		/// fraction through this segment)). With weights {1, -12, 3} over -36..0 and 100 pixels,
		/// gain -12 skips the first segment and yields round(25 × 1) = 25. The lower 24 units
		/// therefore get a quarter of the length. A gain below _Min gives a negative offset.
		/// </summary>
		public int ConvertGainToPixels( float gain, int pixelCount )
		{
			float pixels = 0;
			float lastValue = _Min;

			//Step forward over the weighted increments to find where this value falls.
			for( int i = 0; i < _ValueWeights.Length; i += 2 )
			{
				float value = (float)_ValueWeights[i];
				float limit = i + 1 < _ValueWeights.Length ? (float)_ValueWeights[i + 1] : _Max;

				if( gain < limit )
				{
					// With the default single weight over -36..0 and 100 pixels, gain -12 gives
					// round(100 × 24/36) = 67.
					return (int)Math.Round( (pixelCount / _WeightTotal) * (pixels + value * (gain - lastValue) / (limit - lastValue)) );
				}
				pixels += value;
				lastValue = limit;
			}

			//If the search ended, max it out.
			return pixelCount - 1;
		}

		/// <summary>
		/// Composes the meter into a temporary 32bpp premultiplied bitmap, adds the highlight, then
		/// copies it to the target in one call. Both the bitmap and its Graphics are disposed
		/// afterward.
		/// </summary>
		public override void Draw( Graphics gr )
		{
			UndoExTransparentStyle();
			Image bufferBitmap = new Bitmap( this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb );
			Graphics bufferGr = Graphics.FromImage( bufferBitmap );
			DrawFast( bufferGr );
			DrawHighlightImage( bufferGr, bufferBitmap, this.ClientRectangle );
			gr.DrawImageUnscaled( bufferBitmap, 0, 0, this.Width, this.Height );
			bufferGr.Dispose();
			bufferBitmap.Dispose();
		}

		public void DrawFast( Graphics gr )
		{
			// DrawMeterImage creates bitmaps of the control's size, and a bitmap cannot have a
			// zero dimension.
			if( this.Width < 1 || this.Height < 1 )
				return;
			if( _RedrawMeterImage )
			{
				DrawMeterImage();
				_RedrawMeterImage = false;
			}
			// The bar and peak are drawn only when the control is enabled and SV is null or
			// readable. Otherwise only the cached background is shown.
			if( this.Enabled && (SV == null || SV.IsReadable) )
			{
				// All three offsets run from the bottom edge when vertical and from the left edge
				// when horizontal.
				int dispMin, dispVal, dispPeak;
				if( _Orientation == MeterOrientation.Vertical )
				{
					if( _FillStyle == GradientFillStyle.FillFromMin )
					{
						dispMin = ConvertGainToPixels( _Min, Height );
					}
					else
					{
						// FillFromZero anchors the bar at gain 0. In the default -36..0 range, 0
						// maps to pixel 99 of 100, so the bar grows down from the top.
						dispMin = ConvertGainToPixels( 0, Height );
					}
					dispVal = ConvertGainToPixels( _Value, Height );
					dispPeak = ConvertGainToPixels( _PeakValue, Height );
					// Pulls the peak back so the full peak width still fits inside the control.
					if( (dispPeak + _PeakWidth) > this.Height )
					{
						dispPeak = this.Height - _PeakWidth;
					}
				}
				else
				{
					if( _FillStyle == GradientFillStyle.FillFromMin )
					{
						dispMin = ConvertGainToPixels( _Min, Width );
					}
					else
					{
						dispMin = ConvertGainToPixels( 0, Width );
					}
					dispVal = ConvertGainToPixels( _Value, Width );
					dispPeak = ConvertGainToPixels( _PeakValue, Width );
					if( (dispPeak + _PeakWidth) > this.Width )
					{
						dispPeak = this.Width - _PeakWidth;
					}
				}

				gr.DrawImageUnscaled( _BackgroundImage, 0, 0, 0, 0 );

				if( _Orientation == MeterOrientation.Vertical )
				{
					// When the value sits at the zero origin, a one-pixel sliver is still shown
					// instead of an empty clip.
					if( (_FillStyle == GradientFillStyle.FillFromZero) && (dispVal == dispMin) )
					{
						gr.Clip = new Region( new Rectangle( 0, Height - dispVal, Width, 1 ) );
					}
					else if( dispVal > dispMin )
					{
						// Value above the origin: the clip spans from the origin up to the value.
						// Screen y is flipped because offsets count from the bottom.
						gr.Clip = new Region( new Rectangle( 0, Height - dispVal, Width, dispVal - dispMin ) );
					}
					else
					{
						// Value below the origin: the clip spans from the value up to the origin.
						// With Min -36, Max 0 and a value of -12, this is y 1 with height 32.
						gr.Clip = new Region( new Rectangle( 0, Height - dispMin, Width, dispMin - dispVal ) );
					}
					// Fixed reveals the pre-drawn gradient in place. Dynamic floods the clip with
					// the color for the current value, then overlays _MeterImage, which in that
					// style holds only the ticks. Any other style shifts the gradient so that its
					// start lands at the clip's top edge.
					if( _ColorStyle == GradientColorStyle.Fixed )
					{
						gr.DrawImageUnscaled( _MeterImage, 0, 0, 0, 0 );
					}
					else if( _ColorStyle == GradientColorStyle.Dynamic )
					{
						gr.FillRectangle( new SolidBrush( GetValueColor( _Value ) ), gr.ClipBounds );
						gr.DrawImageUnscaled( _MeterImage, 0, 0, 0, 0 );
					}
					else
					{
						gr.DrawImageUnscaled( _MeterImage, 0, (int)Math.Round( gr.ClipBounds.Top ), 0, 0 );
					}
					// Resets the clip so the peak line below is not cut off.
					gr.Clip = new Region( new Rectangle( 0, 0, Width, Height ) );
				}
				else
				{
					if( _FillStyle == GradientFillStyle.FillFromZero && dispVal == dispMin )
					{
						gr.Clip = new Region( new Rectangle( dispMin, 0, 1, Height ) );
					}
					else if( dispVal > dispMin )
					{
						gr.Clip = new Region( new Rectangle( dispMin, 0, dispVal - dispMin, Height ) );
					}
					else
					{
						gr.Clip = new Region( new Rectangle( dispVal, 0, dispMin - dispVal, Height ) );
					}
					if( _ColorStyle == GradientColorStyle.Fixed )
					{
						gr.DrawImageUnscaled( _MeterImage, 0, 0, 0, 0 );
					}
					else if( _ColorStyle == GradientColorStyle.Dynamic )
					{
						gr.FillRectangle( new SolidBrush( GetValueColor( _Value ) ), gr.ClipBounds );
						gr.DrawImageUnscaled( _MeterImage, 0, 0, 0, 0 );
					}
					else
					{
						gr.DrawImageUnscaled( _MeterImage, (int)Math.Round( gr.ClipBounds.Left ), 0, 0, 0 );
					}
					gr.Clip = new Region( new Rectangle( 0, 0, Width, Height ) );
				}

				// Stacks _PeakWidth one-pixel lines upward from the peak offset when vertical, or
				// rightward when horizontal.
				if( _DrawPeak )
				{
					Pen pen = new Pen( _PeakColor );
					if( _Orientation == MeterOrientation.Vertical )
					{
						for( int i = 0; i < _PeakWidth; i++ )
						{
							gr.DrawLine( pen, 0, Height - dispPeak - i - 1, this.Width - 1, Height - dispPeak - i - 1 );
						}
					}
					else
					{
						for( int i = 0; i < _PeakWidth; i++ )
						{
							gr.DrawLine( pen, dispPeak + i, 0, dispPeak + i, Height - 1 );
						}
					}
				}
			}
			else
			{
				gr.DrawImageUnscaled( _BackgroundImage, 0, 0, 0, 0 );
			}
			UpdateOverlayingControls();
		}
		#endregion

		#region Bitmap Drawing Routines
		/// <summary>
		/// Transparent bitmap holding the gradient (skipped in Dynamic style) and the
		/// inverse-colored ticks and labels.
		/// </summary>
		private Bitmap _MeterImage;
		/// <summary>
		/// Opaque bitmap holding BackColor with ForeColor ticks and labels. It is drawn first on
		/// every paint.
		/// </summary>
		private Bitmap _BackgroundImage;
		/// <summary>
		/// Rebuilds both cached bitmaps at the current size. It runs only when the dirty flag is
		/// set, or once from the constructor.
		/// </summary>
		private void DrawMeterImage()
		{
			if( _MeterImage != null )
			{
				_MeterImage.Dispose();
			}
			_MeterImage = new Bitmap( Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb );
			Graphics gr = Graphics.FromImage( _MeterImage );
			gr.Clear( Color.Transparent );

			// With no transition colors or values, _MeterImage stays blank and _BackgroundImage
			// keeps its previous contents.
			if( TransitionColors.Length < 1 || TransitionValues.Length < 1 )
				return;

			if( _ColorStyle != GradientColorStyle.Dynamic )
			{
				DrawBackground( _MeterImage, gr );
				LinearGradientBrush lgb;
				// An angle of 270 makes the gradient run bottom to top, matching the bottom-based
				// offsets used for vertical meters.
				lgb = new LinearGradientBrush( new Rectangle( 0, 0, Width, Height ), _TransitionColors[0], _TransitionColors[_TransitionColors.Length - 1], _Orientation == MeterOrientation.Vertical ? 270 : 0 );
				// Two extra stops pin the first color at 0 and the last color at 1.0, so areas
				// beyond the outer transition values are solid. Stop positions go through
				// ConvertGainToPixels so the gradient follows the same weighting as the bar. The
				// defaults -24, -12 and -3 over -36..0 become 0.33, 0.67 and 0.92.
				ColorBlend cb = new ColorBlend( _TransitionColors.Length + 2 );
				cb.Colors[0] = _TransitionColors[0];
				cb.Positions[0] = 0;
				for( int i = 1; i <= _TransitionColors.Length; i++ )
				{
					cb.Colors[i] = _TransitionColors[i - 1];
					if( _Orientation == MeterOrientation.Vertical )
					{
						cb.Positions[i] = (float)ConvertGainToPixels( (float)_TransitionValues[i - 1], Height ) / (float)Height;
					}
					else
					{
						cb.Positions[i] = (float)ConvertGainToPixels( (float)_TransitionValues[i - 1], Width ) / (float)Width;
					}
				}
				cb.Colors[_TransitionColors.Length + 1] = _TransitionColors[_TransitionColors.Length - 1];
				cb.Positions[_TransitionColors.Length + 1] = 1.0f;
				lgb.InterpolationColors = cb;
				gr.FillRectangle( lgb, 0, 0, Width, Height );
			}

			if( _ShowTicks )
			{
				Pen pen;
				Brush brush;
				Color c = ForeColor;
				// XOR flips the RGB bits and keeps alpha, so White becomes opaque black. These
				// ticks then contrast with the ForeColor ticks drawn on the background.
				Color inverse = Color.FromArgb( c.ToArgb() ^ 0xffffff );
				pen = new Pen( inverse );
				brush = new SolidBrush( inverse );
				if( _Orientation == MeterOrientation.Vertical )
				{
					// One tick per _TickSpacing from Min up to and including Max, accumulated in
					// float.
					for( float i = _Min; i <= _Max; i += _TickSpacing )
					{
						// Subtracting 1 puts offset 0 on the bottom row of pixels.
						int y = Height - ConvertGainToPixels( i, Height ) - 1;
						gr.DrawLine( pen, 0, y, 2, y );
						gr.DrawLine( pen, this.Width - 3, y, Width, y );
					}
					foreach( string s in _TickLabels )
					{
						// The label text is also its position, so each label must parse as a
						// number. float.Parse throws otherwise.
						float i = float.Parse( s );
						int y = Height - ConvertGainToPixels( i, Height ) - 1;
						SizeF strSize = TeltaNexControl.MeasureString( gr, s, _TickFont );
						// Centers the label across the meter at its tick height.
						gr.DrawString( s, _TickFont, brush, Width / 2 - strSize.Width / 2, y - strSize.Height / 2 );
					}
				}
				else
				{
					for( float i = _Min; i <= _Max; i += _TickSpacing )
					{
						int x = ConvertGainToPixels( i, Width );
						gr.DrawLine( pen, x, 0, x, 2 );
						gr.DrawLine( pen, x, Height - 3, x, Height );
					}
					foreach( string s in _TickLabels )
					{
						float i = float.Parse( s );
						int x = ConvertGainToPixels( i, Width );
						SizeF strSize = TeltaNexControl.MeasureString( gr, s, _TickFont );
						gr.DrawString( s, _TickFont, brush, x - strSize.Width / 2, Height / 2 - strSize.Height / 2 );
					}
				}
			}
			if( _BackgroundImage != null )
			{
				_BackgroundImage.Dispose();
			}
			// Built after the meter image so the overlay and the background share the same size
			// and tick positions.
			_BackgroundImage = new Bitmap( Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb );
			Graphics bufferGr = Graphics.FromImage( _BackgroundImage );
			DrawFastBackground( bufferGr );
			// Fills the whole bitmap with BackColor before the ticks are drawn on top.
			bufferGr.FillRectangle( new SolidBrush( BackColor ), 0, 0, Width, Height );
			if( _ShowTicks )
			{
				Pen	pen = new Pen( ForeColor );
				Brush brush = new SolidBrush( ForeColor );
				if( _Orientation == MeterOrientation.Vertical )
				{
					for( float i = _Min; i <= _Max; i += _TickSpacing )
					{
						int y = Height - ConvertGainToPixels( i, Height ) - 1;
						bufferGr.DrawLine( pen, 0, y, 2, y );
						bufferGr.DrawLine( pen, Width - 2, y, Width, y );
					}
					foreach( string s in _TickLabels )
					{
						float i = float.Parse( s );
						int y = Height - ConvertGainToPixels( i, Height ) - 1;
						SizeF strSize = TeltaNexControl.MeasureString( bufferGr, s, _TickFont );
						bufferGr.DrawString( s, _TickFont, brush, Width / 2 - strSize.Width / 2, y - strSize.Height / 2 );
					}
				}
				else
				{
					for( float i = _Min; i <= _Max; i += _TickSpacing )
					{
						int x = ConvertGainToPixels( i, Width );
						bufferGr.DrawLine( pen, x, 0, x, 2 );
						bufferGr.DrawLine( pen, x, Height - 2, x, Height );
					}
					foreach( string s in _TickLabels )
					{
						float i = float.Parse( s );
						int x = ConvertGainToPixels( i, Width );
						SizeF strSize = TeltaNexControl.MeasureString( bufferGr, s, _TickFont );
						bufferGr.DrawString( s, _TickFont, brush, x - strSize.Width / 2, Height / 2 - strSize.Height / 2 );
					}
				}
			}
			gr.Dispose();
			bufferGr.Dispose();
		}
		#endregion

		/// <summary>
		/// Finds the color for a value by binary search over the ascending _TransitionValues. An
		/// exact match returns its color, values below the first or above the last get the end
		/// colors, and anything in between is interpolated per channel. For -18 between Green (-24)
		/// and Yellow (-12), the fraction is 0.5. This gives R 127.5 → 128 and G 191.5 → 192, since
		/// Math.Round rounds halves to even.
		/// </summary>
		public Color GetValueColor( float val )
		{
			//Search for the color to use
			int tval = Array.BinarySearch( _TransitionValues, val );
			if( tval >= 0 )
			{
				return _TransitionColors[tval];
			}

			// The complement of a negative BinarySearch result is the index of the first larger
			// element.
			tval = ~tval;
			if( tval == 0 )
			{
				return _TransitionColors[0];
			}

			if( tval >= _TransitionValues.Length )
			{
				return _TransitionColors[_TransitionColors.Length - 1];
			}

			double startColumn = _TransitionValues[tval - 1];
			double endColumn = _TransitionValues[tval];

			//This hack system lets us do gradients between multiple transition colors inside each other.
			int startA = _TransitionColors[tval - 1].A;
			int startR = _TransitionColors[tval - 1].R;
			int startG = _TransitionColors[tval - 1].G;
			int startB = _TransitionColors[tval - 1].B;
			int endA = _TransitionColors[tval].A;
			int endR = _TransitionColors[tval].R;
			int endG = _TransitionColors[tval].G;
			int endB = _TransitionColors[tval].B;

			byte a = (byte)(Math.Round( startA + (endA - startA) * (val - startColumn) / (endColumn - startColumn) ));
			int r = (byte)(Math.Round( startR + (endR - startR) * (val - startColumn) / (endColumn - startColumn) ));
			int g = (byte)(Math.Round( startG + (endG - startG) * (val - startColumn) / (endColumn - startColumn) ));
			int b = (byte)(Math.Round( startB + (endB - startB) * (val - startColumn) / (endColumn - startColumn) ));

			return Color.FromArgb( a, r, g, b );
		}
		public override void StateVariableValueChanged( TELTANEX.VALRIBEX.Storage.Object obj, ushort svid )
		{
			// Goes through the Value setter so the clamping and peak rules apply to incoming data.
			Value = (float)SVValue;
			if( ValueDBChanged != null )
			{
				ValueDBChanged( this, SVString );
			}
		}

		#region Standard control file IO
		/// <summary>
		/// Arrays are flattened into indexed keys ("TickLabels.0", "TickLabels.1", ...) that
		/// ReadProperties reads back until the first gap. Colors and the font use invariant
		/// converters, while numbers use ToString in the current culture. Hashtable.Add throws on a
		/// duplicate key, so these keys must not clash with those written by the base class.
		/// </summary>
		public override void WriteProperties( System.Collections.Hashtable h )
		{
			ColorConverter cc = new ColorConverter();
			FontConverter tfc = new FontConverter();
			base.WriteProperties( h );
			h.Add( "Orientation", Orientation.ToString() );
			h.Add( "DrawPeak", DrawPeak.ToString() );
			h.Add( "FillStyle", FillStyle.ToString() );
			h.Add( "ShowTicks", ShowTicks.ToString() );
			h.Add( "TickSpacing", TickSpacing.ToString() );
			h.Add( "TickFont", tfc.ConvertToInvariantString( TickFont ) );
			for(int i = 0; i < TickLabels.Length; i++)
			{
				h.Add( "TickLabels." + i, TickLabels[i].ToString() );
			}
			for( int i = 0; i < TransitionColors.Length; i++ )
			{
				h.Add( "TransitionColors." + i, cc.ConvertToInvariantString( TransitionColors[i] ) );
			}
			for( int i = 0; i < TransitionValues.Length; i++ )
			{
				h.Add( "TransitionValues." + i, TransitionValues[i].ToString() );
			}
			for( int i = 0; i < ValueWeights.Length; i++ )
			{
				h.Add( "ValueWeights." + i, ValueWeights[i].ToString() );
			}
			h.Add( "PeakColor", new ColorConverter().ConvertToInvariantString(_PeakColor) );
			h.Add( "PeakDecayRate", PeakDecayRate.ToString() );
			h.Add( "PeakWidth", PeakWidth.ToString() );
			h.Add( "Max", Max.ToString() );
			h.Add( "Min", Min.ToString() );
			h.Add( "Value", Value.ToString() );
		}

		public override void ReadProperties( System.Collections.Hashtable h )
		{
			object o;
			int i;
			ArrayList l = new ArrayList();
			base.ReadProperties( h );
			// Assigned to the field directly, so the setter's width/height swap does not run
			// during loading. Any text other than "Horizontal" means vertical.
			_Orientation = h["Orientation"] as string == "Horizontal" ? MeterOrientation.Horizontal : MeterOrientation.Vertical;
			DrawPeak = Utilities.Safe.ToBool( h["DrawPeak"] );
			// Only "FillFromMin" is recognized. Anything else, including a missing key, falls back
			// to FillFromZero.
			FillStyle = h["FillStyle"] as string == "FillFromMin" ? GradientFillStyle.FillFromMin : GradientFillStyle.FillFromZero;
			ShowTicks = Utilities.Safe.ToBool( h["ShowTicks"] );
			TickSpacing = Utilities.Safe.ToFloat( h["TickSpacing"] );
			TickFont = Utilities.Safe.ToFont( h["TickFont"] );
			i = 0;
			o = h["TickLabels." + i];
			l.Clear();
			while( o != null )
			{
				l.Add( Utilities.Safe.ToString( o ) );
				o = h["TickLabels." + ++i];
			}
			string[] ts = new string[l.Count];
			l.CopyTo( 0, ts, 0, l.Count );
			TickLabels = ts;
			i = 0;
			o = h["TransitionColors." + i];
			l.Clear();
			while( o != null )
			{
				l.Add( Utilities.Safe.ToColor( o ) );
				o = h["TransitionColors." + ++i];
			}
			Color[] tc = new Color[l.Count];
			l.CopyTo( tc, 0 );
			// The colors are set before the values. The values setter then resizes the colors to
			// match, so the restored lengths follow the number of TransitionValues keys.
			TransitionColors = tc;
			i = 0;
			o = h["TransitionValues." + i];
			l.Clear();
			while( o != null )
			{
				l.Add( Utilities.Safe.ToString( o ) );
				o = h["TransitionValues." + ++i];
			}
			string[] tv = new string[l.Count];
			l.CopyTo( 0, tv, 0, l.Count );
			TransitionValues = tv;
			i = 0;
			o = h["ValueWeights." + i];
			l.Clear();
			while( o != null )
			{
				l.Add( Utilities.Safe.ToString( o ) );
				o = h["ValueWeights." + ++i];
			}
			string[] vw = new string[l.Count];
			l.CopyTo( 0, vw, 0, l.Count );
			ValueWeights = vw;
			PeakColor = Utilities.Safe.ToColor(h["PeakColor"]);
			PeakDecayRate = Utilities.Safe.ToInt( h["PeakDecayRate"] );
			PeakWidth = Utilities.Safe.ToInt( h["PeakWidth"] );
			// Max is restored before Min and Value is restored last, so each setter's range
			// adjustment sees the restored limits and Value is clamped to them.
			Max = Utilities.Safe.ToFloat( h["Max"] );
			Min = Utilities.Safe.ToFloat( h["Min"] );
			Value = Utilities.Safe.ToFloat( h["Value"] );
			InvalidateEx();
		}
		#endregion
	}
}
