/*
 * Chooses a data template for a speaker cell by whether its device model is passive, and looks the
 * template up as a resource from the given element.
 */
using PMComponents.ViewModels;
using Foundation.Interfaces;
using System.Security.AccessControl;

namespace PMComponents.Views
{ 
    public static class DeviceTemplates
    {
        /// <summary>
        /// A model counts as passive only if it implements IPassiveDeviceViewModel.
        /// </summary>
        private static bool IsPassive(this IDeviceViewModel model)
        { 
            return model is IPassiveDeviceViewModel;
        }
        
        
        public static System.Windows.DataTemplate Select(SpeakerCellViewModel cellViewModel, System.Windows.FrameworkElement element)
        {
            System.Windows.DataTemplate dataTemplate = null;
            // The method returns null when the element, the cell or the cell's Model is null.
            if (element != null) //to prevent throwing an exception on refresh                        
                if (cellViewModel != null && cellViewModel.Model != null)
                {
                    // Active devices get VenueDeviceTemplate and passive ones get
                    // VenueShellDeviceTemplate. FindResource searches the element's resource chain
                    // and throws if the key is missing.
                    if (!cellViewModel.Model.IsPassive())
                        dataTemplate = element.FindResource("VenueDeviceTemplate") as System.Windows.DataTemplate;
                    else
                        dataTemplate = element.FindResource("VenueShellDeviceTemplate") as System.Windows.DataTemplate;
                }
            return dataTemplate;
        }
    }
}
