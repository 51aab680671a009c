/*
 * Base of the panel factories: it keeps the window, WinForms-to-WPF, event, remote, state machine,
 * browser and panel-access services as protected fields, which derived factories use to build,
 * show and wire the panels they make.
 */
using Caliburn.Micro;
using Foundation.Interfaces;

namespace ControlPanels.Factories
{
	/// <summary>
	/// The base of the panel factories: holds the services the panels they make are shown with.
	/// </summary>
	public abstract class PanelFactory
	{
		protected readonly IWindowGovernor _windowGovernor;
		protected readonly IWinformsToWpfHelper _winformToWpfHelper;
		protected readonly IEventAggregator _eventAggregator;
		protected readonly ICommonRemoteFactory _commonRemoteFactory;
		protected readonly IStateMachine _stateMachine;
		protected readonly IBrowser _browser;
		protected readonly IPanelAccessHelper _panelAccessHelper;

		/// <summary>
		/// Each service is stored as it is passed in, without null checks.
		/// </summary>
		protected PanelFactory(IWindowGovernor windowGovernor, IWinformsToWpfHelper winformToWpfHelper, IEventAggregator eventAggregator, ICommonRemoteFactory commonRemoteFactory, IStateMachine stateMachine, IBrowser browser, IPanelAccessHelper panelAccessHelper)
		{
			_windowGovernor = windowGovernor;
			_winformToWpfHelper = winformToWpfHelper;
			_eventAggregator = eventAggregator;
			_commonRemoteFactory = commonRemoteFactory;
			_stateMachine = stateMachine;
			_browser = browser;
			_panelAccessHelper = panelAccessHelper;
		}
	}
}
