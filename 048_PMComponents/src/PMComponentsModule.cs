/*
 * Registers the interface-to-implementation bindings of these components with the Ninject kernel
 * when the module is loaded. Most bindings use singleton scope, so every request for one of those
 * interfaces from the same kernel receives the same instance, and its state is shared by all
 * consumers. The device preset dialog and repeating array options view models use transient scope
 * instead, so each request for them gets a new instance.
 */
using PMComponents.CacheManager;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using Ninject.Modules;
using PMComponents.SystemGroupFormat;
using Foundation.Interfaces;
using Foundation.Interfaces.PMComponents;
using ISynchronizeEQViewModel = PMComponents.Interfaces.ISynchronizeEQViewModel;

namespace PMComponents
{
    public class PMComponentsModule : NinjectModule
    {
        #region NinjectModule Overrides
        public override void Load()
        {
            Bind<IAddArrayTemplatesViewModel>().To<AddArrayTemplatesViewModel>().InSingletonScope();
            Bind<IImportDesign>().To<ImportDesignViewModel>().InSingletonScope();
            Bind<IProducts>().To<AddProductsBaseViewModel>().InSingletonScope();
            Bind<IPMProducts>().To<AddSpeakersViewModel>().InSingletonScope();
            Bind<IAddAmplifiers>().To<AddAmplifiersViewModel>().InSingletonScope();
            Bind<IVenueViewPresenter>().To<VenueViewPresenter>().InSingletonScope();
            Bind<ISignalGeneratorViewModel>().To<SignalGeneratorViewModel>().InSingletonScope();
            Bind<IAssociateAmpsUtility>().To<AssociateAmpsUtility>().InSingletonScope();
            Bind<ISetSpeakerTuningsViewModel>().To<SetSpeakerTuningsViewModel>().InSingletonScope();
            Bind<IGroupingToolboxViewModel>().To<GroupingToolboxViewModel>().InSingletonScope();
            Bind<IPMVenueItemMediator>().To<PMVenueItemMediator>().InSingletonScope();
            Bind<ITestSystemResult>().To<TestSystemResultWindowViewModel>().InSingletonScope();
            Bind<IEQTuningPanelViewModel>().To<EQTuningPanelViewModel>().InSingletonScope();
            Bind<IGroupArrayTaperingViewModel>().To<GroupArrayTaperingViewModel>().InSingletonScope();
            // Transient scope means each resolution creates a new instance instead of sharing one.
            Bind<IDevicePresetDialogViewModel>().To<DevicePresetDialogViewModel>().InTransientScope();
            Bind<IEQGraphAnalysis>().To<EQGraphAnalysis>().InSingletonScope();
            Bind<IEQGraphAnalysisMediator>().To<EQGraphAnalysisMediator>().InSingletonScope();
            Bind<IRepeatingArrayOptionsViewModel>().To<RepeatingArrayOptionsViewModel>().InTransientScope();
            Bind<ISGFSelectionMediator>().To<SGFSelectionMediator>().InSingletonScope();
            // The alias at the top of the file selects the PMComponents.Interfaces type for this
            // name.
            Bind<ISynchronizeEQViewModel>().To<SynchronizeEQViewModel>().InSingletonScope();
            // The class name is qualified because the imported namespace PMComponents.CacheManager
            // has the same name as the class.
            Bind<ICacheManager>().To<CacheManager.CacheManager>().InSingletonScope();
            Bind<IHsvColor>().To<HsvColor>().InSingletonScope();
        }
        #endregion
    }
}
