/*
 * Declares the smallest pair of calls needed to select and unselect an item.
 */
namespace PMComponents
{
	public interface ISimpleSelectable
	{
		void Select();
		void Unselect();
	}
}
