using System;
using System.Collections.ObjectModel;

namespace PMComponents
{
    /// <summary>
    /// List&lt;T&gt;.ForEach for the observable collections the view models hold.
    /// </summary>
    public static class ObservableCollectionExtensions
    {
        public static void ForEach<T>(this ObservableCollection<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }
    }
}
