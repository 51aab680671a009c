using Infragistics.Windows.OutlookBar;
using PMComponents.ViewModels;

using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PMComponents.Views
{
    /// <summary>
    /// Interaction logic for AddSpeakersView.xaml
    /// </summary>
    public partial class AddSpeakersView : UserControl
    {
        //if the visibility of the selected bar is set to false,
        //find the first visible bar and set it as selected
        private void OutlookBarGroup_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only visibility changes can leave the selected speaker group hidden.
            if (e.PropertyName == "Visibility")
            {
                if (this.Speakers.SelectedGroup == null || this.Speakers.SelectedGroup.Visibility != Visibility.Visible)
                {
                    // Falls back to the first visible group; if none is visible the selection
                    // becomes null.
                    this.Speakers.SelectedGroup = this.Speakers.Groups.FirstOrDefault(x => x.Visibility == Visibility.Visible);
                }
            }
        }

    }

}
