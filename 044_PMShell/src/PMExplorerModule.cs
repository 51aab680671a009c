/*
 * Ninject module registering the explorer view models, item factories, store, lookup and
 * mediators, all as singletons.
 */
using Explorer.Tools;
using Explorer.ViewModels;
using Foundation;
using Foundation.Interfaces;
using Ninject.Modules;
using Utilities.Collections;

namespace PMShell
{
    public class PMExplorerModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IExplorer>().To<ExplorerViewModel>().InSingletonScope();

            Bind<IExplorerItemFactory>().To<ExplorerItemFactory>().InSingletonScope();

            Bind<IDiscoveredExplorerItemFactory>().To<DiscoveredExplorerItemFactory>().InSingletonScope();

            // One binding covers all three interfaces, so in singleton scope they resolve to a
            // single shared ExplorerStore instance rather than one per interface.
            Bind<ITreeItemStore,
                 INotifyOfVenueDeviceCount,
                 INotifyOfDiscoveredDeviceCount>().To<ExplorerStore>().InSingletonScope();

            Bind<IExplorerItemLookup>().To<ExplorerItemLookup>().InSingletonScope();

            //Public venue explorer utilities
            Bind<VenueExplorerMediator>().ToSelf().InSingletonScope();

            // Bound to itself so the concrete mediator type can be requested directly, one
            // instance per kernel.
            Bind<DiscoveredVenueExplorerMediator>().ToSelf().InSingletonScope();

            Bind<IMatchDevicesToolboxViewModel>().To<MatchDevicesToolboxViewModel>().InSingletonScope();
            
            Bind<IOnlineDevicesToolboxViewModel>().To<OnlineDevicesToolboxViewModel>().InSingletonScope();
        }
    }
}
