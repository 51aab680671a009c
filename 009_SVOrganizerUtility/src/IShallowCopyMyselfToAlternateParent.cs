namespace SVOrganizerUtility
{
	/// <summary>
	/// A line that can be put under another parent, sharing what it holds.
	/// </summary>
	interface IShallowCopyMyselfToAlternateParent
	{
		IOrganizedSVTreeElement ShallowCopy(IOrganizedSVTree newParent);
	}
}
