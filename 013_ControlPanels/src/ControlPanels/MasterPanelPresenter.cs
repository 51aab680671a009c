using System.Collections.Generic;
using ControlPanels.LegacyClasses.MasterPanels;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using Utilities;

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

		private MasterControlPanelManager Panels
		{
			get { return Model as MasterControlPanelManager ?? MasterControlPanelManager.Instance; }
		}

		/// <summary>
		/// The panel type for a product form class; the legacy master panel is the one panel type
		/// the tree has (the product forms named, e.g. "GarlaRa.VRProductForm", are not in it).
		/// </summary>
		public IMasterControlPanelType GetTypeFromPanelClass(string panelClassName)
		{
			return new MasterControlPanelType();
		}

		/// <summary>Makes the named panel of the devices (kept under formId when given) and updates the menus; its id back.</summary>
		public FormId AddPanel(string panelName, IMasterControlPanelType panelType, List<PanelNode> nodes, FormId formId = null)
		{
			FormId id = Panels.AddMasterPanel(panelType ?? new MasterControlPanelType(), panelName, nodes, formId);
			if (Factory != null) Factory.UpdateMenus();
			return id;
		}

		/// <summary>Shows the panel with that name; nothing when there is none.</summary>
		public void ActivatePanel(string panelName)
		{
			MasterControlPanel panel = GetPanel(panelName);
			if (panel != null) panel.Show();
		}

		/// <summary>True while the panel with that name is shown.</summary>
		public bool IsPanelActivated(string panelName)
		{
			MasterControlPanel panel = GetPanel(panelName);
			return panel != null && panel.Visible;
		}

		public FormId GetFormId(string panelName)
		{
			return Panels.GetFormId(panelName);
		}

		/// <summary>The name of the panel kept under the id, or null.</summary>
		public string GetPanelName(FormId id)
		{
			MasterControlPanel panel = id == null ? null : Panels.GetPanel(id);
			return panel != null ? panel.Text : null;
		}

		private MasterControlPanel GetPanel(string panelName)
		{
			FormId id = GetFormId(panelName);
			return id == null ? null : Panels.GetPanel(id);
		}
	}
}
