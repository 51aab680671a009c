/*
 * Raises SelectionChanged and exposes the parent and selected composites.
 */
namespace PMComponents.Interfaces
{
	public interface ICompositableSelector
	{
		event SelectionChangedEvent SelectionChanged;
		Utilities.Composite ParentComposite { get; }
		Utilities.Composite SelectedComposite { get; }
	}
}
