using System.Windows.Controls;
using System.Windows.Data;

namespace Components.Views
{
    /// <summary>
    /// The view of a QListViewModel or QComboViewModel (its DataContext): a combo box listing the
    /// view model's items, its selection bound both ways to the view model's SelectedItem.
    /// </summary>
    public class QComboBox : ComboBox
    {
        public QComboBox()
        {
            DisplayMemberPath = "Display";
            SetBinding(ItemsSourceProperty, new Binding("Items"));
            SetBinding(SelectedItemProperty, new Binding("SelectedItem") { Mode = BindingMode.TwoWay });
        }
    }
}
