using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Imaging;

namespace EQGraphControl
{
	/// <summary>
	/// Base class for the curves drawn on an EQ graph.
	/// </summary>
	public abstract class EQCurve : GraphControl
	{
		// index to curve "not set"
		public const int BogusCurveIndex = -1;

		#region Protected Members

		// parent graph control
		protected EQGraph _parentGraph;

		// parent channel control
		protected EQChannel _parentChannel;

		// curve index
		protected int _curveIndex = BogusCurveIndex;

		// band number
		protected int _bandNumber;

		// channel number
		protected int _channelNumber;

		// curve type
		protected CurveType _curveType;

		// curve active?
		protected bool _active = true;

		// is visible (even if not active)?
		protected bool _isVisible = true;

		// curve selected?
		protected bool _isSelected;

		// the stored curve points
		protected PointF[] _points;

		// curve color
		protected Color _color;

		// label for the curve
		protected string _curveLabel;

		// label for the block
		protected string _blockLabel = string.Empty;
	        /// <summary>
	        /// Not passed to InvalidateHelper when changed, so this flag has no effect until the
	        /// next repaint.
	        /// </summary>
	        private bool _drawBlockLabel = true;
		// dark color matrixes

		// selected and active
		protected static System.Drawing.Imaging.ColorMatrix _SelectedActiveMatrix;

		// unselected and active
		protected static System.Drawing.Imaging.ColorMatrix _UnselectedActiveMatrix;

		// selected and inactive
		protected static System.Drawing.Imaging.ColorMatrix _SelectedInactiveMatrix;

		// unselected and inactive
		protected static System.Drawing.Imaging.ColorMatrix _UnselectedInactiveMatrix;
		#endregion

		/// <summary>
		/// abstract constructor
		/// </summary>
		protected EQCurve()
		{
			// Transparent background and no focus, so the control never covers the graph or takes
			// keyboard input.
			this.SetStyle( ControlStyles.ResizeRedraw |
				ControlStyles.SupportsTransparentBackColor, true );
			this.SetStyle( ControlStyles.Selectable, false );
			this.BackColor = Color.Transparent;
		}

		/// <summary>
		/// constructor for the static members
		/// </summary>
		static EQCurve()
		{
			// precalculate the color matrices
			float fSat = 1.0f, fC = 1.0f;
			// Shading steps down with state: selected and active stays full colour and opacity,
			// while unselected and inactive keeps 0.1 saturation at 0.5 alpha. The matrices are
			// built once and shared by every curve.
			MakeColorMatrix( fSat, fC, ref _SelectedActiveMatrix );

			fSat = 0.6f;
			fC = 0.75f;
			MakeColorMatrix( fSat, fC, ref _UnselectedActiveMatrix );

			fSat = 0.3f;
			fC = 0.5f;
			MakeColorMatrix( fSat, fC, ref _SelectedInactiveMatrix );

			fSat = 0.1f;
			fC = 0.5f;
			MakeColorMatrix( fSat, fC, ref _UnselectedInactiveMatrix );
		}

		#region System Component Members

		// release references
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Drops the parent and point references so that a disposed curve keeps nothing
				// alive.
				_parentGraph = null;
				_parentChannel = null;

				// free the curve points
				_points = null;
			}

			base.Dispose( disposing );
		}
		#endregion

		#region Helper Function
		// helper function to invalidate graph and recalc sum curve
		protected void InvalidateHelper()
		{
			// Changing any drawn property repaints the graph and marks the channel's sum curve for
			// recalculation. Either parent may be null, and is then skipped.
			if ( _parentGraph != null )
			{
				// invalidate graph
				_parentGraph.InvalidateEx();
			}
			if ( _parentChannel != null )
			{
				// set sumcurve flag
				_parentChannel.SumCurveStale = true;
			}
		}
		#endregion

		#region Design-able Properties

		/// <summary>
		/// Redefine this property so it can be set in a designer
		/// and not show up as a control property
		/// </summary>
		[Browsable( false ),
		DefaultValue( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public new bool Stale
		{
			get
			{
				// Always false for a curve.
				return false;
			}
			set
			{
				// Do Nothing
			}
		}

		[Category( "Filter Property" ),
		PropertyOrder( 50 ),
		DisplayName( "Index" ),
		Description( "The index of a curve within a channel." ),
		Browsable( false )
		]
		public int CurveIndex
		{
			get
			{
				return _curveIndex;
			}
			set
			{
				_curveIndex = value;
				InvalidateHelper();
			}
		}

		[Category( "Filter Property" ),
		PropertyOrder( 55 ),
		DisplayName( "Band Number" ),
		Description( "The band number of a curve within a channel." ),
		Browsable( false )
		]
		public virtual int BandNumber
		{
			get
			{
				return _bandNumber;
			}
			set
			{
				_bandNumber = value;
				InvalidateHelper();
			}
		}

		[Category( "Filter Property" ),
		PropertyOrder( 60 ),
		DisplayName( "Channel Number" ),
		Description( "The channel number that this curve belongs to." ),
		Browsable( false )
		]
		public virtual int ChannelNumber
		{
			get
			{
				return _channelNumber;
			}
			set
			{
				_channelNumber = value;
				InvalidateHelper();
			}
		}

		// these will be overridden
		[Browsable( false )]
		public virtual bool InSelector
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		[Browsable( false ),
		DefaultValue( true )
		]
		public bool IsVisible
		{
			get
			{
				return _isVisible;
			}
			set
			{
				_isVisible = value;
				InvalidateHelper();
			}
		}

		[Browsable( false )]
		public CurveType CurveType
		{
			get
			{
				return _curveType;
			}
		}

		[Browsable( false )]
		public bool DrawBlockLabel
		{
			get
			{
				return _drawBlockLabel;
			}
			set
			{
				_drawBlockLabel = value;
			}
		}

		public virtual bool Active
		{
			get
			{
				return _active;
			}
			set
			{
				_active = value;
				InvalidateHelper();
			}
		}

		[Browsable( false )]
		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				_isSelected = value;
				InvalidateHelper();
			}
		}

		[Browsable( false )]
		public Color Color
		{
			get
			{
				return _color;
			}
			set
			{
				_color = value;
			}
		}

		[Category( "Filter Property" ),
		PropertyOrder( 80 ),
		DisplayName( "Label" ),
		Description( "Label for the curve." )
		]
		public string CurveLabel
		{
			get
			{
				return _curveLabel;
			}
			set
			{
				_curveLabel = value;
				InvalidateHelper();
			}
		}

		[Browsable( false )]
		public string BlockLabel
		{
			get
			{
				return _blockLabel;
			}
			set
			{
				_blockLabel = value;
			}
		}

		[Browsable( false )]
		public System.Drawing.Imaging.ColorMatrix ColorMatrix
		{
			get
			{
				// A curve counts as active only when both it and its channel are active. With no
				// channel, only the curve's own flag decides.
				bool bBothActive = _active;
				if ( _parentChannel != null )
				{
					bBothActive = bBothActive && _parentChannel.Active;
				}

				if ( bBothActive )
				{
					if ( _isSelected )
					{
						return _SelectedActiveMatrix;
					}
					else
					{
						return _UnselectedActiveMatrix;
					}
				}
				else
				{
					if ( _isSelected )
					{
						return _SelectedInactiveMatrix;
					}
					else
					{
						return _UnselectedInactiveMatrix;
					}
				}
			}
		}

		[Browsable( false )]
		public System.Drawing.Imaging.ColorMatrix UnselectedColorMatrix
		{
			get
			{
				// Always the unselected-active matrix, whatever the curve's state.
				return _UnselectedActiveMatrix;
			}
		}

		[Browsable( false )]
		public EQGraph ParentGraph
		{
			get
			{
				return _parentGraph;
			}
			set
			{
				_parentGraph = value;
			}
		}

		[Browsable( false )]
		public EQChannel ParentChannel
		{
			get
			{
				return _parentChannel;
			}
			set
			{
				// Matching the channel's size keeps the curve's area the same as its channel's, so
				// mouse positions line up with it.
				_parentChannel = value;
				if ( _parentChannel != null )
				{
					Size = _parentChannel.Size;
				}
			}
		}

		[Browsable( false )]
		public virtual bool IsFilterUsed
		{
			get
			{
				// A curve counts only while IsReadable holds and it is not hidden. Being inactive
				// does not exclude it.
				return IsReadable && _isVisible;
			}
		}

		[Browsable( false )]
		public virtual bool IsWorthDrawing
		{
			get
			{
				return IsReadable && _isVisible;
			}
		}

		[Browsable( false )]
		public bool ParentGraphInDesignMode
		{
			get
			{
				// Without a graph this is false, not the curve's own design mode.
				if ( _parentGraph == null )
				{
					return false;
				}

				return _parentGraph.ParentGraphInDesignMode;
			}
		}
		#endregion

		#region Generic

		protected override void OnSizeChanged( System.EventArgs e )
		{
			InvalidateHelper();
			base.OnSizeChanged( e );
		}

		protected override void OnLocationChanged( System.EventArgs e )
		{
			InvalidateHelper();

			base.OnLocationChanged( e );
		}

		protected override void OnParentChanged( System.EventArgs e )
		{
			base.OnParentChanged( e );

			// always turn off anything while in parent graph
			if ( this.Parent != null && this.Parent is EQGraph )
			{
				_parentGraph = ( EQGraph )this.Parent;

				this.Enabled = false;
				this.Visible = false;
				_parentGraph.InvalidateEx();
			}
			else
			{
				this.Enabled = true;
				this.Visible = true;
			}
		}

		protected override void OnVisibleChanged( System.EventArgs e )
		{
			// This stops the curve from becoming visible or enabled again while it belongs to a
			// graph. base.OnVisibleChanged is not called, so VisibleChanged handlers on this
			// control never run.
			if ( _parentGraph != null )
			{
				if ( Visible )
					Visible = false;

				if ( Enabled )
					Enabled = false;
			}
		}

		protected override void OnPaintBackground( System.Windows.Forms.PaintEventArgs e )
		{
			// we don't want any background painting
		}

		protected override void OnPaint( System.Windows.Forms.PaintEventArgs e )
		{
			// we don't want any painting
		}
		#endregion

		#region Mouse Handling
		// pass the within-curves mouse-down events to the graph control
		protected override void OnMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
			if ( _parentGraph != null )
			{
				// Curve coordinates are shifted by the graph margins so the graph gets a point in
				// its own client space, as if it had been clicked directly.
				MouseEventArgs newMouseArgs = new MouseEventArgs(
					e.Button,
					e.Clicks,
					e.X + _parentGraph.MarginLeft,
					e.Y + _parentGraph.MarginTop,
					e.Delta );

				_parentGraph.OnMouseDownBackdoor( newMouseArgs );
			}
		}

		// pass the within-curves mouse-move events to the graph control
		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			if ( _parentGraph != null )
			{
				MouseEventArgs newMouseArgs = new MouseEventArgs(
					e.Button,
					e.Clicks,
					e.X + _parentGraph.MarginLeft,
					e.Y + _parentGraph.MarginTop,
					e.Delta );

				_parentGraph.OnMouseMoveBackdoor( newMouseArgs );
			}
		}

		// pass the within-curves mouse-up events to the graph control
		protected override void OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			if ( _parentGraph != null )
			{
				MouseEventArgs newMouseArgs = new MouseEventArgs(
					e.Button,
					e.Clicks,
					e.X + _parentGraph.MarginLeft,
					e.Y + _parentGraph.MarginTop,
					e.Delta );

				_parentGraph.OnMouseUpBackdoor( newMouseArgs );
			}
		}
		#endregion

		#region Pure virtual functions -- must be overridden in derived classes
		/// <summary>
		/// Default hit tests report a miss, and Drag does nothing, until a derived class overrides
		/// them.
		/// </summary>
		public virtual bool PointOnNubs( int x, int y, bool latch )
		{
			return false;
		}

		/// <summary>
		/// does a point match this curve
		/// </summary>
		public virtual bool PointOnCurve( int x, int y )
		{
			return false;
		}

		public virtual void Drag( int X, int Y )
		{
		}

		/// <summary>
		/// Return the linear multiple of gain at a given frequency
		/// </summary>
		/// <param name="frequency">
		/// The frequency at which we want to calculate the gain, in Hz
		/// </param>
		/// <returns>
		/// The multiplier relative to unity gain
		/// </returns>
		public abstract double ComputeGain( double frequency );


		/// <summary>
		/// Return the Magnitude & Phase at a requested frequency
		/// </summary>
		/// <param name="frequency">
		/// The frequency at which we want to calculate the mag/phase, in Hz
		/// </param>
		public abstract void ComputeGainPhase( double frequency, out double Mag, out double Phase );

		/// <summary>
		/// Return the decibel gain at a given frequency
		/// </summary>
		/// <param name="frequency">
		/// The frequency at which we want to calculate the gain, in Hz
		/// </param>
		/// <returns>
		/// The absolute decibel gain, in dB
		/// </returns>
		public virtual double ComputeGainDB( double frequency )
		{
			// ComputeGain returns a linear multiple, so 20*log10 gives amplitude dB: 2.0 maps to
			// about +6.02 dB and 0.5 to about -6.02 dB. A gain of 0 gives negative infinity, and a
			// negative gain gives NaN.
			return 20 * System.Math.Log10( ComputeGain( frequency ) );
		}

		/// <summary>
		/// Return the decibel gain & Phase at a given frequency
		/// </summary>
		/// <param name="frequency">
		/// The frequency at which we want to calculate the gain, in Hz
		/// </param>
		/// <param name="GainDB">
		/// The absolute decibel gain, in dB
		/// </param>
		/// <param name="Phase">
		/// The phase at the frequency
		/// </param>
		public virtual void ComputeGainDB_Phase( double frequency, out double GainDB, out double Phase )
		{
			double Mag;
			ComputeGainPhase( frequency, out Mag, out Phase );
			// Same amplitude conversion as ComputeGainDB, applied to the magnitude from
			// ComputeGainPhase. Phase passes through unchanged.
			GainDB = 20 * System.Math.Log10( Mag );
		}



		public virtual int ComputeSampleDelta( int x )
		{
			// Falls back to 1 when no graph is attached.
			if ( _parentGraph == null )
			{
				return 1;
			}
			else
			{
				return _parentGraph.SampleRate;
			}
		}

		/// <summary>
		/// Draw small rectangles at the corners of the curve
		/// </summary>
		/// <param name="graphGr">the (buffer) graph drawing object on which to draw</param>
		public abstract void DrawNubs( Graphics graphGr );

		/// <summary>
		/// Draw important user readable text on the curve
		/// </summary>
		/// <param name="graphGr">the (buffer) graph drawing object on which to draw</param>
		public abstract void DrawLabels( Graphics graphGr );

		/// <summary>
		/// Set this curve to unity gain and hide it
		/// </summary>
		public abstract void ResetCurve();

		/// <summary>
		/// Create the precalculated colormatrix
		/// </summary>
		/// <param name="sat">
		/// the amount of saturation to use in it (1.0f == full, 0.0f = black and white)
		/// </param>
		/// <param name="alpha">
		/// amount of brightness to use in it (1.0f == full, 0.0f = no brightness)
		/// </param>
		/// <param name="matrix">
		/// the out color matrix
		/// </param>
		private static void MakeColorMatrix( float sat, float alpha, ref System.Drawing.Imaging.ColorMatrix matrix )
		{
			// Saturation matrix: each output channel takes (1 - sat) of the luma mix (0.299 R +
			// 0.587 G + 0.114 B) plus sat of its own input. With sat = 1 the RGB block is the
			// identity; with sat = 0.1 red keeps 0.1 + 0.9*0.299 ≈ 0.369 of itself and takes
			// 0.9*0.587 ≈ 0.528 from green.
			float a00 = ( 1 - sat ) * 0.299f + sat;
			float a01 = ( 1 - sat ) * 0.299f;
			float a02 = ( 1 - sat ) * 0.299f;
			float a10 = ( 1 - sat ) * 0.587f;
			float a11 = ( 1 - sat ) * 0.587f + sat;
			float a12 = ( 1 - sat ) * 0.587f;
			float a20 = ( 1 - sat ) * 0.114f;
			float a21 = ( 1 - sat ) * 0.114f;
			float a22 = ( 1 - sat ) * 0.114f + sat;

			// The fourth row scales only alpha, so the second argument fades the curve by
			// transparency rather than darkening it; 0.5 draws at half opacity over the graph.
			matrix = new System.Drawing.Imaging.ColorMatrix(
				new float[][] {
						new float[] {a00, a01, a02, 0.0f, 0.0f},
						new float[] {a10, a11, a12, 0.0f, 0.0f},
						new float[] {a20, a21, a22, 0.0f, 0.0f},
						new float[] {0.0f, 0.0f, 0.0f, alpha, 0.0f},
						new float[] {0.0f, 0.0f, 0.0f, 0.0f, 1.0f}} );
		}

		#endregion
	}
}
