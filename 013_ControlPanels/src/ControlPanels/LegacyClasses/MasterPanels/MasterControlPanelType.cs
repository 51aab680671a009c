using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;

namespace ControlPanels.LegacyClasses.MasterPanels
{
	/// <summary>
	/// The type of a master control panel (the legacy WinForms master panel): makes the panel.
	/// </summary>
	public class MasterControlPanelType : IMasterControlPanelType
	{
		public MasterControlPanel CreatePanel()
		{
			return new MasterControlPanel();
		}
	}
}
