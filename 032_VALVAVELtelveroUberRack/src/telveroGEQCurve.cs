/*
 * Models a 31-band graphic equalizer curve. It keeps one dB gain per band and an overall active
 * flag, and StateVariableValueChanged fills them in from bound state variables. ComputeGain
 * combines all bands into one response: boosts multiply it up and cuts divide it down. GetBitmap
 * draws that response as a gradient-filled polygon in a cached bitmap. ToXml and FromXml save and
 * restore the gains and the flag as attributes.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Xml;
using System.ComponentModel;

using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Controls;
using Object = TELTANEX.VALRIBEX.Storage.Object;
namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// Summary description for telveroGEQCurve.
	/// </summary>

	[Serializable]
	public class telveroGEQCurve : telveroGraphCurve
	{
		// Constants.

		public const int EQACTIVE_INDEX = 0;


		// Accessors/Modifiers.

		public override CurveType Type
		{
			get
			{
				return CurveType.GEQ;
			}
		}

		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ), Browsable ( false )]
		public override string HappyClassName
		{
			get
			{
				return "telvero GEQ Curve";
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

		/// <summary>
		/// The band centres step by a ratio of 10^(1/10), for example 19.95 × 1.2589 ≈ 25.12. Entry
		/// i pairs with _Gains[i] and with the state variable whose nubIdx is i + 1.
		/// </summary>
		private float[] _Freqs = new float[] {
				19.95f, 25.12f, 31.62f, 39.81f, 50.12f, 
				63.10f, 79.43f, 100.0f, 125.89f, 158.49f,
				199.53f, 251.19f, 316.23f, 398.11f, 501.19f,
				630.96f, 794.33f, 1000.0f, 1258.93f, 1584.89f,
				1995.26f, 2511.89f, 3162.28f, 3981.07f, 5011.87f,
				6309.57f, 7943.28f, 10000.0f, 12589.25f, 15848.93f,
				19952.62f
											 };
		/// <summary>
		/// These are per-band gains in dB. They start at 0, and a gain of 0 adds nothing in
		/// ComputeGain, so a new curve is flat.
		/// </summary>
		private float[] _Gains = new float[31];

		private bool _EQActive = true;
		[Category("Data"), Description ( "Whether or not the entire EQ is active." )]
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
					StateVariable[] svs = GetSVs ( EQACTIVE_INDEX );

					foreach ( StateVariable sv in svs )
					{
						sv.UnitValue = value == true ? 1 : 0;
						_EQActive = sv.UnitValue == 1;
						sv.FireChangeNotification ( this, Foundation.eSvChangeType.SERVER_CHANGE );
					}
				}
				else
				{
					_EQActive = value;
				}

				if ( ( object ) Graph != null )
					Graph.InvalidateEx ( );
			}
		}



		// Constructors.

		public telveroGEQCurve ( ) : base ( )
		{
		}

		/// <summary>
		/// With an active-flag id, item 0 gets nubIdx 0 and band ids follow with nubIdx 1 onward.
		/// Without one, the band items still get nubIdx starting at 1, so nubIdx − 1 always indexes
		/// _Gains. That makes 31 the largest svidList length that fits.
		/// </summary>
		public telveroGEQCurve ( Object obj, ushort [ ] svidList, int eqActiveSVID ) : base ( )
		{
			StateVariableItem [ ] svis;

			if ( eqActiveSVID >= 0 )
			{
				svis = new StateVariableItem[svidList.Length + 1];

				svis[0] = new StateVariableItem ( obj, ( ushort ) eqActiveSVID, 0 );

				for ( int idx = 1; idx < svis.Length; idx++ )
				{
					svis[idx] = new StateVariableItem ( obj, svidList[ idx - 1 ], ( ushort ) idx );
				}

				StateVariableItems = svis;
			}
			else
			{
				svis = new StateVariableItem[svidList.Length];

				for ( int idx = 0; idx < svis.Length; idx++ )
				{
					svis[idx] = new StateVariableItem ( obj, svidList[ idx ], ( ushort ) ( idx + 1 ) );
				}

				StateVariableItems = svis;
			}
		}



		// Operations.
		public override float ComputeGain ( float frequency, bool summation )
		{
			// With summation requested, an inactive EQ returns unity gain so it adds nothing to a
			// combined response. GetBitmap passes false, so an inactive curve is still drawn with
			// its real shape.
			if ( summation == true && _EQActive == false )
				return 1.0f;

			double p = 1.0;
			double q = 1.0;

			for ( int i = 0; i < _Gains.Length; i++ )
			{
				float w = ( float ) ( frequency * 2.0 * Math.PI );
				float w0 = ( float ) ( _Freqs [ i ] * 2.0 * Math.PI );
				// Each band adds h·bw²w² / ((w² − w0²)² + bw²w²), which peaks at h when w = w0.
				// Boosts add to p and cuts add to q, and the result is p/q. For example, a lone +6
				// dB band at 1 kHz gives h ≈ 0.995, so p ≈ 1.995 and the result is +6 dB. At −6 dB
				// the same value goes to q, giving −6 dB.
				float bw = w0 / 4.3f;
				float h = ( float ) Math.Pow ( 10.0, Math.Abs ( _Gains [ i ] ) / 20.0f ) - 1.0f;
				float zz = ( w + w0 ) * ( w - w0 );
				if ( _Gains [ i ] >= 0.0f )
					p += h * bw * bw * w * w / ( zz * zz + bw * bw * w * w );
				else
					q += h * bw * bw * w * w / ( zz * zz + bw * bw * w * w );
			}

			return ( float ) ( p / q );
		}

		public override float ComputeGainDB ( float freq, bool summation )
		{
			return ( float ) ( 20.0 * Math.Log10 ( ComputeGain ( freq, summation ) ) );
		}

		[NonSerialized]
		private Bitmap _CurveBitmap = new Bitmap ( 1, 1 );
		public override Bitmap GetBitmap ( )
		{
			if ( _CurveBitmap == null )
				_CurveBitmap = new Bitmap ( 1, 1 );

			telveroGraph g = (telveroGraph) Graph;
			if ( ( object ) g == null )
				return _CurveBitmap;

			// Same cache handling as the de-esser curve: the bitmap is reallocated and the graph
			// repainted when the graph size changes.
			if ( g.GraphWidth != _CurveBitmap.Width ||
				 g.GraphHeight != _CurveBitmap.Height )
			{
				if ( _CurveBitmap != null )
					_CurveBitmap.Dispose ( );

				_CurveBitmap = new Bitmap ( g.GraphWidth, g.GraphHeight );
				g.InvalidateEx ( );
			}

			Graphics gc = Graphics.FromImage ( _CurveBitmap );
			gc.SmoothingMode = SmoothingMode.HighQuality;
			gc.CompositingQuality = CompositingQuality.HighQuality;
			gc.CompositingMode = CompositingMode.SourceOver;
			gc.Clear ( Color.Transparent );

			// Any missing or unreadable state variable leaves the bitmap fully transparent.
			foreach ( StateVariableItem sv in StateVariableItems )
			{
				if ( sv.SV == null ||
					 sv.SV.IsReadable == false )
				{
					return _CurveBitmap;
				}
			}

			// Chunk up the entire frequency range displayed
			// in the graph into a point for every pixel.
			// Comput the dB gain at each frequency and save
			// that for later to compute points for the gain knobs.
			PointF [ ] gainPoints = new PointF[g.GraphWidth + 2];
			for ( int i = 0; i < gainPoints.Length - 2; i++ )
			{
				float gainDb = ComputeGainDB ( g.ConvertXToFreq ( i ), false );
				float y = g.ConvertGainToY ( gainDb );

				gainPoints [ i ] = new PointF ( ( float ) i, y );
			}

			// Close off the gain polygon that will
			// be colored in with the gradient fill.
			gainPoints [ gainPoints.Length - 2 ] = new PointF ( ( float ) g.GraphWidth, g.ConvertGainToY ( 0 ) );
			// Unlike the de-esser curve, the polygon closes along the 0 dB line. The fill then
			// covers only the area between the response and flat.
			gainPoints [ gainPoints.Length - 1 ] = new PointF ( ( float ) 0, g.ConvertGainToY ( 0 ) );

			// Create the polygon shape with the dB gain
			// per frequency points along with a vertical
			// color blend.
			LinearGradientBrush lgb = new LinearGradientBrush ( new Rectangle ( 0, 0, g.GraphWidth, g.GraphHeight ),
				Color.Yellow, Color.Yellow, 90.0f );
			// The gradient runs top to bottom over the graph height: yellow at the top and bottom
			// fifths, blending to green at the middle, all at alpha 160.
			ColorBlend cb = new ColorBlend ( 5 );
			cb.Colors[0] = Color.FromArgb ( 160, 255, 255, 0 );
			cb.Positions[0] = 0.0f;
			cb.Colors[1] = Color.FromArgb ( 160, 255, 255, 0 );
			cb.Positions[1] = 0.20f;
			cb.Colors[2] = Color.FromArgb ( 160, 0, 255, 0 );
			cb.Positions[2] = 0.5f;
			cb.Colors[3] = Color.FromArgb ( 160, 255, 255, 0 );
			cb.Positions[3] = 0.8f;
			cb.Colors[4] = Color.FromArgb ( 160, 255, 255, 0 );
			cb.Positions[4] = 1.0f;
			lgb.InterpolationColors = cb;

			// Draw the gain polygon.
			if ( _EQActive == true )
				gc.FillPolygon ( lgb, gainPoints );
			else
			gc.FillPolygon ( new SolidBrush ( Color.FromArgb ( 160, Color.Silver ) ), gainPoints );

			gc.Dispose ( );

			return _CurveBitmap;
		}
		/// <summary>
		/// Items whose state variable is missing are skipped. continue inside the switch moves to
		/// the next item and skips the repaint when the value is unchanged.
		/// </summary>
		public override void StateVariableValueChanged ( Object obj, ushort svid )
		{
			foreach ( StateVariableItem svi in StateVariableItems )
			{
				if ( svi.OBJ == obj &&
					 svi.svID == svid &&
					 svi.SV != null )
				{
					switch ( svi.nubIdx )
					{
						case EQACTIVE_INDEX:
							bool eqActive = ( svi.SV.UnitValue == 1 );
							if ( _EQActive == eqActive )
								continue;

							_EQActive = eqActive;

							if ( ( object ) Graph != null )
								Graph.InvalidateEx ( );

							break;

						default:
							// For band items, nubIdx − 1 selects the gain slot; nubIdx 1 is
							// _Gains[0].
							float gain = ( float ) svi.SV.UnitValue;
							if ( _Gains [ svi.nubIdx - 1 ] == gain )
								continue;

							_Gains [ svi.nubIdx - 1 ] = gain;

							if ( ( object ) Graph != null )
								Graph.InvalidateEx ( );

							break;
					}
				}
			}
		}


		public override void ToXml ( XmlTextWriter w )
		{
			for ( int i = 0; i < _Gains.Length; i++ )
			{
				// Attributes Gain0..Gain30 use the invariant float format. FromXml also reads a
				// value written in the current culture.
				w.WriteAttributeString ( "Gain" + i, _Gains [ i ].ToString ( System.Globalization.CultureInfo.InvariantCulture ) );
			}

			w.WriteAttributeString ( "EQActive", _EQActive.ToString ( ) );

			base.ToXml ( w );
		}

		/// <summary>
		/// Gains are stored straight into _Gains, so loading them writes nothing to the state
		/// variables. The graph is repainted right after the gains are loaded. EQActive, by
		/// contrast, goes through its setter and is written to the bound state variables when the
		/// curve is attached.
		/// </summary>
		public override void FromXml ( XmlTextReader r )
		{
			string s = null;

			for ( int i = 0; i < _Gains.Length; i++ )
			{
				if ( ( s = r.GetAttribute ( "Gain" + i ) ) != null )
				{
					_Gains [ i ] = telveroPEQCurve.ParseFloat ( s );
				}
			}

			if ( ( object ) Graph != null )
				Graph.InvalidateEx ( );

			if ( ( s = r.GetAttribute ( "EQActive" ) ) != null )
				EQActive = bool.Parse ( s );

			base.FromXml ( r );
		}
	}
}
