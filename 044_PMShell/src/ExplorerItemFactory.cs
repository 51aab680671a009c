/*
 * Turns a venue element key into the matching explorer tree item. It looks the element up in the
 * venue model, chooses an item kind by testing whether it is a device, a node collection or a
 * resizable simple object, and picks the Performance Manager variants when the application runs in
 * that mode. Devices also get a network synchronization view model from the injected factory, and
 * devices and simple objects are linked to the explorer item currently registered for their
 * parent's key.
 */
using System;
using Caliburn.Micro;
using Explorer.Models;
using Explorer.ViewModels;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace PMShell
{
public class ExplorerItemFactory : IExplorerItemFactory
{
    #region membervaribales
    private readonly IExplorer _explorer;
    private readonly IVenueModel _venueModel;
    private readonly IEventAggregator _eventAggregator;
    private readonly ILayerConductor _layerConductor;
    private readonly INetworkSynchronizationVmFactory _netSyncVmFactory;
    private readonly IDeviceWindowHelper _deviceWindowHelper;
    private readonly IStateMachine _stateMachine;
    private readonly IWindowGovernor _windowGovernor;
    private readonly IPreferences _preferences;
    private readonly IWpfDeviceScreenManager _wpfDeviceScreenManager;
    private readonly IActiveDocumentTracker _activeDocumentTracker;
    private readonly IDiscoveryManager _discoveryManager;
    private readonly INodeAggregator _nodeAggregator;
    private readonly INodeEvents _nodeEvents;
	protected readonly IBehaviorStore _behaviorStore;
    #endregion

    #region constructor
    public ExplorerItemFactory(
        IExplorer explorer,
        IVenueModel venueModel,
        IEventAggregator eventAggregator, 
        ILayerConductor layerConductor,
        INetworkSynchronizationVmFactory netSyncVmFactory, 
        IDeviceWindowHelper deviceWindowHelper,
        IStateMachine stateMachine,
        IWindowGovernor windowGovernor,
        IPreferences preferences, 
        IWpfDeviceScreenManager wpfDeviceScreenManager, 
        IActiveDocumentTracker activeDocumentTracker,
        IDiscoveryManager discoveryManager,
        INodeAggregator nodeAggregator,
        INodeEvents nodeEvents)
    {
        // The guard covers every argument except stateMachine; any null among the others throws
        // ArgumentException before any field is assigned.
        if (explorer == null || venueModel == null || 
            eventAggregator == null || layerConductor == null || 
            netSyncVmFactory == null || 
            deviceWindowHelper == null || windowGovernor == null || preferences == null || wpfDeviceScreenManager == null || activeDocumentTracker == null
            || discoveryManager == null || nodeAggregator == null || nodeEvents == null)
        {
            throw new ArgumentException("ExplorerItemFactory constructor");
        }

        // Local member variable assignments.
        _explorer = explorer;
        _venueModel = venueModel;
        _eventAggregator = eventAggregator;
        _layerConductor = layerConductor;
        _netSyncVmFactory = netSyncVmFactory;
        _deviceWindowHelper = deviceWindowHelper;
        _stateMachine = stateMachine;
        _windowGovernor = windowGovernor;
        _preferences = preferences;
        _wpfDeviceScreenManager = wpfDeviceScreenManager;
        _activeDocumentTracker = activeDocumentTracker;
        _discoveryManager = discoveryManager;
        _nodeAggregator = nodeAggregator;
        _nodeEvents = nodeEvents;
    }
    #endregion

    #region interface implemenation
    public IVenueExplorerItem CreateVenueExplorerItem(IVenueElementKey key)
    {
		// If Find yields null, all three casts below are null and the method falls through to
		// return null.
		IVenueItem venueItem = _venueModel.Find (key);
		
		// The branches test these in the order device, collection, simple item, so an element
		// implementing more than one of the interfaces is handled by the first that matches.
		IVenueDevice venueDevice = venueItem as IVenueDevice;
		INodeCollection collection = venueItem as INodeCollection;
        IResizableModel simpleItem = venueItem as IResizableModel;

        // Get the parent item for objects that need it. It will be null for room collections.
        if (venueDevice != null)
        {
            IVenueExplorerItem item = GetParentItem(venueDevice);

            object netSyncViewModel;
            // Network nodes are synchronized by their address, other devices by their venue key;
            // both use the User synchronization type.
            if (venueDevice is INode)
                netSyncViewModel = _netSyncVmFactory.CreateNodeSynchronization(((INode)venueDevice).Address, NetworkSynchronizationType.User);
            else
                netSyncViewModel = _netSyncVmFactory.CreateNonNetworkSynchronization(venueDevice.Key, NetworkSynchronizationType.User);

            // The Performance Manager variant receives nodeEvents in addition to the same services
            // passed to the plain device item.
            if (ApplicationState.IsPerformanceManager)
                return new PMDeviceExplorerItem(venueDevice, item, netSyncViewModel, _eventAggregator, _explorer, _deviceWindowHelper, _stateMachine, _windowGovernor, _preferences, _wpfDeviceScreenManager, _activeDocumentTracker, _discoveryManager, _nodeAggregator, _nodeEvents);
            else
                return new DeviceExplorerItem(venueDevice, item, netSyncViewModel, _eventAggregator, _explorer, _deviceWindowHelper, _stateMachine, _windowGovernor, _preferences, _wpfDeviceScreenManager, _activeDocumentTracker, _discoveryManager, _nodeAggregator);
        }
        else if (collection != null)
        {
            // Collections get a collection synchronization view model and are created with a null
            // parent item.
            object netSyncViewModel = _netSyncVmFactory.CreateCollectionSynchronization(collection.Key, NetworkSynchronizationType.User);

            // Type tests run top to bottom; a collection matching none of rack, array, room, PM
            // array or distributed fill leaves the branch and returns null.
            if (collection is RackModel)
            {
                // A rack becomes PMRackExplorerItem only when the mode is Performance Manager and
                // the model is a PMRackModel; any other rack gets the plain RackExplorerItem.
                if (ApplicationState.IsPerformanceManager && collection is Storage.Models.PMRackModel)   //  For PM
                    return new PMRackExplorerItem(collection, null, netSyncViewModel, _eventAggregator, _nodeEvents);
                else
                    return new RackExplorerItem(collection, null, netSyncViewModel);
            }
            else if (collection is ArrayModel)
                return new ArrayExplorerItem(collection, null, netSyncViewModel);
            else if (collection is RoomModel)
                return new RoomExplorerItem(collection, null, _layerConductor, netSyncViewModel, _stateMachine);
            else if (collection is PMArrayModel || collection is DistributedFill)   // For all PM SpeakerContainter Type.
                return new PMArrayExplorerItem(collection, null, netSyncViewModel, _eventAggregator, _nodeEvents);
        }
        else if (simpleItem != null)
        {
            // Simple objects are linked to their parent's explorer item like devices, but get no
            // synchronization view model.
            IVenueExplorerItem item = GetParentItem(simpleItem);
            return new SimpleExplorerItem(simpleItem, item);
        }

        return null;
	}
    
    /// <summary>
    ///  Tries to find the parent of an IModelBase item and return that as an IExplorerItem
    /// </summary>
    private IVenueExplorerItem GetParentItem(IVenueItem item)
    {
        IVenueExplorerItem parentItem = null;

        // Elements without a parent get a null parent item.
        if (item.Parent != null)
        {
            IVenueElementKey keyToFind = item.Parent.Key;
            // The result is whatever the explorer currently holds for the parent's key.
            parentItem = _explorer.FindVenueItemByKey(keyToFind);
        }

        return parentItem;
    }
    #endregion
}
}
