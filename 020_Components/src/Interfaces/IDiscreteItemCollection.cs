using System.Collections.Generic;
using System.Collections.ObjectModel;
using Components.ViewModels;

namespace Components.Interfaces
{
  /// <summary>
  /// A discrete control whose item list the property grid's item editor edits: the editor works on
  /// a copy of the items and hands the edited list back.
  /// </summary>
  public interface IDiscreteItemCollection
  {
    ObservableCollection<DiscreteItem> ItemsClone { get; }

    DiscreteItem CreateEmptyItem();

    void UpdateItems(ICollection<DiscreteItem> list);
  }
}
