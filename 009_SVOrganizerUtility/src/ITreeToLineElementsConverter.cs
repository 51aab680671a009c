namespace SVOrganizerUtility
{
	/// <summary>
	/// Flattens a tree into the lines to show.
	/// </summary>
	interface ITreeToLineElementsConverter
	{
		LineElements Convert(IOrganizedSVTree tree);
	}
}
