/*
 * Maps each grouping-tree node to the list of bandpasses it covers and keeps a snapshot of that
 * mapping in PrevMap. The snapshot changes only when BackupMap is called. FindChildrenOfGroup and
 * ClearUserGroups work on the live Map by looking at each node's parent.
 */
namespace PMComponents.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using TELTANEX.VALRIBEX.Storage;

    public class GroupingMap
    {
        public GroupingMap()
        {
            this.Map = new Dictionary<GroupingItemViewModel, List<IBandpass>>();
            this.PrevMap = new Dictionary<GroupingItemViewModel, List<IBandpass>>();
        }

        public Dictionary<GroupingItemViewModel, List<IBandpass>> Map { get; }

        public Dictionary<GroupingItemViewModel, List<IBandpass>> PrevMap { get; set; }

        public void BackupMap()
        {
            this.PrevMap.Clear();
            foreach (KeyValuePair<GroupingItemViewModel, List<IBandpass>> pair in this.Map)
            {
                // Each list is copied, so later edits to lists in Map leave the snapshot
                // unchanged; the bandpass objects themselves are still shared.
                var newList = new List<IBandpass>(pair.Value);
                this.PrevMap.Add(pair.Key, newList);
            }
        }

        public List<IGroupingItemModel> FindChildrenOfGroup(IGroupingItemModel model)
        {
            var result = new List<IGroupingItemModel>();
            foreach (GroupingItemViewModel item in this.Map.Keys)
            {
                var parent = item.Parent as GroupingItemViewModel;
                // Models are compared by reference, so only direct children of the node holding
                // this exact model are returned, in dictionary enumeration order.
                if (parent != null && parent.Model == model)
                {
                    result.Add(item.Model);
                }
            }

            return result;
        }

        public void ClearUserGroups()
        {
            // The entries are copied to a list first, because removing from a Dictionary while
            // enumerating it would throw.
            var todelete = this.Map.ToList();
            foreach (KeyValuePair<GroupingItemViewModel, List<IBandpass>> mapItem in todelete)
            {
                GroupingItemViewModel modelvm = mapItem.Key;
                if (modelvm != null)
                {
                    var parentItem = modelvm.Parent as GroupingItemViewModel;
                    // Only direct children of the user-grouping node are removed; deeper entries
                    // and PrevMap are left untouched.
                    if (parentItem != null && parentItem.Model.GuidId == GroupingToolboxViewModel.UserGroupingGuid)
                    {
                        this.Map.Remove(modelvm);
                    }
                }
            }
        }
    }
}
