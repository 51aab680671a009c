using System.Windows;
using System.Windows.Controls;
using Venue.ViewModels;

namespace Venue.Views
{
    /// <summary>
    /// A PM VRack: the rows of its rack and the circuits of its devices drawn over them.
    /// </summary>
    public partial class PMVRackView : UserControl
    {
        public PMVRackView()
        {
            InitializeComponent();
            Loaded += Control_Loaded;
        }

        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as PMVRackViewModel;
            if (vm == null) return;
            ccv.ParentModel = vm.Model;
            ccv.ParentView = this;
            ccv.Refresh();
            vm.UpdateCircuiting();
            vm.OnRackLoaded(this, e);
        }
    }
}
