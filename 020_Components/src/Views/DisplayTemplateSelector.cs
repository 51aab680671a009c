/*
 * Picks a data template for each item: ColorTemplate when the item is a DiscreteItem whose Display
 * holds a Color, and StringTemplate otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using Components.ViewModels;
using System.Windows.Media;

namespace Components.Views
{
    public class DisplayTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ColorTemplate { get; set; }
        public DataTemplate StringTemplate { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var d = item as DiscreteItem;
            // Null items, non-DiscreteItem items and non-Color displays all fall through to
            // StringTemplate.
            if(d != null && d.Display is Color)
            {
                return ColorTemplate;
            }


            return StringTemplate;
        }
    }
}
