using System.Drawing;

namespace Foundation.Interfaces
{
    /// <summary>
    /// One column of a speaker array set up from line array calculator data, as its aliases are
    /// walked: where it is and the device at a column/row position.
    /// </summary>
    public interface ILacItem
    {
        IVenueElementKey Path { get; }

        IVenueDevice GetDeviceAtPosition(Point pt);
    }
}
