/*
 * Holds a selection flag and handles a change to a given state.
 */
namespace PMComponents.Interfaces
{
	public interface IHandleSGFSelection
	{
		bool IsSelected { get; set; }
		void Handle(bool isSelected);
	}
}
