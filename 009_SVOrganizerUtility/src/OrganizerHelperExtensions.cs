using Foundation.Interfaces;

namespace SVOrganizerUtility
{
	static class OrganizerHelperExtensions
	{
		public static bool IsLeaf(this IOrganizedSVTreeElement candidate)
		{
			if (candidate.RepresentedType == OrganizedLineRepresentingType.STATE_VARIABLE)
			{
				return true;
			}

			if (candidate.RepresentedType == OrganizedLineRepresentingType.RTI_COMMAND)
			{
				// assume this line represents a command, unless we prove different
				bool isCommand = true;
				// A line of type OrganizedSVLineWithCommands holds commands beneath it, so it is a
				// branch, not a leaf.
				OrganizedSVLineWithCommands tryCommand = candidate as OrganizedSVLineWithCommands;
				if (tryCommand != null)
				{
					isCommand = false;
				}

				return isCommand;
			}

			// for anything else, we have to look to see if the tree element is expanded or not. If not expanded, then it's a leaf
			return !candidate.Expanded;
		}
	}
}
