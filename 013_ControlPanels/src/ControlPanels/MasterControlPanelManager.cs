using System.Collections.Generic;
using System.Linq;
using ControlPanels.LegacyClasses.MasterPanels;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using Utilities;

namespace ControlPanels
{
	/// <summary>
	/// Keeps the venue's master control panels, each under a FormId of its own (node 0, a running
	/// number as object); found by id or by name (the panel's Text). The one made by the container
	/// (or first asked for) is the Instance. Going back to the default state drops them all.
	/// </summary>
	public class MasterControlPanelManager : ISupportPanelsModel, IMasterPanelNamesAndIDs, IHaveDefaultState
	{
		private static MasterControlPanelManager _instance;
		private readonly Dictionary<string, MasterControlPanel> _panels = new Dictionary<string, MasterControlPanel>();
		private uint _lastId;

		public MasterControlPanelManager()
		{
			if (_instance == null)
			{
				_instance = this;
			}
		}

		public static MasterControlPanelManager Instance
		{
			get { return _instance ?? new MasterControlPanelManager(); }
		}

		public List<string> MasterPanelIds
		{
			get { lock (_panels) { return _panels.Keys.ToList(); } }
		}

		/// <summary>
		/// Makes a panel of the given type and keeps it under a new id.
		/// </summary>
		public void AddMasterPanel(IMasterControlPanelType panelType)
		{
			lock (_panels)
			{
				_panels.Add(new FormId(0, 0, ++_lastId).ToString(), ((MasterControlPanelType)panelType).CreatePanel());
			}
		}

		/// <summary>
		/// Makes a panel of the type for the devices, named, and keeps it under formId (replacing
		/// the panel kept there) or under a new id; the id back.
		/// </summary>
		public FormId AddMasterPanel(IMasterControlPanelType panelType, string name, List<PanelNode> nodes, FormId formId = null)
		{
			MasterControlPanel panel = ((MasterControlPanelType)panelType).CreatePanel(nodes);
			panel.Text = name;
			lock (_panels)
			{
				FormId id = formId ?? new FormId(0, 0, ++_lastId);
				_panels[id.ToString()] = panel;
				return id;
			}
		}

		/// <summary>
		/// The id of the panel with this name (its Text), or null.
		/// </summary>
		public FormId GetFormId(string panelName)
		{
			lock (_panels)
			{
				string id = _panels.Where(x => x.Value.Text == panelName).Select(x => x.Key).FirstOrDefault();
				return id == null ? null : FormId.Parse(id);
			}
		}

		/// <summary>
		/// The panel kept under this id, or null.
		/// </summary>
		public MasterControlPanel GetPanel(FormId panelId)
		{
			MasterControlPanel panel;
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
				_lastId = 0;
			}
		}
	}
}
