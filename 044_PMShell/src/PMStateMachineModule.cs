/*
 * Registers the mode state machine services with the Ninject kernel. Nearly every binding is a
 * singleton, so the state machine and its builder, navigator, restriction keeper, translator,
 * transition manager and event aggregators share one instance each for the life of the kernel. The
 * two restriction classes are the exception: they are transient.
 */
using Foundation.Interfaces;
using TELTANEX.Services.Interfaces;
using ModeManager;
using Moq;
using MVVMFramework;
using Ninject.Modules;
using PMComponents.Interfaces;
using PMShell.Services;
using System;
using Utilities;

namespace PMShell
{
    public class PMStateMachineModule : NinjectModule
    {
        public override void Load()
        {
            this.Bind<IStateMachine>().To<StateMachine>().InSingletonScope();
            this.Bind<IModeChangedEventAggregator>().To<ModeChangedEventAggregator>().InSingletonScope();
            this.Bind<IRestrictionChangedEventAggregator>().To<RestrictionChangedEventAggregator>().InSingletonScope();
            this.Bind<ModeBindingProvider>().ToSelf().InSingletonScope();
            this.Bind<IModeToScreenAssociationCollection>().To<ModeToScreenAssociationCollection>()
                .InSingletonScope();
            var modeToFilterAssociationCollectionMock = new Mock<IModeToFilterAssociationCollection>();
            this.Bind<IModeToFilterAssociationCollection>()
                .ToMethod(x => modeToFilterAssociationCollectionMock.Object)
                .InSingletonScope();
            this.Bind<IStateMachineBuilder>().To<StateMachineBuilder>().InSingletonScope();
            this.Bind<IStateRestrictionKeeper>().To<RestrictionKeeper>().InSingletonScope();
            this.Bind<IStateMachineNavigator>().To<StateMachineNavigator>().InSingletonScope();

            this.Bind<IEnumToModeTranslator>().To<EnumToModeTranslator>().InSingletonScope();


            // Transient scope creates a new restriction object for each request, unlike the
            // singletons above. ToSelf means consumers ask for the concrete class rather than an
            // interface.
            this.Bind<BasicRestriction>().ToSelf().InTransientScope();
            this.Bind<AdvancedRestriction>().ToSelf().InTransientScope();
            this.Bind<IModeTransitionManager>().To<PMModeTransitionManager>().InSingletonScope();
        }
    }
}
