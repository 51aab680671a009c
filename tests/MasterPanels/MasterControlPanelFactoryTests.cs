/*
 * Checks that constructing a master control panel factory makes it the presenter singleton's
 * factory, sets the manager singleton as the model and gives the presenter a new view. Each later
 * factory therefore replaces the previous one. Each call creates a new panel type instance.
 */
using ControlPanels;
using ControlPanels.Factories;
using ControlPanels.LegacyClasses.MasterPanels;
using Xunit;

namespace Tests.MasterPanels
{
    public class MasterControlPanelFactoryTests
    {
        [Fact]
        public void EachFactoryHandsThePresenterAFreshViewTheManagerAndItselfAndMakesNewPanelTypes()
        {
            var factory = new MasterControlPanelFactory(null, null, null, null, null, null, null);
            var view = MasterPanelPresenter.Instance.View;
            Assert.Same(factory, MasterPanelPresenter.Instance.Factory);
            Assert.Same(MasterControlPanelManager.Instance, MasterPanelPresenter.Instance.Model);

            var type = factory.CreateMasterControlPanelType();
            Assert.IsType<MasterControlPanelType>(type);
            Assert.NotSame(type, factory.CreateMasterControlPanelType());

            var second = new MasterControlPanelFactory(null, null, null, null, null, null, null);
            Assert.Same(second, MasterPanelPresenter.Instance.Factory);
            Assert.NotSame(view, MasterPanelPresenter.Instance.View);
            // Disposes both views created by the two constructions.
            view.Dispose();
            MasterPanelPresenter.Instance.View.Dispose();
        }
    }
}
