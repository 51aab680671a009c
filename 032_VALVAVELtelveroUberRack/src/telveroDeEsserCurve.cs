/*
 * Holds a de-esser's on/off flag, type, centre frequency and Q, draws its gain response into a
 * cached bitmap, and lets the user drag the frequency point on the graph. When the curve is
 * attached, each setter writes to the matching state variables and keeps the value read back.
 * StateVariableValueChanged carries changes the other way and skips values that have not changed.
 * Frequency and Q both recompute the band edges _FreqLeft and _FreqRight. GetBitmap turns the
 * frequency and the band edges into the screen positions that Grab hit-tests, and SelectCurve
 * reads the pixels of the last drawn bitmap, so a draw has to happen before either gives useful
 * results.
 */
using System;

using System.Drawing;

using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Controls;
using System.Xml;
using System.ComponentModel;
using System.Collections;
using System.Globalization;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// Summary description for telveroDeEsserCurve.
	/// </summary>

	[Serializable]
	public class telveroDeEsserCurve : telveroGraphCurve
	{
		// Constants.

		public const int EQACTIVE_INDEX = 0;
		/// <summary>
		/// These indices are the nubIdx values given to the StateVariableItems in the constructor
		/// and the keys passed to GetSVs. The constructor passes the literals 0 to 3, so these
		/// constants must stay in that order.
		/// </summary>
		public const int DEESSER_TYPE_INDEX = 1;
		public const int FREQ_INDEX = 2;
		public const int Q_INDEX = 3;


		// Accessors/Modifiers.

		public override CurveType Type
		{
			get
			{
				return CurveType.DeEsser;
			}
		}

		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ), Browsable ( false )]
		public override string HappyClassName
		{
			get
			{
				return "telvero De-Esser Curve";
			}
		}

		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ), Browsable ( false )]
		public override double Version
		{
			get
			{
				return 1.0;
			}
		}

		
		// EQActive members.

		private bool _EQActive;
		public bool EQActive
		{
			get
			{
				return _EQActive;
			}

			set
			{
				if ( IsAttached == true )
				{
					// When attached, the value goes to every state variable bound to this index.
					// The field is then set from each variable's read-back UnitValue rather than
					// from the requested value, and every write fires a server-change
					// notification. If no variables are bound, the field keeps its old value.
					StateVariable[] svs = GetSVs ( EQACTIVE_INDEX );

					foreach ( StateVariable sv in svs )
					{
						// The flag is stored as 1 or 0, and it reads back as true only for exactly
						// 1.
						sv.UnitValue = value == true ? 1 : 0;
						_EQActive = sv.UnitValue == 1;
						sv.FireChangeNotification ( this, Foundation.eSvChangeType.SERVER_CHANGE );
					}
				}
				else
				{
					_EQActive = value;
				}

				// The graph is repainted whether or not the curve is attached, so a detached curve
				// still redraws while it is being edited.
				if ( ( object ) Graph != null )
					Graph.InvalidateEx ( );
			}
		}


		// DeEsserType members.

		private DSTypeSV.Type _DeEsserType;
		public DSTypeSV.Type DeEsserType
		{
			get
			{
				return _DeEsserType;
			}

			set
			{
				if ( IsAttached == true )
				{
					StateVariable[] svs = GetSVs ( DEESSER_TYPE_INDEX );

					foreach ( StateVariable sv in svs )
					{
						sv.UnitValue = ( byte ) value;
						// The value is stored as a byte-sized unit value and cast back through
						// byte to the enum.
						_DeEsserType = (DSTypeSV.Type) ( byte ) sv.UnitValue;
						sv.FireChangeNotification ( this, Foundation.eSvChangeType.SERVER_CHANGE );
					}
				}
				else
				{
					_DeEsserType = value;
				}

				if ( ( object ) Graph != null )
					Graph.InvalidateEx ( );
			}
		}


		// Frequency members.

		private float _Freq;
		public float Frequency
		{
			get
			{
				return _Freq;
			}

			set
			{
				if ( IsAttached == true )
				{
					StateVariable[] svs = GetSVs ( FREQ_INDEX );

					foreach ( StateVariable sv in svs )
					{
						sv.UnitValue = value;
						_Freq = ( float ) sv.UnitValue;
						sv.FireChangeNotification ( this, Foundation.eSvChangeType.SERVER_CHANGE );
					}
				}
				else
				{
					_Freq = value;
				}

				// The band edges are the two frequencies whose product is Freq² and whose
				// difference is Freq/Q. For example, Freq 1000 with Q 1 gives 500 × (√5 − 1) ≈ 618
				// for the left edge, and 1 000 000 / 618 ≈ 1618 for the right edge.
				_FreqLeft = ( float ) ( _Freq / 2 * ( Math.Sqrt ( 1/( _Q*_Q ) + 4 ) - 1/_Q ) );
				_FreqRight = ( float ) ( _Freq * _Freq / _FreqLeft );

				if ( ( object ) Graph != null )
					Graph.InvalidateEx ( );
			}
		}



		// Q members.

		private float _Q = 1.0f;
		public float Q
		{
			get
			{
				return _Q;
			}

			set
			{
				if ( IsAttached == true )
				{
					StateVariable[] svs = GetSVs ( Q_INDEX );

					foreach ( StateVariable sv in svs )
					{
						sv.UnitValue = value;
						_Q = ( float ) sv.UnitValue;
						sv.FireChangeNotification ( this, Foundation.eSvChangeType.SERVER_CHANGE );
					}
				}
				else
				{
					_Q = value;
				}

				// Both setters recompute the edges from the current pair of fields, so the edges
				// stay correct whichever of Frequency or Q is set last. _Q starts at 1, so setting
				// Frequency first still gives finite edges.
				_FreqLeft = ( float ) ( _Freq / 2 * ( Math.Sqrt ( 1/(_Q*_Q) + 4 ) - 1/_Q ) );
				_FreqRight = ( float ) ( _Freq * _Freq / _FreqLeft );

				if ( ( object ) Graph != null )
					Graph.InvalidateEx ( );
			}
		}


		// Color members.

		private Color _CurveColor = Color.FromArgb ( 128, 255, 0, 0 );
		/// <summary>
		/// The colour setters only store the colour and repaint; they never touch state variables.
		/// The default alphas are 128 for the curve, 192 for the selected fill and 255 for the
		/// frequency point.
		/// </summary>
		public Color CurveColor
		{
			get
			{
				return _CurveColor;
			}
			set
			{
				_CurveColor = value;

				if ( ( object ) Graph != null )
					( ( TELTANEX.VALRIBEX.Controls.TeltaNexControl ) Graph ).InvalidateEx ( );
			}
		}

		private Color _SelectedColor = Color.FromArgb ( 192, 255, 0, 0 );
		public Color SelectedColor
		{
			get
			{
				return _SelectedColor;
			}
			set
			{
				_SelectedColor = value;

				if ( ( object ) Graph != null )
					( ( TELTANEX.VALRIBEX.Controls.TeltaNexControl ) Graph ).InvalidateEx ( );
			}
		}

		private Color _FreqColor = Color.FromArgb ( 255, 255, 0, 0 );
		public Color FreqColor
		{
			get
			{
				return _FreqColor;
			}
			set
			{
				_FreqColor = value;

				if ( ( object ) Graph != null )
					( ( TELTANEX.VALRIBEX.Controls.TeltaNexControl ) Graph ).InvalidateEx ( );
			}
		}

		private Color _QColor = Color.FromArgb ( 255, 192, 0, 0 );
		public Color QColor
		{
			get
			{
				return _QColor;
			}
			set
			{
				_QColor = value;

				if ( ( object ) Graph != null )
					( ( TELTANEX.VALRIBEX.Controls.TeltaNexControl ) Graph ).InvalidateEx ( );
			}
		}


		// Constructors.

		public telveroDeEsserCurve ( ) : base ( )
		{
		}

		/// <summary>
		/// Binds the four state variables in the order of the *_INDEX constants, so nubIdx matches
		/// each constant. The colours go through their setters, which skip the repaint because
		/// Graph is not yet set.
		/// </summary>
		public telveroDeEsserCurve ( Object obj, int eqActiveSVID, int deEsserTypeSVID,
			int freqSVID, int qSVID, Color curveColor, Color selectedColor, Color freqColor, Color qColor ) : base ( )
		{
			StateVariableItems = new StateVariableItem[] 
				{
					new StateVariableItem ( obj, ( ushort ) eqActiveSVID, 0 ),
					new StateVariableItem ( obj, ( ushort ) deEsserTypeSVID, 1 ),
					new StateVariableItem ( obj, ( ushort ) freqSVID, 2 ),
					new StateVariableItem ( obj, ( ushort ) qSVID, 3 )
				};

			CurveColor = curveColor;
			SelectedColor = selectedColor;
			FreqColor = freqColor;
			QColor = qColor;
		}

		/// <summary>
		/// Frequency is set before Q, so the final band edges use the given Q. Both calls go
		/// through the setters, so an attached curve also writes the values to its state variables.
		/// </summary>
		public telveroDeEsserCurve ( Object obj, int eqActiveSVID, int deEsserTypeSVID, int freqSVID, int qSVID,
			Color curveColor, Color selectedColor, Color freqColor, Color qColor, float freq, float q ) :
			this ( obj, eqActiveSVID, deEsserTypeSVID, freqSVID, qSVID,
					 curveColor, selectedColor, freqColor, qColor )
		{
			Frequency = freq;
			Q = q;
		}



		// Operations.
		public override float ComputeGain ( float freq, bool summation )
		{
			// DS1 uses the magnitude of a second-order Butterworth high-pass and ignores Q. For
			// example, at freq equal to _Freq the gain is 1/√2, about −3 dB. At half of _Freq it
			// is 1/√17, about −12.3 dB.
			if ( _DeEsserType == DSTypeSV.Type.DS1 )
			{
				return ( float ) ( 1.0 / ( Math.Sqrt ( 1.0 + Math.Pow ( ( _Freq / freq ), 4.0 ) ) ) );
			}
			else
			{
				// The other type is a band-pass magnitude: den works out to (f² − f0²)² +
				// f0²f²/Q². At f = f0, den equals up2, so the gain is exactly 1 (0 dB). At
				// _FreqLeft and _FreqRight it falls to 1/√2.
				float up1 = _Freq * _Freq * freq * freq;
				float up2 = up1 / ( _Q * _Q );
				float den = ( float) Math.Pow ( freq, 4.0 ) - 2.0f * up1 +
					( float ) Math.Pow ( _Freq, 4.0 ) + up2;

				return ( float) ( Math.Sqrt ( up2 / den ) );
			}
		}

		/// <summary>
		/// The summation flag is passed through but ComputeGain here does not use it. A linear gain
		/// of 0 yields negative infinity dB.
		/// </summary>
		public override float ComputeGainDB ( float freq, bool summation )
		{
			return ( float ) ( 20.0 * Math.Log10 ( ComputeGain ( freq, summation ) ) );
		}

		[NonSerialized]
		private Bitmap _CurveBitmap = new Bitmap ( 1, 1 );
		[NonSerialized]
		private bool _Selected = true;
		/// <summary>
		/// Redraws the whole curve on every call: it clears the cache, fills the response polygon
		/// and marks the frequency point. It also refreshes the control-point positions that Grab
		/// tests against.
		/// </summary>
		public override Bitmap GetBitmap ( )
		{
			telveroGraph g = (telveroGraph) Graph;
			if ( ( object ) g == null )
				return _CurveBitmap;

			// A resize allocates a new bitmap and asks the graph to repaint again at the new size.
			if ( _CurveBitmap == null ||
				 g.GraphWidth != _CurveBitmap.Width ||
				 g.GraphHeight != _CurveBitmap.Height )
			{
				if ( _CurveBitmap != null )
					_CurveBitmap.Dispose ( );

				_CurveBitmap = new Bitmap ( g.GraphWidth, g.GraphHeight );
				g.InvalidateEx ( );
			}

			Graphics gc = Graphics.FromImage ( _CurveBitmap );
			gc.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			gc.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			gc.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
			gc.Clear ( Color.Transparent );

			// If any bound state variable is missing or unreadable, the method returns the
			// just-cleared, fully transparent bitmap. That also makes SelectCurve miss everywhere.
			foreach ( StateVariableItem sv in StateVariableItems )
			{
				if ( sv.SV == null ||
					 sv.SV.IsReadable == false )
				{
					return _CurveBitmap;
				}
			}

			Color curveColor = _CurveColor;
			Color selectedColor = _SelectedColor;
			Color freqColor = _FreqColor;
			// An inactive de-esser is drawn in silver, keeping each colour's alpha so the
			// selection look is unchanged.
			if ( _EQActive == false )
			{
				curveColor = Color.FromArgb ( _CurveColor.A, Color.Silver );
				selectedColor = Color.FromArgb ( _SelectedColor.A, Color.Silver );
				freqColor = Color.FromArgb ( _FreqColor.A, Color.Silver );
			}

			// Chunk up the entire frequency range displayed
			// in the graph into a point for every pixel.
			// Compute the dB gain at each frequency and save
			// that for later to compute points for the gain knobs.
			PointF [ ] gainPoints = new PointF[g.GraphWidth + 2];
			// w is declared outside the loop so that after it ends it equals GraphWidth, which
			// indexes the two closing points.
			int w = 0;
			for ( ; w < g.GraphWidth; w++ )
			{
				float freq = g.ConvertXToFreq ( w );
				float gain = ComputeGainDB ( freq, false );
				float y = g.ConvertGainToY ( gain );

				gainPoints [ w ] = new PointF ( ( float ) w, y );
			}

			// Close off the gain polygon that will
			// be colored in with the selected color
			gainPoints [ w ] = new PointF ( g.GraphWidth, g.ConvertGainToY ( float.NegativeInfinity ) );
			// The two closing points sit at the y for −∞ dB along the right and left edges, so the
			// fill runs from the curve down to that level.
			gainPoints [ w + 1 ] = new PointF ( 0, g.ConvertGainToY ( float.NegativeInfinity ) );

			// These positions are in graph pixels. Grab hit-tests against them and Deselect leaves
			// them alone, so they hold the values from the most recent draw.
			_FreqX = g.ConvertFreqToX ( _Freq );
			_FreqY = g.ConvertGainToY ( ComputeGainDB ( _Freq, false ) );

			_LeftQPointX = g.ConvertFreqToX ( _FreqLeft );
			_LeftQPointY = g.ConvertGainToY ( ComputeGainDB ( _FreqLeft, false ) );

			_RightQPointX = g.ConvertFreqToX ( _FreqRight );
			_RightQPointY = g.ConvertGainToY ( ComputeGainDB ( _FreqRight, false ) );


			// The selected and unselected branches differ only in the polygon fill colour. The
			// frequency point is drawn in both, and the Q points are never drawn.
			if ( _Selected == true )
			{
				int diameter = g.ControlPointDiameter;

				// Draw the gain polygon.
				gc.FillPolygon ( new SolidBrush ( selectedColor ), gainPoints );

				// Draw the frequency point.
				gc.FillEllipse ( new SolidBrush ( freqColor ),
					_FreqX - diameter / 2, _FreqY - diameter / 2, diameter, diameter );
				gc.DrawEllipse ( new Pen ( Color.Transparent ),
					_FreqX - diameter / 2, _FreqY - diameter / 2, diameter, diameter );
			}
			else
			{
				int diameter = g.ControlPointDiameter;

				// Draw the gain polygon.
				gc.FillPolygon ( new SolidBrush ( curveColor ), gainPoints );

				// Draw the frequency point.
				gc.FillEllipse ( new SolidBrush ( freqColor ),
					_FreqX - diameter / 2, _FreqY - diameter / 2, diameter, diameter );
				gc.DrawEllipse ( new Pen ( Color.Transparent ),
					_FreqX - diameter / 2, _FreqY - diameter / 2, diameter, diameter );
			}

			gc.Dispose ( );

			return _CurveBitmap;
		}
		public override bool Select ( )
		{
			_Selected = true;
			return _Selected;
		}

		/// <summary>
		/// Hit-tests against the last drawn bitmap: any pixel with non-zero alpha selects the
		/// curve, and a transparent pixel deselects it. For example, a click inside the fill (alpha
		/// 128 or 192) returns true. A point outside the bitmap returns false but leaves _Selected
		/// as it was.
		/// </summary>
		public override bool SelectCurve ( int x, int y )
		{
			if ( x < 0 ||
				 x > _CurveBitmap.Width - 1 ||
				 y < 0 ||
				 y > _CurveBitmap.Height - 1 )
			{
				return false;
			}

			Color pixel = _CurveBitmap.GetPixel ( x, y );

			_Selected = pixel.A > 0;

			return _Selected;
		}
		public override void Deselect ( )
		{
			_Selected = false;
			_FreqGrabbed = false;
			_LeftQPointGrabbed = false;
			_RightQPointGrabbed = false;
		}

		[NonSerialized]
		private float _FreqLeft;
		[NonSerialized]
		private float _FreqRight;

		[NonSerialized]
		private bool _FreqGrabbed = false;
		[NonSerialized]
		private bool _LeftQPointGrabbed = false;
		[NonSerialized]
		private bool _RightQPointGrabbed = false;

		[NonSerialized]
		private float _FreqX = 0;
		[NonSerialized]
		private float _FreqY = 0;
		[NonSerialized]
		private float _LeftQPointX = 0;
		[NonSerialized]
		private float _LeftQPointY = 0;
		[NonSerialized]
		private float _RightQPointX = 0;
		[NonSerialized]
		private float _RightQPointY = 0;

		/// <summary>
		/// The frequency point is tested first and needs a writable frequency variable. The Q
		/// points need a writable Q variable and an already selected curve. Each test is a square
		/// of half the control-point diameter with strict bounds. For example, diameter 10 gives
		/// cpd 5, so with _FreqX = 100, x values 96 to 104 hit.
		/// </summary>
		public override bool Grab ( int x, int y )
		{
			telveroGraph g = (telveroGraph) Graph;

			if ( x < 0 || x > g.GraphWidth || y < 0 || y > g.GraphHeight )
			{
				return false;
			}

			int cpd = g.ControlPointDiameter / 2;
			StateVariable svFreq = GetFirstSV ( FREQ_INDEX );
			StateVariable svQ = GetFirstSV ( Q_INDEX );

			if ( svFreq != null &&
				 svFreq.IsWriteable == true &&
				 x > ( _FreqX - cpd ) && x < ( _FreqX + cpd ) &&
				 y > ( _FreqY - cpd ) && y < ( _FreqY + cpd ) )
			{
				_FreqGrabbed = true;
				_Selected = true;
				return true;
			}

			else if ( svQ != null &&
					  svQ.IsWriteable == true &&
					  _Selected == true &&
					  x > ( _LeftQPointX - cpd ) && x < ( _LeftQPointX + cpd ) &&
					  y > ( _LeftQPointY - cpd ) && y < ( _LeftQPointY + cpd ) )
			{
				_LeftQPointGrabbed = true;
				_Selected = true;
				return true;
			}

			else if ( svQ != null &&
					  svQ.IsWriteable == true &&
					  _Selected == true &&
					  x > ( _RightQPointX - cpd ) && x < ( _RightQPointX + cpd ) &&
					  y > ( _RightQPointY - cpd ) && y < ( _RightQPointY + cpd ) )
			{
				_RightQPointGrabbed = true;
				_Selected = true;
				return true;
			}

			return false;

		}
		/// <summary>
		/// Only a grabbed frequency point moves. The x position is converted to a frequency and set
		/// through Frequency, which writes the state variables and recomputes the band edges.
		/// </summary>
		public override void Drag ( int x, int y )
		{
			telveroGraph g = (telveroGraph) Graph;

			if ( _FreqGrabbed == true )
			{
				Frequency = g.ConvertXToFreq ( x );
			}
		}

		public override void Release ( )
		{
			_FreqGrabbed = false;
			_LeftQPointGrabbed = false;
			_RightQPointGrabbed = false;
		}
		/// <summary>
		/// Each item that matches the object and id is applied according to its nubIdx. Inside the
		/// switch, continue moves to the next item when the value is unchanged, so no repaint is
		/// triggered. Values are stored straight into the fields without writing back to the state
		/// variables.
		/// </summary>
		public override void StateVariableValueChanged ( Object o, ushort svid )
		{
			foreach ( StateVariableItem svi in StateVariableItems )
			{
				if ( svi.OBJ == o &&
					 svi.svID == svid )
				{
					switch ( svi.nubIdx )
					{
						case EQACTIVE_INDEX:
							bool presenz = ( svi.SV.UnitValue == 1 );
							if ( _EQActive == presenz )
								continue;

							_EQActive = presenz;

							if ( ( object ) Graph != null )
								( ( TELTANEX.VALRIBEX.Controls.TeltaNexControl ) Graph ).InvalidateEx ( );

							break;

						case FREQ_INDEX:
							float freq = ( float ) svi.SV.UnitValue;
							if ( _Freq == freq )
								continue;

							_Freq = freq;
							_FreqLeft = ( float ) ( _Freq / 2 * ( Math.Sqrt ( 1/(_Q*_Q) + 4 ) - 1/_Q ) );
							_FreqRight = ( float ) ( _Freq * _Freq / _FreqLeft );

							if ( ( object ) Graph != null )
								( ( TELTANEX.VALRIBEX.Controls.TeltaNexControl ) Graph ).InvalidateEx ( );

							break;

						case Q_INDEX:
							float q = ( float ) svi.SV.UnitValue;
							if ( _Q == q )
								continue;

							_Q = q;
							_FreqLeft = ( float ) ( _Freq / 2 * ( Math.Sqrt ( 1/(_Q*_Q) + 4 ) - 1/_Q ) );
							_FreqRight = ( float ) ( _Freq * _Freq / _FreqLeft );

							if ( ( object ) Graph != null )
								( ( TELTANEX.VALRIBEX.Controls.TeltaNexControl ) Graph ).InvalidateEx ( );

							break;

						case DEESSER_TYPE_INDEX:
							if ( _DeEsserType == (DSTypeSV.Type) ( byte ) svi.SV.UnitValue )
								continue;

							_DeEsserType = (DSTypeSV.Type) ( byte ) svi.SV.UnitValue;

							if ( ( object ) Graph != null )
								( ( TELTANEX.VALRIBEX.Controls.TeltaNexControl ) Graph ).InvalidateEx ( );

							break;
					}
				}
			}
		}

		/// <summary>
		/// Floats are written in the invariant culture and the type as its integer value. The bool
		/// is written as "True" or "False", which bool.Parse reads back.
		/// </summary>
		public override void ToXml ( XmlTextWriter w )
		{
			w.WriteAttributeString ( "EQActive", _EQActive.ToString ( ) );
			w.WriteAttributeString ( "DeEsserType", ( ( int ) _DeEsserType ).ToString ( ) );
			w.WriteAttributeString ( "Frequency", _Freq.ToString ( CultureInfo.InvariantCulture ) );
			w.WriteAttributeString ( "Q", _Q.ToString ( CultureInfo.InvariantCulture ) );
			w.WriteAttributeString ( "CurveColor", new ColorConverter ( ).ConvertToInvariantString ( _CurveColor ) );
			w.WriteAttributeString ( "SelectedColor", new ColorConverter ( ).ConvertToInvariantString ( _SelectedColor ) );
			w.WriteAttributeString ( "FreqColor", new ColorConverter ( ).ConvertToInvariantString ( _FreqColor ) );
			w.WriteAttributeString ( "QColor", new ColorConverter ( ).ConvertToInvariantString ( _QColor ) );
			
			base.ToXml ( w );
		}

		/// <summary>
		/// Every attribute is optional. Values go through the setters, so an attached curve pushes
		/// them to its state variables. Q is read after Frequency, so the final band edges use the
		/// loaded Q. A malformed value throws from the parse call.
		/// </summary>
		public override void FromXml ( XmlTextReader r )
		{
			string s = null;

			if ( ( s = r.GetAttribute ( "EQActive" ) ) != null )
				EQActive = bool.Parse ( s );

			if ( ( s = r.GetAttribute ( "DeEsserType" ) ) != null )
				DeEsserType = (DSTypeSV.Type) ( byte ) int.Parse ( s );

			if ( ( s = r.GetAttribute ( "Frequency" ) ) != null )
				Frequency = ParseFloat ( s );

			if ( ( s = r.GetAttribute ( "Q" ) ) != null )
				Q = ParseFloat ( s );

			if ( ( s = r.GetAttribute ( "CurveColor" ) ) != null )
				CurveColor = ( Color ) new ColorConverter ( ).ConvertFromInvariantString ( s );

			if ( ( s = r.GetAttribute ( "SelectedColor" ) ) != null )
				SelectedColor = ( Color ) new ColorConverter ( ).ConvertFromInvariantString ( s );

			if ( ( s = r.GetAttribute ( "FreqColor" ) ) != null )
				FreqColor = ( Color ) new ColorConverter ( ).ConvertFromInvariantString ( s );

			if ( ( s = r.GetAttribute ( "QColor" ) ) != null )
				QColor = ( Color ) new ColorConverter ( ).ConvertFromInvariantString ( s );

			base.FromXml ( r );
		}

		/// <summary>
		/// Tries the invariant format first and otherwise falls back to the current culture, which
		/// throws if that fails too. For example, "1,5" fails the invariant parse because
		/// NumberStyles.Float does not allow a comma. In a culture that uses a comma as the decimal
		/// separator it then parses as 1.5.
		/// </summary>
		private static float ParseFloat ( string s )
		{
			double d;
			if ( double.TryParse ( s, NumberStyles.Float, CultureInfo.InvariantCulture, out d ) )
				return ( float ) d;
			return float.Parse ( s );
		}
	}
}
