using Foundation;
using Foundation.Interfaces;
using Moq;
using Ninject;
using PMShell;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.PMShell
{
    public class CompositionTests
    {
        [Fact]
        public void AKernelWithTheStateMachineModuleSharesOneStateMachineAndMakesANewRestrictionEachTime()
        {
            using (var kernel = new StandardKernel(new PMStateMachineModule()))
            {
                kernel.Bind<IWindowGovernor>().ToConstant(Mock.Of<IWindowGovernor>());
                var machine = kernel.Get<IStateMachine>();
                Assert.Same(machine, kernel.Get<IStateMachine>());
                machine.StartNewTree(PMOnlineControl.PMRunShow);
                machine.AppendToTree(PMMeasurementShow.Measurement, PMOnlineControl.PMRunShow);
                machine.ChangeMode(PMMeasurementShow.Measurement);
                Assert.True(kernel.Get<IStateMachine>().IsInMode(PMOnlineControl.PMRunShow));

                Assert.Same(kernel.Get<IModeToScreenAssociationCollection>(), kernel.Get<IModeToScreenAssociationCollection>());
                Assert.Same(kernel.Get<IModeToFilterAssociationCollection>(), kernel.Get<IModeToFilterAssociationCollection>());
                Assert.NotNull(kernel.Get<IStateRestrictionKeeper>());
                Assert.NotSame(kernel.Get<global::PMShell.Services.BasicRestriction>(), kernel.Get<global::PMShell.Services.BasicRestriction>());
            }
        }

        [Fact]
        public void TheCompositionRootTheProgramStartsFromGivesTheDiscoveryManager()
        {
            try
            {
                var discoveryManager = PMCompositionRoot.Instance.Resolve(typeof(IDiscoveryManager));   // PMCompositionRootContainer.Register, from Configure
                Assert.NotNull(discoveryManager);
                Assert.Same(NodeCollectionManager.Instance.DiscoveryManager, discoveryManager);
            }
            finally
            {
                PMCompositionRoot.DestroyInstance();
            }
        }
    }
}
