/*
 * Settable size whose changes can be observed through property change notifications.
 */
using System.ComponentModel;

namespace WiringUI
{
    public interface IHaveHeightAndWidth : INotifyPropertyChanged
    {
        double Height { get; set; }
        double Width { get; set; }
    }
}
