namespace PMComponents
{
	/// <summary>
	/// An element whose selection is handled by its parent: a click on it selects the parent.
	/// </summary>
	public interface IMyParentHandlesSelection
	{
		ISelectable Parent { get; set; }
	}
}
