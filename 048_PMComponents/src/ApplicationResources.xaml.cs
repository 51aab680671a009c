using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Foundation;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Storage.Models;
using Utilities;
using Visibility = System.Windows.Visibility;

namespace PMComponents
{
    public partial class DeviceToolboxResources
    {
        private void EditTemplateButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as FrameworkElement;
            if (button != null && button.DataContext is IRackTemplate)
            {
                RackBuilder.OpenForEditing(button.DataContext as IRackTemplate);
            }
        }

        private void DeleteTemplateButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as FrameworkElement;
            if (button != null && button.DataContext is IRackTemplate)
            {
                // Retrieve the Rack Templates
                IRackTemplate sender1 = button.DataContext as IRackTemplate;

                // Check to make sure that there is no Custom Rack using the RackTemplate
                //Find nodeCollections in our NodeCollectionManager that implement IHaveRackTemplate
                //and check thier current Template to see if it is in use
                IHaveRackTemplate nodeCollection = NodeCollectionManager.Instance.GetNodeCollectionList()
                                                                                 .OfType<IHaveRackTemplate>()
                                                                                 .FirstOrDefault(tt => tt.Template != null && tt.Template.Equals(sender1));

                if (nodeCollection != null)
                {
                    string inUseWarningMessage = "The custom rack '" + sender1.Name + "' is in use.\n\n" +
                                                "Please delete the rack from the venue and try again";

                    WPFMessageBox.Show(TeltaNexStrings.APP_NAME,
                        inUseWarningMessage,
                        WPFMessageBoxButtons.OK,
                        WPFMessageBoxImage.Error);

                    return;
                }

                // Prompts the User with a warning Dialog, if they User selects OK it will Delete the Template
                // Else it will Leave this method without doing anything
                string preloadedWarningMessage = "The Custom Rack '" + sender1.Name + "' will be permanently removed.\n\nAre you sure you want to do this?";
                // Only Yes deletes; No, Cancel and closing the dialog all leave the template in
                // place.
                if (WPFMessageBox.Show(TeltaNexStrings.APP_NAME, preloadedWarningMessage, WPFMessageBoxButtons.YesNoCancel, WPFMessageBoxImage.Question) == WPFMessageBoxResult.Yes)
                {
                    RackTemplateManager.Instance.Delete(sender1);
                }
            }
        }
    }
}
