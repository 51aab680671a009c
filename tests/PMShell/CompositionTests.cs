/*
 * Checks two ways the shell's object graph is put together. The first builds a Ninject kernel from
 * the state machine module, binds a mocked window governor before anything is resolved, and checks
 * which bindings give one shared object and which give a new object per request. The second starts
 * the program's composition root, resolves the discovery manager and the product table, and runs
 * the plug-in loader. It then destroys the root in finally, so later tests do not start with it in
 * place.
 */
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
                // The machine is fetched from the kernel again, so this passes only if the kernel
                // returns the same instance that took the mode change. Entering Measurement leaves
                // RunShow, the mode it was appended under, active as well.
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

                // The startup dependencies load the device plug-ins beside the program into the product table.
                var products = (ProductInfoCollection)PMCompositionRoot.Instance.Resolve(typeof(ProductInfoCollection));
                ((TELTANEX.VALRIBEX.Storage.Products.DllLoader)PMCompositionRoot.Instance.Resolve(typeof(TELTANEX.VALRIBEX.Storage.Products.DllLoader))).Start();
                Assert.All(TELTANEX.VALRIBEX.Storage.ProductDefinitionNode.Get(typeof(BriteRa.PIPUSP3)).Names, name => Assert.True(products.Contains(name)));
            }
            finally
            {
                PMCompositionRoot.DestroyInstance();
            }
        }
    }
}
