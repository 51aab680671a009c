using System.Collections.Generic;

namespace SVOrganizerUtility
{
	/// <summary>
	/// Lists the lines under the root in display order, stepping into a branch only while it is
	/// expanded. Depths count from 1 for the root's own lines.
	/// </summary>
	class TreeToLineElementsConverter : ITreeToLineElementsConverter
	{
		public LineElements Convert(IOrganizedSVTree tree)
		{
			var result = new LineElements { Lines = new List<IOrganizedSVTreeElement>() };
			Add(result, tree, 1);
			return result;
		}

		static void Add(LineElements result, IOrganizedSVTree tree, int depth)
		{
			foreach (var line in tree.Children)
			{
				result.Lines.Add(line);
				if (depth > result.MaxDepth)
					result.MaxDepth = depth;
				if (line.IsLeaf())
					continue;
				// A branch shown open: the depth reached by branch lines alone.
				if (depth > result.ShallowDepth)
					result.ShallowDepth = depth;
				var branch = line as IOrganizedSVTree;
				if (branch != null)
					Add(result, branch, depth + 1);
			}
		}
	}
}
