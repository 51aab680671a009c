/*
 * An undoable command that collects dragged devices into a newly created container on a layer. The
 * first Execute records, for each device, its old container and its position there, and takes the
 * new container's kind from those containers. Later Executes (redo) reuse that record and the
 * remembered container key. Unexecute moves every recorded device back and removes the new
 * container.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Foundation;
using Foundation.Interfaces;

namespace Venue.ViewModels
{
    public partial class PMVenueViewModel
    {
        /// <summary>
        /// Devices dragged out of their containers onto the open surface: a new container of the
        /// kind they came from is made at the drop point on the layer and they move into it. Undo
        /// puts each back where it was in its old container and removes the new one; redo makes
        /// it again under the same key.
        /// </summary>
        internal class UndoMoveDevicesToNewContainer : ICommand
        {
            private readonly IVenueModel _model;
            private readonly PMVenueViewModel _vvm;
            private readonly IVenueElementKey _layerKey;
            private readonly List<IVenueElementKey> _keys;
            private readonly Point _dropPoint;
            /// <summary>
            /// Keyed by device key; each value pairs the old container's key with the device's
            /// position in it, as PositionInParent gives it.
            /// </summary>
            private readonly Dictionary<IVenueElementKey, KeyValuePair<IVenueElementKey, System.Drawing.Point>> _origins =
                new Dictionary<IVenueElementKey, KeyValuePair<IVenueElementKey, System.Drawing.Point>>();
            /// <summary>
            /// If the devices come from containers of different kinds, the last one recorded wins.
            /// </summary>
            private DeviceContainerType _containerType;
            /// <summary>
            /// Null on the first Execute when it is passed to CreateAndAdd; afterwards it holds the
            /// key that call returned.
            /// </summary>
            private IVenueElementKey _containerKey;

            public UndoMoveDevicesToNewContainer(IVenueModel model, PMVenueViewModel vvm, IVenueElementKey layerKey,
                IEnumerable<IHaveKey<IVenueElementKey>> items, Point dropPoint)
            {
                _model = model;
                _vvm = vvm;
                _layerKey = layerKey;
                _keys = items.Select(item => item.Key).ToList();
                _dropPoint = dropPoint;
            }

            public bool Execute()
            {
                // Origins are recorded only once, from the layout before the first move, so redo
                // and undo share the same positions.
                if (_origins.Count == 0)
                {
                    foreach (IVenueElementKey key in _keys)
                    {
                        IVenueItem item = _model.Find(key);
                        // Devices that can't be found or have no container are left out and are
                        // not moved.
                        if (item == null || item.Parent == null)
                            continue;
                        _containerType = item.Parent.ContainerType;
                        _origins[key] = new KeyValuePair<IVenueElementKey, System.Drawing.Point>(item.Parent.Key, PositionInParent(item));
                    }
                    // With nothing to move, no container is created and false is returned; a later
                    // Execute tries the lookup again.
                    if (_origins.Count == 0)
                        return false;
                }

                INodeCollection container = _model.CreateAndAdd(_containerType, _containerKey, _layerKey, null, false);
                _containerKey = container.Key;
                _vvm.Add(_vvm._vmFactory.Create(container, _vvm), _dropPoint);
                foreach (IVenueElementKey key in _origins.Keys)
                {
                    // Every device is moved with point (0, 0) in the new container.
                    _model.MoveToContainer(key, _containerKey, new System.Drawing.Point(0, 0), true);
                }
                return true;
            }

            public bool Unexecute()
            {
                foreach (KeyValuePair<IVenueElementKey, KeyValuePair<IVenueElementKey, System.Drawing.Point>> origin in _origins)
                {
                    // Sends the device back to its recorded container at its recorded cell or
                    // place.
                    _model.MoveToContainer(origin.Key, origin.Value.Key, origin.Value.Value, true);
                }
                IVenueObject containerViewModel = _vvm.Find(_containerKey);
                // If the surface still shows the container, it is removed through its view model;
                // otherwise it is removed from the model only.
                if (containerViewModel != null)
                    _vvm.Remove(containerViewModel, false);
                else
                    _model.Remove(_containerKey);
                return true;
            }

            /// <summary>The cell (column, row) of the item in a gridded container, else its place.</summary>
            private static System.Drawing.Point PositionInParent(IVenueItem item)
            {
                IGriddedNodeCollection grid = item.Parent as IGriddedNodeCollection;
                int column = 0, row = 0, found = 0;
                if (grid != null && grid.TryGetItemPosition(item, ref column, ref row, ref found))
                    return new System.Drawing.Point(column, row);
                // Outside a grid, the location hint is truncated to whole numbers, e.g. (12.7,
                // 5.2) gives (12, 5).
                return new System.Drawing.Point((int)item.LocationHint.X, (int)item.LocationHint.Y);
            }
        }
    }
}
