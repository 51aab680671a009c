/*
 * Builds the storage and networking layer while the module loads, not lazily. It creates a
 * dispatcher-bound sync object, the product collection, the node collection manager with its
 * discovery manager, and several static-instance managers, then binds those same objects so the
 * kernel hands them out. Order inside Load matters because later objects are built from earlier
 * ones. Load also resolves IEventAggregator from the kernel, so that binding must already be
 * loaded when this module runs.
 */
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using TELTANEX.VALRIBEX.Storage.Products;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using FirmwareUpdateGUI;
using Ninject;
using Ninject.Modules;
using PMComponents;
using Storage;
using Storage.Database;
using Storage.Models;
using System;
using System.ComponentModel;
using Utilities;
using Moq;

namespace PMShell
{
    public class PMStorageModule : NinjectModule
    {
        public override void Load()
        {
            // One PMNodeCollectionFactory singleton serves both interfaces, so resolving either
            // returns the same object.
            this.Bind<INodeCollectionFactory, IPMNodeCollectionFactory>()
                .To<PMNodeCollectionFactory>().InSingletonScope();

            this.Bind<DllLoader, IProductHost>().To<DllLoader>().InSingletonScope();
            this.Bind<DatabaseLoader>().To<DatabaseLoader>().InSingletonScope();

            // Dispatcher.CurrentDispatcher belongs to the thread running Load, so work marshalled
            // through this object lands on that thread.
            SyncObject syncObject = new SyncObject(System.Windows.Threading.Dispatcher.CurrentDispatcher);
            // The same sync object is also published through SyncAccessor's static instance, for
            // code that does not receive it by injection.
            SyncAccessor.InitializeInstance(syncObject);

            this.Bind<ISynchronizeInvoke>().ToMethod(x => syncObject).InSingletonScope();

            var aaPreferences = new Mock<IPreferences>();
            this.Bind<IPreferences>().ToMethod(x => aaPreferences.Object).InSingletonScope();

            // One PMPreferences object backs all eight preference interfaces below, so a setting
            // changed through one interface is seen through all of them.
            PMPreferences preferences = new PMPreferences();
            this.Bind<IPMPreferences>().ToMethod(x => preferences).InSingletonScope();
            this.Bind<INetworkPreferences>().ToMethod(x => preferences).InSingletonScope();
            this.Bind<IDebugToolsPreferences>().ToMethod(x => preferences).InSingletonScope();
            this.Bind<IGeneralSettingsPreferences>().ToMethod(x => preferences).InSingletonScope();
            this.Bind<IApplicationCrashData>().ToMethod(x => preferences).InSingletonScope();
            this.Bind<IAutoSaveSettings>().ToMethod(x => preferences).InSingletonScope();
            this.Bind<IRealTimeLassoPreferences>().ToMethod(x => preferences).InSingletonScope();
            this.Bind<IPanelPreferences>().ToMethod(x => preferences).InSingletonScope();
                        
            this.Bind<IVenueElementKeyFactory>().ToMethod(x => VenueElementKeyFactory.Instance).InSingletonScope();

            ProductInfoCollection theproducts = new ProductInfoCollection();
            this.Bind<ProductInfoCollection>().ToMethod(x => theproducts).InSingletonScope();
            // The static field and the kernel binding point at the same collection instance.
            QuantityItem<IProductInfo>.TheProductInfoCollection = theproducts;
            
            NodeAggregatorArgs nodeAggregatorArgs = new NodeAggregatorArgs
            {
                products = theproducts,
                synchronizeInvoke = syncObject,
                networkPrefs = preferences,
                syncPrefs = preferences.SyncPrefs,
                installDir = RegistryAccess.GetInstallDirectory(),
                BLUFirmwareHelper = new RALRAREX.Firmware.Firmware(),
                FirmwareBundleHelper = FirmwareUpdate.FirmwareUpdateBundle.FirmwareUpdate,
            };
            // CreateInstance must run before the Instance read on the next statement.
            NodeCollectionManager.CreateInstance(nodeAggregatorArgs);         

            NodeCollectionManager ncm = NodeCollectionManager.Instance;
            // The devices online are heard through the program's own connection on its network.
            var network = new TELTANEX.VALRIBEX.Networking.Network(null);
            var protocol = new TELTANEX.VALRIBEX.Networking.DeviceProtocol();
            // The value returned by OpenConnection is used as the key into _Connections. The cast
            // to ConnectionItem lets the protocol be attached before the GUI connection is created
            // from it two statements later.
            var connection = (TELTANEX.VALRIBEX.Networking.ConnectionItem)network._Connections[network.OpenConnection()];
            connection._Protocol = protocol;
            // The discovery manager is stored on the node collection manager itself. The binding
            // below reads that property when the binding is first resolved.
            ncm.DiscoveryManager = new DiscoveryManager(new TELTANEX.VALRIBEX.Networking.IQMessaging(syncObject, protocol.CreateGUIConnection(connection.NodeCostItemList)), network);
            this.Bind<IDiscoveryManager>().ToMethod(x => ncm.DiscoveryManager).InSingletonScope();
            // for Disable-Drag when read-only.

            var eventAggregator = this.Kernel.Get<IEventAggregator>();
            // Needs both the resolved event aggregator and the already created node collection
            // manager.
            AccessControlManager.CreateInstance(eventAggregator, NodeCollectionManager.Instance);
            
            // The node collection manager is exposed through four interfaces, each returning the
            // same instance.
            this.Bind<INodeAggregator>().ToMethod(x => ncm).InSingletonScope();

            this.Bind<IProductFactory>().ToMethod(x => ncm).InSingletonScope();
            this.Bind<INodeEvents>().ToMethod(x => ncm).InSingletonScope();
            this.Bind<INetworkInitializer>().ToMethod(x => ncm).InSingletonScope();

            this.Bind<IServingDevice>().To<ServingDevice>().InTransientScope();
            // Each manager is created first, then its static Instance is captured once and
            // returned by its binding.
            HiQnetObjectCollectionManager.CreateInstance();
            HiQnetObjectCollectionManager hiQnetObjectCollectionManager = HiQnetObjectCollectionManager.Instance;
            this.Bind<IHiQnetObjectCollectionManager>().ToMethod(x => hiQnetObjectCollectionManager).InSingletonScope();
            HiQnetStateVariableCollectionManager.CreateInstance();
            HiQnetStateVariableCollectionManager hiQnetStateVariableCollectionManager = HiQnetStateVariableCollectionManager.Instance;
            this.Bind<IHiQnetStateVariableCollectionManager>().ToMethod(x => hiQnetStateVariableCollectionManager).InSingletonScope();

            // Control Link Manager is here because it utilizes the NodeEvents that the NodeCollectionManager needs to create.
            ControlLinkManager.CreateInstance(ncm);
            ControlLinkManager clm = ControlLinkManager.Instance;
            this.Bind<IControlLinkManager>().ToMethod(x => clm).InSingletonScope();
            
            this.Bind<IGenericSpeakerFactory>().To<GenericSpeakerFactory>().InSingletonScope();
            this.Bind<IGenericSpeakerManager>().To<GenericSpeakerManager>().InSingletonScope();

            RackTemplateManager rackTemplateManager = RackTemplateManager.Instance;
            this.Bind<IRackTemplateManager>().ToMethod(x => rackTemplateManager).InSingletonScope();
            
            // Constructed directly rather than by the kernel, so its constructor receives nothing
            // by injection.
            var pmNCM = new PMNodeCollectionManager();

            this.Bind<IPMNodeCollectionManager>().ToMethod(x => pmNCM).InSingletonScope();
            this.Bind<IHaveSpeakerAndAmplifierCount>().ToMethod(x => pmNCM).InSingletonScope();            
            // The lambda creates a new cache, but singleton scope runs it only on first
            // resolution, so one cache is shared.
            this.Bind<IEnumDescConverterCache>().ToMethod(x => new EnumDescConverterCache()).InSingletonScope();
        }
    }
}
