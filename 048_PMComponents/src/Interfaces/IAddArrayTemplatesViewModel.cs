/*
 * Screen for adding array templates. It exposes two read-only line array item collections: system
 * group items and legacy template items.
 */
using Caliburn.Micro;
using Foundation.Interfaces;
using PMComponents.ViewModels;

namespace PMComponents.Interfaces
{
	public interface IAddArrayTemplatesViewModel : IWindowViewModel, IHaveDockingPrecedence, IScreen, IHaveDisplayName, IActivate, IDeactivate, IGuardClose, IClose, INotifyPropertyChangedEx, System.ComponentModel.INotifyPropertyChanged, IViewAware
	{
		LineArrayItemCollection SystemGroupItems { get; }
		LineArrayItemCollection LegacyTemplateItems { get; }
	}
}
