/*
 * Boots the Caliburn.Micro application for the Performance Manager shell and routes the
 * framework's service lookups to a composition-root container. The constructor calls Start, which
 * runs StartRuntime. StartRuntime creates the container before the base runtime calls Configure,
 * which registers the container, resolves the reaper and event aggregator, installs binding
 * conventions and builds the mode tree. OnStartup then starts the application dependencies, shows
 * the root shell and starts file logging. OnExit stops dependencies and helpers, releases the two
 * directly held services, destroys the container and stops the logger, and every object served
 * through GetInstance is handed to the reaper so its release reaches the container.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Net;

using Caliburn.Micro;
using Controls;
using Foundation;
using Foundation.Extensions;
using Foundation.Interfaces;
using PMShell.Interfaces;
using Utilities;


namespace PMShell
{
    public class PMAppBootstrapper : BootstrapperBase
    {
        /// <summary>
        /// Created in StartRuntime and used by every lookup override below, so it must be set
        /// before the base runtime starts.
        /// </summary>
        private IContainer _container;
        /// <summary>
        /// The reaper and the event aggregator are resolved straight from the container rather than
        /// through GetInstance, so neither is subscribed to the reaper; OnExit releases both by
        /// hand.
        /// </summary>
        private IGrimReaper _reaper;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Set only once OnStartup resolves it, and stays null if startup ends earlier, which is
        /// why OnExit calls Stop through a null-conditional.
        /// </summary>
        private IStartupDependency _startupDependencies;

        public PMAppBootstrapper()
            : base(useApplication: true)
        {
            // Start triggers StartRuntime and, through it, Configure; without this call no
            // container is created.
            Start();
        }

        protected override void StartRuntime()
        {
            // Enable modern TLS methods
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            StartupPreamble.SetupUnhandledExceptionCatcher();

            // Must exist before base.StartRuntime, because the base runtime calls Configure and
            // the lookup overrides, all of which use _container.
            _container = new PMCompositionRootContainer();

            LogManager.GetLog = type => new DebugLogger(type);

            base.StartRuntime();
        }

        protected override System.Collections.Generic.IEnumerable<System.Reflection.Assembly> SelectAssemblies()
        {
            return new []
                       {
                           System.Reflection.Assembly.GetExecutingAssembly(),
                           System.Reflection.Assembly.Load("Components"),
                           // These next two are required for the ViewLocator to properly
                           // resolve namespaces.
                           System.Reflection.Assembly.Load("Venue"),
                           System.Reflection.Assembly.Load("Controls"),
                           System.Reflection.Assembly.Load("TeltaNexControlLibrary"),
                           System.Reflection.Assembly.Load("Storage"),
                           System.Reflection.Assembly.Load("Utilities"),
                           System.Reflection.Assembly.Load("PMComponents"),
             	           System.Reflection.Assembly.Load("VenueExp"),
                           System.Reflection.Assembly.Load("NetworkSynchronization"),
                           System.Reflection.Assembly.Load("Measurement")
                       };
        }

        protected override void Configure()
        {
            // In the designer nothing is registered, and the reaper and event aggregator stay
            // unset.
            if (Execute.InDesignMode) return;

            // Forces the composition root to be built, which constructs the kernel with all its
            // modules.
            _container.Register();
            _reaper = (IGrimReaper)_container.GetInstance(typeof(IGrimReaper), null);
            _eventAggregator = (IEventAggregator)_container.GetInstance(typeof(IEventAggregator), null);

            ConfigureConventions();

            // Resolved through GetInstance, so the state machine is also subscribed to the reaper;
            // a null result skips the mode tree, the view locator setup and the WinForms interop
            // below.
            var stateMachine = (IStateMachine)GetInstance(typeof(IStateMachine), null);
            if (stateMachine == null)
                return;

            // Create mode tree
            CreateModeTree(stateMachine);

            CaliburnHelpers.ConfigureViewLocator();
            CaliburnHelpers.ConfigureApplyAvailabilityEffect();

            // Required by Measurement to create popup windows
            WindowsFormsHost.EnableWindowsFormsInterop();
        }

        protected override void OnExit(object sender, EventArgs e)
        {
            _startupDependencies?.Stop();
            SystemThemeHelper.GetInstance.StopSystemThemeTimer();
            SystemSleepHelper.Instance.Set(false);
            FileSystemWatcherHelper.Instance.Uninitialize();

            // These two bypassed the reaper, so they are released here; this must come before
            // FinalCleanup, which disposes the kernel and reports whatever is still tracked as
            // unreleased.
            _container.Release(_reaper);
            _container.Release(_eventAggregator);

            _container.FinalCleanup();
            StopLogger();

            base.OnExit(sender, e);
        }

        private static void ConfigureConventions()
        {
            // Replaces the framework's named-element lookup with the GetFields extension on each
            // node.
            BindingScope.GetNamedElements = node => node.GetFields();

            // Ensures correct interaction between TextBlock-based Editables and the framework
            // See: http://stackoverflow.com/questions/9266029/caliburn-micro-bind-to-specific-elements-text-block-text-property-not-the-edita
            ConventionManager.AddElementConvention<EditableTextBlock>(System.Windows.Controls.TextBlock.TextProperty, "Text", "DataContextChanged");

            // The arguments are the bound property, the parameter property and the default trigger
            // event; here a gallery item gets no property binding and fires its action on
            // MouseDoubleClick.
            ConventionManager.AddElementConvention<Infragistics.Windows.Ribbon.GalleryItemPresenter>(null, "", "MouseDoubleClick");

            ConventionManager.AddElementConvention<Infragistics.Windows.Ribbon.MenuTool>(null, "", "Click");
            // A MenuItem binds its ItemsSource by convention, passes its DataContext as the action
            // parameter and fires on Click.
            ConventionManager.AddElementConvention<System.Windows.Controls.MenuItem>(System.Windows.Controls.ItemsControl.ItemsSourceProperty, "DataContext", "Click");
            // GalleryTool only gets a SelectedItem binding; with an empty event name it has no
            // default action trigger.
            ConventionManager.AddElementConvention<Infragistics.Windows.Ribbon.GalleryTool>(Infragistics.Windows.Ribbon.GalleryTool.SelectedItemProperty, "", "");
        }

        public static void CreateModeTree(IStateMachine stateMachine)
        {
            // Built in ModeManager, which loads without WPF, so the trees can be tried under Mono.
            ModeManager.StateMachineBuilder.CreateModeTree(stateMachine);
        }

        protected override object GetInstance(Type serviceType, string key)
        {
            // Every object resolved here is tracked by the composition root and subscribed to the
            // reaper; when the reaper reports it, the callback releases it from the container,
            // which also removes it from the unreleased-object report.
            object result = _container.GetInstance(serviceType, key);
            //Note: The refactoring of the stateMachine from an explicit dependency to an IStateMachine abstraction resulted in a broken funeral, due to polymorphism.
            _reaper.SubscribeForFuneralInvitation(result, doomedResult => _container.Release(doomedResult));

            return result;
        }

        protected override System.Collections.Generic.IEnumerable<object> GetAllInstances(Type serviceType)
        {
            // Unlike GetInstance, these results are not subscribed to the reaper.
            return _container.GetAllInstances(serviceType);
        }

        protected override void BuildUp(object instance)
        {
            _container.BuildUp(instance);
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            // The splash is shown only for non-server runs; Show(true) lets WPF close it on its
            // own once the application has loaded.
            if (ApplicationState.IsServer == false)
            {
                ShowSplshScreen();
            }

            // Both settings come before the dependency startup and shell creation below, which can
            // read them.
            TeltaNexStrings.AppAssemblyName = "PerformanceManager";

            ApplicationState.SetPerformanceManager();
                        
            base.OnStartup(sender, e);

            // Started in their constructor's order (plug-ins, explorer mediators, ribbons, database,
            // socket server) before the shell is built from them.
            _startupDependencies = (IStartupDependency)GetInstance(typeof(IApplicationDependency), null);
            // Resolved as IApplicationDependency but cast to IStartupDependency, so the cast
            // throws if the binding yields another type; the reference is kept so OnExit can stop
            // it.
            _startupDependencies.Start();
            // The modes' panels are associated once the panels and the venue exist.
            ((INeedInitialize)GetInstance(typeof(IModeTransitionManager), null)).Initialize();

            DisplayRootViewFor<IPMShell>();

            StartLogger();

            // Kick off the workflow for the PM.
            var stateMachine = (IStateMachine)GetInstance(typeof(IStateMachine), null);
        }

        private void StartLogger()
        {
            // approxAppName is passed to HLogger.Start, while the prefix names the log files on
            // disk.
            string approxAppName = "PM";
            string logFilePrefix = "PMLog";

            // Any exception skips the remaining setup, so logging can be left partly configured,
            // e.g. started but not writing to disk if SetLogDirectory throws.
            try
            {
                PMApplicationLogPreferences logPrefs = TeltaNexApplication.PMPreferences.ApplicationLogs;

                // Creates the log folder if it is missing and leaves an existing one as is.
                System.IO.Directory.CreateDirectory(logPrefs.LogPath);                

                // Severity, retention in days and maximum file size in MB come from the
                // preferences; the other flags are fixed values.
                HLogger.Start(approxAppName, false, true, true, logPrefs.Severity, logPrefs.FileRetentionDays, logPrefs.FileMaxSizeMB, false);
                HLogger.Notice("Starting Logger.");                
                HLogger.SetLogBaseFilename(logFilePrefix);
                HLogger.SetLogDirectory(logPrefs.LogPath, false);
                HLogger.SetOutputDiskFile(true);
                // The debug web page runs only when a WebServer section exists; a configured port
                // of 8080 is used as is, while 0 maps to 80.
                if (logPrefs.WebServer != null)
                {
                    HLogger.HTML.TailLineCount = logPrefs.WebServer.Entries;
                    HLogger.WebServer.Start("PM Debug Webpage", logPrefs.WebServer.Port == 0 ? 80 : logPrefs.WebServer.Port, HLogger.HTML.HtmlServerCallback);
                }
            }
            catch
            {
                //do not allow the application to crash if the custom logger fails
            }
        }

        private void StopLogger()
        {
            // A throw from any call skips the calls after it; the error is swallowed so shutdown
            // continues.
            try
            {
                HLogger.WebServer.Stop();
                HLogger.Notice("Stopping Logger.");
                HLogger.Stop();
            }
            catch
            {
                //do not allow the application to crash if the custom logger fails
            }
        }

        private void ShowSplshScreen()
        {
            // The path is resolved as a resource of the entry assembly.
            var splashScreen = new System.Windows.SplashScreen("Resources/Performance Manager.png");
            splashScreen.Show(true);
        }
    }
}
