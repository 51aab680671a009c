using System.Windows.Forms;

namespace ControlPanels.LegacyClasses.MasterPanels
{
	/// <summary>
	/// The window the master control panels are shown in.
	/// </summary>
	public class MasterControlPanelView : Form
	{
	}
}
