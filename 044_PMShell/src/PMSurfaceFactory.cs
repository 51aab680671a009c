using Foundation.Interfaces;
using Foundation;

namespace PMShell
{
    /// <summary>
    /// Provides the ability to create a surface based on a multi-key.
    /// </summary>
    public class PMSurfaceFactory : ISurfaceFactory, IHaveDefaultState, IDependency
    {
        /// <summary>
        /// Used to learn when an object is released so that it is not released twice.
        /// </summary>
        protected readonly IGrimReaper _grimReaper;
        protected readonly ICommonRemoteFactory _remoteFactory;

        public PMSurfaceFactory(IGrimReaper grimReaper, ICommonRemoteFactory remoteFactory)
        {
            _grimReaper = grimReaper;
            _remoteFactory = remoteFactory;
        }

        /// <summary>
        /// Called back when an object is released; marks it as done before handing it to the
        /// composition root so the release happens once.
        /// </summary>
        private void ReleaseDoomedObject(object doomedObject)
        {
            // Update to the "grim reaper" that we've already released this object.
            _grimReaper.MarkAsAlreadyDone(doomedObject, ReleaseDoomedObject);

            // Defer to the PMCompositionRoot
            PMCompositionRoot.Instance.Release(doomedObject);
        }

        /// <summary>
        /// The factory keeps no state of its own, so a new venue finds nothing to reset here.
        /// </summary>
        public void RevertToDefault()
        {
        }

        /// <summary>
        /// A zoom control for the surface (one over no surface does nothing); the grim reaper
        /// releases it with its presenter.
        /// </summary>
        public IZoomElement Create(IZoomSupport surface)
        {
            var zoomControl = new ZoomElement(surface);
            _grimReaper.SubscribeForFuneralInvitation(zoomControl, ReleaseDoomedObject);
            return zoomControl;
        }

        #region IRelease methods
        /// <summary>
        /// Hands the zoom control straight to the composition root without going through the grim
        /// reaper.
        /// </summary>
        public void Release(IZoomElement zoomControl)
        {
            PMCompositionRoot.Instance.Release(zoomControl);
        }
        #endregion
    }
}
