using System;
using System.Collections.Generic;
using ControlPorts.UndoEvents.ControlPorts;
using Foundation;
using Foundation.Interfaces;

namespace ControlPorts.UndoEvents
{
	/// <summary>
	/// Undo action for a control port's mode change. Each run of the action sets the port, found by
	/// its place in its parent's list, to one of the two modes and turns to the other, so Execute
	/// and Unexecute take turns.
	/// </summary>
	public abstract class UndoModeChange : ICommand
	{
		protected readonly object _selectedItem;
		protected readonly UndoHelpers _undoHelpers = new UndoHelpers();
		protected readonly IViewModelUndoStore _vmStore;
		protected readonly IWireSurfaceScreenKey _viewModelKey;
		private Enum _nextMode;
		private Enum _otherMode;
		private IList<ISoundwebLondonControlPort> _controlPorts;
		private int _portIndex = -1;

		protected UndoModeChange(ISoundwebLondonControlPort cp, Enum oldMode, Enum newMode, IViewModelUndoStore vmStore, IWireSurfaceScreenKey viewModelKey)
		{
			_selectedItem = cp;
			_vmStore = vmStore;
			_viewModelKey = viewModelKey;
		}

		/// <summary>
		/// A port already in the new mode is undone first; otherwise the change is still to be made.
		/// </summary>
		protected void DecideModeChangeState(Enum oldMode, Enum newMode)
		{
			bool changeMade = Equals(_undoHelpers.GetControlPort(_selectedItem).Mode, newMode);
			_nextMode = changeMade ? oldMode : newMode;
			_otherMode = changeMade ? newMode : oldMode;
		}

		protected void FindParentControlPort(IList<ISoundwebLondonControlPort> controlPorts)
		{
			_controlPorts = controlPorts;
			_portIndex = controlPorts.IndexOf(_undoHelpers.GetControlPort(_selectedItem));
		}

		protected void SetMode(IList<ISoundwebLondonControlPort> controlPorts)
		{
			controlPorts[_portIndex].Mode = _nextMode;
			Enum applied = _nextMode;
			_nextMode = _otherMode;
			_otherMode = applied;
		}

		public abstract bool Execute();

		public virtual bool Unexecute()
		{
			SetMode(_controlPorts);
			return true;
		}
	}

	public class UndoHelpers
	{
		public ISoundwebLondonControlPort GetControlPort(object selectedItem)
		{
			return selectedItem as ISoundwebLondonControlPort;
		}
	}
}
