using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Components.ViewModels;

namespace Components.Views
{
    /// <summary>
    /// The view of a QSpinnerViewModel (its DataContext): shows the view model's Display text and
    /// hands a click to the view model, which opens the on-screen keypad.
    /// </summary>
    public class QSpinner : Label
    {
        public QSpinner()
        {
            SetBinding(ContentProperty, new Binding("Display"));
            PreviewMouseUp += (s, e) => (DataContext as QSpinnerViewModel)?.PreviewMouseUpHandler(s, e);
        }
    }
}
