using Foundation.Interfaces;

namespace Foundation.Events
{
    /// <summary>
    /// Tells the surfaces that a venue item was added to or removed from the model, so they add or
    /// remove its view model.
    /// </summary>
    public class ModelSupportMessage
    {
        public ModelSupportMessage(SurfaceAction action, IVenueItem model)
        {
            Action = action;
            Model = model;
        }

        public SurfaceAction Action { get; private set; }

        public IVenueItem Model { get; private set; }
    }
}
