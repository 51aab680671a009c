/*
 * EQ tuning panel screen. It is disposable, handles session-changed, mode-entered and user group
 * messages, and can clear its data.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Foundation.Interfaces;
using PMComponents.ViewModels;

namespace PMComponents.Interfaces
{
	public interface IEQTuningPanelViewModel : IViewAware, IHaveCustomVisibilityConditions, IWindowViewModel, IHaveDockingPrecedence, IScreen, IHaveDisplayName, IActivate, IDeactivate, IGuardClose, IClose, INotifyPropertyChangedEx, System.ComponentModel.INotifyPropertyChanged, IDisposable, IBlockMouseCapture, IReapOnlyOnApplicationClose, IHandle<Foundation.ISessionChangedMessage>, IHandle, IHandleModeChanged<IModeEnteredMessage>, IHandle<UserGroupEvent>
	{
		void ClearData();
		/// <summary>
		/// This overload takes a speaker collection and a list of groups.
		/// </summary>
		void ClearData(ISpeakerCollectionBaseViewModel array, List<IGroupingItemModel> groups);
	}
}
