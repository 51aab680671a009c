// Stands in for Caliburn.Micro (2.x/3.x): BootstrapperBase and AssemblySource.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;

namespace Caliburn.Micro
{
    /// <summary>The assemblies searched for views.</summary>
    public static class AssemblySource
    {
        public static readonly ObservableCollection<Assembly> Instance = new ObservableCollection<Assembly>();
    }

    /// <summary>
    /// Starts the framework: collects the view assemblies, lets the application configure its container and
    /// points IoC at it; with an Application, runs OnStartup/OnExit on its Startup/Exit events.
    /// </summary>
    public abstract class BootstrapperBase
    {
        private readonly bool useApplication;
        private bool isInitialized;

        protected BootstrapperBase(bool useApplication = true)
        {
            this.useApplication = useApplication;
        }

        protected Application Application { get; set; }

        public void Start()
        {
            if (isInitialized)
                return;
            isInitialized = true;
            StartRuntime();
        }

        protected virtual void StartRuntime()
        {
            if (!Execute.InDesignMode)
                Execute.InitializeWithDispatcher();
            AssemblySource.Instance.Clear();
            foreach (var assembly in SelectAssemblies())
                if (!AssemblySource.Instance.Contains(assembly))
                    AssemblySource.Instance.Add(assembly);
            if (useApplication)
            {
                Application = Application.Current;
                PrepareApplication();
            }
            Configure();
            IoC.GetInstance = GetInstance;
            IoC.GetAllInstances = GetAllInstances;
            IoC.BuildUp = BuildUp;
        }

        /// <summary>
        /// This stub hooks only Startup and Exit, while Caliburn.Micro also hooks the application's
        /// DispatcherUnhandledException.
        /// </summary>
        protected virtual void PrepareApplication()
        {
            Application.Startup += OnStartup;
            Application.Exit += OnExit;
        }

        protected virtual void Configure()
        {
        }

        protected virtual IEnumerable<Assembly> SelectAssemblies()
        {
            return new[] { GetType().Assembly };
        }

        /// <summary>
        /// This stub creates the requested type as given, so IoC.Get&lt;IWindowManager&gt;() in
        /// DisplayRootViewFor throws on the interface, while Caliburn.Micro's default maps
        /// IWindowManager to WindowManager.
        /// </summary>
        protected virtual object GetInstance(Type service, string key)
        {
            return Activator.CreateInstance(service);
        }

        protected virtual IEnumerable<object> GetAllInstances(Type service)
        {
            return new[] { Activator.CreateInstance(service) };
        }

        protected virtual void BuildUp(object instance)
        {
        }

        protected virtual void OnStartup(object sender, StartupEventArgs e)
        {
        }

        protected virtual void OnExit(object sender, EventArgs e)
        {
        }

        /// <summary>Shows the view model of this type as the application's main window.</summary>
        protected void DisplayRootViewFor<TViewModel>(IDictionary<string, object> settings = null)
        {
            IoC.Get<IWindowManager>().ShowWindow(IoC.GetInstance(typeof(TViewModel), null), null, settings);
        }
    }
}
