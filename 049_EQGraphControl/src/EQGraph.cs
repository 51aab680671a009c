using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using LACUtilities;


using TELTANEX.VALRIBEX.Controls;

namespace EQGraphControl
{
	/// <summary>
	/// The primary graph widget for displaying PEQ, Bandpass, and Other filter curves.
	/// </summary>
	public class EQGraph : GraphControl, IDrawFastControl
	{
		#region Protected Data Members
		protected bool _backgroundStale = true;       // If the background is stale.
		protected static string s_unattachedChString = "No channels in graph";  // String used when no channels defined.
		protected Bitmap _backgroundImage;            // The pre-drawn ticks and grid.
		protected EQChannel[] _channels = new EQChannel[0]; // The channels in the graph.
		protected EQChannel _selectedChannel;         // The currently selected channel.
		protected EQCurve _selectedCurve;             // The currently selected curve.
		protected EQBlock _selectedBlock;             // The currently selected control block.
		protected GraphDragType _dragMode;            // What is currently being dragged.
		protected bool _interactionDisabled;          // True when curves may not be dragged.
		#endregion

		/// <summary>The currently selected curve, or null.</summary>
		public EQCurve SelectedCurve { get { return _selectedCurve; } }

        #region Appearance

        #region Constructors
        public EQGraph()
        {
            SetStyle(ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw |
				ControlStyles.UserMouse |
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer
				, true);
            Invalidate();
        }

		public EQGraph(IContainer container)
		{
            container.Add(this);

			SetStyle(ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw |
				ControlStyles.UserMouse |
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer
				, true);
			Invalidate();
		}
		#endregion


        #region Control Name


        /// <summary>
        /// Name of the instance of the EQGraph this is, which must be unique among all the EQGraphs in the container.
        /// </summary>
        /// <exception cref="System.Exception">The name must not duplicate one already in use, be syntactically illegal as a member name in C#, or have white space or punctuation anywhere, including the end.</exception> 
        [Category("\t\t\t\t\t\t\tGeneral")]
        [PropertyOrder(110)]
        [DisplayName("Graph Name")]
        [Description("The Windows name of the control, used in collaboration.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ControlName
        {
            get
            {
                return CtrlName;
            }
            set
            {
                // Renaming needs designer services. Outside a designer host the service and cast
                // are not available.
                INameCreationService nameservice = (INameCreationService)GetService(typeof(INameCreationService));
                IDesignerHost controlHost = (IDesignerHost)Container;
                if (nameservice.IsValidName(value) && controlHost.Container.Components[value] == null)
                {
                    CtrlName = value;
                }
                else
                {
                    throw new Exception("Invalid Name: must not be duplicate, must not have white space and must start with an alpha character and contain only alpha-numeric characters.");
                }
            }
        }
		#endregion


        #region Disply Attributes

        /// <summary>
        /// Should the nubs and labels always be drawn, or only when the control is actually in use?
        /// </summary>
        public bool AlwaysDrawNubsAndLabels { get; set; }


        /// <summary>
        /// Should the nubs be the full size, or shrink when the control is not in use?
        /// </summary>
        public bool DrawLargeNubs { get; set; }
        #endregion


        #region Background


        /// <summary>
        /// Event to call when the selected curve has been changed.
        /// </summary>
        public event SelectionChangedEventHandler OnSelectionChanged;

        public event EventHandler UpdateGraph;

        public event EventHandler LMouseDown;


		private static double[] ord1 = new double[]{ 1.0 };
		private static double[] ord2 = new double[]{ 1.0, 3.0 };
		private static double[] ord3 = new double[]{ 1.0, 2.0, 5.0 };
		private static double[] ord4 = new double[]{ 1.0, 2.0, 4.0, 7.0 };
		private static double[] ord5 = new double[]{ 1.0, 2.0, 3.0, 5.0, 7.0 };

		protected Color _marginColor = Color.Transparent;
		/// <summary>
		/// Should the grid lines be drawn.
		/// </summary>
		[Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(115)]
        [DisplayName("Show Grid")]
        [Description("Enable display of the grid lines.")]
        [DefaultValue(true)]
        public bool ShowGrid
        {
            get
            {
                return _showGrid;
            }
            set
            {
                _showGrid = value;
                _backgroundStale = true;
                InvalidateEx();
            }
        }
        

        protected bool _showGrid = true;


        [Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(120)]
		[DisplayName("Fore Color")]
		[Description("Foreground color for the graph.")]
		[DefaultValue(typeof(Color), "White")]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                _backgroundStale = true;
                InvalidateEx();
            }
        }


        /// <summary>
        /// The background color for the graph.
        /// </summary>
        [Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(125)]
		[DisplayName("Back Color")]
		[Description("Background color for the graph.")]
		[DefaultValue(typeof(Color), "Black")]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // A transparent BackColor is ignored, because the background bitmap and Clear both
                // paint with this color.
                if (value != Color.Transparent)
                {
                    base.BackColor = value;
                    _backgroundStale = true;
                    InvalidateEx();
                }
            }
        }

		/// <summary>
		/// The background color for the graph margins.
		/// </summary>
		[Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(125)]
		[DisplayName("Margin Back Color")]
		[Description("Background color for the graph margins.")]
		[DefaultValue(typeof(Color), "Black")]
		public Color MarginColor
		{
			get { return _marginColor; }
			set 
			{
				_marginColor = value;
				InvalidateEx();
			}
		}

		/// <summary>
		/// The font for use in graph tick mark labelling.
		/// </summary>
		[Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(130)]
		[DisplayName("Font")]
		[Description("Font for tick labels.")]
		[DefaultValue(typeof(Font), "Arial, 6pt")]
		[Editor(typeof(System.Drawing.Design.FontEditor), typeof(UITypeEditor))]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                _backgroundStale = true;
                InvalidateEx();
            }
        }

		/// <summary>
		/// The format to use for numbers.
		/// </summary>
		/// 
		[Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(131)]
		[DisplayName("Value Format")]
		[Description("The format of the value displayed next to major tick marks.  This is an advanced feature and must follow English conventions.")]
		[DefaultValue("0.##")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Format
        {
            get
            {
                return base.Format;
            }
            set
            {
                base.Format = value;
                InvalidateEx();
            }
        }


        #region Margins
        /// <summary>
        /// Make sure that all the children have the same margins.
        /// </summary>
        private void PropagateMargins()
		{
			// Every curve shares the plot rectangle, offset by the left and top margins, so
			// curve-local coordinates match the conversion functions.
			Point offset = new Point(_marginLeft, _marginTop);
			Size newChildSize = new System.Drawing.Size(GraphWidth, GraphHeight);
			
			foreach (EQChannel ch in _channels)
			{
				foreach (EQCurve curve in ch)
				{
					curve.Location = offset;
					curve.Size = newChildSize;
				}

				ch.SumCurveStale = true;
			}

			_backgroundStale = true;
			_compositeCurveStale = true;
			SetCurvesStale();
			PropagateBlockSize();
        }
        protected int _marginLeft = 15; // Size of the left margin
		/// <summary>
		/// The size of the left margin.
		/// </summary>
		[Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(132)]
		[DisplayName("Left Margin")]
		[Description("Margin for the left side.")]
		[DefaultValue(12)]
		public int MarginLeft
		{
			get { return _marginLeft; }
			set 
			{
				// Arbitrary limits to avoid weird margins
				if ((value >= 0) && (value <= this.Width / 4))
				{
					_marginLeft = value; 
					PropagateMargins();
				}
			}
		}

		protected int _marginRight = 15; // Size of the right margin
		/// <summary>
		/// The size of the right margin.
		/// </summary>
		[Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(134)]
		[DisplayName("Right Margin")]
		[Description("Margin for the right sides")]
		[DefaultValue(12)]
        public int MarginRight
		{
			get { return _marginRight; }
			set 
			{
				// Arbitrary limits to avoid weird margins
				if ((value >= 0) && (value <= this.Width / 4)) 
				{
					_marginRight = value;
					PropagateMargins();
				}
			}
		}

		protected int _marginTop = 15;
		/// <summary>
		/// The size of the top margin.
		/// </summary>
		[Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(135)]
		[DisplayName("Top Margin")]
		[Description("Margin for the top.")]
		[DefaultValue(12)]
        public int MarginTop
		{
			get { return _marginTop; }
			set 
			{
				// Arbitrary limits to avoid weird margins
				if ((value >= 0) && (value <= this.Height / 4)) 
				{
					_marginTop = value;
					PropagateMargins();
				}
			}
		}

		protected int _marginBottom = 15;
		/// <summary>
		/// The size of the bottom margin.
		/// </summary>
		[Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(136)]
		[DisplayName("Bottom Margin")]
		[Description("Margin for the top.")]
		[DefaultValue(12)]
        public int MarginBottom
		{
			get { return _marginBottom; }
			set 
			{
				// Arbitrary limits to avoid weird margins
				if ((value >= 0) && (value <= this.Height / 4)) 
				{
					_marginBottom = value;
					PropagateMargins();
				}
			}
		}
		#endregion


		protected bool _showTicks = true; // Should ticks be shown?
		/// <summary>
		/// Should the axes display tick marks at the specified spacing.
		/// </summary>
		[Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(137)]
		[DisplayName("Show Ticks")]
		[Description("Show Tick Marks")]
		[DefaultValue(12)]
        public bool ShowTicks
		{
			get { return _showTicks; }
			set 
			{ 
				_showTicks = value; 
				InvalidateEx();
			}
		}


		protected Color _borderColor = Color.Transparent;  // The border color for the graph.
		/// <summary>
		/// The border color for the graph.  Set transparent to hide.
		/// </summary>
		[Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(140)]
		[DisplayName("Border Color")]
		[Description("Color for the border.")]
		[DefaultValue(typeof(Color), "Transparent")]
        public Color BorderColor
		{
			get { return _borderColor; }
			set 
			{ 
				_borderColor = value;
				_backgroundStale = true;
				InvalidateEx();
			}
		}


		protected Color _gridColor = Color.DarkSlateGray; // The color for the grid lines.
		/// <summary>
		/// The color for the grid lines.
		/// </summary>
		[Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(141)]
		[DisplayName("Grid Color")]
		[Description("Color for the grid lines.")]
		[DefaultValue(typeof(Color), "DarkSlateGray")]
        public Color GridColor
		{
			get { return _gridColor; }
			set 
			{	
				_gridColor = value;
				_backgroundStale = true;
				InvalidateEx();
			}
		}


		protected Color _tickColor = Color.White; // The color for the ticks and tick labels.
		/// <summary>
		/// The color for the ticks and tick labels.
		/// </summary>
		[Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(142)]
		[DisplayName("Tick Color")]
		[Description("Color for the tick marks.")]
		[DefaultValue(typeof(Color), "White")]
        public Color TickColor
		{
			get { return _tickColor; }
			set 
			{	
				_tickColor = value;
				_backgroundStale = true;
				InvalidateEx();
			}
		}


		protected double _vertGridsPerPow = 10.0; // Number of vertical grid lines per power of ten.
		protected double _vertTicksPerPow = 4.0; // Number of vertical tick marks per power of ten.
		protected double _horizGridEachDb = 3.0; // One horizontal grid line each 3dB.
		protected double _horizTickEachDb = 6.0; // One horizontal tick mark each 6dB.


		protected Color _centerlineColor = Color.DarkGray; // The color for the 0dB line (often the same as the grid color).
		/// <summary>
		/// The color for the 0dB line (often the same as the grid color).
		/// </summary>
		[Category("\t\t\t\t\tAppearance")]
		[PropertyOrder(144)]
		[DisplayName("Centerline Color")]
		[Description("Color for the graph centerline.")]
		[DefaultValue(typeof(Color), "DarkGray")]
        public Color CenterlineColor
		{
			get { return _centerlineColor; }
			set 
			{	
				_centerlineColor = value;
				_backgroundStale = true;
				InvalidateEx();
			}
		}
        #endregion
        #endregion


        #region Curve Appearance


        #region Curves
        /// <summary>
        /// Call this to cause all the curves to recalculate themselves, redraw child labels and redraw the window.
        /// </summary>
        public void SetCurvesStale()
        {
            if (_channels != null && _channels.Length != 0)
            {
                foreach (EQChannel ch in _channels)
                {
                    ch.SetCurvesStale();
                }
            }

            InvalidateEx();
        }


        /// <summary>
        /// Used when the color scheme changes to adjust the curve colors appropriately.
        /// </summary>
        internal void ResetCurveColors()
        {
            // Nothing is recolored if the first channel has no curves, even when later channels
            // do.
            if (_channels == null || _channels.Length == 0 || _channels[0].Curves == null || _channels[0].Curves.Length == 0)
            {
                return;
            }

            foreach (EQChannel ch in _channels)
            {
                // Colors cycle through _curveColors by modulus, so channel or band numbers beyond
                // the palette wrap around. The setter never accepts an empty palette.
                ch.ChannelColor = _curveColors[ch.ChannelNumber % _curveColors.Length];
                foreach (EQCurve curve in ch)
                {
                    switch (_curveColorScheme)
                    {
                        case CurveColorScheme.BY_INDEX:
                            curve.Color = _curveColors[curve.CurveIndex % _curveColors.Length];
                            break;
                        case CurveColorScheme.BY_CHANNEL:
                            curve.Color = _curveColors[curve.ChannelNumber % _curveColors.Length];
                            break;
                        case CurveColorScheme.BY_BAND:
                            curve.Color = _curveColors[curve.BandNumber % _curveColors.Length];
                            break;
                    }
                }
            }

            SetCurvesStale();
        }


        protected CurveColorScheme _curveColorScheme = CurveColorScheme.BY_BAND;
        [Category("\t\t\t\t\tAppearance")]
        [PropertyOrder(146)]
        [DisplayName("Color Scheme")]
        [Description("The way in which the Channel Colors are to be used.")]
        public CurveColorScheme ColorScheme
        {
            get
            {
                return _curveColorScheme;
            }
            set
            {
                _curveColorScheme = value;

                if (DesignMode)
                {
                    ResetCurveColors();
                }
            }
        }
        #endregion


        #region Bands


        protected Color[] _curveColors;  // The color scheme to use for the curves.
		/// <summary>
		/// The color scheme to use for the curves, which is scrolled through by channels.
		/// </summary>
		[Category("\t\t\t\t\tCurves")]
		[PropertyOrder(100)]
		[DisplayName("Curve Colors")]
		[Description("Colors for the graph's curve according to color scheme.")]
		[TypeConverter(typeof(TeltaNexColorArrayConverter))]
		[Editor(typeof(System.ComponentModel.Design.ArrayEditor), typeof(UITypeEditor))]
        public Color[] CurveColors
		{
			get
			{
				return _curveColors;
			}
			set
			{
				if (value != null && value.Length != 0)
				{
					_curveColors = value;

					if (DesignMode)
					{
						ResetCurveColors();
					}
				}
			}
		}

		protected CurveFillStyle _peqFillStyle = CurveFillStyle.BANDPASS_FILL;
		[Category("\t\t\t\t\tCurves")]
		[PropertyOrder(110)]
		[DisplayName("PEQ Curve Fill Style")]
		[Description("Fill style for parametric EQ curves.")]
        public CurveFillStyle PeqFillStyle
		{
			get {return _peqFillStyle;}
			set 
			{
				_peqFillStyle = value;
				SetCurvesStale();
			}
		}

		protected bool _peqLabelCurves = true;
		[Category("\t\t\t\t\tCurves")]
		[PropertyOrder(120)]
		[DisplayName("Label PEQ Curves")]
		[Description("Should the parametric curves be labeled?")]
        public bool PeqLabelCurves
		{
			get
			{
				return _peqLabelCurves;
			}
			set
			{
				_peqLabelCurves = value;
				InvalidateEx();
			}
		}

		protected bool _bpLabelCurves = true;
		[Category("\t\t\t\t\tCurves")]
		[PropertyOrder(130)]
		[DisplayName("Label Bandpass Curves")]
		[Description("Should the parametric curves be labeled?")]
        public bool BpLabelCurves
		{
			get
			{
				return _bpLabelCurves;
			}
			set
			{
				_bpLabelCurves = value;
				InvalidateEx();
			}
		}


		protected Font _curveFont; // The font to use for labelling the filter curves.
		/// <summary>
		/// The font to use for labelling the filter curves.
		/// </summary>
		[Category("\t\t\t\t\tCurves")]
		[PropertyOrder(140)]
		[DisplayName("Label Font")]
		[Description("Font for the curve labels.")]
		[DefaultValue(typeof(Font), "Arial, 6pt")]
		[Editor(typeof(System.Drawing.Design.FontEditor), typeof(UITypeEditor))]
        public Font CurveFont
		{
			get
			{
				return _curveFont;
			}
			set
			{
				_curveFont = value;
				InvalidateEx();
			}
		}
		#endregion


		#region Nubs
		protected float _nubDiameter = 12.0f; // The diameter for the graph nubs, which are used to modify filter curves.
		/// <summary>
		/// The diameter for the graph nubs, which are used to modify filter curves.
		/// </summary>
		[Category("\t\t\t\tNubbins")]
		[PropertyOrder(150)]
		[DisplayName("Diameter")]
		[Description("Drawing diameter for control point nubs.")]
		[DefaultValue(8)]
        public float NubDiameter
		{
			get
			{
				return _nubDiameter;
			}
			set
			{
				if (value > 1.0f)
				{
					_nubDiameter = value;
					InvalidateEx();
				}
			}
		}


		protected float _nubDiameterEx = 16.0f; // The diameter for the graph nubs, which are used to modify filter curves.
		/// <summary>
		/// The diameter for the graph nubs, which are used to modify filter curves.
		/// </summary>
		[Category("\t\t\t\tNubbins")]
		[PropertyOrder(151)]
		[DisplayName("Diameter Extended")]
		[Description("Interaction diameter for control point nubs.")]
		[DefaultValue(8)]
        public float NubDiameterEx
		{
			get
			{ 
				return _nubDiameterEx; 
			}
			set
			{
				if (value > 1.0f)
				{
					_nubDiameterEx = value;
					InvalidateEx();
				}
			}
		}


		protected NubDrawWhen _nubDrawPeqWhen = NubDrawWhen.ACTIVE;
		[Category("\t\t\t\tNubbins")]
		[PropertyOrder(152)]
		[DisplayName("PEQ Nub Draw When")]
		[Description("When should the nubs be drawn?")]
        public NubDrawWhen NubDrawPeqWhen
		{
			get
			{
				return _nubDrawPeqWhen;
			}
			set
			{
				_nubDrawPeqWhen = value;
				InvalidateEx();
			}
		}

		protected NubDrawWhich _nubDrawPeqWhich = NubDrawWhich.ALL;
		[Category("\t\t\t\tNubbins")]
		[PropertyOrder(153)]
		[DisplayName("PEQ Nub Draw Which")]
		[Description("Which nubs should be drawn?")]
        public NubDrawWhich NubDrawPeqWhich
		{
			get
			{
				return _nubDrawPeqWhich;
			}
			set
			{
				_nubDrawPeqWhich = value;
				InvalidateEx();
			}
		}


		protected NubDrawStyle _nubDrawStylePeqPrimary;
		[Category("\t\t\t\tNubbins")]
		[PropertyOrder(154)]
		[DisplayName("PEQ Primary Nub Style")]
		[Description("The style of the parametric primary nubs.")]
        public NubDrawStyle NubDrawStylePeqPrimary
		{
			get
			{
				return _nubDrawStylePeqPrimary;
			}
			set
			{
				_nubDrawStylePeqPrimary = value;
				InvalidateEx();
			}
		}
		
		
		protected NubDrawStyle _nubDrawStylePeqSecondary = NubDrawStyle.SQUARE;
		[Category("\t\t\t\tNubbins")]
		[PropertyOrder(154)]
		[DisplayName("PEQ Secondary Nub Style")]
		[Description("The style of the parametric secondary nubs.")]
        public NubDrawStyle NubDrawStylePeqSecondary
		{
			get
			{
				return _nubDrawStylePeqSecondary;
			}
			set
			{
				_nubDrawStylePeqSecondary = value;
				InvalidateEx();
			}
		}


		protected NubDrawWhen _nubDrawBpWhen = NubDrawWhen.ACTIVE;
		[Category("\t\t\t\tNubbins")]
		[PropertyOrder(152)]
		[DisplayName("Bandpass Nub Draw When")]
		[Description("When should the nubs be drawn?")]
        public NubDrawWhen NubDrawBpWhen
		{
			get
			{
				return _nubDrawBpWhen;
			}
			set
			{
				_nubDrawBpWhen = value;
				InvalidateEx();
			}
		}


		protected NubDrawWhich _nubDrawBpWhich = NubDrawWhich.ALL;
		[Category("\t\t\t\tNubbins")]
		[PropertyOrder(153)]
		[DisplayName("Bandpass Nub Draw Which")]
		[Description("Which nubs should be drawn?")]
        public NubDrawWhich NubDrawBpWhich
		{
			get
			{
				return _nubDrawBpWhich;
			}
			set
			{
				_nubDrawBpWhich = value;
				InvalidateEx();
			}
		}


		protected NubDrawStyle _nubDrawStyleBpPrimary = NubDrawStyle.POINTER;
		[Category("\t\t\t\tNubbins")]
		[PropertyOrder(155)]
		[DisplayName("Bandpass Primary Nub Style")]
		[Description("The style of the bandpass primary nubs.")]
        public NubDrawStyle NubDrawStyleBpPrimary
		{
			get
			{
				return _nubDrawStyleBpPrimary;
			}
			set
			{
				_nubDrawStyleBpPrimary = value;
				InvalidateEx();
			}
		}

		protected NubDrawStyle _nubDrawStyleBpSecondary = NubDrawStyle.POINTER;
		[Category("\t\t\t\tNubbins")]
		[PropertyOrder(156)]
		[DisplayName("Bandpass Secondary Nub Style")]
		[Description("The style of the bandpass secondary nubs.")]
        public NubDrawStyle NubDrawStyleBpSecondary
		{
			get
			{
				return _nubDrawStyleBpSecondary;
			}
			set
			{	
				_nubDrawStyleBpSecondary = value;
				InvalidateEx();
			}
		}
		
		
		protected NubDrawWhen _nubDrawDeWhen = NubDrawWhen.ACTIVE;
		[Category("\t\t\t\tNubbins")]
		[PropertyOrder(152)]
		[DisplayName("DeEsser Nub Draw When")]
		[Description("When should the nubs be drawn?")]
        public NubDrawWhen NubDrawDeWhen
		{
			get
			{
				return _nubDrawDeWhen;
			}
			set
			{
				_nubDrawDeWhen = value;
				InvalidateEx();
			}
		}

		protected NubDrawStyle _nubDrawStyleDePrimary;
		[Category("\t\t\t\tNubbins")]
		[PropertyOrder(156)]
		[DisplayName("DeEsser Primary Nub Style")]
		[Description("The style of the bandpass primary nubs.")]
        public NubDrawStyle NubDrawStyleDePrimary
		{
			get
			{
				return _nubDrawStyleDePrimary;
			}
			set
			{
				_nubDrawStyleDePrimary = value;
				InvalidateEx();
			}
		}
		
		
		[Category("\t\t\t\tHorTickEachDb")]
		[PropertyOrder(156)]
		[DisplayName("Vertical Axis Tick Spacing in dB")]
		[Description("The style of the bandpass primary nubs.")]
		public double HorizTickEachDb
		{
			get
			{
				return _horizTickEachDb;
			}
			set
			{
				_horizTickEachDb = value;
				InvalidateEx();
			}
		}
		
		
		[Category("\t\t\t\tHorGridEachDb")]
		[PropertyOrder(156)]
		[DisplayName("Vertical Axis Grid Spacing in dB")]
		[Description("The style of the bandpass primary nubs.")]
		public double HorizGridEachDb
		{
			get
			{
				return _horizGridEachDb;
			}
			set
			{
				_horizGridEachDb = value;
				InvalidateEx();
			}
		}
		#endregion
		
		
		protected double _minFreq = 19.7; // The minimum frequency for the graph.  Not below the hardware limits.
		[DefaultValue(19.7)]
        public double MinFreq
		{
			get { return _minFreq; }
			set 
			{ 
				// We need to make sure we can deal with the change.
				if ((value < _maxFreq) && (value >= 20.0))
				{
					_minFreq = value;
					_backgroundStale = true;
					SetCurvesStale();
                    PropagateBlockSize();
                }
			}
        }


        protected double _maxFreq = 20200.0; // The maximum frequency for the graph.  Not above the hardware limits.
		[DefaultValue(20200.0)]
        public double MaxFreq
		{
			get { return _maxFreq; }
			set 
			{ 
				// We need to make sure we can deal with the change.
				if ((value > _minFreq) && (value <= 20200.0))
				{
					_maxFreq = value;
					_backgroundStale = true;
					SetCurvesStale();
                    PropagateBlockSize();
                }
			}
        }


        protected double _minGain = -21.0; // The minimum gain for the graph.  Not below the hardware limits.
		[DefaultValue(-21.0)]
        public double MinGain
		{
			get { return _minGain; }
			set 
			{ 
				// We need to make sure we can deal with the change.
				if (value < _maxGain)
				{
					_minGain = value;
					_backgroundStale = true;
					SetCurvesStale();
				}
			}
        }


        protected double _maxGain = 21.0; // The maximum gain for the graph.  Not above the hardware limits.
		[DefaultValue(21.0)]
        public double MaxGain
		{
			get { return _maxGain; }
			set 
			{ 
				// We need to make sure we can deal with the change.
				if (value > _minGain)
				{
					_maxGain = value;
					_backgroundStale = true;
					SetCurvesStale();
				}
			}
		}
        #endregion


        #region Control Blocks
        #region Control Block drawn data members
        private EQBlock[] _blocks; // The objects representing the control blocks.


        private bool _showBlocks = true;    // Should the control blocks be shown?
		/// <summary>
		/// Should the perna like control blocks be shown?
		/// </summary>
		[Category("\t\t\t\tControl Blocks")]
		[PropertyOrder(100)]
		[DisplayName("Show Control Blocks")]
		[Description("Enable the display of the filter control blocks.")]
        public bool ShowBlocks
		{
			get
			{
				return _showBlocks;
			}
			set
			{
                _showBlocks = value;
                _backgroundStale = true;
                PropagateMargins();
                SetCurvesStale();
                InvalidateEx();
            }
		}


		private int _blockHeight = 40;		// The height of the control blocks.
		/// <summary>
		/// Block size is applied and positions worked out again whenever the frequency range, size
		/// or block dimensions change. Nothing happens until blocks exist.
		/// </summary>
		protected void PropagateBlockSize()
		{
			// make sure that it's ok to do this.
			if (_blocks != null)
			{
				Size blockSize = new Size(_blockWidth, _blockHeight);

				foreach(EQBlock block in _blocks)
				{
					block.Size = blockSize;
                    block.CalculateLocation();
                }

				InvalidateEx();
			}
		}
		/// <summary>
		/// Width for perna control blocks.
		/// </summary>
		[Category("\t\t\t\tControl Blocks")]
		[PropertyOrder(110)]
		[DisplayName("Block Width")]
		[Description("The width of the filter control blocks.")]
        public int BlockWidth
		{
			get 
			{
				return _blockWidth; 
			}
			set 
			{
				// set some reasonable limits
				if (value > 10 && value < 100)
				{ 
					_blockWidth = value;
					PropagateBlockSize();
				}
			}
		}


		private int _blockWidth = 40;		// The width of the control blocks.
		/// <summary>
		/// Height for perna control blocks.
		/// </summary>
		[Category("\t\t\t\tControl Blocks")]
		[PropertyOrder(120)]
		[DisplayName("Block Height")]
		[Description("The height of the filter control blocks.")]
        public int BlockHeight
		{
			get 
			{
				return _blockHeight; 
			}
			set 
			{
				// set some reasonable limits
				if (value > 10 && value < 100)
				{ 
					_blockHeight = value;
					_backgroundStale = true;
					SetCurvesStale();
					PropagateBlockSize();
					InvalidateEx();
				}
			}
		}


		private Font _blockFont;			// The font to use for labelling the programmable blocks.
		/// <summary>
		/// The font to use for labelling the programmable blocks.
		/// </summary>
		[Category("\t\t\t\tControl Blocks")]
		[PropertyOrder(130)]
		[DisplayName("Block Font")]
		[Description("Font for control block labels.")]
		[DefaultValue(typeof(Font), "Arial, 6pt")]
		[Editor(typeof(System.Drawing.Design.FontEditor), typeof(UITypeEditor))]
        public Font BlockFont
		{
			get
			{
				return _blockFont;
			}
			set
			{
				_blockFont = value;
				InvalidateEx();
			}
		}
        #endregion


        [DefaultValue(typeof(Size), "570,260")]
        public override Size ControlSize
        {
            get
            {
                return base.ControlSize;
            }
            set
            {
                base.ControlSize = value;
            }
        }



        #endregion Control Blocks


        #region Sum Curve
        protected bool _showSumCurves = true; // Show summation curves for every channel.

        protected Color _sumCurveColor = Color.LightGray; // The color of the sum curve.
		[Category("\t\t\t\tSum Curve")]
		[PropertyOrder(110)]
		[DisplayName("Sum Curve Color")]
		[Description("Color for the channel sum curve.")]
		[DefaultValue(typeof(Color), "White")]
        public Color SumCurveColor
        {
            get
            {
                return _sumCurveColor;
            }
            set
            {
                _sumCurveColor = value;

                foreach (EQChannel ch in _channels)
                {
                    ch.SumCurveColor = value;
                }

                InvalidateEx();
            }
        }


        protected float _sumCurveThickness = 1.0f; // The thickness of the sum curve.
		[Category("\t\t\t\tSum Curve")]
		[PropertyOrder(120)]
		[DisplayName("Sum Curve Thickness")]
		[Description("Thickness for the channel sum curve.")]
		[DefaultValue(1.0f)]
        public float SumCurveThickness
        {
            get
            {
                return _sumCurveThickness;
            }
            set
            {
                if (value >= 0.0f && value <= 10.0f)
                {
                    _sumCurveThickness = value;

                    foreach (EQChannel ch in _channels)
                    {
                        ch.SumCurveThickness = value;
                    }

                    InvalidateEx();
                }
            }
        }
		#endregion


		#region Composite Curve
        protected bool _showCompositeCurve = true;	// Show the composite curve for ALL channels including bypassed ones
        protected bool _compositeCurveStale = true;	// True when the composite curve needs to be recalculated
        protected float _compositeCurveThickness = 2.0f;	// The thickness of the composite curve
        protected Color _compositeCurveColor = Color.White;	// The color of the composite curve


		[Category("\t\t\t\tSum Curve")]
		[PropertyOrder(112)]
		[DisplayName("Composite Curve Color")]
		[Description("Color for the composite curve.")]
		[DefaultValue(typeof(Color), "LightGray")]
        public Color CompositeCurveColor
        {
            get
            {
                return _compositeCurveColor;
            }
            set
            {
                _compositeCurveColor = value;
                _compositeCurveStale = true;
                InvalidateEx();
            }
        }
        #endregion


        #region Graph Attributes
        protected int _numChannels = 0;     // Number of channels in the whole graph.
		/// <summary>
		/// The number filtering channels in the graph.
		/// </summary>
		[Category("\t\t\t\t\t\tGraph")]
		[PropertyOrder(100)]
		[DisplayName("Channel Count")]
		[Description("The number of channels currently in the graph.")]
		public int ChannelCount
		{
			get { return _numChannels; }
            // set must happen in code
        }

		public void SetChannelCount(int count)
		{
			_numChannels = count;
        }


        protected int _numParametricCurvesPerChannel = 0; // Number of PEQ filters per channel.
		protected int _numCrossoverCurvesPerChannel = 0; // Number of crossover filters per channel.
		protected int _numDeEsserCurvesPerChannel = 0; // Number of deEsser filters per channel.
		protected int _numFIRCurvesPerChannel = 0; // Number of FIR filters per channel.


        protected bool _bandpassInSelector = false;
		/// <summary>
		/// True to allow bandpass controls in selector mode.
		/// </summary>
		[Category("\t\t\t\t\t\tGraph")]
		[PropertyOrder(106)]
		[DisplayName("Bandpass in Selector")]
		[Description("Should bandpass curves be in the selector panels?")]
        public bool BandpassInSelector
		{
			get
			{
				return _bandpassInSelector;
			}
			set
			{
				_bandpassInSelector = value;
			}
        }


        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EQBlock SelectedBlock
		{
			get { return _selectedBlock; }
			set 
			{ 
                _selectedBlock = value;
                _selectedCurve = null;
            }
		}


        [Category("\t\t\t\t\t\tGraph")]
		[PropertyOrder(120)]
		[DisplayName("Channels")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public EQChannel[] Channels
        {
            get
            {
                return _channels;
            }
            set
            {
                _channels = value;

                if (_channels != null && _channels.Length != 0)
                {
                    _numChannels = _channels.Length;
                    // Assigning channels always selects the first one and re-applies margins, but
                    // the previous selection's flag is left as it was.
                    _selectedChannel = _channels[0];
                    _selectedChannel.IsSelected = true;
                    PropagateMargins();
                }
                else
                {
                    _numChannels = 0;
                    _selectedChannel = null;
                }
            }
        }

		#region Channel Visibility
		protected ChannelVisibility _channelVisibility;	// When not in DesignMode, this controls which curves are drawn.
		/// <summary>
		/// This is the channel visibility enum, which controls which parametric curves are drawn when not in design mode.
		/// </summary>
		[Category("\t\t\t\t\t\tGraph")]
		[PropertyOrder(102)]
		[DisplayName("Channel Visibility")]
		[Description("How many channels should be visible?")]
        public ChannelVisibility ChannelVisibility
		{
			get { return _channelVisibility; }
			set
			{
				_channelVisibility = value;
				UpdateChannelVisibility();
			}
		}
        #endregion


        public delegate void SelectionChangedEventHandler(object sender, CurveSelectionEventArgs args);
		public void SetSelectedCurve(int bandNumber, int channelNumber, Control sender)
		{
            // Calls that this graph sends back to itself are ignored. Mouse handlers pass null as
            // sender so that they are not skipped.
            if (sender == this)
            {
                return;
            }
            
			bool redoControlBlocks = false;

            // The old curve and channel lose their selected flags before the new ones are chosen,
            // so at most one of each is flagged.
            if (_selectedCurve != null)
            {
                _selectedCurve.IsSelected = false;
            }

            if (_selectedChannel == null)
            {
                redoControlBlocks = true;
            }
            else
            {
                if (_selectedChannel.ChannelNumber != channelNumber)
                {
                    _selectedChannel.IsSelected = false;
                    redoControlBlocks = true;
                }
            }

            _selectedChannel = null;
            _selectedCurve = null;

            if (_channels != null && _channels.Length != 0 && channelNumber < _channels.Length && channelNumber >= 0)
            {
                _selectedChannel = _channels[channelNumber];
                _selectedChannel.IsSelected = true;
                // The check allows bandNumber equal to Length, so the indexer must cope with a
                // band one past the end. A null result leaves no curve selected.
                if (_selectedChannel.Curves != null && _selectedChannel.Curves.Length >= bandNumber)
                {
                    _selectedCurve = _selectedChannel[bandNumber];

                    if (_selectedCurve != null)
                    {
                        _selectedCurve.IsSelected = true;    
                    }
                }
            }

            UpdateChannelVisibility();

			// Blocks are rebuilt only when the channel changes or none exist yet, so dragging
			// within a channel keeps the same block objects.
			if (redoControlBlocks || _blocks == null)
			{
				_selectedBlock = null;
				RedoControlBlocks();
			}

            // Any outside caller clears the block selection, so it is found again below from the
            // selected curve.
            if (sender != null)
            {
                _selectedBlock = null;
            }

            if (_selectedCurve != null && _blocks != null && _selectedBlock == null)
            {
				foreach (EQBlock block in _blocks)
				{
                    // The block found is the first one whose curve is the selected curve and is
                    // drawable.
                    if (block.Curve == _selectedCurve && block.Curve.IsWorthDrawing)
                    {
                        _selectedBlock = block;
                        break;
                    }
				}
			}

			if (OnSelectionChanged != null)
			{
				CurveSelectionEventArgs args = new CurveSelectionEventArgs(this, _selectedCurve);
				OnSelectionChanged(this, args);           
			}

            this.InvalidateEx();
        }


		/// <summary>
		/// Change which channel is selected.
		/// </summary>
		/// <param name="channelNumber">Which channel to select.</param>
        public void SetSelectedChannel(int channelNumber, Control sender)
		{
            if (sender == this)
            {
                return;
            }

            if (_channels != null && _channels.Length != 0 && channelNumber < _channels.Length && channelNumber >= 0)
            {
                EQChannel ch = _channels[channelNumber];
                EQCurve curve = ch.GetFirstCurve();
                if (curve != null)
                {
                    SetSelectedCurve(curve.BandNumber, ch.ChannelNumber, sender);
                }
            }
            else
            {
                _selectedChannel = null;
                _selectedCurve = null;
            }
		}


		/// <summary>
		/// Serializer use only.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int SelectedChannelNumber
		{
			get { return _selectedChannel == null ? 0 : _selectedChannel.ChannelNumber; }
			set { SetSelectedChannel(value, null); }
		}


        /// <summary>
        /// The interval at which the curve is sampled at.  Defaults to 4.  This should be small enough
        /// that the interval doesn't have a problem, but large enough to reduce the number of points to a 
        /// reasonable size.
        /// </summary>
        protected int _sampleRate = 4;
		[Category("\t\t\t\t\t\tGraph")]
		[PropertyOrder(140)]
		[DisplayName("Sample Rate")]
		[Description("The interval at which the curve is sampled in pixels.")]
        public int SampleRate
        {
            get
            {
                return _sampleRate;
            }
            set
            {
                // Only 1 to 5 px sampling is accepted. Other values are ignored, but the graph is
                // still repainted.
                if (value > 0 && value < 6)
                {
                    _sampleRate = value;
                    SetCurvesStale();
                }

                InvalidateEx();
            }
        }


        private Guid _ParentID = Guid.NewGuid();

        [Browsable(false)]
        public bool ParentGraphInDesignMode
        {
            get
            {
                return DesignMode;
            }
        }
		#endregion


		#region Forms Host Interaction
		protected bool _isContainedInFormsHost = false;
		[Browsable(false)]
		public bool IsContainedInFormsHost
		{
			get { return _isContainedInFormsHost; }
			set 
			{
				_isContainedInFormsHost = value;
				if (value == true)
				{
					SetStyle(ControlStyles.UserPaint | 
						ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.DoubleBuffer |
						ControlStyles.OptimizedDoubleBuffer, true);
				}
			}
		}
		#endregion


		#region Drawing/ Painting / Dragging / Interacting

		#region Override details routed to Graph or Graph details

		protected override void OnPaint(PaintEventArgs e)
		{
			Draw(e.Graphics);

            base.OnPaint(e);
        }


        public override void Draw(Graphics dc)
        {
            UndoExTransparentStyle();

            DrawFast(dc);
        }

        /// <summary>
        /// Control the drawing of the EQ Graph.
        /// </summary>
        /// <param name="dc">The system resource for drawing.</param>
        public void DrawFast(Graphics dc)
        {
            #region High Quality Graphics
            dc.SmoothingMode = SmoothingMode.HighQuality;
            dc.CompositingQuality = CompositingQuality.HighQuality;
            dc.CompositingMode = CompositingMode.SourceOver;
            #endregion

            // Highlight mode paints both the clear color and the cached background through the
            // highlight color matrix.
            if (Highlight == true)
            {
                dc.Clear(AdjustColorNA(BackColor, highlightMatrix));
            }
            else
            {
                dc.Clear(BackColor);
            }

            // The background bitmap is rebuilt only when stale or missing, so any property that
            // changes the grid, ticks, margins or colors must set _backgroundStale, or the old
            // image keeps being drawn.
            if (_backgroundImage == null || _backgroundStale == true)
            {
                DrawTicksAndGrid();
            }

            if (Highlight == true)
            {
                dc.DrawImage(_backgroundImage, new Rectangle(new Point(0, 0), _backgroundImage.Size), 0, 0, this.Width, GraphAndMarginHeight,
                    GraphicsUnit.Pixel, highlightAttr);
            }
            else
            {
                dc.DrawImageUnscaled(_backgroundImage, 0, 0, this.Width, GraphAndMarginHeight);
            }



            // If we're in DesignMode, we don't need to draw all of this, and drawing it is bad.
            // But it would be a bad idea to accrete a dependency on DesignMode.
            if (DesignMode == false)
            {
				if (_showBlocks == true && _blocks != null)
				{ 
					CalculateBlockLocations();

					foreach (EQBlock block in _blocks)
					{
						if (block.Curve.IsWorthDrawing)
						{
							block.Draw(dc);
						}
					}
				}

				// Unselected channels are drawn first and the selected channel last in every pass,
				// so its curves, sum curve, nubs and labels sit on top of the others.
				foreach (EQChannel ch in _channels)
				{
					if (!ch.IsSelected && ch.IsVisible)
					{
						ch.Draw(dc);
					}
				}

				if (_selectedChannel != null && _selectedChannel.IsVisible)
				{
					_selectedChannel.Draw(dc);
				}

				if (_showSumCurves == true)
				{
					foreach (EQChannel ch in _channels)
					{
						if (!ch.IsSelected && ch.IsVisible)
						{
							ch.DrawSumCurve(dc);
						}
					}


					if (_selectedChannel != null && _selectedChannel.IsVisible)
					{
						_selectedChannel.DrawSumCurve(dc);
					}
				}

				// Nubs are left out entirely while interaction is disabled, and so nothing on the
				// graph looks draggable.
				if (_interactionDisabled == false)
				{
					foreach (EQChannel ch in _channels)
					{
						if (!ch.IsSelected && ch.IsVisible)
						{
							ch.DrawNubs(dc);
						}
					}

					if (_selectedChannel != null && _selectedChannel.IsVisible)
					{
						_selectedChannel.DrawNubs(dc);
					}
				}
				
				// Labels are drawn in their own pass after all nubs, so no later channel paints a
				// nub over an earlier label.
				foreach (EQChannel ch in _channels)
				{
					if (!ch.IsSelected && ch.IsVisible)
					{
						ch.DrawLabels(dc);
					}
				}

				if (_selectedChannel != null && _selectedChannel.IsVisible)
				{
					_selectedChannel.DrawLabels(dc);
				}
			}
        }
		#endregion


		#region Ticks and Grid - Pre-Drawn Background

		// This function actually draws to the background bitmap,
		// unlike many of the other functions that wrap a similar
		// call to the device context.
		private void DrawTicksAndGrid()
		{
			// Yes, the background is no longer stale.  This call is 
			// only invoked when the background is stale.
			_backgroundStale = false;

			// Will screw up resizing otherwise, but not actually hugely
			// important.  Just to preserve memory.
			if (_backgroundImage == null || _backgroundImage.Height != GraphAndMarginHeight || _backgroundImage.Width != Width)
			{
				// The bitmap is created again only when the size changes. It leaves out the block
				// row at the bottom, since GraphAndMarginHeight already subtracts it.
				_backgroundImage = new Bitmap(Width, GraphAndMarginHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			}

            Graphics dc = Graphics.FromImage(_backgroundImage);
            dc.Clear(BackColor);

			// Different colored margin area ...
			if (MarginColor != Color.Transparent)
			{
				Brush marginBrush = new SolidBrush(MarginColor);

				if (_marginLeft > 0.0)
				{
					dc.FillRectangle(marginBrush, 0, 0, _marginLeft, GraphHeight + _marginTop + _marginBottom);
				}

				if (_marginTop > 0)
				{
					dc.FillRectangle(marginBrush, _marginLeft, 0, GraphWidth, _marginTop);
				}

				if (_marginBottom > 0)
				{
					dc.FillRectangle(marginBrush, _marginLeft, GraphHeight + _marginTop, GraphWidth, _marginBottom);
				}

				if (_marginRight > 0)
				{
					dc.FillRectangle(marginBrush, _marginLeft + GraphWidth, 0, _marginRight, GraphHeight + _marginTop + _marginBottom);
				} 
			}

			// Border...
			if (BorderColor != Color.Transparent)
			{
				Pen bordPen = new Pen(_borderColor);
				dc.DrawLine(bordPen, _marginLeft, _marginTop + GraphHeight, _marginLeft, _marginTop);
				dc.DrawLine(bordPen, _marginLeft, _marginTop, _marginLeft + GraphWidth, _marginTop);
				dc.DrawLine(bordPen, _marginLeft + GraphWidth, _marginTop, _marginLeft + GraphWidth, _marginTop + GraphHeight);
				dc.DrawLine(bordPen, _marginLeft, _marginTop + GraphHeight, _marginLeft + GraphWidth, _marginTop + GraphHeight); 
			}

			Pen gridPen = new Pen(_gridColor);

			// Colors...
			Pen tickPen = new Pen(_tickColor);
			Brush tickBrush = new SolidBrush(_tickColor);
			Pen centerLinePen = new Pen(_centerlineColor);

            // Draw the grid lines
            double freq = 0.0;

			if (_showGrid == true)
			{
				while (freq <= _maxFreq)
				{
					if (freq >= _minFreq)
					{
						int x = _marginLeft + (int)System.Math.Round(ConvertFreqToX(freq));
						dc.DrawLine(gridPen, x, _marginTop, x, GraphHeight + _marginTop);
					}

					// The grid step is one tenth of each decade by default: 1 below 10 Hz, 10
					// below 100 Hz, 100 below 1 kHz, and so on. With 10 per decade, lines fall at
					// 20, 30 … 100, 200 Hz. At or above 100000 Hz freq no longer grows, so
					// _maxFreq must stay below that, which the MaxFreq setter enforces (at most
					// 20200).
					if (freq < 10)
					{
						freq += 10 / _vertGridsPerPow;
					}
					else if (freq < 100)
					{
						freq += 100 / _vertGridsPerPow;
					}
					else if (freq < 1000)
					{
						freq += 1000 / _vertGridsPerPow;
					}
					else if (freq < 10000)
					{
						freq += 10000 / _vertGridsPerPow;
					}
					else if (freq < 100000)
					{
						freq += 100000 / _vertGridsPerPow;
					}
				}

				// The gain grid is drawn outward from 0 dB in both directions, so a line always
				// lands on 0 dB and not on _minGain. With -21..21 and a 3 dB step, the lines fall
				// at 0, ±3 … ±21.
				double g = (_minGain < 0.0) ? 0.0 : _minGain;
				while (g <= _maxGain)
				{
					int y = _marginTop + (int)System.Math.Round(ConvertGainToY(g));
					dc.DrawLine(gridPen, _marginLeft, y, GraphWidth + _marginLeft, y);
					g += _horizGridEachDb;
				}


				g = (_maxGain > 0.0) ? 0.0 : _maxGain;
				while (g >= _minGain)
				{
					int y = _marginTop + (int)System.Math.Round(ConvertGainToY(g));
					dc.DrawLine(gridPen, _marginLeft, y, GraphWidth + _marginLeft, y);
					g -= _horizGridEachDb;
				}
			}


            // Draw the tick lines on each axis, and tick labels.
            int tickExtension = ShowTicks ? 3 : 0;

            // The origin lines
            dc.DrawLine(tickPen, _marginLeft, _marginTop - tickExtension, _marginLeft, GraphHeight + _marginTop + tickExtension);
            // This axis line is drawn at the bottom of the background image, which is the top of
            // the block row.
            dc.DrawLine(tickPen, _marginLeft - 3, GraphAndMarginHeight, Width - _marginLeft + 3, GraphAndMarginHeight);


			// Frequency ticks
			double[] ord = ord1;
			// _vertTicksPerPow is truncated to an int. Values outside 1..5 keep ord1, but the
			// modulus below still uses the truncated value, so such a value would index past ord1.
			switch ((int)_vertTicksPerPow)
			{
				case 1:
					ord = ord1;
					break;
				case 2:
					ord = ord2;
					break;
				case 3:
					ord = ord3;
					break;
				case 4:
					ord = ord4;
					break;
				case 5:
					ord = ord5;
					break;
			}

			// Ticks walk ord[i] × 10^n. With ord4 they fall at 1, 2, 4, 7, 10, 20, 40, 70 … Hz,
			// and only those inside the min to max range are drawn and labelled.
			int newOrd = 0;
			double magnitude = 1.0;
			freq = ord[newOrd] * magnitude;
			// rightmostFreq keeps the last tick at or below _maxFreq so DrawBounds can close the
			// graph there when no grid is drawn.
			double rightmostFreq = 0.0;
			while (freq <= _maxFreq)
			{
				rightmostFreq = freq;
				if (freq >= _minFreq)
				{
					float x = _marginLeft + ConvertFreqToX(freq);

					string freqLabel;
					// Frequencies of 1000 and above are labelled in kilo units, for example 2000
					// becomes "2K".
					if (freq >= 1000)
					{
						freqLabel = ((freq / 1000).ToString()) + "K";
					}
					else
					{
						freqLabel = freq.ToString();
					}

					SizeF size = MeasureString(dc, freqLabel, this.Font);

					if (_showTicks)
					{
						dc.DrawLine(tickPen, x, GraphHeight + _marginTop, x, GraphHeight + _marginTop + 2);
					}

					dc.DrawString(freqLabel, this.Font, tickBrush, x - size.Width / 2, GraphHeight + _marginTop + 2);
				}

                // Prepare for the next one.
                newOrd = (newOrd + 1) % (int)_vertTicksPerPow;

                if (newOrd == 0)
                {
                    magnitude *= 10.0;
                }

                freq = ord[newOrd] * magnitude;
            }

			// Draw the bounds if we haven't done so by drawing the grid lines.
			if (_showGrid == false)
			{
				DrawBounds(dc, gridPen, rightmostFreq);
			}

			// Gain ticks
			
			for (double gain = ((_minGain < 0.0) ? 0.0 : _minGain); gain <= _maxGain; gain += HorizTickEachDb)
			{
				int y = _marginTop + (int)System.Math.Round(ConvertGainToY(gain));
				string gainLabel = gain.ToString();
				SizeF size = MeasureString(dc, gainLabel, this.Font);

				if (_showTicks)
				{
					dc.DrawLine(tickPen, _marginLeft, y, _marginLeft - 2, y);
				}

				dc.DrawString(gainLabel, this.Font, tickBrush, _marginLeft - size.Width - 3, y - size.Height / 2 - 2);
			}

			for (double gain = ((_maxGain > 0.0) ? 0.0 : _maxGain); gain >= _minGain; gain -= HorizTickEachDb)
			{
				int y = _marginTop + (int)System.Math.Round(ConvertGainToY(gain));
				string gainLabel = gain.ToString();
				SizeF size = MeasureString(dc, gainLabel, this.Font);

				if (_showTicks)
				{
					dc.DrawLine(tickPen, _marginLeft, y, _marginLeft - 2, y);
				}

				dc.DrawString(gainLabel, this.Font, tickBrush, _marginLeft - size.Width - 3, y - size.Height / 2 - 2);
			}

			// Center line
			int midY = _marginTop + (int)System.Math.Round(ConvertGainToY(0.0));
			dc.DrawLine(centerLinePen, _marginLeft, midY, GraphWidth + _marginLeft, midY);

			// Clean up
			dc.Dispose();
            gridPen.Dispose();
            tickPen.Dispose();
            tickBrush.Dispose();
            centerLinePen.Dispose();
        }


		// Draws the boundaries of the ticks and grid sections any time
		// that we are not drawing the grid lines.
		private void DrawBounds(Graphics g, Pen boundsPen, double rightmostFreq)
		{
			// Top bound
			int topY = _marginTop + (int)System.Math.Round(ConvertGainToY(_minGain));
			g.DrawLine(boundsPen, _marginLeft, topY, GraphWidth + _marginLeft, topY);
			
			// Bottom bound
			int botY = _marginTop + (int)System.Math.Round(ConvertGainToY(_maxGain));
			g.DrawLine(boundsPen, _marginLeft, botY, GraphWidth + _marginLeft, botY);
			
			// Right bound
			if (rightmostFreq >= _minFreq)
			{
				int rightX = _marginLeft + (int)System.Math.Round(ConvertFreqToX(rightmostFreq));
				g.DrawLine(boundsPen, rightX, _marginTop, rightX, GraphHeight + _marginTop);
			}
		}

		#endregion


		#region Perna Drawing

		/// <summary>
		/// Puts the perna control blocks in a row at the bottom of the widget, each
		/// in a position relative to how their curve looks.
		/// </summary>
		private void CalculateBlockLocations()
		{
			// The selected block anchors the layout only while its curve is drawable. Otherwise
			// the first drawable block in _blocks becomes the anchor.
			EQBlock selBlock = (_selectedBlock != null && _selectedBlock.Curve.IsWorthDrawing) ? _selectedBlock : null;

			int total = 0;
			foreach (EQBlock block in _blocks)
			{
				if (block.Curve.IsWorthDrawing)
				{
					block.CalculateLocation();
					total++;

					if (selBlock == null)
					{
						selBlock = block;
					}
				}
			}

			// Here's a nasty little problem - it'd be nice if we could drag the control blocks
			// around, but then we'd have overlaps.  So we need to detect the overlaps, and re-lay
			// out the blocks.  Because the 'normal' compact layout doesn't take them into account,
			// we need to recalculate where they are.

			if (total > 0)
			{
				// reducedBlocks[0] is always the anchor. The other drawable blocks follow, kept in
				// order of distance from the anchor by insertion sort, so the nearest blocks are
				// placed first.
				EQBlock[] reducedBlocks = new EQBlock[total];
				int[] distances = new int[total];
				reducedBlocks[0] = selBlock;
				distances[0] = 0;

				// Load everything into an array that we can sort, except for the block that's always peaked
				int index = 1;
                int i = 0;
				foreach (EQBlock block in _blocks)
				{
					// The index < total guard stops a second block with the anchor's FilterNumber
					// from overrunning the array. Any such block is left out of the layout.
					if (block.Curve.IsWorthDrawing && block.FilterNumber != selBlock.FilterNumber && index < total)
					{
						reducedBlocks[index] = block;
						distances[index] = Math.Abs(selBlock.DrawX - block.DrawX);

						// insertion sort
						for (i = 1; i < index; i++)
						{
							if (distances[index] < distances[i])
							{
								EQBlock tempRB = reducedBlocks[index];
								int tempDist = distances[index];
								for (int j = index; j > i; j--)
								{
									reducedBlocks[j] = reducedBlocks[j-1];
									distances[j] = distances[j-1];
								}

								reducedBlocks[i] = tempRB;
								distances[i] = tempDist;

								break;
							}
						}

						index++;
					}
				}

				int leftBound, rightBound;

				// check to the left
				leftBound = reducedBlocks[0].DrawX;

				// leftIndex and rightIndex mark the free edges of the span packed so far around
				// the anchor. For example, with the anchor at 200 and width 40, a block at 180 is
				// moved to 160 and leftIndex becomes 160.
				int leftIndex = leftBound;
				int rightIndex = leftIndex + BlockWidth;


				for (i = 1; i < total; i++)
				{
					if (reducedBlocks[i].DrawX < leftBound)
					{
						if (reducedBlocks[i].DrawX + BlockWidth > leftIndex)
						{
							reducedBlocks[i].DrawX = leftIndex - BlockWidth;
							leftIndex -= BlockWidth;
						}
						else
						{
							leftIndex = reducedBlocks[i].DrawX;
						}
					}
					else if (reducedBlocks[i].DrawX >= leftBound)
					{
						if (reducedBlocks[i].DrawX < rightIndex)
						{
							reducedBlocks[i].DrawX = rightIndex;
							rightIndex += BlockWidth;
						}
						else
						{
							rightIndex = reducedBlocks[i].DrawX + BlockWidth;
						}
					}
				}

				// re-sort the remaining
				EQBlock[] orderedReducedBlocks = new EQBlock[total];

				orderedReducedBlocks[0] = reducedBlocks[0];

				// The placed blocks are re-sorted by DrawX, stable for equal X, so the two sweeps
				// below can treat neighbours in screen order.
				for (index = 1; index < total; index++)
				{
					orderedReducedBlocks[index] = reducedBlocks[index];


                    int j = 0;
					for (; j < index; j++)
					{
						if (orderedReducedBlocks[index].DrawX < orderedReducedBlocks[j].DrawX)
						{
                            EQBlock temp = orderedReducedBlocks[index];
							for (int k = index; k > j; k--)
							{
								orderedReducedBlocks[k] = orderedReducedBlocks[k-1];
							}

							orderedReducedBlocks[j] = temp;

							break;
						}
					}
				}

				// then from left to right, force overlaps to get out of the way.
				leftIndex = 0;
				for (index = 0; index < total; index++)
				{
					EQBlock block = orderedReducedBlocks[index];
                    if (block.DrawX < leftIndex)
                    {
                        block.DrawX = leftIndex;
                    }

					leftIndex = block.DrawX + BlockWidth; 
				}

				// then from right to left, force overlaps to get out of the way

				rightIndex = this.Width - BlockWidth;

				for (index = total - 1; index >= 0; index--)
				{
					EQBlock block = orderedReducedBlocks[index];
					if (block.DrawX > rightIndex)
					{
						block.DrawX = rightIndex;
					}

					rightIndex = block.DrawX - BlockWidth;
				}
			}
		}
		#endregion


		#region Conversion Functions
		/// <summary>
		/// The actual width of the widget available to non-margin drawing.
		/// </summary>
		[Browsable(false)]
		public int GraphWidth
		{
			get
			{
				// Both widths are held at 1 or more, so the conversion functions never divide by
				// zero on a tiny control.
				int width = Width - _marginLeft - _marginRight;

				if (width < 1)
				{
					width = 1;
				}

				return width;
			}
		}


		// This is used for drawing.  If extensions are turned off, we don't want to try to draw there.
		/// <summary>
		/// The actual height of the widget minus the height of the blocks if drawn available to non-margin drawing.
		/// </summary>
		[Browsable(false)]
		public int GraphHeight
		{
			get
			{
				int height = Height - _marginTop - _marginBottom;

				// When blocks are shown, the block row is taken from the plot height below the
				// bottom margin.
				if (_showBlocks)
				{
					height -= _blockHeight;
				}

				if (height < 1)
				{
					height = 1;
				}

                return height;
			}
		}


		/// <summary>
		/// The actual height of the widget available to non-margin drawing.
		/// </summary>
		[Browsable(false)]
		public int GraphAndMarginHeight
		{
			get
			{
				int height = Height;

				if (_showBlocks)
				{
					height -= _blockHeight;
				}

				if (height < 1)
				{
					height = 1;
				}

                return height;
			}
		}


		/// <summary>
		/// Calculates the x coordinate of a frequency, relative to the left edge margin.
		/// </summary>
		/// <param name="freq">Frequency for X-position calculation.</param>
		/// <returns>X-coordinate for frequency.</returns>
		public float ConvertFreqToX(double freq)
		{
			// Out-of-range frequencies map to one pixel outside the plot (-1 or GraphWidth+1)
			// rather than being clamped, so they do not draw on the edge line. NaN counts as below
			// range.
			if (freq < _minFreq || Double.IsNegativeInfinity(freq) || Double.IsNaN(freq))
			{
				return -1;
			}
			else if (freq > _maxFreq || Double.IsPositiveInfinity(freq))
			{
				return GraphWidth + 1;
			}
			else
			{
				// The X axis is logarithmic. With 20–20000 Hz across 600 px, 200 Hz falls at
				// 600·(2.301−1.301)/3 = 200 px.
				return (float)(GraphWidth * (System.Math.Log10(freq) - System.Math.Log10(_minFreq)) / (System.Math.Log10(_maxFreq) - System.Math.Log10(_minFreq)));
			}
		}

		
		/// <summary>
		/// Calculates the y coordinate of a gain, relative to the top edge margin.
		/// </summary>
		/// <param name="gain">Gain for Y-position calculation.</param>
		/// <returns>Y-coordinate for gain.</returns>
		public float ConvertGainToY(double gain)
		{
			if (gain < _minGain || Double.IsNegativeInfinity(gain) || Double.IsNaN(gain))
			{
				return  GraphHeight;
			}
			else if (gain > _maxGain || Double.IsPositiveInfinity(gain))
			{
				return -1;
			}
			else
			{
				// Y grows downward, so _maxGain maps to 0 and _minGain to GraphHeight. With
				// -21..21 and 300 px, +6 dB gives 300 − 300·27/42 ≈ 107.
				return (float)(GraphHeight - GraphHeight * (gain - _minGain) / (_maxGain - _minGain));
			}
		}


		/// <summary>
		/// Calculates the frequency from an x coordinate, relative to the left edge margin.
		/// </summary>
		/// <param name="x"></param>
		public double ConvertXToFreq(float x)
		{
			// This is the inverse of ConvertFreqToX, clamped to the properties, so drags outside
			// the plot snap to the band limits.
			double freq = System.Math.Pow(10.0, ((double)x) / GraphWidth * ((System.Math.Log10(_maxFreq) - System.Math.Log10(_minFreq))) + System.Math.Log10(_minFreq));

			if (freq > MaxFreq)
			{
				return MaxFreq;
			}
			else if (freq < MinFreq)
			{
				return MinFreq;
			}
			return freq;
		}


		/// <summary>
		/// Calculates the gain from a y coordinate, relative to the top edge margin.
		/// </summary>
		/// <param name="y"></param>
		public double ConvertYToGain(float y)
		{
			// This is the inverse of ConvertGainToY, clamped to MinGain..MaxGain.
			double gain = _maxGain - (_maxGain - _minGain) * (((double)y) / GraphHeight);

			if (gain > MaxGain)
			{
				return MaxGain;
			}
			else if (gain < MinGain)
			{
				return MinGain;
			}
			return gain;
		}
		#endregion


		#region Derpy Event Overrides

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);

			_backgroundStale = true;
			_compositeCurveStale = true;

			Size childSize = ChildCurveSize;

			foreach (EQChannel ch in _channels)
			{
				ch.ResetChildCurveSize(childSize);
			}

			PropagateBlockSize();
			InvalidateEx();
		}
		#endregion


		#region Mouse Interactions
		[Browsable(false)]
		public Size ChildCurveSize
		{
			get
			{
				// Unlike GraphHeight, this size does not take off the block row and is not
				// clamped, so it can be zero or negative.
				return new Size(Width - _marginLeft - _marginRight, Height - _marginTop - _marginBottom);
			}
		}


        protected override void OnMouseDown(MouseEventArgs e)
        {
			// Only an unmodified left click selects or starts a drag.
			if (e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Control) == 0)
			{
				// When we get a mouseDown event, we're looking for a nub, a curve, or a perna to pop to the top and maybe drag.
				// Since we don't know what we need to do, right off the bat, we need to make sure that we are able to do something
				// good!

				// If any of these things are sized wrong (curves, channels, perna), don't even try.
                if (IsAValidChannel())
                {
                    int x = e.X - _marginLeft;
                    int y = e.Y - _marginTop;

                    _selectedBlock = null;
                    EQCurve clickedCurve = null;
                    _dragMode = GraphDragType.NONE;

                    // Check curves first.  Any nubs on the current channel are on top.
                    foreach (EQCurve curve in _selectedChannel.Curves)
                    {
                        if (curve.PointOnNubs(x, y, true))
                        {
                            clickedCurve = curve;

                            // We only have one nub to play with on a bandpass.
                            if (!(curve.IsFilterUsed) && (curve as ParametricEQCurve) != null)
                            {
                                (clickedCurve as ParametricEQCurve).SetCurrentNub(ParametricEQCurve.SelectedNub.CENTER_NUB);
                                (clickedCurve as ParametricEQCurve).Active = true; // Click the nub, activate the curve.
                            }

                            // In the designer, or while interaction is disabled, a hit still
                            // selects but never starts a drag.
                            if (DesignMode || _interactionDisabled)
                            {
                                break;
                            }
                            else
                            {
                                _dragMode = GraphDragType.CURVE;
                                break;
                            }
                        }
                    }

                    // Then channels.
                    if (clickedCurve == null)
                    {
                        foreach (EQCurve curve in _selectedChannel.Curves)
                        {
                            if (curve.PointOnCurve(x, y) && curve.IsVisible)
                            {
                                clickedCurve = curve;

                                if (DesignMode || _interactionDisabled)
                                {
                                    break;
                                }
                                else
                                {
                                    _dragMode = GraphDragType.NONE;
                                    break;
                                }
                            }
                        }
                    }

                    // Then perna.
                    if (clickedCurve == null && _blocks != null)
                    {
                        foreach (EQBlock block in _blocks)
                        {
                            if (block.Curve.IsWorthDrawing && block.PointOnBlock(e.X, e.Y, true))
                            {
                                clickedCurve = block.Curve;

                                if (!(DesignMode || _interactionDisabled))
                                {
                                    _dragMode = GraphDragType.BLOCK;
                                }

                                _selectedBlock = block;
                                break;
                            }
                        }
                    }

                    if (clickedCurve != null)
                    {
                        // sender is null so SetSelectedCurve does not treat this as a
                        // self-originated call, and clears _selectedBlock. This is why a block hit
                        // is restored below.
                        SetSelectedCurve(clickedCurve.BandNumber, clickedCurve.ChannelNumber, null);
                    }

                    // Should we be able to pick a new channel?  Currently yes.
                    if (clickedCurve == null)
                    {
                        // break leaves only the inner loop, so a later channel hit at the same
                        // point can override an earlier one.
                        foreach (EQChannel ch in Channels)
                        {
                            foreach (EQCurve curve in ch.Curves)
                            {
                                if (curve.PointOnCurve(x, y) && ch.IsVisible)
                                {
                                    SetSelectedChannel(ch.ChannelNumber, null);
                                    // SetSelectedChannel picks the channel's first curve, not the
                                    // one under the cursor.
                                    break;
                                }
                            }
                        }
                    }
                }
			}

			SetTheCursor(e);

            base.OnMouseDown (e);
        }


        // This function tells us if we're working with a valid channel
        // and all the curves for that channel are valid too.
		private bool IsAValidChannel()
		{
			// The last two checks index Channels by the selected channel's number, so channel
			// numbers must match their array positions.
			return _selectedChannel != null &&
				Channels.Length != 0 &&
				_selectedChannel.Curves != null &&
				_selectedChannel.Curves.Length != 0 &&
				SelectedChannelNumber < Channels.Length &&
				Channels[SelectedChannelNumber].Curves.Length != 0;
		}


        public bool CanIHitAChildControl(Point pnt)
        {
            if (_selectedChannel != null && _selectedChannel.Curves != null && _selectedChannel.Curves.Length != 0)
            {
                int x = pnt.X - _marginLeft;
                int y = pnt.Y - _marginTop;

                foreach (EQCurve curve in _selectedChannel.Curves)
                {
                    if (curve.PointOnCurve(x, y))
                    {
                        return true;
                    }
                    
                }

                if (_blocks != null)
                {
                    foreach (EQBlock block in _blocks)
                    {
                        if (block.Curve.IsWorthDrawing && block.PointOnBlock(pnt.X, pnt.Y, false))
                        {
                            return true;
                        }
                    }
                }
			}

            return false;
        }


        protected override void OnMouseMove(MouseEventArgs e)
        {
			if (_selectedCurve != null)
			{
				int x = e.X - _marginLeft;
				int y = e.Y - _marginTop;
				if (_dragMode == GraphDragType.CURVE)
				{
					_selectedCurve.Drag(x, y);
					InvalidateEx();
				}
				else if (_dragMode == GraphDragType.BLOCK && _selectedBlock != null)
				{
					_selectedBlock.Drag(e.X, e.Y);
					InvalidateEx();
				}

				// Selection is re-applied on every move while a curve is selected. That raises
				// OnSelectionChanged even when nothing is being dragged.
				SetSelectedCurve(_selectedCurve.BandNumber, _selectedCurve.ChannelNumber, null);
			}

			SetTheCursor(e);
            base.OnMouseMove (e);
        }


		protected void SetTheCursor(MouseEventArgs e)
		{
			// _selectedChannel is read without a null check. This relies on a selected curve
			// always having a selected channel.
			if (_selectedCurve == null ||
				_selectedChannel.Curves == null || _selectedChannel.Curves.Length == 0 ||
				DesignMode || _interactionDisabled)
			{
				return;
			}

			int x = e.X - _marginLeft;
			int y = e.Y - _marginTop;
			bool gainPassOver = false;

			foreach (EQCurve curve in _selectedChannel.Curves)
			{
				if (curve.PointOnNubs(x, y, false))
				{
					if (curve is ParametricEQCurve)
					{
						switch (((ParametricEQCurve)curve).OverNub)
						{
							case ParametricEQCurve.SelectedNub.NONE:
								Cursor.Current = Cursors.Default;
								return;
							case ParametricEQCurve.SelectedNub.LEFT_Q_NUB:
								Cursor.Current = Cursors.SizeWE;
								return;
							case ParametricEQCurve.SelectedNub.RIGHT_Q_NUB:
								Cursor.Current = Cursors.SizeWE;
								return;
							case ParametricEQCurve.SelectedNub.CENTER_NUB:
								Cursor.Current = Cursors.SizeAll;
								return;
						}
					}
					return;
				}
				else if (!curve.IsWorthDrawing)
				{
					gainPassOver = true;
				}
			}

			if (_blocks != null)
			{
				foreach (EQBlock block in _blocks)
				{
					if (block.Curve.IsWorthDrawing && block.PointOnBlock(e.X, e.Y, false))
					{
						Cursor.Current = Cursors.SizeWE;
						return;
					}
				}
			}

			// Gain pass-over - only people who show bandpass fit here.  Others dealt with above.
			if (gainPassOver)
			{
				int midY = (int)(ConvertGainToY(0.0) + 0.5f);

				if (y > midY - NubDiameterEx && y < midY + NubDiameterEx)
				{
					Cursor.Current = Cursors.SizeAll;
				}
			}
		}


        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_selectedCurve != null)
            {
                int x = e.X - _marginLeft;
                int y = e.Y - _marginTop;
                // The final Drag on release applies the last pointer position, and _dragMode is
                // reset first so a later move does not keep dragging.
                if (_dragMode == GraphDragType.CURVE) // moving a filter curve
                {
                    _dragMode = GraphDragType.NONE;

                    _selectedCurve.Drag(x, y);
                    InvalidateEx();
                }
                else if (_dragMode == GraphDragType.BLOCK && _selectedBlock != null) // moving perna Block
				{
					_dragMode = GraphDragType.NONE;
                    _selectedBlock.Drag(e.X, e.Y);
					InvalidateEx();
				}

                SetSelectedCurve(_selectedCurve.BandNumber, _selectedCurve.ChannelNumber, null);
            }
            base.OnMouseUp(e);
		}


		private void ToggleActive(object sender, System.EventArgs e)
		{
			if (_selectedCurve != null)
			{
				_selectedCurve.Active = !_selectedCurve.Active;
			}
		}


		private void ResetCurve(object sender, System.EventArgs e)
		{
			if (_selectedCurve != null)
			{
				_selectedCurve.ResetCurve();
			}
		}
		#endregion


		#region Initialization, Setup, Teardown

		#region Sorry, This is 'Summation' Specific

		private void UpdateChannelVisibility()
		{
			foreach (EQChannel ch in _channels)
			{
				// With any setting other than ALL_VISIBLE, only the selected channel is visible.
				// This runs again on every selection change.
				ch.IsVisible = _channelVisibility == ChannelVisibility.ALL_VISIBLE || ch == _selectedChannel;
			}
		}


		private List<EQChannel> GetCopyGraphChannels()
		{
			List<EQChannel> channelList = new List<EQChannel>();

			foreach (EQChannel channel in Channels)
			{
				channelList.Add(new EQChannel(channel));
			}

			return channelList;
		}
		#endregion

		internal void RedoControlBlocks()
		{
			if (_selectedChannel == null || _selectedChannel.Curves == null || _selectedChannel.Curves.Length == 0)
			{
				_blocks = new EQBlock[0];
			}
			else
			{
				this.SuspendLayout();

                // Figure out if we have the right number of blocks.  This should
                // always be the case if we're setting them up.
                int numBlocks = 0;
				foreach (EQCurve curve in _selectedChannel.Curves)
				{
					numBlocks++;
				}

				EQBlock[] blockArray = new EQBlock[numBlocks];

				Size blockSize = new Size(_blockWidth, _blockHeight);

                // pegIndex moves to the next curve for every block, whatever the curve's type.
                int pegIndex = 0;
				int j = 0;

				for (int i = 0; i < numBlocks; i++)
				{
					EQBlock block = new EQBlock();
					block.Size = blockSize;
					block.ParentGraph = this;

					EQCurve curve = _selectedChannel.Curves[pegIndex];

					block.Curve = curve;

                    if (curve is ParametricEQCurve)
                    {
                        block.BlockType = BlockType.PEQ_CURVE;
                    }
                    pegIndex++;

					// Blocks are created hidden and disabled. The graph paints them itself in
					// DrawFast and does not host them as child controls.
					block.Enabled = false;
					block.Visible = false;

					blockArray[j++] = block;
				}

				// The old blocks are disposed only after the new array is built. A failure is
				// shown to the user rather than thrown, and the new blocks still replace the old
				// ones.
				if (_blocks != null)
				{
					try
					{
						foreach (EQBlock block in _blocks)
						{
							block.Dispose();
						}
					}
					catch (Exception e)
					{
						LACUtilities.BaseMessageBox.Show(e.ToString());
					}
				}

				_blocks = blockArray;
                this.ResumeLayout(false);
                InvalidateEx();
			}
		}


		public void ResetSelect()
		{
			_selectedBlock = null;
			_selectedCurve = null;
		}
		#endregion
		#endregion
	}
}
