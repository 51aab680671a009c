using System.Collections.Generic;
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

		/// <summary>A panel of these devices.</summary>
		public MasterControlPanel CreatePanel(List<PanelNode> nodes)
		{
			return new MasterControlPanel(nodes);
		}
	}
}
