using System.Collections.Generic;

namespace SVOrganizerUtility
{
	/// <summary>
	/// A line with lines beneath it.
	/// </summary>
	public interface IOrganizedSVTree : IOrganizedSVTreeElement
	{
		IList<IOrganizedSVTreeElement> Children { get; }
	}
}
