using System.Windows;
using System.Windows.Controls;

namespace PMComponents.Views
{
    /// <summary>
    /// Interaction logic for MasterDelayView.xaml
    /// </summary>
    public partial class MasterDelayView : UserControl
    {
        /// <summary>
        /// Code-behind only builds the XAML-defined content.
        /// </summary>
        public MasterDelayView()
        {
            InitializeComponent();
        }
    }
}
