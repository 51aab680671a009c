using System.Collections.Generic;
using System.Xml.Linq;
using Foundation.Interfaces;

namespace SVOrganizerUtility
{
	/// <summary>
	/// Reads the mock organized structure: each element is a line, its name says what the line
	/// stands for, its Name attribute names it.
	/// </summary>
	interface IMockXMLDataReader
	{
		IEnumerable<XElement> Lines(XElement parent);

		XElement Root { get; }

		OrganizedLineRepresentingType TypeOf(XElement line);

		string NameOf(XElement line);
	}
}
