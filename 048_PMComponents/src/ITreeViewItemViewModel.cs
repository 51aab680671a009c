/*
 * Tree node view-model: parent link, observable children, expansion and selection flags, and a
 * dummy-child marker.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using PMComponents.ViewModels;

internal interface ITreeViewItemViewModel : INotifyPropertyChanged
{
	ObservableCollection<TreeViewItemViewModel> Children { get; }
	bool HasDummyChild { get; }
	bool IsExpanded { get; set; }
	bool IsSelected { get; set; }
	ITreeViewItemViewModel Parent { get; }
}
