/*
 * Builds master control panels on top of the shared panel factory: constructing it points the
 * master panel presenter singleton at a new view, the manager singleton and this factory.
 */
using Caliburn.Micro;
using ControlPanels.LegacyClasses.MasterPanels;
using Foundation.Assets.Classes;
using Foundation.Controllers;
using Foundation.Interfaces;
using Storage.LookupProviders;
using Utilities;

namespace ControlPanels.Factories
{
	public class MasterControlPanelFactory : PanelFactory, ISupportMasterPanels, IMasterControlPanelTypeFactory
	{
		public MasterControlPanelFactory(IWindowGovernor windowGovernor, IWinformsToWpfHelper winformToWpfHelper, IEventAggregator eventAggregator, ICommonRemoteFactory commonRemoteFactory, IStateMachine stateMachine, IBrowser browser, IPanelAccessHelper panelAccessHelper)
			: base(windowGovernor, winformToWpfHelper, eventAggregator, commonRemoteFactory, stateMachine, browser, panelAccessHelper)
		{
			// This runs on every construction, so each new factory calls Initialize again on the
			// same presenter instance.
			MasterPanelPresenter.Instance.Initialize(new MasterControlPanelView(), MasterControlPanelManager.Instance, this);
		}

		public IMasterControlPanelType CreateMasterControlPanelType()
		{
			// Each call returns a separate new object; nothing is cached.
			return new MasterControlPanelType();
		}

		public void UpdateMenus()
		{
		}
	}
}
