using System.Windows.Forms;

namespace ControlPanels
{
	/// <summary>
	/// The setup dialog of a master panel that works by channels; OK means the panel's channels
	/// were changed.
	/// </summary>
	public class MasterControlPanelChannelForm : Form
	{
		public MasterControlPanelChannelForm(string panelName)
		{
			PanelName = panelName;
			Text = panelName;
		}

		public string PanelName { get; private set; }
	}
}
