using Infragistics.Windows.OutlookBar;
using PMComponents.ViewModels;

using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PMComponents.Views
{
    /// <summary>
    /// Interaction logic for AddAmplifiersView.xaml
    /// </summary>
    public partial class AddAmplifiersView : UserControl
    {
        //if the visibility of the selected bar is set to false,
        //find the first visible bar and set it as selected
        private void OutlookBarGroup_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only visibility changes can leave the selected group hidden.
            if (e.PropertyName == "Visibility")
            {
                if (deviceGroupBar.SelectedGroup == null || deviceGroupBar.SelectedGroup.Visibility != Visibility.Visible)
                {
                    // Falls back to the first visible group; if none is visible the selection
                    // becomes null.
                    deviceGroupBar.SelectedGroup = deviceGroupBar.Groups.FirstOrDefault(x => x.Visibility == Visibility.Visible);
                }
            }
        }

    }

}
