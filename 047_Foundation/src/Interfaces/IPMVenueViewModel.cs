using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using Caliburn.Micro;
using Foundation.Enumerations;
using Foundation.Events;

namespace Foundation.Interfaces
{
    public interface IPMVenueViewModel : ISurface, IClipboardCommands, 
                                            IGuardClipboardCommands, ICanClipboard<ISerializable>, 
                                            IHaveClipboardReadyItems, IControlNavigationVisibility,
                                            IHandle<SelectionEvent>, IHandleModeChanged<IModeChangedMessage>,
                                            IHaveCustomMenu, IDisposable, IStreamXml, IVenueViewInfo,
                                            IHaveDefaultState, IDependency, IVenueDisplayOptions, IHandleDrop,
                                            IReapOnlyOnApplicationClose, IViewAware, IWindowViewModel,
                                            INotifyOfMatchedDeviceCount, IHandle<ExplorerItemIsMatchChangedMessage>,
                                            IFindDevice, IHandle<PMAmplifyEvent>, IHandle<FileNewEvent>,
                                            IHandle<CustomCircuitChangedEvent>, IHandle<ISessionChangedMessage>
    {
        IEnumerable<IVenueObject> AllVenueItems { get; }
        bool IsRubberbanding { get; }

        /// <summary>One member for ISurface's and IWindowViewModel's (the same change notification).</summary>
        new void NotifyOfPropertyChange(string propertyName = null);

        BindableCollection<IVenueObject> Items { get; }

        ProductInfoCollection ProdInfo { get; }
        IDeleteContainer DeleteContainer { get;}
        void AddElementFromStream(IVenueItem model);
        /// <summary>
        /// When location is omitted, it defaults to a Point at 0,0.
        /// </summary>
        void AddControl(IVenueObject obj, Point location = new Point());
        void RemoveElements(List<IVenueObject> items);
        /// <summary>
        /// This is the counterpart of RemoveElements. It takes the same list but skips the
        /// verification step.
        /// </summary>
        void RemoveElementsWithoutVerification(List<IVenueObject> items);
        void RemoveAllElements();

        INodeCollection CollectionModel(IVenueElementKey containerKey, DeviceContainerType containerType, IVenueElementKey key, string startname, Point dropPoint);

        /// <summary>As the overload above, for a collection made for that purpose.</summary>
        INodeCollection CollectionModel(NodeCollectionPurpose purpose, IVenueElementKey containerKey, DeviceContainerType containerType, IVenueElementKey key, string startname, Point dropPoint);

        ICollectionViewModel CollectionViewModel(IVenueElementKey containerKey, INodeCollection collectionModel, Point dropPoint);

        void AddDroppedItem(IDataObject dataObject, IVenueElementKey containerKey, Point dropAt);

        /// <summary>
        /// isRepeatingArray defaults to false when it is omitted.
        /// </summary>
        INodeCollection DoAddStack(string name, Point dropPoint, IVenueElementKey containerKey, SpeakerContainers speakerContainers, bool isRepeatingArray = false);

        IVenueObject Find(IVenueElementKey key);

        /// <summary>
        /// Both flags default to true, so a plain call also removes the children and the model.
        /// </summary>
        void Remove(IVenueObject viewModel, bool removeChildren = true, bool removeModel = true);

        /// <summary>
        /// The method is generic but returns a non-generic IEnumerable, so callers must cast each
        /// item themselves.
        /// </summary>
        IEnumerable GetElements<T>();

        void NotifyRibbonButtons();
        void NotifyChangeLocateRackRibbonSelection();

        /// <summary> Add device based on the product info and the drop location</summary>
        /// <param name="productInfo">The product information </param>
        /// <param name="collectionViewModelList">A wpf drag and drop list collection viewmodel object </param>
        /// <param name="dropPoint">Where on the venue canvas the device was dropped </param>
        /// <param name="key">The key you want to use for the device </param>
        /// <param name="containerKey">Usually a rack or container where the device will be housed </param>
        /// <param name="actualItem">The product in the inventory list we are modeling</param>
        /// <param name="creationSettings">Used for customization of our device, label:resolves AMP layout names</param>
        /// <param name="suppressReAdrressing">ZP specific, so we don't double update the input output device children</param>
        /// <returns>False if we could not add the device</returns>
        bool AddDevices(IProductInfo productInfo, IList<IVenueObject> collectionViewModelList, Point dropPoint,
            IVenueElementKey key, IVenueElementKey containerKey, QuantityItem<IProductInfo> actualItem, ref IDeviceCreationSettings creationSettings,
            bool suppressReAdrressing = false,
            bool addSpeakersToEmptyArrayFromLAC = false);

        void CopyDevicesToArray(List<IPMDeviceBaseViewModel> devices, IVenueObject from, IVenueObject to);

        int SelectAllBandpasses();
        /// <summary>
        /// notifyMediator defaults to true. Like SelectAllBandpasses, this returns an int.
        /// </summary>
        int UnselectAllBandpasses(bool notifyMediator = true);

        /// <summary>
        /// Causes the circuit devices in this venue to update their circuit indication view.
        /// Use this method to update the indication view when the circuit type shown is changed
        /// externally in Tools. (receive control)
        /// </summary>
        /// <param name="speakerIndication">Tells the spkr ind to display on View.</param>
        /// <param name="rackIndication">Tells the rack ind to display on View.</param>
        void SetCircuitIndication(CircuitIndications speakerIndication, CircuitIndications rackIndication, bool forceVisible = false);

        CircuitIndications RackCircuitTypeShown { get; set; }

        CircuitIndications SpeakerCircuitTypeShown { get; set; }

        /// <summary>
        /// The receive flag is passed straight through to select the behaviour of the auto-match
        /// run.
        /// </summary>
        void GoOnlineAutoMatchRunShow(bool receive);

        IVenueObject FirstSelectedItem { get; }//collection could change at runtime

        IStateMachine StateMachine { get; }

        void NextMode();

        void PreviousMode();

        void AutoZoomToFit();

        /// <summary>
        /// Create the devices, based of the amount which 
        /// vrack or container controls can give us
        /// </summary>
        /// <param name="productInfo">product information</param>
        /// <param name="actualItem">newly created device</param>
        /// <param name="pmSupportPref">product support </param>
        /// <param name="isVrack"> vrack device</param>
        /// <returns>the devices which can be created</returns>
        List<DeviceToCreate> CreationofParallelDevices(IProductInfo productInfo, QuantityItem<IProductInfo> actualItem, IPMSupportOptions pmSupportPref, bool isVrack = false);

        ///<summary>
        ///Actual creation of the device
        ///</summary>
        ///<returns> IVenueDevice</returns>
        IVenueDevice CreateProduct(DeviceToCreate dev);

        /// <summary>Determines how controls are to be created, dialog or warning</summary>
        SpeakerContainers? SGFContainerSelection(string speakerType, params SpeakerContainers[] containers);

        /// <summary>
        /// It takes a List but returns an IEnumerable, so callers should not assume the result is a
        /// list or that it is evaluated eagerly.
        /// </summary>
        IEnumerable<IVenueElementKey> FilterDisconnectedDevices(List<IVenueElementKey> devices);
    }
}
