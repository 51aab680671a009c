using System.Windows;

namespace PMShell.Options
{
    /// <summary>
    /// Interaction logic for CustomizeWarningsDialogView.xaml
    /// </summary>
    public partial class CustomizeWarningsDialogView : Window
    {
        /// <summary>
        /// Code-behind only; the layout is defined in the XAML.
        /// </summary>
        public CustomizeWarningsDialogView()
        {
            InitializeComponent();
        }
    }
}
