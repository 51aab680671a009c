using System.Windows.Controls;

namespace PMShell.Options
{
    /// <summary>
    /// Interaction logic for SpeakerSettingsView.xaml
    /// </summary>
    public partial class SpeakerSettingsView : UserControl
    {
        /// <summary>
        /// Code-behind only; the layout is defined in the XAML.
        /// </summary>
        public SpeakerSettingsView()
        {
            InitializeComponent();
        }
    }
}
