/*
 * Wires a counting analysis and the mediator into a kernel and points IoC at that kernel. It then
 * checks that IoC returns the same mediator each time. Triggers run the analysis only after
 * SetDoAnalysis(true), and only once per such call.
 */
using Caliburn.Micro;
using Ninject;
using PMComponents.Interfaces;
using Xunit;

namespace Tests.PMComponents
{
    public class EQGraphAnalysisMediatorTests
    {
        /// <summary>
        /// Test double that only counts how many times the mediator has run it.
        /// </summary>
        private class CountingAnalysis : IEQGraphAnalysis
        {
            public int Runs;
            public void DoItToIt() { Runs++; }
        }

        [Fact]
        public void AnalysisRunsOncePerOnlinePeriodThroughTheContainer()
        {
            // Wired as the shell wires it: the kernel holds the bindings and IoC goes to the kernel.
            var analysis = new CountingAnalysis();
            var kernel = new StandardKernel();
            kernel.Bind<IEQGraphAnalysis>().ToConstant(analysis);
            // The mediator type is looked up by name in the assembly that holds the interface and
            // is bound in singleton scope, so every resolve returns one instance.
            kernel.Bind<IEQGraphAnalysisMediator>()
                .To(typeof(IEQGraphAnalysis).Assembly.GetType("PMComponents.ViewModels.EQGraphAnalysisMediator"))
                .InSingletonScope();
            // Every IoC lookup is forwarded to the kernel; the key is ignored.
            IoC.GetInstance = (service, key) => kernel.Get(service);

            var mediator = IoC.Get<IEQGraphAnalysisMediator>();
            Assert.Same(mediator, IoC.Get<IEQGraphAnalysisMediator>());

            mediator.TriggerAnalysis();
            // Nothing runs before SetDoAnalysis(true).
            Assert.Equal(0, analysis.Runs);

            mediator.SetDoAnalysis(true);
            mediator.TriggerAnalysis();
            mediator.TriggerAnalysis();
            // Two triggers after one SetDoAnalysis(true) give one run: the first trigger uses up
            // the permission.
            Assert.Equal(1, analysis.Runs);

            mediator.SetDoAnalysis(true);
            mediator.TriggerAnalysis();
            // A second SetDoAnalysis(true) allows exactly one more run.
            Assert.Equal(2, analysis.Runs);
        }
    }
}
