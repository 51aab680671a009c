using System;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Explorer.Models;
using Explorer.ViewModels;
using PMComponents.Interfaces;

namespace PMShell
{
/// <summary>
/// Builds explorer tree items for devices and containers found on the network, as opposed to
/// planned venue items.
/// </summary>
public class DiscoveredExplorerItemFactory : IDiscoveredExplorerItemFactory
{
    #region member variables

    protected readonly IExplorer _explorer;
    private INodeAggregator _nodeAggregator;
    private IEventAggregator _eventAggregator;
    private IDiscoveryManager _discoveryManager;
    private IVenueElementKeyFactory _keyFactory;
    private readonly IPMNodeCollectionManager _pmNCM;
    #endregion

    #region constructors
    public DiscoveredExplorerItemFactory(
        IExplorer explorer, INodeAggregator nodeAggregator, IEventAggregator eventAggregator,
        IVenueElementKeyFactory keyFactory, IDiscoveryManager discoveryManager, IPMNodeCollectionManager pmNCM)
    {
        // All six dependencies are required; any null aborts construction with a single exception
        // that does not say which one.
        if (explorer == null || nodeAggregator == null || eventAggregator == null || keyFactory == null || discoveryManager == null || pmNCM == null)
        {
            throw new ArgumentNullException("DiscoveredExplorerItemFactory");
        }

        _explorer = explorer;
        _nodeAggregator = nodeAggregator;
        _eventAggregator = eventAggregator;
        _keyFactory = keyFactory;
        _discoveryManager = discoveryManager;
        _pmNCM = pmNCM;
    }
    #endregion

    #region IDiscoveredExplorerItemFactory Members

    /// <summary>
    /// Define the different items that have different needs when creating a new
    /// instance of a discovered explorer item instance
    /// </summary>
    /// <param name="node">Node that matches the discovered engine device</param>
    /// <param name="locateHelper">Helper used to locate discovered devices.</param>
    /// <returns></returns>
    public IVenueExplorerItem CreateDiscoveredDeviceExplorerItem(Foundation.Interfaces.IDetectedNode node, ILocateDiscoveredDevices locateHelper)
    {
        // RALRAREX class IDs get the RALRAREX-specific model; every other node gets the generic discovered
        // model.
        IDiscoveredDeviceModel discoveredDevice = Foundation.RALRAREXNodeIDHelpers.IsRALRAREXDevice(node.ClassID) ? new Explorer.Models.DiscoveredRALRAREXDeviceModel(node, _nodeAggregator) : new Explorer.Models.DiscoveredDeviceModel(node, _nodeAggregator);
        IVenueExplorerItem parent = null;

        // A container name takes precedence over a container GUID; the GUID is consulted only when
        // the name is null or empty.
        if (!string.IsNullOrEmpty(discoveredDevice.VenueData.ContainerName))
        {
            // Any container type other than PMArray is looked up as a rack, so the search type
            // must match what CreateDiscoveredContainerExplorerItem builds.
            Type parentType = (discoveredDevice.VenueData.ContainerType == DeviceContainerType.PMArray)
                                  ? typeof (DiscoveredArrayExplorerItem) : typeof (DiscoveredRackExplorerItem);
            parent = _explorer.FindDiscoveredByName(discoveredDevice.VenueData.ContainerName, parentType);
        }
        else if (discoveredDevice.VenueData.ContainerGuid != Guid.Empty)
        {
            if (discoveredDevice.VenueData.ContainerGuid != System.Guid.Empty)
            {
                //Assume the names don't contain the key here, that they are treated separately as actual. The search can be done by key.
                parent = _explorer.FindDiscoveredByKey(_keyFactory.MakeKeyFromString(discoveredDevice.VenueData.ContainerGuid.ToString(), VenueElementKeyType.Synchronization));
            }
        }
        
        // Parent stays null when the device names no container or the lookup finds nothing,
        // leaving the item at the top level.
        Explorer.ViewModels.ExplorerItemViewModel<Foundation.Interfaces.IVenueElementKey, Foundation.Interfaces.IDiscoveredDeviceModel> item;

        // The Performance Manager variant also needs the node collection manager and discovery
        // manager.
        if (Foundation.ApplicationState.IsPerformanceManager)
        {
            item = new PMDiscoveredDeviceExplorerItem(discoveredDevice, parent, _eventAggregator, _pmNCM, locateHelper, _discoveryManager);
        }
        else
        {
            item = new DiscoveredDeviceExplorerItem(discoveredDevice, parent, _eventAggregator, locateHelper);
        }
		// The discovery node can have the Identify function set in which case this item
        // needs to be flashing due to that function. Initialize it here.
        if ((node.DeviceState & enDeviceState.Locating) == enDeviceState.Locating)
        {
            item.IsFlashing = true;
        }

        // The lock state is read once here at creation; later changes must reach the item by some
        // other path.
        item.IsLocked = _nodeAggregator.IsDeviceLocked(node.NodeAddress);
        return item;
    }
    #endregion

    #region IDiscoveredExplorerItemFactory Members

    public IVenueExplorerItem CreateDiscoveredContainerExplorerItem(IVenueData venueData)
    {
        IVenueElementKey key;
        // Reusing the container GUID as the synchronization key lets devices that carry that GUID
        // find this container by key later; without one, a fresh key is made.
        if (venueData.ContainerGuid != Guid.Empty)
            key = _keyFactory.MakeKeyFromString(venueData.ContainerGuid.ToString(), VenueElementKeyType.Synchronization);
        else
            key = _keyFactory.MakeNewKey(VenueElementKeyType.Synchronization);

        IDiscoveredCollectionModel dcm = new DiscoveredCollectionModel(key, venueData.ContainerName);
        switch (venueData.ContainerType)
        {
            case DeviceContainerType.PMArray:
                return new DiscoveredArrayExplorerItem(dcm, null, _eventAggregator, _pmNCM, _discoveryManager);
            // Unknown container types fall through to a rack, matching the parent lookup in
            // CreateDiscoveredDeviceExplorerItem.
            case DeviceContainerType.PMRack:
            default:
                return new DiscoveredRackExplorerItem(dcm, null, _eventAggregator, _pmNCM, _discoveryManager);
        }
    }

    #endregion
}
}
