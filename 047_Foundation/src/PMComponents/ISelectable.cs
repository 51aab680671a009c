/*
 * Extends the select and unselect pair with a selection flag and point-based selection queries.
 */
using System.Windows;

namespace PMComponents
{
	public interface ISelectable : ISimpleSelectable
	{
		bool IsSelected { get; set; }
		bool IsElementAtOffsetSelected(Point pointOffset);
		UIElement GetDesiredSelection(Point point);
	}
}
