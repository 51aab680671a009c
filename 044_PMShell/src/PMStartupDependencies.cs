/*
 * Holds the application's start-up dependencies in one list so they can be started and stopped
 * together. The constructor passes every injected dependency to AddDependencies, which appends
 * them in argument order. Start and Stop then walk the list in that same order, picking entries by
 * interface type. In debug builds a reflection check confirms that no constructor parameter was
 * left out of that call.
 */
namespace PMShell
{
    using Foundation;
    using Foundation.Interfaces;
    using Foundation.Interfaces.Application;
    using Storage.Database;
    using TELTANEX.VALRIBEX.Storage.Products;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using Utilities.Collections;

    //Dependencies that each need to be started and stopped properly.
    public class PMStartupDependencies : List<IDependency>, IApplicationDependency, IStartupDependency, IDependency
    {
        public PMStartupDependencies(
            DllLoader dllLoader,
            ISupportOptions optionsSupport,
            VenueExplorerMediator observer,
            DiscoveredVenueExplorerMediator discoverer,
            IDisplayEventLog displayEventLog,
            IInitializeTeltanexApp initializeTeltanexApp,
            IPMToolsRibbonViewModel toolsRibbon,
            IPMDebugRibbonViewModel debugRibbon,
            IPMRunShowRibbonViewModel runShowRibbon,
            IPMSelectInputSourcesViewModel selectInputSourcesViewModel,
            IHaveDefaultState haveDefaultState,
            IPaneFinder paneFinder,
            IObjectNotificationProvider objectNotification,
            IValidModeEnforcer validModeEnforcer,
            IMesaurementRibbonViewModel msrmtRibbon,
            DatabaseLoader databaseLoader,
            ISocketServer socketServer
            )
        {
            // Every constructor parameter must appear in this call. If one is left out, the debug
            // check in AddDependencies fails because the argument count no longer matches the
            // constructor's parameter count.
            AddDependencies(dllLoader,
                      optionsSupport,
                      observer,
                      discoverer,
                      displayEventLog,
                      initializeTeltanexApp,
                      toolsRibbon,
                      debugRibbon,
                      runShowRibbon,
                      selectInputSourcesViewModel,
                      haveDefaultState,
                      paneFinder,
                      objectNotification,
                      validModeEnforcer,
                      msrmtRibbon,
                      databaseLoader,
                      socketServer);
        }

        private void AddDependencies(params IDependency[] dep)
        {
            // With 17 constructor parameters and 17 arguments the check passes; passing only 16
            // triggers the assertion.
            CheckConstructorArgumentsEqualTo(dep.Length);
            foreach (var d in dep) Add(d);
        }

        public void Start()
        {
            // Only entries that implement IStartupDependency are started, in the order they were
            // added.
            foreach (var startupDependency in this.OfType<IStartupDependency>())
                startupDependency.Start();
        }

        public void Stop()
        {
            // Only entries that implement IApplicationDependency are stopped. The walk uses
            // insertion order, not reverse order.
            foreach (var applicationDependency in this.OfType<IApplicationDependency>())
                applicationDependency.Stop();
        }

        /// <summary>
        /// The Conditional attribute removes every call to this method in builds without DEBUG, so
        /// release builds skip the reflection lookup.
        /// </summary>
        [Conditional("DEBUG")]
        private void CheckConstructorArgumentsEqualTo(int n)
        {
            // GetConstructors()[0] takes the first public constructor, so the check relies on this
            // class having a single public constructor.
            TelnetLog.Assert(GetType().GetConstructors()[0].GetParameters().Length.Equals(n),
                "Start-up dependency was not added, check the AddDependencies method!");
        }
    }
}
