using System.Windows;

namespace ControlPanels.Views
{
    /// <summary>
    /// Interaction logic for LinkDevicesView.xaml
    /// </summary>
    public partial class LinkDevicesView : Window
    {
        /// <summary>
        /// The view model binds to this window by name, so the code-behind only loads the XAML.
        /// </summary>
        public LinkDevicesView()
        {
            InitializeComponent();
        }
    }
}
