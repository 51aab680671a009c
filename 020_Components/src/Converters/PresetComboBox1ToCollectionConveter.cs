/*
 * Maps a selected index to one of three static name collections on StateIndicationViewModel, so a
 * combo box's item list can follow another control's selection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using Components.ViewModels;

namespace Components.Converters
{
    [ValueConversion(typeof(Int32), typeof(System.Collections.IEnumerable))]
    public class PresetComboBox1ToCollectionConveter : IValueConverter
    {
        public object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // Index 0 gives PanelNames, 1 gives DeviceNames and 2 gives VenueRecalls; a boxed
                // value that is not an int throws on this cast.
                switch ((int)value)
                {
                    case 0:
                        return StateIndicationViewModel.PanelNames;
                    case 1:
                        return StateIndicationViewModel.DeviceNames;
                    case 2:
                        return StateIndicationViewModel.VenueRecalls;
                }
            }

            // Null or any other index yields a fresh empty list, so the bound list clears rather
            // than keeping old items.
            return new List<object>();
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Target changes are never written back to the source.
            return Binding.DoNothing;
        }
    }
}
