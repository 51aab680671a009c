/*
 * Registers the ribbon composition services, the ribbon view models and the custom panel gallery
 * as singletons in the kernel. Action routing and sub-item notification both resolve to one shared
 * SubItemManager created when the module loads.
 */
using ComposableRibbon;
using Foundation.Interfaces;
using Ninject.Modules;
using PMShell.ViewModels;

namespace PMShell
{
    public class PMRibbonModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IRibbonComposer>().To<RibbonComposer>().InSingletonScope();
            Bind<IRibbonContextManager>().To<RibbonContextManager>().InSingletonScope();
            Bind<ICustomPanelGallery>().To<ControlPanels.CustomPanelGalleryViewModel>().InSingletonScope();                        
            Bind<IPMSelectInputSourcesViewModel>().To<PMSelectInputSourcesViewModel>().InSingletonScope();
            Bind<IPMRunShowRibbonViewModel>().To<PMRunShowRibbonViewModel>().InSingletonScope();
            Bind<IPMToolsRibbonViewModel>().To<PMToolsRibbonViewModel>().InSingletonScope();
            Bind<IPMDebugRibbonViewModel>().To<PMDebugRibbonViewModel>().InSingletonScope();
            Bind<IGroupVisibilityBinder>().To<GroupVisibilityBinder>().InSingletonScope();

            //Ribbon Action Support Registration
            var subItemManager = new SubItemManager();
            // Both bindings return the same captured object, so a router factory and a notifier
            // resolved anywhere are one instance, whatever scope applies.
            Bind<IActionRouterFactory>().ToMethod(x => subItemManager).InSingletonScope();
            Bind<IRibbonSubItemNotifier>().ToMethod(x => subItemManager).InSingletonScope();
        }
    }
}
