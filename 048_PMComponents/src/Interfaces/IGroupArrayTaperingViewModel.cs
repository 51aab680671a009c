/*
 * Group array tapering screen; beyond the standard screen, view and notification interfaces, it
 * adds only ClearData.
 */
using Caliburn.Micro;
using Foundation.Interfaces;

namespace PMComponents.Interfaces
{
	public interface IGroupArrayTaperingViewModel : IViewAware, IHaveCustomVisibilityConditions, IWindowViewModel, IHaveDockingPrecedence, IScreen, IHaveDisplayName, IActivate, IDeactivate, IGuardClose, IClose, INotifyPropertyChangedEx, System.ComponentModel.INotifyPropertyChanged
	{
		void ClearData();
	}
}
