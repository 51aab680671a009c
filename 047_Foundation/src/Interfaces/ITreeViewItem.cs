/*
 * Tree items link up through Parent and down through Children, an ObservableCollection whose
 * change notifications let a bound tree view follow items being added or removed.
 */
using System.Collections.ObjectModel;

namespace Foundation.Interfaces
{
    /// <summary>
    /// An item of an explorer tree.
    /// </summary>
    public interface ITreeViewItem
    {
        ObservableCollection<ITreeViewItem> Children { get; }

        string DisplayName { get; }

        bool IsSelected { get; set; }

        bool IsMatched { get; set; }

        object Model { get; }

        ITreeViewItem Parent { get; }

        bool IsFiltered(ExplorerFilter filter);
    }
}
