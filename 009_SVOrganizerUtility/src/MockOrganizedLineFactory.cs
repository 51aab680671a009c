using System;
using Foundation.Interfaces;

namespace SVOrganizerUtility
{
	/// <summary>
	/// Each StateVariable element becomes a line for a new mock state variable; every other
	/// element a branch named by its Name attribute, a Command with commands beneath it an
	/// OrganizedSVLineWithCommands. Branches start expanded.
	/// </summary>
	class MockOrganizedLineFactory : IMockOrganizedLineFactory
	{
		readonly IMockXMLDataReader _reader;

		public MockOrganizedLineFactory(IMockXMLDataReader reader)
		{
			_reader = reader;
		}

		public OrganizedSVCollection CreateTree(Action expandCollapseCallback)
		{
			var root = new OrganizedSVCollection(new FastLookupCache(), _reader.NameOf(_reader.Root), null, OrganizedLineRepresentingType.NONE, false, null, expandCollapseCallback);
			AddLines(root, _reader.Root, expandCollapseCallback);
			return root;
		}

		void AddLines(OrganizedSVCollection branch, System.Xml.Linq.XElement element, Action expandCollapseCallback)
		{
			foreach (var line in _reader.Lines(element))
			{
				var type = _reader.TypeOf(line);
				if (type == OrganizedLineRepresentingType.STATE_VARIABLE)
				{
					branch.Children.Add(new OrganizedSVLine(branch._svCache, MoqStateVariableFactory.MakeMoqSV(), branch));
					continue;
				}
				var child = type == OrganizedLineRepresentingType.RTI_COMMAND && line.HasElements
					? new OrganizedSVLineWithCommands(branch._svCache, _reader.NameOf(line), branch, null, expandCollapseCallback)
					: new OrganizedSVCollection(branch._svCache, _reader.NameOf(line), branch, type, false, null, expandCollapseCallback);
				child.Expanded = true;
				AddLines(child, line, expandCollapseCallback);
				branch.Children.Add(child);
			}
		}
	}
}
