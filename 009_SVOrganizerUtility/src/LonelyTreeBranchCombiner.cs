namespace SVOrganizerUtility
{
	/// <summary>
	/// Walks the tree; a branch whose only child is a branch is replaced in its parent by one
	/// CombinedOrganizedSVCollection that shares the child's lines. A chain of lone branches ends
	/// as one line.
	/// </summary>
	public class LonelyTreeBranchCombiner : ILonelyTreeBranchCombiner
	{
		public void CombineLonelyBranches(OrganizedSVCollection tree)
		{
			var children = tree.Children;
			for (int i = 0; i < children.Count; i++)
			{
				var branch = children[i] as IOrganizedSVTree;
				if (branch == null)
					continue;
				while (branch.Children.Count == 1 && branch.Children[0] is IOrganizedSVTree)
				{
					var lone = (IOrganizedSVTree)branch.Children[0];
					var combined = new CombinedOrganizedSVCollection(tree._svCache, tree, branch, lone, branch.IsSelected, tree._preferences);
					combined.Children = lone.Children;
					combined.Expanded = branch.Expanded;
					children[i] = branch = combined;
				}
				var collection = branch as OrganizedSVCollection;
				if (collection != null)
					CombineLonelyBranches(collection);
			}
		}
	}
}
