/*
 * Declares one operation that drops at a given point onto the supplied surface.
 */
using System.Windows;
using Foundation.Interfaces;

namespace Foundation.Interfaces.PMComponents
{
    public interface IDropAt<T>
    {
        void DropAt(Point point, ISurface surface);
    }
}
