using System.Collections.Generic;
using System.Linq;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using Utilities;

namespace ControlPanels
{
	/// <summary>
	/// The venue's custom control panels, each registered under the text of its FormId. Going back
	/// to the default state (a new venue) drops them all.
	/// </summary>
	public class CustomPanelModel : IHaveDefaultState
	{
		private static readonly CustomPanelModel _instance = new CustomPanelModel();
		private readonly Dictionary<string, CustomControlPanel> _panels = new Dictionary<string, CustomControlPanel>();

		public static CustomPanelModel Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// Registers the panel under its FormId text, replacing one already there, and shows it
		/// when asked.
		/// </summary>
		public void AddPanel(string formIdText, CustomControlPanel panel, bool show)
		{
			lock (_panels)
			{
				_panels[formIdText] = panel;
			}
			if (show)
			{
				panel.Show();
			}
		}

		/// <summary>
		/// The id of the panel with this name (its Text), or null.
		/// </summary>
		public FormId GetCustomPanelFormId(string panelName)
		{
			lock (_panels)
			{
				string id = _panels.Where(x => x.Value.Text == panelName).Select(x => x.Key).FirstOrDefault();
				return id == null ? null : FormId.Parse(id);
			}
		}

		/// <summary>
		/// The panel registered under this id, or null.
		/// </summary>
		public CustomControlPanel GetCustomPanel(FormId panelId)
		{
			CustomControlPanel panel;
			lock (_panels)
			{
				_panels.TryGetValue(panelId.ToString(), out panel);
			}
			return panel;
		}

		public void RevertToDefault()
		{
			lock (_panels)
			{
				_panels.Clear();
			}
		}
	}
}
