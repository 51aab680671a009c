/*
 * Collects the drag payload of each child of a tree item into a list of WPF IDataObject instances,
 * wrapping payloads that are not already IDataObject in a DataObject.
 */
using Explorer;
using Foundation.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace TELTANEX.VALRIBEX.Storage
{
    public static class ExplorerProvideDataHelper
    {
        public static List<IDataObject> GenerateDataObjectListFromChildren(ITreeViewItem parent)
        {
            var dataObjectlist = new List<IDataObject>();
            foreach (var child in parent.Children)
            {
                // A child that does not implement IDragSource makes this cast throw
                // InvalidCastException.
                var data = ((IDragSource)child).ProvideDataObject() as IDataObject;
                if (data != null)
                {
                    dataObjectlist.Add(data);
                }
                else
                {
                    // When the payload is not an IDataObject, it is fetched again and wrapped in a
                    // DataObject; null payloads are skipped.
                    var temp = ((IDragSource)child).ProvideDataObject();
                    if (temp != null)
                    {
                        dataObjectlist.Add(new DataObject(temp));
                    }
                }
            }
            return dataObjectlist;
        }
    }
}
