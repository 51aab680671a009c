using System.Windows;

namespace Foundation.Interfaces
{
    /// <summary>
    /// An item moved on the venue: its place and size.
    /// </summary>
    public interface ISimpleVenueItem
    {
        double ItemHeight { get; }

        double ItemWidth { get; }

        Point LocationHint { get; }
    }
}
