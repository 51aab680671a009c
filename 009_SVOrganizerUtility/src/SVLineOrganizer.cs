using System.Collections.Generic;

namespace SVOrganizerUtility
{
	/// <summary>
	/// Builds the tree, merges lone branches into single lines, and lists the lines to show.
	/// </summary>
	class SVLineOrganizer : ISVLineOrganizerWithCommands
	{
		readonly ITreeToLineElementsConverter _converter;
		LineElements _lines;

		public SVLineOrganizer(IMockOrganizedLineFactory lineFactory, ITreeToLineElementsConverter converter, ILonelyTreeBranchCombiner combiner)
		{
			_converter = converter;
			var root = lineFactory.CreateTree(Refresh);
			combiner.CombineLonelyBranches(root);
			Root = root;
			Refresh();
		}

		public IOrganizedSVTree Root { get; }

		public IList<IOrganizedSVTreeElement> Lines => _lines.Lines;

		public int MaxDepth => _lines.MaxDepth;

		void Refresh()
		{
			if (Root != null)
				_lines = _converter.Convert(Root);
		}
	}
}
