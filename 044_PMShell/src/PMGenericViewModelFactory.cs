using Caliburn.Micro;
using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// Provides a way for client classes to acquire view models from the composition root.
    /// </summary>
    internal class PMGenericViewModelFactory : IGenericViewModelFactory
    {
        #region Constructor
        /// <summary>
        /// Constructor for the PMGenericViewModelFactory class.
        /// </summary>
        /// <param name="reaper">The observer that maintains registration to be notified when an instance is destroyed..</param>
        public PMGenericViewModelFactory(IGrimReaper reaper)
        {
            _reaper = reaper;
        }
        #endregion
        #region IGenericViewModelFactory
        /// <summary>
        /// Creates the requested view model.  Pleae take special care to remember to unsubscribe for the grim reaper
        /// when the target is no longer needed.
        /// </summary>
        /// <returns>The viewModel.</returns>
        /// <typeparam name="T">The kind of view model requested.</typeparam>
        public T CreateViewModel<T>()
        {
            // The container is asked with true as its second argument; the cast throws if the
            // result is not a T.
            T viewModel = (T)PMCompositionRoot.Instance.Resolve(typeof(T), true);
            // Subscribing here ensures the container releases the view model when the reaper
            // reports its end.
            _reaper.SubscribeForFuneralInvitation(viewModel, ReleaseViewModel);
            return viewModel;
        }

        /// <summary>
        /// Releases the view model.
        /// </summary>
        /// <param name="viewModel">The view model to release.</param>
        public void ReleaseViewModel(object viewModel)
        {
            // Marking the funeral as done first keeps the reaper from calling this method again
            // for the same instance after a manual release.
            _reaper.MarkAsAlreadyDone(viewModel, ReleaseViewModel);
            PMCompositionRoot.Instance.Release(viewModel);
        }
        #endregion
        #region Member Data
        private IGrimReaper _reaper;
        #endregion
    }
}
