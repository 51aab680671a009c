/*
 * Ninject module that wires the control panel services, mostly as singletons, plus bindings that
 * return objects built once during Load.
 */
using ControlPanels;
using ControlPanels.Factories;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Components;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Moq;
using Ninject;
using Ninject.Modules;
using Utilities;
using System;

namespace PMShell
{
    public class PMControlPanelModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IDeviceFileHandler>().To<DeviceFileHandler>().InSingletonScope();

            Bind<IControlPanelFactory>().To<ControlPanelFactory>().InSingletonScope();
            
            // No scope is given, so Ninject's default transient scope makes a new factory for each
            // request.
            Bind<IControlAttributeFactory>().To<ControlAttributeFactory>();

            // Built here at load time and captured by the lambda, so every resolution returns this
            // one toolbox.
            ControlsToolbox instance = new ControlsToolbox();
            Bind<IControlAttributeRepository>().ToMethod(x => instance).InSingletonScope();

            Bind<MasterControlPanelManager>().ToSelf().InSingletonScope();

            // Forwards to the MasterControlPanelManager singleton bound above, so both types share
            // one manager instance.
            Bind<ISupportPanelsModel>().ToMethod(ctx => ctx.Kernel.Get<MasterControlPanelManager>());

            Bind<IMasterControlPanelTypeFactory>().To<MasterControlPanelFactory>();
            
            // Each mock is created once in Load and its Object captured, so every request for this
            // interface gets the same object.
            var mockPanelDesignerFactory = new Mock<IPanelDesignerFactory>();
            Bind<IPanelDesignerFactory>().ToMethod(x => mockPanelDesignerFactory.Object).InSingletonScope();

            var mockMasterPanelPresenter = new Mock<IMasterPanelPresenter>();
            Bind<IMasterPanelPresenter>().ToMethod(x => mockMasterPanelPresenter.Object).InSingletonScope();

            var mockCreateLinkToPanel = new Mock<ICreateLinkToPanel>();
            Bind<ICreateLinkToPanel>().ToMethod(x => mockCreateLinkToPanel.Object).InSingletonScope();

            var mockUpdatePanelPresets = new Mock<IUpdatePanelPresets>();
            Bind<IUpdatePanelPresets>().ToMethod(x => mockUpdatePanelPresets.Object).InSingletonScope();

            Bind<IDevicePreset>().To<DevicePresetManager>().InSingletonScope();
        }
    }
}
