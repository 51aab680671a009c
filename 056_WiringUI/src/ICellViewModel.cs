/*
 * Basic grid cell view model: selectable, change-notifying, placed by row and column, with a
 * background brush.
 */
using System.Windows.Media;
using System.ComponentModel;

namespace WiringUI
{
    public interface ICellViewModel : IGridSelectable, INotifyPropertyChanged, IHaveRowAndColumn
    {
        Brush Background { get; }
    }
}
