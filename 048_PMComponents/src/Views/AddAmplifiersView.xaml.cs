using System.Windows.Controls;

namespace PMComponents.Views
{
    /// <summary>
    /// Interaction logic for AddAmplifiersView.xaml (its constructor; the group handler is in AddAmplifiersView.GroupSelection.cs)
    /// </summary>
    public partial class AddAmplifiersView : UserControl
    {
        public AddAmplifiersView()
        {
            InitializeComponent();
        }
    }
}
