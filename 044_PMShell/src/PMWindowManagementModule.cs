/*
 * Registers window and device-screen services as singletons. IWindowGovernor is taken from the
 * window manager rather than built separately.
 */
using Caliburn.Micro;
using Controls;
using Foundation.Interfaces;
using Ninject.Activation;
using Ninject.Modules;
using PMComponents;
using Shell.Views;

namespace PMShell
{
    public class PMWindowManagementModule : NinjectModule
    {
        public override void Load()
        {
            this.Bind<IWindowManager>().To<XamDockAwareWindowManager>().InSingletonScope();
            // The as cast returns the shared window manager when it implements IWindowGovernor,
            // and null otherwise. Each request re-runs the lambda but still yields that one
            // manager.
            this.Bind<IWindowGovernor>().ToMethod(context => context.Kernel.GetService(typeof(IWindowManager)) as IWindowGovernor);
            this.Bind<IWpfDeviceScreenManager>().To<WpfDeviceScreenManager>().InSingletonScope();
            this.Bind<ICommonRemoteFactory>().To<PMCommonRemoteFactory>().InSingletonScope();
            this.Bind<INodeWindowHelper>().To<NodeWindowHelper>().InSingletonScope();
            this.Bind<IParameterlessScreenFactory>().To<PMParameterlessScreenFactory>().InSingletonScope();
            this.Bind<IDeviceWindowHelper>().To<DeviceWindowHelper>().InSingletonScope();
        }
    }
}
