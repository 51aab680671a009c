/*
 * Ninject module for the measurement services: managers and top-level view models are shared
 * singletons, while settings, group, parameter, delay and trace view models are transient.
 */
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using Measurement;
using Ninject.Modules;

namespace PMShell
{
    /// <summary>
    /// Registers the measurement services in the DI container.
    /// </summary>
    public class PMMeasurementModule : NinjectModule
    {
        public override void Load()
        {
            // Singleton scope gives every consumer within the kernel the same curve manager, so
            // anything it holds is shared across all views.
            this.Bind<IMeasurementCurveManager>().To<MeasurementCurveManager>().InSingletonScope();
            this.Bind<IMeasurementSettingModel>().To<MeasurementSettingsModel>().InSingletonScope();
            this.Bind<ISAPIConnectionManager>().To<SAPIConnectionManager>().InSingletonScope();
            this.Bind<IMeasurementControlPanelViewModel>().To<MeasurementControlPanelViewModel>().InSingletonScope();
            this.Bind<IMesaurementRibbonViewModel>().To<MesaurementRibbonViewModel>().InSingletonScope();
            this.Bind<IMeasurementMessageManager>().To<MeasurementMessageManager>().InSingletonScope();
            this.Bind<IMeasurementDisplayViewModel>().To<MeasurementDisplayViewModel>().InSingletonScope();
            // Transient scope from here on: each resolution builds a new instance, so consumers
            // that need several settings views, groups or parameters each get their own object.
            this.Bind<IMeasurementSettingsViewModel>().To<MeasurementSettingsViewModel>().InTransientScope();
            this.Bind<IMeasurementNetworkSettingsViewModel>().To<MeasurementNetworkSettingsViewModel>().InTransientScope();
            this.Bind<IMeasurementGroup>().To<MeasurementGroup>().InTransientScope();
            this.Bind<IMeasurementParam>().To<MeasurementParam>().InTransientScope();
            this.Bind<IMeasurementFindDelayViewModel>().To<MeasurementFindDelayViewModel>().InTransientScope();
            this.Bind<IChannelTraceInfoViewModel>().To<ChannelTraceInfoViewModel>().InTransientScope();
        }
    }
}
