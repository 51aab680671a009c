using System.Windows;

namespace PMShell.Views
{
    /// <summary>
    /// The main window of Performance Manager (PMShellViewModel's view).
    /// </summary>
    public partial class PMShellView : Window
    {
        public PMShellView()
        {
            InitializeComponent();
        }
    }
}
