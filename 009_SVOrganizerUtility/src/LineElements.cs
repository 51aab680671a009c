using Foundation.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace SVOrganizerUtility
{
	/// <summary>
	/// Result of flattening a tree into display lines, along with how deep the tree reaches.
	/// </summary>
	class LineElements
	{
		/// <summary>
		/// How far down the tree we can superficially see from the root
		/// </summary>
		internal int ShallowDepth { get; set; }
		/// <summary>
		/// How deep down the tree we can see from the root (note: if a branch is not expanded we don't count depth behind that branch)
		/// </summary>
		internal int MaxDepth { get; set; }

		internal List<IOrganizedSVTreeElement> Lines { get; set; }
	}
}
