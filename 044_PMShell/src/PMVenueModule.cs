using TELTANEX.Services.Options;
using Foundation.Interfaces;
using Foundation.Interfaces.Venue;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Moq;
using Ninject.Modules;
using PMComponents;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using System;
using System.Linq;
using Venue;
using Venue.Models;
using Venue.ViewModels;

namespace PMShell
{
    /// <summary>
    /// Registers the venue layout, its view models and device views.
    /// </summary>
    public class PMVenueModule : NinjectModule
    {
        public override void Load()
        {
            // Don't add to bootstrapper as key objects are inherited from
            // VALRIBEX DISCO and NodeCollectionManager objects.
            this.Bind<IPMVenueViewModelFactory, IVenueViewModelFactory>().To<PMVenueViewModelFactory>()
                .InSingletonScope();

            this.Bind<IVenueModel>().To<VenueModel>().InSingletonScope();
            this.Bind<IMuteMediator>().To<MuteMediator>().InSingletonScope();
            
            // Device view models are transient, so each device shown gets its own instance.
            this.Bind<IDeviceViewModel>().To<DeviceViewModel>().InTransientScope();
            this.Bind<ICrownDRADETIADeviceViewModel>().To<CrownDRADETIADeviceViewModel>().InTransientScope();
            this.Bind<IPassiveDeviceViewModel>().To<PassiveDeviceViewModel>().InTransientScope();
            this.Bind<IPMProcessorDeviceViewModel>().To<PMProcessorDeviceViewModel>().InTransientScope();

            // Venue Element Collection is in the Venue module because it refers to elements specific to the
            // venue module.
            this.Bind<IVenueElementCollection, IVenueElementLookup>().To<VenueElementCollection>().InSingletonScope();


            // A Mock created once at load; every request for IDeviceMode gets its Object with Moq
            // defaults.
            var mockDeviceMode = new Mock<IDeviceMode>();
            this.Bind<IDeviceMode>().ToMethod(x => mockDeviceMode.Object).InSingletonScope();
            // One PMVenueViewModel instance is shared by all four interfaces, so undo, find and
            // surface calls act on the same venue state.
            this.Bind<IPMVenueViewModel, ISurface, IFindDevice, IVenueViewModelUndo>()
                .To<PMVenueViewModel>().InSingletonScope();
            var mockRouteAudioDeviceHelper = new Mock<IRouteAudioDeviceHelper>();
            // Transient scope still returns the same Mock.Object each time, because the closure
            // captures one Mock.
            this.Bind<IRouteAudioDeviceHelper>().ToMethod(x => mockRouteAudioDeviceHelper.Object).InTransientScope();
            this.Bind<IDeviceStateMediator>().To<PMDeviceStateMediator>().InTransientScope();

            this.Bind<ISpeakerTuningMediator>().To<SpeakerTuningMediator>().InSingletonScope();


            this.Bind<IAddressRacksViewModel>().To<AddressRacksViewModel>().InTransientScope();
            this.Bind<IPMRackAddressInformation>().To<PMRackAddressInformation>().InTransientScope();

            this.Bind<IArrayConfigViewModelFactory>().To<ArrayConfigViewModelFactory>().InSingletonScope();

            this.Bind<IDPDAEductionDialog>().To<DPDAEducationViewModel>().InSingletonScope();

            this.Bind<IGoOnlineAlertViewModel>().To<GoOnlineAlertViewModel>().InSingletonScope();

            this.Bind<IAddContainerViewModel>().To<AddContainerViewModel>().InSingletonScope();

            this.Bind<IOnScreenKeypadFactory>().To<OnScreenKeypadFactory>().InSingletonScope();

            // Since there are no direct dependencies on this class (just a 'just in case'), it
            // needs to be singleton scope so that it only ever gets loaded once.
            this.Bind<IGeneralVenueOptions>().To<GeneralVenueOptions>().InSingletonScope();
        }
    }
}
