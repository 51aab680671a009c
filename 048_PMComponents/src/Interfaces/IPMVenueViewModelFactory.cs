using Foundation.Interfaces;

namespace PMComponents.Interfaces
{
    /// <summary>
    /// Defines the contract for the creation of <see cref="IViewModel"/> objects requiring the 
    /// <see cref="IPMVenueViewModel"/> view model as a paramter
    /// </summary>
    public interface IPMVenueViewModelFactory : IVenueViewModelFactory
    {
        /// <summary>
        /// Method to create/return a <see cref="ICollectionViewModel"/> object
        /// </summary>
        /// <param name="model">The item's denoting <see cref="INodeCollection"/> model</param>
        /// <param name="parent">Parent ISurface collection</param>
        /// <returns>A fully initialized <see cref="ICollectionViewModel"/> object</returns>
        ICollectionViewModel CreateTalvato(INodeCollection model, ISurface parent);
    }
}
