/*
 * Modal dialog owned by the main window when one exists. Its button closes it with DialogResult
 * true, and its help command opens the access-control topic in the application's help file.
 */
using System.Windows;
using System.Windows.Input;
using Utilities;
using WinForm = System.Windows.Forms;

namespace PMComponents
{
    /// <summary>
    /// Interaction logic for SelectPermissionsDialog.xaml
    /// </summary>
    public partial class SelectPermissionsDialog : Window
    {
        public static RoutedCommand HelpCommand = new RoutedCommand();
        public SelectPermissionsDialog()
        {
            InitializeComponent();
            if (Application.Current != null)
            {
                Owner = Application.Current.MainWindow;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void HelpCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The help call passes null as the parent control.
            WinForm.Help.ShowHelp(null, TeltaNexApplication.PerformanceManagerHelpNamespace, "/Tools/Access_Control.htm");
        }
    }
}
