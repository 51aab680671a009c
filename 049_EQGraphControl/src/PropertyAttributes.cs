namespace EQGraphControl
{
	/// <summary>
	/// What a PropertyAttributesProvider receives to fill in for one property. Nothing in the tree
	/// provides or reads one yet, so it carries no members.
	/// </summary>
	public class PropertyAttributes
	{
	}
}
