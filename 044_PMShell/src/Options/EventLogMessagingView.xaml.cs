using System.Windows.Controls;

namespace PMShell.Options
{
    /// <summary>
    /// Interaction logic for EventLogMessagingView.xaml
    /// </summary>
    public partial class EventLogMessagingView : UserControl
    {
        /// <summary>
        /// Code-behind only; the layout is defined in the XAML.
        /// </summary>
        public EventLogMessagingView()
        {
            InitializeComponent();
        }
    }
}
