/*
 * Undo commands for a control port's mode change, in two variants that differ only in using the
 * parent's Inputs or Outputs list. Each constructor calls DecideModeChangeState with both modes,
 * then passes the list to FindParentControlPort; Execute passes a freshly fetched list to SetMode
 * and always returns true.
 */
using System;
using System.Collections.Generic;
using ControlPorts.UndoEvents;
using ControlPorts.UndoEvents.ControlPorts;
using Foundation;
using Foundation.Interfaces;

namespace ControlPorts
{
	public class UndoInputPortModeChange : UndoModeChange
	{
		public UndoInputPortModeChange(	ISoundwebLondonControlPort cp, Enum oldMode, Enum newMode,
																		IViewModelUndoStore vmStore,
																		IWireSurfaceScreenKey viewModelKey) : base(cp, oldMode, newMode, vmStore, viewModelKey)
		{
			DecideModeChangeState(oldMode, newMode);
			IList<ISoundwebLondonControlPort> controlPorts = _undoHelpers.GetControlPort(_selectedItem).Parent.Inputs;

			FindParentControlPort(controlPorts);
		}

		public override bool Execute()
		{
			// Refetched via _selectedItem at run time, so the current Inputs list is used rather
			// than one held from construction.
			SetMode(_undoHelpers.GetControlPort(_selectedItem).Parent.Inputs);

			return true;
		}
	}

	public class UndoOutputPortModeChange : UndoModeChange
	{
		public UndoOutputPortModeChange(ISoundwebLondonControlPort cp, Enum oldMode, Enum newMode,	IViewModelUndoStore vmStore, 
																	IWireSurfaceScreenKey viewModelKey) : base(cp, oldMode, newMode, vmStore, viewModelKey)
		{
			DecideModeChangeState(oldMode, newMode);
			IList<ISoundwebLondonControlPort> controlPorts = _undoHelpers.GetControlPort(_selectedItem).Parent.Outputs;

			FindParentControlPort(controlPorts);
		}

		public override bool Execute()
		{
			SetMode(_undoHelpers.GetControlPort(_selectedItem).Parent.Outputs);

			return true;
		}

	}
}
