/*
 * Selectable grid item; IsSelected is a nullable bool, so null gives a third state besides true
 * and false.
 */
using System.ComponentModel;

namespace WiringUI
{
    public interface IGridSelectable : INotifyPropertyChanged
    {
        bool? IsSelected { get; set; }
        bool IsHighlightedForSelection { get; set; }
    }
}
