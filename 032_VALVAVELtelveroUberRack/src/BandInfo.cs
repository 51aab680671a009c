/*
 * Holds five unsigned 16-bit band settings and copies them to and from one BandInfo XML element,
 * with each value written as a decimal attribute string.
 */
using System.Xml;

namespace VALVAVEL.telvero.UberRack
{
	public class BandInfo
	{
		public ushort Frequency, Level, Shelf, Q, Slope;
		
		public void FromXml( XmlReader reader )
		{
			// A reader on any other element leaves all five fields unchanged. A missing or
			// non-numeric attribute makes ushort.Parse throw, after any earlier fields have
			// already been assigned.
			if ( reader.Name == "BandInfo" )
			{
				Frequency = ushort.Parse( reader.GetAttribute( "Frequency" ) );
				Level = ushort.Parse( reader.GetAttribute( "Level" ) );
				Shelf = ushort.Parse( reader.GetAttribute( "Shelf" ) );
				Q = ushort.Parse( reader.GetAttribute( "Q" ) );
				Slope = ushort.Parse( reader.GetAttribute( "Slope" ) );
			}
		}

		public void ToXml( XmlWriter writer )
		{
			writer.WriteStartElement( "BandInfo" );
			writer.WriteAttributeString( "Frequency", Frequency.ToString() );
			writer.WriteAttributeString( "Level", Level.ToString() );
			writer.WriteAttributeString( "Shelf", Shelf.ToString() );
			writer.WriteAttributeString( "Q", Q.ToString() );
			writer.WriteAttributeString( "Slope", Slope.ToString() );
			writer.WriteEndElement();
		}
	}
}
