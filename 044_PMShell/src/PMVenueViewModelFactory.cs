using Foundation.Interfaces;
using PMComponents.Interfaces;

namespace PMShell
{
    /// <summary>
    /// Provides methods that creates and releases view models using DI container functionality
    /// </summary>
    public class PMVenueViewModelFactory : IPMVenueViewModelFactory, IVenueViewModelFactory
    {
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
