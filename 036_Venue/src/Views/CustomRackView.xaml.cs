using System.Windows;
using System.Windows.Controls;
using Venue.ViewModels;

namespace Venue.Views
{
    /// <summary>
    /// A custom rack: its spaces on a grid the view model fills, and the circuits of its devices
    /// drawn over it.
    /// </summary>
    public partial class CustomRackView : UserControl
    {
        public CustomRackView()
        {
            InitializeComponent();
            Loaded += Control_Loaded;
        }

        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as CustomRackViewModel;
            if (vm == null) return;
            ControlCanvas.ParentModel = vm.Model;
            ControlCanvas.ParentView = this;
            ControlCanvas.Refresh();
            vm.OnRackLoaded(this, e);
        }
    }
}
