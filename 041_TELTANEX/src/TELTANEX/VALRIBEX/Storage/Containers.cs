namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Enumerates the dimensionalities of a container in the venue.
	/// </summary>
	public enum ContainerDimensionality
	{
		/// <summary>
		/// ONE is zero, so a default value means one dimension.
		/// </summary>
		ONE = 0,
		TWO
	}

	/// <summary>
	/// Types of actions that can occur on the Container.
	/// </summary>
	public enum ContainerAction
	{
		/// <summary>
		/// Kinds of change reported on a container.
		/// </summary>
		ItemMoved,
		PropertyChanged,
		SpaceCountChanged,
		Undo
	}

}
