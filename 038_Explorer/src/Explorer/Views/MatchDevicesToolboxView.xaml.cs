using System.Windows.Controls;

namespace Explorer.Views
{
    /// <summary>
    /// MatchDevicesToolboxViewViewModel's view: the devices found on the network, to drag onto the venue, with the toolbox's actions above.
    /// </summary>
    public partial class MatchDevicesToolboxView : UserControl
    {
        public MatchDevicesToolboxView()
        {
            InitializeComponent();
        }
    }
}
