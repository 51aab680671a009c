/*
 * Snaps points to a grid whose size and on/off state are settable.
 */
using System.Windows;

namespace Foundation.Interfaces
{
    public interface ISnapToGrid
    {
        bool Enabled { get; set; }
        Point SnapPointToGrid(Point point);
        int GridSize { get; set; }
        double GridOffset(double widthNew);
    }
}
