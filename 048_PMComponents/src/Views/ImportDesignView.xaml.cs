using System.Windows;
using System.Windows.Controls;

namespace PMComponents.Views
{
    /// <summary>
    /// Interaction logic for ImportDesignView.xaml
    /// </summary>
    public partial class ImportDesignView : UserControl
    {
        /// <summary>
        /// Code-behind only builds the XAML-defined content.
        /// </summary>
        public ImportDesignView()
        {
            InitializeComponent();
        }
    }
}
