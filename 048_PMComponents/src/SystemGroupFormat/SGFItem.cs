/*
 * Holds the three values that belong to one SGF group: its group model, its treeview item and its
 * hash code string. All three are set once in the constructor and are read-only from outside.
 */
using PMComponents.Interfaces;
using PMComponents.SystemGroupFormat.SGFPMModels;
using PMComponents.SystemGroupFormat.SGFTreeviewItems;

namespace PMComponents.SystemGroupFormat
{
    internal class SGFItem : ISGFItem
    {
        public SGFPMGroupModel Model { get; private set; }
        public SGFGroupTreeviewItem TreeviewItem { get; private set; }
        public string HashCode { get; private set; }

        public SGFItem(SGFPMGroupModel model, SGFGroupTreeviewItem treeviewItem, string hashCode)
        {
            Model = model;
            TreeviewItem = treeviewItem;
            HashCode = hashCode;
        }
    }
}
