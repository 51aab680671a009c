using System.Windows;
using Foundation.Interfaces;

namespace Foundation
{
    /// <summary>Moves venue objects on the surface.</summary>
    public static class Placement
    {
        /// <summary>
        /// Moves the element by offset, in the given number of equal steps (each step sets its
        /// Location, so a bound view follows the move); it ends offset away from where it was.
        /// </summary>
        public static void MoveElements(IMovable element, Vector offset, int steps)
        {
            IVenueObject venueObject = element as IVenueObject;
            if (venueObject == null)
            {
                return;
            }

            Point start = venueObject.Location;
            steps = steps < 1 ? 1 : steps;
            for (int i = 1; i <= steps; i++)
            {
                element.Location = start + offset * ((double)i / steps);
            }
        }
    }
}
