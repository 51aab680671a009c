using Caliburn.Micro;
using Foundation.Interfaces;

namespace PMComponents.Interfaces
{
	/// <summary>
	/// The Import Design window (a system-group file's groups as a tree); the mode transition
	/// manager shows it for the import step.
	/// </summary>
	public interface IImportDesign : IWindowViewModel, IHaveDockingPrecedence, IScreen, IViewAware
	{
		IVenueElementKey AssociatedElementKey { get; }
	}
}
