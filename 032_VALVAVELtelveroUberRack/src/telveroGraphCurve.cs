using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using VALVAVEL.telvero.UberRack.Properties;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Foundation;

namespace VALVAVEL.telvero.UberRack
{
	[Serializable]
	public abstract class telveroGraphCurve : TeltaNexSVControl
	{
		#region Init

		/// <summary>
		/// Curves are visible by default; hidden curves are skipped by the graph's grab and select
		/// tests.
		/// </summary>
		private bool			_CurveVisible = true;
		private int				_BandNumber;
		[NonSerialized]
		private telveroGraphBase	_Graph;


		public int BandNumber 
		{
			get { return _BandNumber; }
			set { _BandNumber = value; }
		}

		//----------------------------------------------------------------
		// The Graph this curve belongs to
		//----------------------------------------------------------------
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public telveroGraphBase Graph 
		{ 
			get { return _Graph; } 
			set { _Graph = value; } 
		} // Graph

		//----------------------------------------------------------------
		// The type of this curve
		//----------------------------------------------------------------
		public virtual CurveType Type 
		{ 
			get { return CurveType.None; } 
		} // Type

		//----------------------------------------------------------------
		// Is the curve displayed?
		//----------------------------------------------------------------
		public virtual bool CurveVisible 
		{ 
			get { return _CurveVisible; } 
			set 
			{ 
				_CurveVisible = value; 
				if ( Graph != null )
				{
					Graph.InvalidateEx();
				}
			} 
		} // CurveVisible

		#endregion


		#region Constructors

		//----------------------------------------------------------------
		// Constructor
		//----------------------------------------------------------------
		protected telveroGraphCurve ()
		{
			
		} // telveroCurve()

		#endregion


		#region Methods

		//----------------------------------------------------------------
		// Compute the Gain at freqency
		//----------------------------------------------------------------
		public abstract float ComputeGain ( float frequency, bool summation );

		//----------------------------------------------------------------
		// Compute the Gain (in DB) at freqency
		//----------------------------------------------------------------
		public abstract float ComputeGainDB ( float frequency, bool summation );

		//----------------------------------------------------------------
		// Get our Bitmap representation
		//----------------------------------------------------------------
		public virtual Bitmap GetBitmap ()
		{
			return null;
		} // GetBitmap()

		//----------------------------------------------------------------
		// Selected some control points that belong to this curve?
		//----------------------------------------------------------------
		public virtual bool SelectCurve ( int x, int y )
		{
			return false;
		} // SelectCurve

		//----------------------------------------------------------------
		// Select this curve (We need it to draw control points)
		//----------------------------------------------------------------
		public virtual bool Select ()
		{
			return false;
		} // Select()

		//----------------------------------------------------------------
		// Un-Select this curve (We need it to draw control points)
		//----------------------------------------------------------------
		public virtual void Deselect ()
		{
		} // Deselect()

		//----------------------------------------------------------------
		// Are we (this curve) at control points belonging to us?
		//----------------------------------------------------------------
		public virtual bool Grab ( int x, int y )
		{
			return false;
		} // Grab()
		

		//----------------------------------------------------------------
		// If this curve is controlled by a mouse drag, her it is
		//----------------------------------------------------------------
		public virtual void Drag ( int x, int y )
		{
		} // Drag()

		public virtual void Release ()
		{
			
		} // Release()

		//----------------------------------------------------------------
		// We override Draw - we don't need it
		//----------------------------------------------------------------
		public override void Draw ( Graphics g )
		{
		} // Draw()


		#region Attachment

		/// <summary>
		/// True only while the control is attached to live state variables.
		/// </summary>
		public bool IsAttached { get { return ControlAttachMode == ControlAttachMode.svAttached; } }

		#endregion Attachment

		#region State Variables

		/// <summary>
		/// Returns the first state variable registered under the given nub index, or null if none
		/// matches.
		/// </summary>
		public StateVariable GetFirstSV ( int index )
		{
			for ( int i = 0; i < _StateVariableItems.Count; i++ )
			{
				StateVariableItem item = (StateVariableItem)_StateVariableItems[ i ];
				if ( item.nubIdx == index )
				{
					return item.SV;
				}
			}

			return null;
		}


		public StateVariable[] GetSVs ( int index )
		{
			ArrayList svs = new ArrayList();
			for ( int i = 0; i < _StateVariableItems.Count; i++ )
			{
				StateVariableItem item = (StateVariableItem)_StateVariableItems[ i ];
				if ( item.nubIdx == index )
				{
					svs.Add( item.SV );
				}
			}

			// Returns an empty array, never null, when nothing matches.
			return (StateVariable[])svs.ToArray( typeof( StateVariable ) );
		}
		#endregion State Variables

		//----------------------------------------------------------------
		// Write curve data to XML stream
		//----------------------------------------------------------------
		public override void ToXml ( System.Xml.XmlTextWriter w )
		{
			w.WriteAttributeString( "BandNumber", _BandNumber.ToString() );

			// Attributes must be written before WriteElements begins child elements, or
			// XmlTextWriter rejects them.
			WriteElements ( w );
		} // ToXml()

		//----------------------------------------------------------------
		// Read curve data from XML stream
		//----------------------------------------------------------------
		public override void FromXml ( System.Xml.XmlTextReader r )
		{

			string str;
			if ( (str = r.GetAttribute("BandNumber") ) != null )
			{
				_BandNumber = Int32.Parse( str );
			}

			// Reads child elements until the first non-empty end element; empty elements are
			// skipped and never passed to ReadOneElement.
			while ( r.Read() )
			{
				if ( !r.IsEmptyElement )
				{
					if ( r.NodeType == XmlNodeType.Element )
					{
						ReadOneElement( r );
					}
					else if ( r.NodeType == XmlNodeType.EndElement )
					{
						break;
					}
				}
			}
	
		} // FromXml()

		//----------------------------------------------------------------
		// Write the element data
		//----------------------------------------------------------------
		public virtual void WriteElements ( System.Xml.XmlTextWriter w )
		{
			
			// SVItems
			w.WriteStartElement( "SVItems" );
			w.WriteAttributeString( "Length", _StateVariableItems.Count.ToString() );
			foreach ( StateVariableItem item in _StateVariableItems )
			{
				item.ToXml( w );
			}
			w.WriteEndElement(); // SV Items

			// Leave open for derived classes
		} // WriteElements()

		//----------------------------------------------------------------
		// Read the element data
		//----------------------------------------------------------------
		public virtual void ReadOneElement ( System.Xml.XmlTextReader r )
		{
			if ( r.Name == "SVItems" )
			{
				// SVItems
				_StateVariableItems.Clear();
				// Length is required here (Int32.Parse throws without it), but the items are
				// counted by reading up to the end element, not by this value.
				int len = Int32.Parse( r.GetAttribute( "Length" ) );
				StateVariableItem item = null;
				while ( r.Read() )
				{
					if ( r.NodeType == XmlNodeType.EndElement && r.Name == "SVItems" )
					{
						break;
					}
					else if ( r.Name == "StateVariableItem" )
					{
						item = StateVariableItem.FromXml( r );
						_StateVariableItems.Add ( item );
					}
					else
					{
						// Any node other than a StateVariableItem inside SVItems, including
						// whitespace, is reported as a failure.
						TelnetLog.Fail( null );
					}
				}
			}
		} // ReadOneElement()

		#endregion
	}
}
