/*
 * Code-behind for a settings user control; its constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace PMShell.Options
{
    public partial class GeneralSettingsView : UserControl
    {
        public GeneralSettingsView()
        {
            InitializeComponent();
        }
    }
}
