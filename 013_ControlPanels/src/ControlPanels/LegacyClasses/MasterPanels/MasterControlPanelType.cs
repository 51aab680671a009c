using Foundation.Interfaces;

namespace ControlPanels.LegacyClasses.MasterPanels
{
	/// <summary>
	/// The type of a master control panel (the legacy WinForms master panel).
	/// </summary>
	public class MasterControlPanelType : IMasterControlPanelType
	{
	}
}
