/*
 * Lets a venue item announce a new image through VenueImageChanged, identified by UniqueImageKey.
 */
using System.Drawing;

namespace TELTANEX.VALRIBEX.Storage
{
    public delegate void ImageChangedEvent(Image img);

    public interface ISupportDynamicVenueImage
    {
        event ImageChangedEvent VenueImageChanged;
        string UniqueImageKey {get;}
    }
}
