/*
 * Computes an object's edges, centers and size on the surface by placing it at Location plus
 * OffsetFromContainer and sizing it by AlignmentRectangleBounds. The horizontal and vertical
 * helpers mirror each other, and the bottom, right and center values are built from the top or
 * left edge.
 */
using Foundation.Interfaces;
namespace Utilities.Canvases
{
    public static class SurfaceObjectExtensions
    {
        /// <summary>
        /// Example: Location.Y 10 and offset Y 5 give a top of 15; with a bounds height of 20, the
        /// bottom is 35 and the center 25.
        /// </summary>
        public static double TopY(this IContainerViewModel surfaceObject)
        {
            return surfaceObject.Location.Y + surfaceObject.OffsetFromContainer.Y;
        }

        public static double BottomY(this IContainerViewModel surfaceObject)
        {
            return surfaceObject.TopY() + surfaceObject.AlignmentRectangleBounds.Height;
        }

        public static double CenterY(this IContainerViewModel surfaceObject)
        {
            return (surfaceObject.TopY() + surfaceObject.BottomY()) / 2;
        }

        /// <summary>
        /// Returns the alignment bounds height, because the bottom is derived by adding that height
        /// to the same top.
        /// </summary>
        public static double Height(this IContainerViewModel surfaceObject)
        {
            return surfaceObject.BottomY() - surfaceObject.TopY();
        }

        public static double LeftX(this IContainerViewModel surfaceObject)
        {
            return surfaceObject.Location.X + surfaceObject.OffsetFromContainer.X;
        }

        public static double RightX(this IContainerViewModel surfaceObject)
        {
            return surfaceObject.LeftX() + surfaceObject.AlignmentRectangleBounds.Width;
        }

        public static double CenterX(this IContainerViewModel surfaceObject)
        {
            return (surfaceObject.LeftX() + surfaceObject.RightX()) / 2;
        }

        public static double Width(this IContainerViewModel surfaceObject)
        {
            return surfaceObject.RightX() - surfaceObject.LeftX();
        }
    }
}
