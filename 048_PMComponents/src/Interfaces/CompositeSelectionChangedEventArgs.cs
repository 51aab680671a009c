using System;

namespace PMComponents.Interfaces
{
	/// <summary>
	/// Argument of SelectionChangedEvent, raised when a composite (tree) selection changes.
	/// </summary>
	public class CompositeSelectionChangedEventArgs : EventArgs
	{
	}
}
