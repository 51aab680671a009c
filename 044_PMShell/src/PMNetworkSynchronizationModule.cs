/*
 * Ninject module for network synchronization, binding the mediator, events, synchronizer factory,
 * process manager and go-online verification as singletons and the view model and driver factories
 * as transient.
 */
using Foundation;
using Foundation.Interfaces;
using Ninject.Modules;
using NetworkSynchronization;

namespace PMShell
{
    /// <summary>
    /// Container for support of network synchronization.
    /// </summary>
    public class PMNetworkSynchronizationModule : NinjectModule
    {
        public override void Load()
        {
            // Transient, so each request gets a new view model factory.
            Bind<INetworkSynchronizationVmFactory>().To<StateMachineViewModelFactory>().InTransientScope();
            Bind<INetworkSynchronizationMediator>().To<PMNetworkSynchronizationMediator>().InSingletonScope();
            Bind<IPMNetworkSyncEvents>().To<PMNetworkSyncEvents>().InSingletonScope();

            Bind<IThreadsafeSynchronizerFactory>().To<ThreadsafeSynchronizerFactory>().InSingletonScope();
            Bind<IRunVenueProcessManager>().To<RunVenueProcessManager>().InSingletonScope();

            // A new driver factory is made on every resolution.
            Bind<IPMGoOnlineDriverFactory>()
                .To<PMGoOnlineDriverFactory>().
                InTransientScope();

            // This should be shared
            Bind<IPMGoOnlineVerification>()
                .To<PMGoOnlineVerificationManager>()
                .InSingletonScope();
        }
    }
}
