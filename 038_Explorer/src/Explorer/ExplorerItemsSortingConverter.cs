/*
 * Wraps a bound list in a ListCollectionView and, when the converter parameter holds two property
 * names as "First|Second", sorts that view ascending by the first and then the second.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Explorer
{
    public class ExplorerItemsSortingConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, Type targetType,
                              object parameter, System.Globalization.CultureInfo culture)
        {
            // Values that are not an IList pass through unchanged, so the binding still receives
            // its original value.
            var collection = value as IList;
            if (collection == null)
            {
                return value;
            }

            var result = new ListCollectionView(collection);

            var order = parameter as string;
            if (!string.IsNullOrEmpty(order))
            {
                // With "Name|Size", parts becomes ["Name","Size"]; only the first two entries are
                // read.
                var parts = order.Split(new char[]{'|'});
                var sortDesc1 = new SortDescription(parts[0].ToString(), ListSortDirection.Ascending);
                var sortDesc2 = new SortDescription(parts[1].ToString(), ListSortDirection.Ascending);
                // The order of adding sets priority: items compare by the first property and use
                // the second only on ties.
                result.SortDescriptions.Add(sortDesc1);
                result.SortDescriptions.Add(sortDesc2);

            }
            return result;
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
