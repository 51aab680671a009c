using System.Collections.Generic;
using System.Windows;

namespace Foundation.Extensions
{
    public static class VenueExtensions
    {
        /// <summary>The smallest rectangle holding all the boxes (empty when there are none).</summary>
        public static Rect GetBoundingBox(IEnumerable<Rect> boxes)
        {
            Rect bounds = Rect.Empty;
            foreach (Rect box in boxes)
                bounds.Union(box);
            return bounds;
        }
    }
}
