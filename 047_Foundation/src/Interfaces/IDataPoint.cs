/*
 * Declares an X/Y point with a blanked flag that raises change notifications.
 */
using System.ComponentModel;

namespace Foundation.Interfaces
{
    public interface IDataPoint : INotifyPropertyChanged
    {
        float Y { get; set; }
        float X { get; set; }
        bool IsBlanked { get; set; }
    }
}
