using System;
using Foundation.Interfaces;

namespace SVOrganizerUtility
{
	/// <summary>
	/// A command line (RTI_COMMAND) that holds further commands beneath it, so it is a branch.
	/// </summary>
	public class OrganizedSVLineWithCommands : OrganizedSVCollection
	{
		public OrganizedSVLineWithCommands(IFastSvLookupCache svCache, object representedObject, IOrganizedSVTree parent, IPreferences prefs, Action expandCollapseCallback = null)
			: base(svCache, representedObject, parent, OrganizedLineRepresentingType.RTI_COMMAND, false, prefs, expandCollapseCallback)
		{
		}
	}
}
