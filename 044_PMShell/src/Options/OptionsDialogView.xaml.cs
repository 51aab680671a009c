using System.Windows.Controls;

namespace PMShell.Options
{
    /// <summary>
    /// Interaction logic for OptionsDialogView.xaml
    /// </summary>
    public partial class OptionsDialogView
    {
        /// <summary>
        /// Code-behind only; the layout is defined in the XAML.
        /// </summary>
        public OptionsDialogView()
        {
            InitializeComponent();
        }
    }
}
