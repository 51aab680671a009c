/*
 * Chooses templates for distributed-fill items by sending them to DeviceTemplates.Select.
 */
using Foundation.Interfaces;
using PMComponents.ViewModels;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PMComponents.Views
{
    public class DistributedFillItemTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var element = container as FrameworkElement;            
            // An item that is not a PopulatedDistributedCellViewModel becomes null here, so no
            // template is chosen.
            return DeviceTemplates.Select(item as PopulatedDistributedCellViewModel, element);
        }
    }
}
