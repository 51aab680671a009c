using ControlPanels.LegacyClasses.MasterPanels;
using Foundation.Interfaces;

namespace ControlPanels
{
	/// <summary>
	/// Presents the master control panels: the view they are shown in, the model that keeps them
	/// and the factory that makes them and updates the menus.
	/// </summary>
	public class MasterPanelPresenter : IMasterPanelPresenter
	{
		private static readonly MasterPanelPresenter _instance = new MasterPanelPresenter();

		public static MasterPanelPresenter Instance
		{
			get { return _instance; }
		}

		public MasterControlPanelView View { get; private set; }

		public ISupportPanelsModel Model { get; private set; }

		public ISupportMasterPanels Factory { get; private set; }

		public void Initialize(MasterControlPanelView view, ISupportPanelsModel model, ISupportMasterPanels factory)
		{
			View = view;
			Model = model;
			Factory = factory;
		}
	}
}
