using System.Collections.Generic;

namespace SVOrganizerUtility
{
	/// <summary>
	/// The organized state variables as a tree and as the lines to show, laid out again whenever a
	/// branch opens or closes.
	/// </summary>
	public interface ISVLineOrganizer
	{
		IOrganizedSVTree Root { get; }

		IList<IOrganizedSVTreeElement> Lines { get; }

		int MaxDepth { get; }
	}
}
