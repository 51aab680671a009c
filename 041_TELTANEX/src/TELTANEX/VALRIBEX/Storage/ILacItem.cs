using System.Drawing;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>A column of an array the line array calculator (LAC) describes: its array's key and its boxes by place.</summary>
    public interface ILacItem
    {
        /// <summary>The key of the array the column belongs to.</summary>
        IVenueElementKey Path { get; }

        /// <summary>The box at the point's row (Y) of the column; null where none is.</summary>
        IVenueDevice GetDeviceAtPosition(Point pt);
    }
}
