using System;
using Foundation;
using Foundation.Interfaces;
using PMComponents;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using Storage.Models;
using TELTANEX.VALRIBEX.Storage;
using Venue.ViewModels;

namespace PMShell
{
    /// <summary>
    /// Provides methods that creates and releases view models using DI container functionality
    /// </summary>
    public class PMVenueViewModelFactory : IPMVenueViewModelFactory, IVenueViewModelFactory
    {
        /// <summary>
        /// The view model of a venue item on a surface, from the container: a device gets a device
        /// view model; a collection the view model of its kind (placeholder rule from the model
        /// classes PMNodeCollectionFactory makes: a distributed fill, a repeating or a plain
        /// array, a virtual rack, else a rack).
        /// </summary>
        public IVenueObject Create(IVenueItem model, ISurface surface)
        {
            Type viewModelType;
            if (model is IVenueDevice)
                viewModelType = typeof(IDeviceViewModel);
            else if (model is DistributedFill)
                viewModelType = typeof(DistributedFillViewModel);
            else if (model is PMRATArrayModel)
                viewModelType = typeof(PMSpeakerRATArrayViewModel);
            else if (model is PMArrayModel)
                viewModelType = typeof(PMSpeakerArrayViewModel);
            else if (model.ContainerType == DeviceContainerType.PMVRack)
                viewModelType = typeof(PMVRackViewModel);
            else
                viewModelType = typeof(CustomRackViewModel);
            return (IVenueObject)Resolve(viewModelType, model, surface);
        }

        /// <summary>
        /// The virtual rack inside a PM virtual rack (PMVRackViewModel casts it to VRackViewModel).
        /// </summary>
        public ICollectionViewModel CreateTalvato(INodeCollection model, ISurface parent)
        {
            return (ICollectionViewModel)Resolve(typeof(VRackViewModel), model, parent);
        }

        // The constructors of the venue view models name these two parameters model and parent.
        private static object Resolve(Type viewModelType, object model, ISurface parent)
        {
            return PMCompositionRoot.Instance.Resolve(viewModelType,
                new Tuple<string, object>("model", model), new Tuple<string, object>("parent", parent));
        }

        /// <summary>
        /// Both overloads hand the instance back to the composition root that created it.
        /// </summary>
        public void Release(IVenueObject instance)
        {
            PMCompositionRoot.Instance.Release(instance);
        }

        public void Release(ICollectionViewModel instance)
        {
            PMCompositionRoot.Instance.Release(instance);
        }
    }
}
