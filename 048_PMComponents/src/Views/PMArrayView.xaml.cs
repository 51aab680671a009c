/*
 * When loaded, passes the data context's model and this view to ccv, refreshes ccv, then has the
 * view model update circuiting; the data context must implement IRackOrSpeakerCollectionViewModel
 * by then.
 */
using PMComponents.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace PMComponents.Views
{
    public partial class PMArrayView : UserControl
    {
        public PMArrayView()
        {
            InitializeComponent();

            Loaded += new RoutedEventHandler(Control_Loaded);
        }

        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as IRackOrSpeakerCollectionViewModel;
            ccv.ParentModel = vm.Model;
            ccv.ParentView = this;
            ccv.Refresh();
            vm.UpdateCircuiting();
        }

    }
}
