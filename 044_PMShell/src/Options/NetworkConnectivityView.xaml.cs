/*
 * Code-behind for a network connectivity user control; its constructor only loads the XAML layout,
 * adding no logic.
 */
#region Using Statements
using System.Windows.Controls;
#endregion
namespace PMShell.Options
{
    /// <summary>
    /// Interaction logic for NetworkConnectivityView.xaml
    /// </summary>
    public partial class NetworkConnectivityView : UserControl
    {
        public NetworkConnectivityView()
        {
            InitializeComponent();
        }
    }
}
