using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Components.Views
{
    /// <summary>
    /// The view of a QButtonViewModel (its DataContext): a toggle button whose check state and
    /// label follow the view model's IsChecked and selected item.
    /// </summary>
    public class QButton : ToggleButton
    {
        public QButton()
        {
            SetBinding(IsCheckedProperty, new Binding("IsChecked") { Mode = BindingMode.TwoWay });
            SetBinding(ContentProperty, new Binding("SelectedItem.Label"));
        }
    }
}
