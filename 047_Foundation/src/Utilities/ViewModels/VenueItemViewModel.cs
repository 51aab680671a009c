using System.Windows;
using Caliburn.Micro;
using Foundation.Interfaces;

namespace Utilities.ViewModels
{
    /// <summary>
    /// The view model of one item on the venue surface (a device or a collection): its model, name,
    /// key and location on the surface, which starts at the model's location hint.
    /// </summary>
    public abstract class VenueItemViewModel<T> : Screen, IMovable where T : IVenueItem
    {
        private Point _location;

        protected VenueItemViewModel(T model)
        {
            Model = model;
            _location = model.LocationHint;
        }

        public T Model { get; private set; }

        public virtual string Name
        {
            get { return Model.Name; }
        }

        public IVenueElementKey Key
        {
            get { return Model.Key; }
        }

        public Point Location
        {
            get { return _location; }
            set
            {
                _location = value;
                NotifyOfPropertyChange("Location");
            }
        }

        /// <summary>True when the user may delete the item.</summary>
        public virtual bool CanDelete
        {
            get { return true; }
        }

        /// <summary>Moves the item to a new place on the surface; the model keeps it as its location hint.</summary>
        public virtual void DoLocationChange(Point location)
        {
            Location = location;
            Model.LocationHint = location;
        }
    }
}
