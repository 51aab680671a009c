using System.Windows;

namespace PMShell.Options
{
    /// <summary>
    /// Interaction logic for NetworkAddConnectionView.xaml
    /// </summary>
    public partial class NetworkAddConnectionView : Window
    {
        /// <summary>
        /// Code-behind only; the layout is defined in the XAML.
        /// </summary>
        public NetworkAddConnectionView()
        {
            InitializeComponent();
        }
    }
}
