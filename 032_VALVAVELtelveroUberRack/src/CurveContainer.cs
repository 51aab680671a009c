/*
 * Wraps one graph curve together with its CurveType for the designer and for XML. Setting Type
 * swaps in a new default curve of that kind, so the type has to be set before any curve data is
 * loaded. FromXml depends on this: it assigns Type from the Type attribute and then lets the new
 * curve read its own element. ToXml and FromXml mirror each other, using a CurveContainer element
 * that holds the integer type and a Curve child that the curve fills.
 */
using System;
using System.ComponentModel;
using System.Xml;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// This is the  object that the design users see. It represents cruve data that the user wants to
	/// define. Internally it simply holds the data for curve of the required type
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( CurveConverter ) )]
	public class CurveContainer
	{
		#region Init

		/// <summary>
		/// The defaults pair a PEQ type with a PEQ curve, so a container made by the parameterless
		/// constructor is consistent.
		/// </summary>
		private CurveType	_Type = CurveType.PEQ;
		private telveroGraphCurve	_Curve = new telveroPEQCurve();

		[
		Category( "Data" ),
		Description( "The type of the curve." )
		]
		public CurveType Type
		{
			get { return _Type; }
			set 
			{
				_Type = value;
				// Each set throws away the current curve and its data for a fresh instance; a
				// value with no case here leaves the old curve in place.
				switch( _Type )
				{
					case CurveType.GEQ:
						_Curve = new telveroGEQCurve();
						break;
					case CurveType.PEQ:
						_Curve = new telveroPEQCurve();
						break;
					case CurveType.Xover:
						// Kind of tricky, we need to know which crossover we are..
						_Curve = new telveroCrossoverCurve();
						break;
					case CurveType.AGC:
						_Curve = new telveroAGCCurve();
						break;
					case CurveType.AGCLimiter:
						_Curve = new telveroAGCLimiterCurve();
						break;
					case CurveType.Gate:
						_Curve = new telveroGateCurve();
						break;
					case CurveType.Compressor:
						_Curve = new telveroCompressorCurve();
						break;
					case CurveType.Limiter:
						_Curve = new telveroLimiterCurve();
						break;
					case CurveType.Notch:
						_Curve = new telveroNotchCurve();
						break;
					case CurveType.DeEsser:
						_Curve = new telveroDeEsserCurve();
						break;
					case CurveType.AFS:
						_Curve = new telveroAFSCurve();
						break;
					case CurveType.RTA:
						_Curve = new telveroRTACurve();
						break;
					case CurveType.Sum:
						_Curve = new telveroSumCurve();
						break;
				}
			}
		}

		[
		Category( "Data" ),
		Description( "The curve data. (Differs for each curve type.)" ),
		TypeConverter( typeof( CurveConverter ) )
		]
		public telveroGraphCurve Curve 
		{
			get { return _Curve; }
			set { _Curve = value; }
		}

		#endregion


		#region Constructors

		//----------------------------------------------------------------
		// Constructor
		//----------------------------------------------------------------
		public CurveContainer ( CurveType type, telveroGraphCurve curve )
		{
			// Assigns the fields directly and bypasses the Type setter, so the curve passed in is
			// kept rather than replaced.
			_Type = type;
			_Curve = curve;
		}

		public CurveContainer()
		{
		}

		#endregion


		#region Methods


		//----------------------------------------------------------------
		// Write To XML
		//----------------------------------------------------------------
		public void ToXml ( System.Xml.XmlTextWriter w )
		{
			w.WriteStartElement( "CurveContainer" );
			w.WriteAttributeString( "Type", ((int)_Type).ToString() );
			w.WriteStartElement( "Curve" );

			((TELTANEX.VALRIBEX.Controls.TeltaNexControl)_Curve).ToXml( w );
			w.WriteEndElement();

			w.WriteEndElement();
		} // ToXml()

		//----------------------------------------------------------------
		// Read From XML
		//----------------------------------------------------------------
		public void FromXml ( System.Xml.XmlTextReader r )
		{
		
			// Read the first CurveContainer element
			r.Read();

			string str;
			if ( (str = r.GetAttribute("Type") ) != null )
			{
				// Goes through the property so that the matching curve object exists before its
				// data is read below.
				Type = (CurveType)Int32.Parse( str );
			}			

			// Moves onto the Curve element. The curve then reads its attributes and children up to
			// its end tag, and the last Read steps on to the CurveContainer end tag.
			r.Read();

			((TELTANEX.VALRIBEX.Controls.TeltaNexControl)_Curve).FromXml( r );

			r.Read();
		} // FromXml()

		#endregion
	}
}
