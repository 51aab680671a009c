using System.Collections.Generic;
using Foundation.Interfaces;

namespace ControlPanels
{
	/// <summary>
	/// Keeps the venue's master control panels, each under an id of its own. The one made by the
	/// container (or first asked for) is the Instance.
	/// </summary>
	public class MasterControlPanelManager : ISupportPanelsModel
	{
		private static MasterControlPanelManager _instance;
		private readonly Dictionary<string, IMasterControlPanelType> _panels = new Dictionary<string, IMasterControlPanelType>();
		private int _lastId;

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
			get { return new List<string>(_panels.Keys); }
		}

		public void AddMasterPanel(IMasterControlPanelType panelType)
		{
			_panels.Add((++_lastId).ToString(), panelType);
		}
	}
}
