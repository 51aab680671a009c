/*
 * Resolves services from a Ninject kernel loaded with PMControlPanelModule and checks which
 * bindings share one instance. The using block disposes the kernel.
 */
using ControlPanels;
using Foundation.Interfaces;
using Ninject;
using PMShell;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Xunit;

namespace Tests.Panels
{
    public class ControlPanelModuleTests
    {
        [Fact]
        public void TheControlPanelModuleSharesOneToolboxOneManagerForThePanelsModelAndOnePresetManager()
        {
            using (var kernel = new StandardKernel(new PMControlPanelModule()))
            {
                Assert.Same(kernel.Get<IControlAttributeRepository>(), kernel.Get<IControlAttributeRepository>());
                // The master control panel manager and the panels model resolve to the same
                // object.
                Assert.Same(kernel.Get<MasterControlPanelManager>(), kernel.Get<ISupportPanelsModel>());
                Assert.Same(kernel.Get<IDevicePreset>(), kernel.Get<IDevicePreset>());
                Assert.Same(kernel.Get<IControlPanelFactory>(), kernel.Get<IControlPanelFactory>());
                Assert.NotNull(kernel.Get<IDeviceFileHandler>());
                // Each request for an attribute factory gets a new one.
                Assert.NotSame(kernel.Get<IControlAttributeFactory>(), kernel.Get<IControlAttributeFactory>());
            }
        }
    }
}
