/*
 * Base for graph controls that draw curves inside a margin-inset plot area and let the user grab
 * and drag them with the mouse. Appearance setters and parent or size changes call the virtual
 * DrawTicksAndGrid and then InvalidateEx. Mouse down picks a curve and stores it in _DraggedCurve
 * with _CurveDragMode set; mouse move and mouse up feed it positions shifted into plot coordinates
 * until release clears both fields. Attach and Detach pass on to every curve. The complex-property
 * XML writes margins, ticks, font, colors and the curve list, and reading it back restores them
 * through the property setters.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using TELTANEX.VALRIBEX.Network;
using TELTANEX.VALRIBEX.Controls;
using VALVAVEL.telvero.UberRack.Properties;

namespace VALVAVEL.telvero.UberRack
{
	[Serializable]
	public class telveroGraphBase : TeltaNexSVControl, IDrawFastControl
	{
		#region Init

		/// <summary>
		/// The margins inset the plot area on both sides, so the plot width is Width minus twice
		/// this value.
		/// </summary>
		protected int			_MarginWidth = 15;
		protected int			_MarginHeight = 15;
		
		protected string[]	_VerticalTicks = new string[] { };
		protected string[]	_HorizontalTicks = new string[] { };

		[NonSerialized]
		protected Bitmap _Background;

		protected Font		_TickFont = new Font( "Arial Narrow", 6 );
		protected int _ControlPointDiameter = 8;
		protected Color	_GridColor = Color.FromArgb( 96, 96, 96 );
		protected Color	_TickColor = Color.White;

		protected CurveCollection _Curves = new CurveCollection();

		/// <summary>
		/// Set together with _CurveDragMode on mouse down and cleared together with it on mouse up;
		/// mouse move uses it only while that flag is set.
		/// </summary>
		[NonSerialized]
		protected telveroGraphCurve _DraggedCurve;
		[NonSerialized]
		protected bool _CurveDragMode;

		private System.ComponentModel.Container components;


		[
		Category( "Appearance" ),
		Description( "The color of grid lines." )
		]
		public Color GridColor
		{
			get { return _GridColor; }
			set
			{
				_GridColor = value;
				DrawTicksAndGrid();
				InvalidateEx();
			}
		}

		[
		Category( "Appearance" ),
		Description( "The color of tick labels and the graph edges." )
		]
		public Color TickColor
		{
			get { return _TickColor; }
			set
			{
				_TickColor = value;
				DrawTicksAndGrid();
				InvalidateEx();
			}
		}

		[
		Category( "Appearance" ),
		Description( "The font to use for tick marks." ),
		DefaultValue( typeof( Font ), "Microsoft Sans Serif" ),
		TypeConverter( typeof( TeltaNexFontContverter ) ),
		Editor( typeof( FontEditor ), typeof( UITypeEditor ) )
		]
		public Font TickFont
		{
			get { return _TickFont; }
			set
			{
				_TickFont = value;
				DrawTicksAndGrid();
				InvalidateEx();
			}
		}

		[
		Category( "Appearance" ),
		Description( "The width of the actual graph area." )
		]
		public int GraphWidth
		{
			// Example: Width 200 with the default margin of 15 gives 170.
			get { return Width - 2 * _MarginWidth; }
			set
			{
				// Splits the spare width evenly into both margins. An odd difference truncates, so
				// Width 201 with value 150 gives a margin of 25, and GraphWidth then reads 151.
				_MarginWidth = (Width - value) / 2;
				DrawTicksAndGrid();
				InvalidateEx();
			}
		}

		[
		Category( "Appearance" ),
		Description( "The height of the actual graph area." )
		]
		public int GraphHeight
		{
			get { return Height - 2 * _MarginHeight; }
			set
			{
				// Uses the same halving as GraphWidth, so an odd difference loses one pixel to
				// truncation.
				_MarginHeight = (Height - value) / 2;
				DrawTicksAndGrid();
				InvalidateEx();
			}
		}

		[
		Category( "Appearance" ),
		Description( "The width of the margin area where the vertical tick labels are drawn."  )
		]
		public int MarginWidth
		{
			get{ return _MarginWidth; }
			set
			{
				_MarginWidth = value;
				DrawTicksAndGrid();
				InvalidateEx();
			}
		}

		[
		Category( "Appearance" ),
		Description( "The height of the margin area where the horizontal tick labels are drawn." )
		]
		public int MarginHeight
		{
			get { return _MarginHeight; }
			set
			{
				_MarginHeight = value;
				DrawTicksAndGrid();
				InvalidateEx();
			}
		}

		[
		Category( "Appearance" ),
		Description( "Some evenly spaced vertical tick marks (with values)."  )
		]
		public string[] VerticalTicks
		{
			get { return _VerticalTicks; }
			set
			{
				_VerticalTicks = value;
				DrawTicksAndGrid();
			}
		}

		[
		Category( "Appearance" ),
		Description( "Some evenly spaced horizontal tick marks (with values)."  )
		]
		public string[] HorizontalTicks
		{
			get { return _HorizontalTicks; }
			set
			{
				_HorizontalTicks = value;
				DrawTicksAndGrid();
			}
		}

		[
		Category( "Appearance" ),
		Description( "The diameter of control points."  )
		]
		public int ControlPointDiameter
		{
			get {return _ControlPointDiameter; }
			set
			{
				_ControlPointDiameter = value;
			}
		}

		[
		Category( "Data" ),
		Description( "This collection holds the curve definitions that will be displayed by the graph." ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public virtual CurveCollection Curves 
		{
			get { return _Curves; }
			set
			{
				// value is read after the clear, so passing this graph's own collection leaves it
				// empty.
				_Curves.Clear();
				for ( int i=0; i < value.Count; i++ )
				{
					_Curves.Add( value[i] );
					// Each curve is pointed back at this graph so its CurveVisible setter and
					// GetBitmap can reach it.
					value[i].Curve.Graph = this;
				}

				if ( _Curves.Count > 0 )
				{
					// The last curve in the list is selected after every assignment, including one
					// loaded from XML.
					_Curves[ _Curves.Count - 1 ].Curve.Select();
				}
			}
		}

		#endregion


		#region Constructors

		//----------------------------------------------------------------
		// Constructor
		//----------------------------------------------------------------
		public telveroGraphBase ()
		{
			InitializeComponent();

			// ResizeRedraw repaints the whole control whenever it is resized.
			this.SetStyle( ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true );
			AlertString = null;
		} // telveroGraphBase()

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion


		#region Methods
		
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		} // InitializeComponent()


		#region VM Housekeeping

		//----------------------------------------------------------------
		// Update parent property
		//----------------------------------------------------------------
		protected override void OnParentChanged ( EventArgs e )
		{
			base.OnParentChanged( e );
			// Rebuilds the cached grid and repaints, as each of the change handlers below does.
			DrawTicksAndGrid();
			InvalidateEx();
		} // OnParentChanged()

		//----------------------------------------------------------------
		// Update parent property
		//----------------------------------------------------------------
		protected override void OnParentBackColorChanged ( EventArgs e )
		{
			base.OnParentBackColorChanged( e );
			DrawTicksAndGrid();
			InvalidateEx();
		} // OnParentBackColorChanged()

		//----------------------------------------------------------------
		// Update parent property
		//----------------------------------------------------------------
		protected override void OnParentBackgroundImageChanged ( EventArgs e )
		{
			base.OnParentBackgroundImageChanged( e );
			DrawTicksAndGrid();
			InvalidateEx();
		} // OnParentBackgroundImageChanged()

		protected override void OnBackColorChanged ( EventArgs e )
		{
			base.OnBackColorChanged( e );
			DrawTicksAndGrid();
			InvalidateEx();
		} // OnBackColorChanged()

		protected override void OnForeColorChanged ( EventArgs e )
		{
			base.OnForeColorChanged( e );
			DrawTicksAndGrid();
			InvalidateEx();
		} // OnForeColorChanged()


		protected override void OnSizeChanged ( EventArgs e )
		{
			base.OnSizeChanged( e );
			DrawTicksAndGrid();
			InvalidateEx();
		} // OnSizeChanged()

		#endregion
		

		//
		// Graphics Drawing
		//

		//----------------------------------------------------------------
		// Draw
		//----------------------------------------------------------------
		public virtual void DrawFast ( Graphics gr )
		{
		} // DrawFast()


		//----------------------------------------------------------------
		// Redraw Ticks and Grid
		//----------------------------------------------------------------
		protected virtual void DrawTicksAndGrid ()
		{
		} // DrawTicksAndGrid()

		
		//
		// Curve Mouse Handling
		//


		//----------------------------------------------------------------
		// Select a curve
		//----------------------------------------------------------------
		protected virtual void SelectCurve ( int curve )
		{

		} // SelectCurve()

		/// <summary>
		/// Fallback hit test that OnMouseDown uses when no curve grabs the point; it returns an
		/// index into _Curves, or -1 for none.
		/// </summary>
		protected virtual int SelectDefaultCurve ( int x, int y )
		{
			return -1;
		}  // SelectDefaultCurve()

		/// <summary>
		/// -1 here means no curve is selected; overrides supply the real index.
		/// </summary>
		public virtual int SelectedCurve
		{
			get{ return -1; }
		} // SelectedCurve


		//----------------------------------------------------------------
		// Handle Mouse Down
		//----------------------------------------------------------------
		protected override void OnMouseDown ( MouseEventArgs e )
		{
			// A curve grab?
			if ( e.Button == MouseButtons.Left && !IsControlLeftClicked() && !_CurveDragMode && _Curves.Count > 0 )
			{
				int i = -1;

				// Walks from the last curve back to the first. If no curve grabs the point, the
				// loop exits with i at -1, which the test below relies on.
				for ( i=_Curves.Count - 1; i >= 0; i -- )
				{
					telveroGraphCurve grabCurve = _Curves[i].Curve;
					// Mouse positions are shifted into plot coordinates: a click at (40, 30) with
					// margins of 15 reaches the curve as (25, 15). Hidden curves are never
					// grabbed.
					if ( grabCurve.CurveVisible && grabCurve.Grab( e.X - _MarginWidth, e.Y - _MarginHeight ) )
					{
						break;
					}
				}
				if ( i != -1 )
				{
					SelectCurve( i );

					_DraggedCurve = _Curves[i].Curve;
					_CurveDragMode = true;

				}
				else if ( ( i = SelectDefaultCurve( e.X - _MarginWidth, e.Y - _MarginHeight ) ) != -1 )
				{
					// Same drag setup as a grab, but for the index that SelectDefaultCurve
					// returned.
					_DraggedCurve = _Curves[i].Curve;
					_CurveDragMode = true;
					
					SelectCurve( i );
				}
				else
				{
					// No control points, try a selection
					int unselect = -1;
					// This pass starts at the second-to-last curve, so a click here never selects
					// the last curve. It only changes the selection; no drag starts.
					for ( int j=_Curves.Count - 2; j >= 0; j -- )
					{
						telveroGraphCurve selCurve = _Curves[j].Curve;
						if ( selCurve.CurveVisible && selCurve.SelectCurve( e.X - _MarginWidth, e.Y - _MarginHeight ) )
						{
							unselect = j;
							break;
						}
					}
					if ( unselect != -1 )
					{
						SelectCurve( unselect );
					}				
				}

				InvalidateEx();			
			}	

			// Runs whether or not a curve was hit, so MouseDown handlers still see every press.
			base.OnMouseDown(e);
		} // OnMouseDown()

		//----------------------------------------------------------------
		// Hand Mouse Move
		//----------------------------------------------------------------
		protected override void OnMouseMove ( MouseEventArgs e )
		{
				// Handle any drags
				if ( !_CurveDragMode || _Curves.Count < 1)
				{
					// Returns before base.OnMouseMove, so the MouseMove event is raised only
					// during a curve drag.
					return;
				}
				
	

				// Each move hands the new plot position to the dragged curve, and the repaint
				// follows.
				_DraggedCurve.Drag( e.X - _MarginWidth, e.Y - _MarginHeight );

				InvalidateEx();

			base.OnMouseMove(e);
		} // OnMouseMove()

		//----------------------------------------------------------------
		// Handle Mouse Up
		//----------------------------------------------------------------
		protected override void OnMouseUp ( MouseEventArgs e )
		{
				if( !_CurveDragMode || _Curves.Count < 1 )
				{
					return;
				}
				
				// The release point is applied as a last drag step, so the curve gets its final
				// position before Release.
				_DraggedCurve.Drag( e.X - _MarginWidth, e.Y - _MarginHeight );
				_DraggedCurve.Release();

				// Clearing both fields ends the drag, so later moves return early.
				_DraggedCurve = null;
				_CurveDragMode = false;

				InvalidateEx();

			base.OnMouseUp(e);
		} // OnMouseUp()

		//----------------------------------------------------------------
		// Pass on Attach
		//----------------------------------------------------------------
		public override void Attach ()
		{
			// The base attaches first, then each curve is attached in turn.
			base.Attach ();
			foreach ( CurveContainer curve in _Curves)
			{
				curve.Curve.Attach();
			}
		} // Attach()

		//----------------------------------------------------------------
		// Pass on Attach
		//----------------------------------------------------------------
		public override void Attach ( TELTANEX.VALRIBEX.Storage.Object o )
		{
			base.Attach (o);
			foreach ( CurveContainer curve in _Curves)
			{
				curve.Curve.Attach( o );
			}		
		} // Attach()

		//----------------------------------------------------------------
		// Pass on Attach
		//----------------------------------------------------------------
		public override void Attach ( StateVariableItem[] svs )
		{
			base.Attach (svs);
			foreach ( CurveContainer curve in _Curves)
			{
				curve.Curve.Attach( svs );
			}		
		} // Attach()

		//----------------------------------------------------------------
		// Pass on Detach
		//----------------------------------------------------------------
		public override void Detach ()
		{
			base.Detach ();
			foreach ( CurveContainer curve in _Curves)
			{
				curve.Curve.Detach();
			}	
		} // Detach()

		public override void AssessControlAttachMode () 
		{
			base.AssessControlAttachMode();

			// Clears any alert text the base assessment set, leaving the graph with no alert.
			if ( AlertString != null )
			{
				AlertString = null;
			}			
		} // AssessControlAttachMode()

		public override void WriteComplexProperties(XmlTextWriter w)
		{
			w.WriteStartElement( "ComplexProperties" );
			w.WriteAttributeString( "Tag" , "telveroGraphBase" );
			
			w.WriteAttributeString( "MarginWidth" , _MarginWidth.ToString() );
			w.WriteAttributeString( "MarginHeight" , _MarginHeight.ToString() );

			// Ticks are joined with ';', so {"-12", "0", "12"} becomes "-12;0;12". A tick that
			// contains ';' reads back as two ticks, and an empty array writes "", which reads back
			// as one empty tick.
			string strVT = "";
			for ( int i=0; i < _VerticalTicks.Length; i++ )
			{
				strVT += _VerticalTicks[i];
				if ( i < _VerticalTicks.Length - 1 )
				{
					strVT += ";";
				}
			}
			w.WriteAttributeString( "VerticalTicks", strVT );

			string strHT = "";

			for ( int i=0; i < _HorizontalTicks.Length; i++ )
			{
				strHT += _HorizontalTicks[i];
				if ( i < _HorizontalTicks.Length - 1 )
				{
					strHT += ";";
				}
			}
			w.WriteAttributeString( "HorizontalTicks", strHT );
			// Font and colors go through invariant-culture converters so the text parses the same
			// way on any locale when read back.
			w.WriteAttributeString( "TickFont", new FontConverter().ConvertToInvariantString(_TickFont) );

			w.WriteAttributeString( "ControlPointDiameter", _ControlPointDiameter.ToString() );
			w.WriteAttributeString( "GridColor", new ColorConverter().ConvertToInvariantString(_GridColor) );
			w.WriteAttributeString( "TickColor", new ColorConverter().ConvertToInvariantString(_TickColor) );
			
			if ( _Curves != null )
			{
				w.WriteStartElement( "Curves");
				// Length tells the reader how many CurveContainer elements to consume.
				w.WriteAttributeString( "Length", _Curves.Count.ToString() );
				foreach ( CurveContainer curve in _Curves )
				{
					curve.ToXml( w );
				}
				w.WriteEndElement();
			}

			// ComplexProperties is closed before the base writes its own properties, so the two
			// blocks are siblings.
			w.WriteEndElement();

			base.WriteComplexProperties (w);
		} // WriteComplexProperties()

		public override void ReadComplexProperties(XmlTextReader r, string tag)
		{
			// An empty tag is also treated as this class's block; any other tag is passed to the
			// base.
			if ( tag == "telveroGraphBase" || tag == "" )
			{
				string scr;
				if ( (scr = r.GetAttribute( "MarginWidth" )) != null )
				{
					// Assigning through the properties rebuilds the grid and invalidates after
					// each attribute.
					this.MarginWidth = Int32.Parse( scr );
				}

				if ( (scr = r.GetAttribute( "MarginHeight" )) != null )
				{
					this.MarginHeight = Int32.Parse( scr );			
				}
				
				if ( (scr = r.GetAttribute( "VerticalTicks" )) != null )
				{
					this.VerticalTicks = scr.Split( new char[] { ';' } );
				}

				if ( (scr = r.GetAttribute( "HorizontalTicks" )) != null )
				{
					this.HorizontalTicks = scr.Split( new char[] { ';' } );
				}

				if ( (scr = r.GetAttribute( "TickFont" )) != null )
				{
					this.TickFont = (Font)new FontConverter().ConvertFromInvariantString( scr );
				}

				if ( (scr = r.GetAttribute( "ControlPointDiameter" )) != null )
				{
					this.ControlPointDiameter = Int32.Parse( scr );
				}
				
				if ((scr = r.GetAttribute( "GridColor")) != null)
				{
					this.GridColor = (Color)new ColorConverter().ConvertFromInvariantString( scr );
				}

				if ((scr = r.GetAttribute( "TickColor")) != null)
				{
					this.TickColor = (Color)new ColorConverter().ConvertFromInvariantString( scr );
				}

				// Scans the nodes after the attributes, skips empty elements, and stops at the
				// first end-tag node this loop sees. A Curves element is consumed in full by its
				// CurveContainer reads.
				while ( r.Read() )
				{
					if ( !r.IsEmptyElement )
					{
						if ( r.NodeType == XmlNodeType.Element )
						{
						
							if ( r.Name == "Curves" )
							{
								CurveCollection newCC = new CurveCollection();

								// A missing Length attribute makes Int32.Parse throw. Each
								// iteration expects the reader to sit just before the next
								// CurveContainer element.
								int length = Int32.Parse( r.GetAttribute( "Length" ) );

								for ( int i =0; i < length; i++ )
								{
									CurveContainer curve = new CurveContainer();
									curve.FromXml( r );
									curve.Curve.Graph = this;
									newCC.Add( curve );
								}

								// The setter copies the new list into _Curves and selects the last
								// curve.
								this.Curves = newCC;
							}
						}
						else if ( r.NodeType == XmlNodeType.EndElement )
						{
							break;
						}
					}
				}
			}
			else
			{	
				base.ReadComplexProperties (r, tag);
			}
		} // ReadComplexProperties()

		#endregion
	}
}
