using System.Windows.Controls;

namespace Explorer.Views
{
    /// <summary>
    /// OnlineDevicesToolboxViewViewModel's view: the venue devices online, with the toolbox's actions above.
    /// </summary>
    public partial class OnlineDevicesToolboxView : UserControl
    {
        public OnlineDevicesToolboxView()
        {
            InitializeComponent();
        }
    }
}
