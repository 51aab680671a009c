using Caliburn.Micro;
using Foundation.Interfaces;

namespace Venue.ViewModels
{
    /// <summary>
    /// One row of a drawn rack: the device in it and how many rack units it is tall.
    /// </summary>
    public class RackRowViewModel : PropertyChangedBase
    {
        public RackRowViewModel(IVenueObject item, int heightUnits)
        {
            Item = item;
            HeightUnits = heightUnits;
        }

        public IVenueObject Item { get; private set; }

        public int HeightUnits { get; private set; }
    }
}
