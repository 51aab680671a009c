/*
 * Registers the services of the PMShell application with a Ninject kernel when the module is
 * loaded. Shell, preferences, file, navigation, panel and logging services are bound to concrete
 * classes. Many other services are bound to Moq mocks: each mock is created once in Load, and its
 * binding returns that one mock's object. The venue preset recall mock is the exception that is
 * given behaviour: each call builds a new collection from services resolved through
 * Caliburn.Micro's IoC locator, and that lookup happens at call time rather than while the
 * bindings are registered.
 */
using Caliburn.Micro;
using ControlPanels;
using Controls;
using Controls.ViewModels;
using Explorer;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.VELROVEL;
using Foundation.Interfaces.Application;
using Foundation.Interfaces.Controls;
using Foundation.Interfaces.Factories;
using Foundation.Interfaces.Storage;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Controls.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.AVB;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Moq;
using Ninject.Modules;
using Ninject.Parameters;
using PMComponents;
using PMComponents.ViewModels;
using PMShell.Factories;
using PMShell.Interfaces;
using PMShell.Options;
using PMShell.Options.ViewModels;
using PMShell.ViewModels;
using Utilities;
using FileDialog = Controls.FileDialog;
using PaneFinder = Utilities.PaneFinder;
using LogEvents = EventLog.LogEvents;
using SVFunctionFactory = Utilities.SVFunctionFactory;

namespace PMShell.Modules
{
	public class PMApplicationModule : NinjectModule
	{
		/// <summary>
		/// Ninject runs this when the module is loaded into a kernel. Every mock and the captured
		/// DeskTopCollection instance created below belongs to that one load, and the lambdas close
		/// over them.
		/// </summary>
		public override void Load()
		{
			// Singleton scope means every request for IPMShell from this kernel gets the same
			// PMShellViewModel, created on first resolution.
			Bind<IPMShell>().To<PMShellViewModel>().InSingletonScope();

			Bind<IApplicationDependency>().To<PMStartupDependencies>().InSingletonScope();
			// One shared aggregator instance means a message published through IEventAggregator
			// reaches subscribers that resolved it anywhere else. A separate instance per consumer
			// would not share subscriptions.
			Bind<IEventAggregator>().To<PMCountedEventAggregator>().InSingletonScope();
			Bind<IActiveDocumentTracker>().To<PMActiveDocumentTracker>().InSingletonScope();

			// Transient scope: each resolution constructs a new WinformsToWpfHelper, so no state
			// is shared between consumers.
			Bind<IWinformsToWpfHelper>().To<WinformsToWpfHelper>().InTransientScope();
			Bind<IBrowser>().To<BrowserBarViewModel>().InSingletonScope();
			// The lambda reads GrimReaper.Instance only when IGrimReaper is first resolved.
			// Singleton scope then caches that object for the kernel.
			Bind<IGrimReaper>().ToMethod(x => GrimReaper.Instance).InSingletonScope();
			// No scope is given, so Ninject's default transient scope applies and each request
			// creates a new PMGenericViewModelFactory.
			Bind<IGenericViewModelFactory>().To<PMGenericViewModelFactory>();
			Bind<IStateVariableItemService>().To<StateVariableItemService>().InSingletonScope();

			// CreateInstance must run before Instance is read on the next line. The instance is
			// captured here during Load, not at resolution time, so later requests get this object
			// even if DeskTopCollection.Instance changes afterwards.
			DeskTopCollection.CreateInstance();
			DeskTopCollection deskTopCollectionInstance = DeskTopCollection.Instance;
			Bind<DeskTopCollection>().ToMethod(x => deskTopCollectionInstance).InSingletonScope();
			// A Moq mock with no setups returns default values from its members, such as null,
			// zero, false or empty collections. Consumers of IProcessingObjectFactory therefore
			// get no real objects from it.
			Mock<IProcessingObjectFactory> mockPoFactory = new Mock<IProcessingObjectFactory>();
			Bind<IProcessingObjectFactory>().ToMethod(x => mockPoFactory.Object).InSingletonScope();
			// Both interfaces share this one binding, so INotifyOfDeviceCount and
			// INotifyOfSyncedDeviceCount resolve to the same PMShellInfoBar instance.
			Bind<INotifyOfDeviceCount, INotifyOfSyncedDeviceCount>().To<PMShellInfoBar>().InSingletonScope();
			Bind<IObjectNotificationProvider>().To<ObjectNotificationProvider>().InSingletonScope();

			Bind<IInitializeTeltanexApp>().To<PMInitializeTeltaNexApp>().InSingletonScope();

			Mock<IIOCardDialogFactory> mockIoCardDialog = new Mock<IIOCardDialogFactory>();
			Bind<IIOCardDialogFactory>().ToMethod(x => mockIoCardDialog.Object).InSingletonScope();

			Mock<IDeviceCount> mockDeviceCount = new Mock<IDeviceCount>();
			Bind<IDeviceCount>().ToMethod(x => mockDeviceCount.Object).InSingletonScope();

			Bind<IContainerPanelFactory>().To<PMContainerPanelFactory>().InSingletonScope();
			Mock<IFTPClientFactory> mockFTPClientFactory = new Mock<IFTPClientFactory>();
			// The scope is transient, but the lambda always returns the same mock's Object, so
			// every request still receives one shared object. The same holds for the other
			// transient mock bindings below.
			Bind<IFTPClientFactory>().ToMethod(x => mockFTPClientFactory.Object).InTransientScope();

			Bind<IPMApplicationMenuViewModel>().To<PMApplicationMenuViewModel>().InSingletonScope();

			Bind<IAlign>().To<PMToolsRibbonViewModel>().InSingletonScope();

			Bind<IHaveDefaultState>().To<PMCleanupDependencies>().InSingletonScope();

			// paneFinder
			Bind<IPaneFinder>().To<PaneFinder>().InSingletonScope();
			Mock<IPropertiesGrid> mockPropertiesGrid = new Mock<IPropertiesGrid>();
			Bind<IPropertiesGrid>().ToMethod(x => mockPropertiesGrid.Object).InSingletonScope();

			Mock<ICompilerReport> mockCompilerReport = new Mock<ICompilerReport>();
			Bind<ICompilerReport>().ToMethod(x => mockCompilerReport.Object).InSingletonScope();

			Mock<IClipboardWrapper> mockClipboardWrapper = new Mock<IClipboardWrapper>();
			Bind<IClipboardWrapper>().ToMethod(x => mockClipboardWrapper.Object).InSingletonScope();

			Mock<IAutoSave> mockAutoSave = new Mock<IAutoSave>();
			Bind<IAutoSave>().ToMethod(x => mockAutoSave.Object).InSingletonScope();

			Bind<IPreferencesSettingsFactory>().To<PMPreferencesSettingsFactory>().InSingletonScope();
			// Registering both interfaces in one Bind makes IPMSupportOptions and ISupportOptions
			// resolve to the same PMPreferencesContainer.
			Bind<ISupportOptions, IPMSupportOptions>().To<PMPreferencesContainer>().InSingletonScope()
			                                          .WithConstructorArgument("okToStartNetworking", true);
			Bind<IGeneralSettingsViewModel>().To<GeneralSettingsViewModel>().InSingletonScope();
			Mock<ICustomPanelNamesAndIDs> mockCustomPanelNamesAndIDs = new Mock<ICustomPanelNamesAndIDs>();
			Bind<ICustomPanelNamesAndIDs>().ToMethod(x => mockCustomPanelNamesAndIDs.Object).InSingletonScope();
			// The manager's static Instance is read on first resolution of IMasterPanelNamesAndIDs
			// and then cached by singleton scope.
			Bind<IMasterPanelNamesAndIDs>()
				.ToMethod(context => MasterControlPanelManager.Instance).InSingletonScope();
			Mock<IRoomPanelPresenter> mockRoomPanelPresenter = new Mock<IRoomPanelPresenter>();
			Bind<IRoomPanelPresenter>().ToMethod(x => mockRoomPanelPresenter.Object).InSingletonScope();
			Mock<IRoomPanelFactory> mockRoomPanelFactory = new Mock<IRoomPanelFactory>();
			Bind<IRoomPanelFactory>().ToMethod(x => mockRoomPanelFactory.Object).InSingletonScope();
			Bind<IMasterPanelGalleryViewModel>().To<MasterPanelGalleryViewModel>().InSingletonScope();

			Bind<IFormFactory>().To<PMFormFactory>().InSingletonScope();
			Bind<IPanelAccessHelper>().To<PanelAccessHelper>().InSingletonScope();
			Mock<IValidModeEnforcer> mockValidModeEnforcer = new Mock<IValidModeEnforcer>();
			Bind<IValidModeEnforcer>().ToMethod(x => mockValidModeEnforcer.Object).InSingletonScope();
			Mock<IPoToolbox> mockPoToolbox = new Mock<IPoToolbox>();
			Bind<IPoToolbox>().ToMethod(x => mockPoToolbox.Object).InSingletonScope();
			Mock<ILoToolbox> mockLoToolbox = new Mock<ILoToolbox>();
			Bind<ILoToolbox>().ToMethod(x => mockLoToolbox.Object).InSingletonScope();
			Mock<IGoOnlineDriverFactory> mockGoOnlineDriverFactory = new Mock<IGoOnlineDriverFactory>();
			Bind<IGoOnlineDriverFactory>().ToMethod(context => mockGoOnlineDriverFactory.Object).InTransientScope();
			Mock<IBLULinkBusManager> mockBLULinkBusManager = new Mock<IBLULinkBusManager>();
			Bind<IBLULinkBusManager>().ToMethod(context => mockBLULinkBusManager.Object).InTransientScope();

			Mock<ICrownFunctionSVStore> mockCrownFunctionSVStore = new Mock<ICrownFunctionSVStore>();
			Bind<ICrownFunctionSVStore>().ToMethod(context => mockCrownFunctionSVStore.Object).InTransientScope();

			Bind<IPresetExplorerItemFactory>().To<PresetExplorerItemFactory>().InSingletonScope();

			Mock<ISVNotificationProvider> mockSVNotificationProvider = new Mock<ISVNotificationProvider>();
			Bind<ISVNotificationProvider>().ToMethod(x => mockSVNotificationProvider.Object).InTransientScope();

			Mock<IRoomCombineNavigationViewModel> mockRoomCombineNavigationViewModel =
				new Mock<IRoomCombineNavigationViewModel>();
			Bind<IRoomCombineNavigationViewModel>().ToMethod(x => mockRoomCombineNavigationViewModel.Object)
			                                       .InTransientScope();

			// PMComponents
			Bind<IDeleteContainer>().To<DeleteContainer>().InSingletonScope();
			Bind<ICrashReporterOption>().To<CrashReporterOption>().InSingletonScope();
			Bind<IRaygunDisclaimerViewModel>().To<RaygunDisclaimerViewModel>().InSingletonScope();

			Bind<ISurfaceFactory>().To<PMSurfaceFactory>().InSingletonScope();
			Bind<INavigationElement>().To<PMNavigationBarViewModel>().InSingletonScope();
			Bind<ILayerConductor>().To<LayerConductor>().InSingletonScope();
			// Transient, so each consumer gets its own GridInfo instead of sharing grid state.
			Bind<IGridInfo>().To<GridInfo>().InTransientScope();

			Mock<IViewModelUndoStore> mockViewModelUndoStore = new Mock<IViewModelUndoStore>();
			Bind<IViewModelUndoStore>().ToMethod(x => mockViewModelUndoStore.Object).InSingletonScope();

			Bind<IVenueFile>().To<VenueFile>().InSingletonScope();
			Bind<IVenueFileIO>().To<PMVenueFileIO>().InSingletonScope();
			Bind<IFileDialog>().To<FileDialog>().InSingletonScope();
			Mock<IImportExport> mockImportExport = new Mock<IImportExport>();
			Bind<IImportExport>().ToMethod(context => mockImportExport.Object).InSingletonScope();


			// These mocks are typed by the IAKG4 interfaces and only their variable names differ.
			// Resolution goes by the generic type argument.
			Mock<IAKG4DeviceViewModel> mockVELROVEL4DeviceViewModel = new Mock<IAKG4DeviceViewModel>();
			Bind<IAKG4DeviceViewModel>().ToMethod(x => mockVELROVEL4DeviceViewModel.Object).InSingletonScope();
			Mock<IAKG4ScreenFactory> mockVELROVEL4ScreenFactory = new Mock<IAKG4ScreenFactory>();
			Bind<IAKG4ScreenFactory>().ToMethod(x => mockVELROVEL4ScreenFactory.Object).InSingletonScope();
			Mock<IOnlineWindowOrganizer> mockOnlineWindowOrganizer = new Mock<IOnlineWindowOrganizer>();
			Bind<IOnlineWindowOrganizer>().ToMethod(x => mockOnlineWindowOrganizer.Object).InSingletonScope();
			Mock<IRunVenueFullScreenOrganizer> mockRunVenueFullScreenOrganizer =
				new Mock<IRunVenueFullScreenOrganizer>();
			// It.IsAny matches any argument, including null, so IsScreenAllowed reports true for
			// every screen. All other members of this mock keep Moq's default results.
			mockRunVenueFullScreenOrganizer.Setup(x => x.IsScreenAllowed(It.IsAny<object>())).Returns(true);
			Bind<IRunVenueFullScreenOrganizer>().ToMethod(x => mockRunVenueFullScreenOrganizer.Object)
			                                    .InSingletonScope();

			Mock<IRouteAudioAVBPropertiesViewModel> mockRouteAudioAVBPropertiesViewModel =
				new Mock<IRouteAudioAVBPropertiesViewModel>();
			Bind<IRouteAudioAVBPropertiesViewModel>().ToMethod(x => mockRouteAudioAVBPropertiesViewModel.Object)
			                                         .InSingletonScope();

			Mock<IRouteAudioBLULinkPropertiesViewModel> mockRouteAudioBLULinkPropertiesViewModel =
				new Mock<IRouteAudioBLULinkPropertiesViewModel>();
			Bind<IRouteAudioBLULinkPropertiesViewModel>().ToMethod(x => mockRouteAudioBLULinkPropertiesViewModel.Object)
			                                             .InSingletonScope();

			Mock<IRoomCombineExplorerMediator> mockRoomCombineExplorerMediator = new Mock<IRoomCombineExplorerMediator>();
			Bind<IRoomCombineExplorerMediator>().ToMethod(x => mockRoomCombineExplorerMediator.Object)
			                                    .InSingletonScope();
			Mock<IPartitionRemovalService> mockPartitionRemovalService = new Mock<IPartitionRemovalService>();
			Bind<IPartitionRemovalService>().ToMethod(x => mockPartitionRemovalService.Object).InSingletonScope();
			Mock<IPartitionHelper> mockPartitionHelper = new Mock<IPartitionHelper>();
			Bind<IPartitionHelper>().ToMethod(x => mockPartitionHelper.Object).InSingletonScope();

			Mock<IRoomViewModelTracker> mockRoomViewModelTracker = new Mock<IRoomViewModelTracker>();
			Bind<IRoomViewModelTracker>().ToMethod(x => mockRoomViewModelTracker.Object).InSingletonScope();

			Mock<IThirdPartyPropertiesScreen> mockThirdPartyPropertiesScreen = new Mock<IThirdPartyPropertiesScreen>();
			Bind<IThirdPartyPropertiesScreen>().ToMethod(x => mockThirdPartyPropertiesScreen.Object)
			                                   .InSingletonScope();
			// The event log display is a singleton, while ILogEvents further down is transient.
			// Each requester of ILogEvents gets a fresh LogEvents object, but all of them share
			// one display.
			Bind<IDisplayEventLog>().To<EventLog.EventLogStartStopDisplay>().InSingletonScope();
			Bind<IAddNetworkConnection>().To<NetworkAddConnectionViewModel>().InSingletonScope();

			Bind<IProxyInfoParser>().To<ProxyInfoParser>().InSingletonScope();

			Bind<ICustomizeWarningsDialog>().To<CustomizeWarningsDialogViewModel>().InSingletonScope();
			// A new OptionsDialogViewModel is built per request. Its singleton dependencies, such
			// as the preferences container, are still shared across dialogs.
			Bind<IOptionsDialog>().To<OptionsDialogViewModel>().InTransientScope();

			Bind<IFunctionStateVariableFactory>().To<FunctionStateVariableFactory>().InSingletonScope();
			Bind<ISVFunctionFactory>().To<SVFunctionFactory>().InSingletonScope();
			Bind<IBehaviorStore>().To<BehaviorStore>().InSingletonScope();
			// Transient scope: each resolution of ILogEvents constructs a new LogEvents.
			Bind<ILogEvents>().To<LogEvents>().InTransientScope();
			
			// Ninject creates this manager once per kernel, on its first request.
			Bind<INonHiQNetAVBTalkerStreamManager>().To<NonHiQNetAVBTalkerStreamManager>().InSingletonScope();

			Bind<IGenericExplorerItemFactory>().To<GenericExplorerItemFactory>().InSingletonScope();
			Bind<IGoOnlineGatekeeper>().To<GoOnlineGatekeeper>().InSingletonScope();
			Bind<IGlobalContextTracker>().To<GlobalContextTracker>().InSingletonScope();
			Bind<IFileFactory>().To<FileFactory>().InSingletonScope();

            // Time zone and file version settings resolve to mocks with no setups, so every
            // property and method returns its default value.
            Mock<ITimeZoneSettings> mockTimeZoneSettings = new Mock<ITimeZoneSettings>();
			Bind<ITimeZoneSettings>().ToMethod(x => mockTimeZoneSettings.Object).InSingletonScope();

			Mock<IFileVersionSettings> mockFileVersionSettings = new Mock<IFileVersionSettings>();
			Bind<IFileVersionSettings>().ToMethod(x => mockFileVersionSettings.Object).InSingletonScope();

			Mock<IPresetConfigurationViewModel> mockPresetConfigurationViewModel =
				new Mock<IPresetConfigurationViewModel>();
			Bind<IPresetConfigurationViewModel>().ToMethod(x => mockPresetConfigurationViewModel.Object)
			                                     .InSingletonScope()
			                                     .WithConstructorArgument("subscribeToBlockColumnFieldActions", true);

			// The mock is bound as a singleton, so every consumer of IAsynchronousLogicRenderer
			// shares the same inert object.
			Mock<IAsynchronousLogicRenderer> mockAsynchronousLogicRenderer = new Mock<IAsynchronousLogicRenderer>();
			Bind<IAsynchronousLogicRenderer>().ToMethod(x => mockAsynchronousLogicRenderer.Object).InSingletonScope();
			
			Mock<IVenuePresetRecallService> mockVenuePresetRecallService = new Mock<IVenuePresetRecallService>();
			Bind<IVenuePresetRecallService>().ToMethod(x => mockVenuePresetRecallService.Object).InSingletonScope();

			Bind<IFileLoadNotifier>().To<FileLoadNotifier>().InSingletonScope();
			// The room, partition and rule services bound from here on are all singleton mocks
			// without setups. Every call on them returns Moq defaults.
			Mock<ICombinableRoomManager> mockCombinableRoomManager = new Mock<ICombinableRoomManager>();
			Bind<ICombinableRoomManager>().ToMethod(x => mockCombinableRoomManager.Object).InSingletonScope();
			
			Mock<IPartitionManager> mockPartitionManager = new Mock<IPartitionManager>();
			Bind<IPartitionManager>().ToMethod(x => mockPartitionManager.Object).InSingletonScope();
			
			Mock<ISupportSchedulerIO> mockSupportSchedulerIO = new Mock<ISupportSchedulerIO>();
			Bind<ISupportSchedulerIO>().ToMethod(x => mockSupportSchedulerIO.Object).InSingletonScope();

			Mock<IRuleEngine> mockRuleEngine = new Mock<IRuleEngine>();
			Bind<IRuleEngine>().ToMethod(x => mockRuleEngine.Object).InSingletonScope();

			Mock<IRoomConfigManager> mockRoomConfigManager = new Mock<IRoomConfigManager>();
			Bind<IRoomConfigManager>().ToMethod(x => mockRoomConfigManager.Object).InSingletonScope();
			
			Mock<IRoomGroupsToPOMappingStore> mockRoomGroupsToPOMappingStore =
				new Mock<IRoomGroupsToPOMappingStore>();
			Bind<IRoomGroupsToPOMappingStore>().ToMethod(x => mockRoomGroupsToPOMappingStore.Object)
			                                   .InSingletonScope();

			Mock<IFSVExplorerService> mockFSVExplorerService = new Mock<IFSVExplorerService>();
			Bind<IFSVExplorerService>().ToMethod(x => mockFSVExplorerService.Object).InSingletonScope();

			Mock<ISystemFunctions> mockSystemFunctions = new Mock<ISystemFunctions>();
			Bind<ISystemFunctions>().ToMethod(x => mockSystemFunctions.Object).InSingletonScope();

			Mock<IVenuePresetRecall> mockVenuePresetRecall = new Mock<IVenuePresetRecall>();
			Bind<IVenuePresetRecall>().ToMethod(x => mockVenuePresetRecall.Object).InSingletonScope();

			// Passing the method group hands Moq a Func, so NewMVRC runs on every
			// GetVenuePresetCollection call rather than once here. Each caller therefore gets a
			// new MasterVenueRecallCollection, and the IoC lookups inside it happen only when the
			// method is called.
			mockVenuePresetRecall.Setup(x => x.GetVenuePresetCollection()).Returns(NewMVRC);

			// SocketServer is constructed only when ISocketServer is first resolved, not during
			// Load, and that one instance is then reused.
			Bind<ISocketServer>().To<SocketServer>().InSingletonScope();
		}

		/// <summary>
		/// Builds the collection that the venue preset recall mock returns. It is called once per
		/// GetVenuePresetCollection invocation.
		/// </summary>
		private static MasterVenueRecallCollection NewMVRC()
		{
			// Each dependency is fetched through Caliburn.Micro's static IoC.Get at call time, so
			// the locator must already be able to resolve all four services when the mock method
			// is first called. Resolving IFunctionStateVariableFactory, ISVFunctionFactory and
			// IEventAggregator yields the singletons bound above. IControlLinkManager is not
			// registered in this module.
			return new
				MasterVenueRecallCollection(IoC.Get<IFunctionStateVariableFactory>(), IoC.Get<ISVFunctionFactory>(),
				                            IoC.Get<IControlLinkManager>(), IoC.Get<IEventAggregator>());
		}
	}
}
