using System.Linq;
using System.Windows;
using Foundation.Interfaces;

namespace Utilities.ImportExport
{
    /// <summary>
    /// Places imported venue objects where no object of the surface already stands.
    /// </summary>
    public static class VenueElementLocation
    {
        private const double Step = 20;

        /// <summary>
        /// Moves the object (when it can be moved) down and right, a step at a time, until no other
        /// object of the surface has the same location.
        /// </summary>
        public static void RepositionVenueObject(ISurface surface, IVenueObject venueObject)
        {
            var movable = venueObject as IMovable;
            if (surface == null || movable == null)
                return;

            var taken = surface.SurfaceObjects.Where(o => o != null && !ReferenceEquals(o, venueObject)).Select(o => o.Location).ToList();
            Point location = venueObject.Location;
            while (taken.Contains(location))
                location = new Point(location.X + Step, location.Y + Step);
            if (location != venueObject.Location)
                movable.Location = location;
        }
    }
}
