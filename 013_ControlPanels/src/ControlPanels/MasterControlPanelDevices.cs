using System.Windows.Forms;

namespace ControlPanels
{
	/// <summary>
	/// The setup dialog of a master panel that works by devices; OK means the panel's devices were
	/// changed.
	/// </summary>
	public class MasterControlPanelDevices : Form
	{
		public MasterControlPanelDevices(string panelName, MasterPanelPresenter presenter)
		{
			PanelName = panelName;
			Presenter = presenter;
			Text = panelName;
		}

		public string PanelName { get; private set; }

		public MasterPanelPresenter Presenter { get; private set; }
	}
}
