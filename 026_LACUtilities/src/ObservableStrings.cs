/*
 * Observable string list whose bulk methods change the underlying Items directly and then raise a
 * single Reset notification, so a bound list control redraws once instead of once per item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

/* Uses:
  in Combobox, wire-up Itemsource="{Binding My.ObservableStringsTypeAsVM}" this replaces old eventhandler approach
  can easily be used for datagridviews and listviews
*/
namespace LACUtilities
{
  public class ObservableStrings : ObservableCollection<String>
  {
    public void SetStrings(params String[] strings)
    {
      // CheckReentrancy throws when this is called from inside a CollectionChanged handler while
      // more than one handler is attached.
      CheckReentrancy();
      this.Items.Clear();
      Array.ForEach(strings, c => this.Items.Add(c));
      OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }
    public void SetStrings(IEnumerable<String> strings)
    {
      CheckReentrancy();
      this.Items.Clear();
      foreach (var k in strings)
        this.Items.Add(k);
      OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }
    public void SetNumberRange(int from, int to)
    {
      CheckReentrancy();
      this.Items.Clear();
      // Both ends are included: SetNumberRange(1, 3) gives "1", "2", "3", and a from greater than
      // to leaves the list empty.
      for (int i = from; i <= to; ++i)
        this.Items.Add(i.ToString());
      OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }
    public void AddStrings(params String[] strings)
    {
      CheckReentrancy();
      foreach (var c in strings)
        this.Items.Add(c);
      OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }
  }
}
