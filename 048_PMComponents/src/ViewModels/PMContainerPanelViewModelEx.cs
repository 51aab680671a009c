/*
 * Re-initializes circuiting for venue items, deferring the work while a file is loading and
 * running the deferred items when the load notifier's callback fires. Turns a dropped toolbox item
 * into a list of product infos, one per unit of quantity. Hands out device positions that step
 * down by each device's rack height units. The deferral state, meaning the lazily fetched notifier
 * and the pending list, is static and shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Interfaces;
using Utilities;
using TELTANEX.VALRIBEX.Storage;
using System.Windows;
using LACModel;
using Rack = Storage.Models.PMRackModel;

namespace PMComponents.ViewModels
{
    public static class PMContainerPanelViewModelEx
    {
        #region IVenueItem Extensions

        static IFileLoadNotifier _fileLoadNotifier;
        static readonly List<IVenueItem> _pendingItems = new List<IVenueItem>();
        public static void UpdateCircuiting(this IVenueItem collection)
        {
            if (_fileLoadNotifier == null)
            {
                _fileLoadNotifier = ServiceLocator.Instance.GetService<IFileLoadNotifier>();
                // The notifier is created and subscribed once for the whole process, so the
                // callback refreshes every venue item that was deferred while a file was loading.
                _fileLoadNotifier.Subscribe(() =>
                {
                    // The pending list is copied and emptied before the loop, so the loop still
                    // visits every deferred item while the shared list starts empty again.
                    var items = _pendingItems.ToList();
                    _pendingItems.Clear();
                    foreach (var item in items)
                    {
                        UpdateCircuitingForContainer(item);
                    }
                }, int.MaxValue);
            }
            if (!_fileLoadNotifier.IsFileLoading)
            {
                UpdateCircuitingForContainer(collection);
            }
            else if (!_pendingItems.Contains(collection))
            {
                // While loading, an item is queued at most once, so it is refreshed once when the
                // callback runs.
                _pendingItems.Add(collection);
            }
        }

        static private void UpdateCircuitingForContainer(IVenueItem collection)
        {
            // A compositable item is checked before a rack; an item that is neither is left
            // unchanged.
            if (collection is ICompositable)
            {
                // Only the aliased items (or the item itself) that implement
                // IInitializeCircuitAssociations are re-initialized.
                foreach (var container in (collection as ICompositable).GetAliasedItemsOrSelf().OfType<IInitializeCircuitAssociations>())
                {
                    container.ReInitializeCircuiting();
                }

            }
            else if (collection is Rack)
            {
                (collection as Rack).ReInitializeCircuiting();

            }
        }

        #endregion
    }

    public abstract class VenueContainerModel
    {
        #region Methods

        /// <summary>
        /// Returns an empty list for null data, missing toolbox data, or a quantity of zero or
        /// less; a quantity of 3 adds the same ProductInfo three times.
        /// </summary>
        public static List<IProductInfo> GetProductInfo(IDataObject dataObject)
        {
            List<IProductInfo> myProductInfo = new List<IProductInfo>();
            if (dataObject == null)
            {
                return myProductInfo;
            }
            if (dataObject.GetDataPresent(typeof(DeviceToolboxItem)))
            {
                DeviceToolboxItem obj = dataObject.GetData(typeof(DeviceToolboxItem)) as DeviceToolboxItem;
                if (obj != null && obj.ProductInfo != null)
                {
                    int quantity = obj.ProductQuantity;
                    for (int index = 0; index < quantity; index++)
                    {
                        myProductInfo.Add(obj.ProductInfo);
                    }
                }
            }

            return myProductInfo;
        }

        #endregion
    }

    #region IDeviceNextPosition Interface Implementation

    /// <summary>
    /// A collection continues to request the next position of device added
    /// that is to be added to the collection. This object returns the 
    /// current position when that happens.
    /// </summary>
    public class DefaultNextPosition : IDeviceCollectionNextPosition
    {
        private Point _pnt;

        public DefaultNextPosition()
        {
            _pnt = new Point(0, 0);
        }

        public DefaultNextPosition(Point pnt)
        {
            _pnt = pnt;
        }

        /// <summary>
        /// Returns the current point and then advances Y. From (0,0), a device of 2 units returns
        /// (0,0) and the next call returns (0,2); a non-IDeviceInfo argument leaves the point
        /// unchanged.
        /// </summary>
        public Point NextPosition(object deviceInfo)
        {
            // Point is a struct, so this copy keeps the returned value from being changed by the
            // update below.
            Point ptRet = _pnt;
            var itemInfo = deviceInfo as IDeviceInfo;
            if (itemInfo != null)
            {
                _pnt.Y = (int)(_pnt.Y + itemInfo.RackHeightUnits);
            }
            return ptRet;
        }
    }
    #endregion
}
