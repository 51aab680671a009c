using System.Windows;

namespace Foundation.Interfaces
{
    /// <summary>
    /// An item that can be moved on a surface.
    /// </summary>
    public interface IMovable
    {
        Point Location { set; }
    }
}
