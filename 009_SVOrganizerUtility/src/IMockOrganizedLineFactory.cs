using System;

namespace SVOrganizerUtility
{
	/// <summary>
	/// Builds an organizer tree from the mock structure.
	/// </summary>
	interface IMockOrganizedLineFactory
	{
		OrganizedSVCollection CreateTree(Action expandCollapseCallback);
	}
}
