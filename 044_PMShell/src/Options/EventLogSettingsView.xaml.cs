using System.Windows.Controls;

namespace PMShell.Options
{
    /// <summary>
    /// Interaction logic for EventLogSettingsView.xaml
    /// </summary>
    public partial class EventLogSettingsView : UserControl
    {
        /// <summary>
        /// Code-behind only; the layout is defined in the XAML.
        /// </summary>
        public EventLogSettingsView()
        {
            InitializeComponent();
        }
    }
}
