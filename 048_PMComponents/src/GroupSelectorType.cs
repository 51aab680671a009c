/*
 * Kind of grouping a selector targets: none, array or circuit.
 */
namespace PMComponents
{
	public enum GroupSelectorType
	{
		None,
		Array,
		Circuit
	}
}
