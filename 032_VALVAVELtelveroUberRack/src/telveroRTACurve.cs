/*
 * Draws one level-meter bar for a single frequency band on a graph. The band index picks a center
 * frequency from _Freqs, and the gain comes from one state variable. StateVariableValueChanged
 * copies that variable's value into _Gain and invalidates the graph. GetBitmap then paints a bar
 * into a cached bitmap, from the bottom of the plot up to the y that graph.ConvertGainToY gives
 * for the gain. ToXml and FromXml add the band and the last gain as attributes ahead of the base
 * curve data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using VALVAVEL.telvero.UberRack.Properties;
using System.ComponentModel.Design;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// RTA Curve
	/// </summary>
	[Serializable]
	public class telveroRTACurve : telveroGraphCurve
	{
		#region Init

		/// <summary>
		/// Index into _Freqs, valid from 0 to 30; GetBitmap throws for any other value.
		/// </summary>
		private int	_FreqBand;
		

		/// <summary>
		/// Matches the RTA case that CurveContainer switches on.
		/// </summary>
		public override CurveType Type {
			get {
				return CurveType.RTA;
			}
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public override string HappyClassName { get { return "telvero RTA Curve"; } }

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public override double Version { get { return 1.0; } }
		


		// Frequency Data


		private float[] _Freqs = new float[] {
												 19.95f, 
												 25.12f, 
												 31.62f, 
												 39.81f, 
												 50.12f, 
												 63.10f, 
												 79.43f, 
												 100.00f, 
												 125.89f, 
												 158.49f, 
												 199.53f, 
												 251.19f, 
												 316.23f, 
												 398.11f, 
												 501.19f, 
												 630.96f, 
												 794.33f, 
												 1000.00f, 
												 1258.93f, 
												 1584.89f, 
												 1995.26f, 
												 2511.89f, 
												 3162.28f, 
												 3981.07f, 
												 5011.87f, 
												 6309.57f, 
												 7943.28f, 
												 10000.00f, 
												 12589.25f, 
												 15848.93f, 
												 19952.62f
											 };

		/// <summary>
		/// Both start at negative infinity, so until a gain arrives GetBitmap returns its bitmap
		/// without drawing.
		/// </summary>
		private float	_Gain = float.NegativeInfinity;
		private float	_LastGain = float.NegativeInfinity;

		/// <summary>
		/// A 1x1 placeholder returned while no graph is set; the first GetBitmap call with a graph
		/// replaces it.
		/// </summary>
		[NonSerialized]
		private Bitmap		_CurveBitmap = new Bitmap( 1, 1 );


		#endregion


		#region Constructors

		//----------------------------------------------------------------
		// Constructor
		//----------------------------------------------------------------
		public telveroRTACurve ()
		{
			
		} // telveroRTACurve()

		//----------------------------------------------------------------
		// Constructor
		//----------------------------------------------------------------
		public telveroRTACurve ( TELTANEX.VALRIBEX.Storage.Object obj, int freqBand, int gainSVID )
		{
			// Copy the parameters to local fields
			_FreqBand = freqBand;

			// We need StateVariable to obj
			StateVariableItems = new StateVariableItem[]
							{
								new StateVariableItem( obj, (ushort)gainSVID, 0 )
							};
		} // telveroRTACurve()

		#endregion


		#region Methods

		//----------------------------------------------------------------
		// Compute Gain at a Particular Frequency
		//----------------------------------------------------------------
		public override float ComputeGain ( float frequency, bool summation )
		{				
			// Constant results: the bar comes from _Gain in GetBitmap, not from these gain
			// computations.
			return 0;
		} // ComputeGain()


		//----------------------------------------------------------------
		// Compute Gain in DB at a Particular Frequency
		//----------------------------------------------------------------
		public override float ComputeGainDB ( float frequency, bool summation )
		{
			return float.NegativeInfinity;
		} // ComputeGainDB()


		public override Bitmap GetBitmap ()
		{
			// The cast requires the owning graph to be a telveroGraph; any other telveroGraphBase
			// throws InvalidCastException.
			telveroGraph graph = (telveroGraph)Graph;
			if ( graph == null ) 
			{
				return _CurveBitmap;
			}

			
			// A change in plot size reallocates the bitmap to match and asks the graph to repaint.
			if ( _CurveBitmap == null || graph.GraphWidth != _CurveBitmap.Width || graph.GraphHeight != _CurveBitmap.Height )
			{
				if ( _CurveBitmap != null )
				{
					_CurveBitmap.Dispose();
				}
				_CurveBitmap = new Bitmap( graph.GraphWidth, graph.GraphHeight );

				graph.InvalidateEx();
			}

			// An unchanged gain reuses the last drawn bitmap.
			if ( _Gain == _LastGain )
			{
				return _CurveBitmap;
			}

			Graphics bitGraphics = Graphics.FromImage( _CurveBitmap );


			bitGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			bitGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			bitGraphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

			// Cleared first so the previous bar does not remain under the new one.
			bitGraphics.Clear( Color.Transparent );

			foreach ( StateVariableItem item in this.StateVariableItems )
			{
				// A missing or unreadable state variable leaves the bitmap cleared, so no bar
				// shows.
				if ( item.SV == null || !item.SV.IsReadable )
				{
					return _CurveBitmap;
				}
			}

			float Center = graph.ConvertFreqToX( _Freqs[ _FreqBand ] );
			float gain = _Gain;
			float y = graph.ConvertGainToY( gain );
			// 31 equal slots, one per _Freqs entry, so a 620-pixel plot gives 20-pixel bars
			// centered on each band's x.
			float width = graph.GraphWidth / 31f;
			float percentMeterFilled = (graph.GraphHeight-y)/graph.GraphHeight;
			// The fill fraction blends from blue to red. GraphHeight 200 and y 50 give 0.75, so
			// red is 191 and blue is 64, and the bar is 150 pixels tall from y down to the bottom.
			Color barColor = Color.FromArgb((int)Math.Round(percentMeterFilled * 0xff), 0x00, (int)Math.Round((1-percentMeterFilled) * 0xff) );
			bitGraphics.FillRectangle(new SolidBrush(barColor), Center-width/2, y, width, graph.GraphHeight-y);

			bitGraphics.Dispose();

			return _CurveBitmap;
		} // GetBitmap()

		public override void StateVariableValueChanged (TELTANEX.VALRIBEX.Storage.Object o , ushort svid)
		{
			foreach ( StateVariableItem item in StateVariableItems )
			{
				// Only the item for the same object and state variable id updates the gain, and
				// the graph repaints only when the value changed.
				if ( item.OBJ == o && item.svID == svid )
				{
					float val = (float)item.SV.UnitValue;
					if ( _Gain != val )
					{

						_Gain = val;

						if ( Graph != null )
						{
							Graph.InvalidateEx();
						}
					}
				}
			}
		} // StateVariableValueChanged()

		public override void ToXml ( System.Xml.XmlTextWriter w )
		{
			// These attributes have to come before base.ToXml, which writes its own attribute and
			// then child elements. Gain uses the invariant culture.
			w.WriteAttributeString( "FreqBand", _FreqBand.ToString() );			
			w.WriteAttributeString( "Gain", _Gain.ToString(System.Globalization.CultureInfo.InvariantCulture) );			
			
			base.ToXml( w );
		} // ToXml()
		
		public override void FromXml ( System.Xml.XmlTextReader r )
		{
			string str;
			// Read while the reader still sits on the Curve element, since base.FromXml then moves
			// past it.
			if ( (str = r.GetAttribute( "FreqBand" ) ) != null )
			{
				_FreqBand = int.Parse( str );
			}			
            if ( ( str = r.GetAttribute( "Gain" ) ) != null )
			{
				_Gain = telveroPEQCurve.ParseFloat( str );			
			}
			
			if ( Graph != null )
			{
				Graph.InvalidateEx();
			}
			base.FromXml( r );
		} // FromXml()

		#endregion
	}
}
