namespace SVOrganizerUtility
{
	/// <summary>
	/// Merges each branch whose only line is another branch with that branch, into one line.
	/// </summary>
	public interface ILonelyTreeBranchCombiner
	{
		void CombineLonelyBranches(OrganizedSVCollection tree);
	}
}
