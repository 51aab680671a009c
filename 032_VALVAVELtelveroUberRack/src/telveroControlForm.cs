using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Foundation;
using TELTANEX.VALRIBEX.Controls;
using Utilities;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// Base of the module editors: a control form over one object (_O). AttachControls binds the
	/// form's state-variable controls to the object and remembers the values the variables had,
	/// which OnRevert (the Revert button) writes back. The title names the object and its node.
	/// </summary>
	public class telveroControlForm : TeltaNexControlForm
	{
		/// <summary>Tested against a state variable's Flags when reverting: such variables are not written back.</summary>
		protected static class StateVariableFlags
		{
			/// <summary>Variables the panel cannot write (read-only) are left as they are.</summary>
			public const SVFLAGS MissingButIgnored = SVFLAGS.ReadOnly;
		}

		protected TELTANEX.VALRIBEX.Storage.Object _O;

		/// <summary>The values cacheOrigSVVals remembered, in the order it read them.</summary>
		protected List<object> prevSVVals = new List<object>();

		public telveroControlForm()
		{
		}

		public telveroControlForm(TELTANEX.VALRIBEX.Storage.Object o)
		{
			_O = o;
		}

		/// <summary>
		/// Binds every state-variable control on the form (nested ones too) to the object (items already
		/// naming another object keep it), then remembers the values.
		/// </summary>
		public void AttachControls(TELTANEX.VALRIBEX.Storage.Object o)
		{
			_O = o;
			AttachAll(Controls, o);
			cacheOrigSVVals();
			UpdateTitle();
		}

		private static void AttachAll(Control.ControlCollection controls, TELTANEX.VALRIBEX.Storage.Object o)
		{
			foreach (Control c in controls)
			{
				TeltaNexSVControl svc = c as TeltaNexSVControl;
				if (svc != null && svc.StateVariableItems.Length > 0)
				{
					foreach (StateVariableItem item in svc.StateVariableItems)
						if (item.OBJ == null)
							item.OBJ = o;
					svc.Attach();
				}
				AttachAll(c.Controls, o);
			}
		}

		/// <summary>Shows the current values in every bound control.</summary>
		public void UpdateControls()
		{
			UpdateAll(Controls);
		}

		private static void UpdateAll(Control.ControlCollection controls)
		{
			foreach (Control c in controls)
			{
				TeltaNexSVControl svc = c as TeltaNexSVControl;
				if (svc != null && svc.IsAttached)
					svc.StateVariableValueChanged();
				UpdateAll(c.Controls);
			}
		}

		/// <summary>Remembers the object's state-variable values, in ID order.</summary>
		public virtual void cacheOrigSVVals()
		{
			prevSVVals.Clear();
			if (_O == null) return;
			for (ushort i = 0; i < _O.StateVariables.Count; i++)
				prevSVVals.Add(_O.StateVariables[i].Value);
		}

		/// <summary>Writes the remembered values back to the object's state variables.</summary>
		public virtual void restoreOrigSVVals()
		{
			if (_O == null) return;
			for (ushort i = 0; i < _O.StateVariables.Count && i < prevSVVals.Count; i++)
			{
				TELTANEX.VALRIBEX.Storage.StateVariable sv = _O.StateVariables[i];
				if ((sv.Flags & StateVariableFlags.MissingButIgnored) != StateVariableFlags.MissingButIgnored)
				{
					sv.Value = prevSVVals[i];
					sv.FireChangeNotification(this, eSvChangeType.LoadedFromDbx);
				}
			}
		}

		/// <summary>The Revert button: the values the editor opened with come back.</summary>
		protected void OnRevert()
		{
			restoreOrigSVVals();
			UpdateControls();
		}

		/// <summary>F1 opens this page of the DriveRack 4800 help.</summary>
		protected void SetHelpPage(string page)
		{
			string file = ApplicationState.IsPerformanceManager ? "Performance_Manager_Help.chm" : "AudioArchitectHelp.chm";
			SetHelp(TeltaNexApplication.HelpNameSpace, file, "/Device_Help_Files/4800_Help/" + page);
		}

		/// <summary>Names the object in the title; editors add the node and its state.</summary>
		public virtual void UpdateTitle()
		{
			if (_O != null)
				Text = _O.Name;
		}
	}
}
