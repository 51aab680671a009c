using TELTANEX.VALRIBEX.Controls;
using Foundation.Interfaces;
using Utilities;

namespace ControlPanels.Factories
{
	/// <summary>
	/// Reopens the control panels saved with the venue. The master control panels are the panels
	/// this part keeps by form id; a saved panel the manager does not hold is skipped.
	/// </summary>
	public class ControlPanelFactory : IControlPanelFactory
	{
		public void HostForm(FormState form)
		{
			MasterControlPanel panel = MasterControlPanelManager.Instance.GetPanel(form.FormId);
			if (panel == null)
			{
				return;
			}
			panel.WindowState = form.WindowState;
			panel.Location = form.Location;
			panel.Show();
		}
	}
}
