/*
 * Maps XML elements to organizer lines: a line's children are its direct child elements, its type
 * comes from the element's local name, and its name from its Name attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Foundation.Interfaces;

namespace SVOrganizerUtility
{
	/// <summary>
	/// Element names are the OrganizedLineRepresentingType names (Node, VirtualDevice, Object,
	/// StateVariable, Command); an unknown name throws.
	/// </summary>
	class MockXMLDataReader : IMockXMLDataReader
	{
		public MockXMLDataReader(XElement rootElement)
		{
			Root = rootElement;
		}

		public XElement Root { get; }

		public IEnumerable<XElement> Lines(XElement parent)
		{
			// Returns only direct children in document order; deeper lines are reached when the
			// caller recurses.
			return parent.Elements();
		}

		public OrganizedLineRepresentingType TypeOf(XElement line)
		{
			// The match ignores any namespace and is case-sensitive, so "stateVariable" throws.
			switch (line.Name.LocalName)
			{
				case "Node": return OrganizedLineRepresentingType.NODE;
				case "VirtualDevice": return OrganizedLineRepresentingType.VIRTUAL_DEVICE;
				case "Object": return OrganizedLineRepresentingType.OBJECT;
				case "StateVariable": return OrganizedLineRepresentingType.STATE_VARIABLE;
				case "Command": return OrganizedLineRepresentingType.RTI_COMMAND;
			}
			throw new ArgumentException("Unknown line type " + line.Name.LocalName);
		}

		public string NameOf(XElement line)
		{
			// Casting a missing attribute to string gives null.
			return (string)line.Attribute("Name");
		}
	}
}
