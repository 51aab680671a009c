using System.Windows.Controls;

namespace PMComponents.Views
{
    /// <summary>
    /// Interaction logic for AddSpeakersView.xaml (its constructor; the group handler is in AddSpeakersView.GroupSelection.cs)
    /// </summary>
    public partial class AddSpeakersView : UserControl
    {
        public AddSpeakersView()
        {
            InitializeComponent();
        }
    }
}
