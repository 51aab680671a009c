/*
 * Builds an observable list of colors by reading, through reflection, each public static
 * SolidColorBrush property of the WPF Brushes class.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Media;

namespace Components.Views
{
    public class ColorItemList : ObservableCollection<Color>
    {
        public ColorItemList()
        {
            foreach (var cinfo in typeof(Brushes).GetProperties(BindingFlags.Static | BindingFlags.Public))
            {
                if (cinfo.PropertyType == typeof(SolidColorBrush))
                {
                    // Static properties need no instance, so the target is null. Nothing removes
                    // duplicates, so equal colors under different names repeat.
                    var brush = (SolidColorBrush)cinfo.GetValue(null, null);
                    Add(brush.Color);
                }
            }
        }
    }
}
