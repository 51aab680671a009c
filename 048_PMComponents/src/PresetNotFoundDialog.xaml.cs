/*
 * Error dialog, owned by the application's main window when there is one, that can be dragged with
 * the left mouse button, closes from its button, and shows text added through SetErrorStrings.
 */
using System.Windows;
using System.Windows.Input;

namespace PMComponents
{
    /// <summary>
    /// Interaction logic for PresetNotFoundDialog.xaml
    /// </summary>
    public partial class PresetNotFoundDialog
    {
        public PresetNotFoundDialog()
        {
            // When no WPF Application exists, Application.Current is null and the owner stays
            // unset.
            if (Application.Current != null)
            {
                Owner = Application.Current.MainWindow;
            }

            InitializeComponent();
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            // Begin dragging the window
            if (e.ChangedButton == MouseButton.Left)
            {
                Cursor = Cursors.SizeAll;
                // DragMove returns only when the button is released, so the arrow cursor comes
                // back after the drag.
                DragMove();
                Cursor = Cursors.Arrow;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public void SetErrorStrings(string strings)
        {
            // Each call adds another inline and keeps the earlier text, with no separator.
            errorsBox.Inlines.Add(strings);
        }
    }
}
