using System.Windows.Controls;

namespace PMShell.Options
{
    /// <summary>
    /// Interaction logic for NetworkSettingsView.xaml
    /// </summary>
    public partial class NetworkSettingsView : UserControl 
    {
        /// <summary>
        /// Code-behind only; the layout is defined in the XAML.
        /// </summary>
        public NetworkSettingsView()
        {
            InitializeComponent();
        }
    }
}
