/*
 * Declares the contracts this storage layer works through: AVB talker and listener streams and the
 * channels routed onto them, scheduled events and their actions, device, panel and venue presets,
 * array circuit setup, rack templates and venue import and export. Only the shapes of members are
 * fixed here, not behaviour. Several contracts build on others, such as IHiQNetAVBTalkerStream on
 * IAVBTalkerStream, IDoSignalGeneration on IDoImpedance and IVenuePresetRecall on the two recall
 * observers, so a class implementing the derived contract must also supply the base members. The
 * two enums give the action kinds reported by IAction and the operations carried by IPPQueueItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace TELTANEX.VALRIBEX.Storage.Interfaces
{
    /// <summary>
    /// NONE comes first, so it is value 0 and is also what default(TeltaNexScheduledActionType)
    /// gives an unset field.
    /// </summary>
    public enum TeltaNexScheduledActionType
    {
        NONE,
        DEVICE_PRESET,
        VENUE_RECALL,
        PANEL_PRESET,
        PLAY_AUDIO,
        RECORD_AUDIO,
        STOP_AUDIO_PLAYBACK,
    }

    /// <summary>
    /// Stored as uint with None = 0, Add = 1, Update = 2 and Delete = 3, so an uninitialised value
    /// reads as None.
    /// </summary>
    public enum OperatorType : uint
    {
        None,
        Add,
        Update,
        Delete,
    }

    /// <summary>
    /// Base talker contract shared by IHiQNetAVBTalkerStream and INonHiQNetAVBTalkerStream; it
    /// raises property change notifications and must be disposed by its owner.
    /// </summary>
    public interface IAVBTalkerStream : IDisposable, INotifyPropertyChanged
    {
        string StreamName { get; set; }
        string StreamIDWithType { get; set; }
        Foundation.AvbStreamMode StreamMode { get; set; }
        ulong RawStreamID { get; }
        string[] Inputs { get; set; }
        ushort[] SlotMap { get; }
        /// <summary>
        /// Keys are listener node keys and each value is a list of object keys; both AddToTalkerMap
        /// overloads and the first RemoveFromTalkerMap take the same listener key plus one object
        /// key or a whole list.
        /// </summary>
        Dictionary<Foundation.Interfaces.IVenueElementKey, List<Foundation.Interfaces.IVenueElementKey>> ListenerNodeKeyObjectKeyMap { get; set; }
        string Rx { get; }
        string Tx { get; }
        int NumberOfInputs { get; }
        void Clear();
        void AddToTalkerMap(Foundation.Interfaces.IVenueElementKey listenerNodeKey, Foundation.Interfaces.IVenueElementKey objectKey);
        void AddToTalkerMap(Foundation.Interfaces.IVenueElementKey listenerNodeKey, List<Foundation.Interfaces.IVenueElementKey> objectKeys);
        void RemoveFromTalkerMap(Foundation.Interfaces.IVenueElementKey listenerNodeKey, Foundation.Interfaces.IVenueElementKey objectKey);
        /// <summary>
        /// Takes only the listener key, unlike the overload above that also names a single object
        /// key.
        /// </summary>
        void RemoveFromTalkerMap(Foundation.Interfaces.IVenueElementKey listenerNodeKey);
        /// <summary>
        /// Round-trips through LINQ to XML elements, whereas IAction and IScheduledEvent read and
        /// write through XmlTextWriter and XmlTextReader streams.
        /// </summary>
        XElement ToXml();
        void FromXml(XElement r);
    }

    /// <summary>
    /// Id is a Guid, the same key type IScheduledDeviceInterface uses for events, and
    /// IScheduledEvent.Add takes instances of this contract.
    /// </summary>
    public interface IAction
    {
        TeltaNexScheduledActionType ActionType { get; }
        Guid Id { get; }
        bool IsChanged { get; }
        bool IsValid { get; }
        string ErrorString { get; }
        /// <summary>
        /// Settable so the owner can hand in a SynchronizationContext that an implementation posts
        /// work to.
        /// </summary>
        SynchronizationContext UIContext { get; set; }
        void PerformAction();
        void ToXml(XmlTextWriter w);
        void FromXml(XmlTextReader r);
        /// <summary>
        /// Redeclaring ToString adds no work for implementers: the public ToString every class
        /// inherits from object satisfies it.
        /// </summary>
        string ToString();
        /// <summary>
        /// Receives both the old and the new ushort address of a node.
        /// </summary>
        void NodeAddressChanged(ushort oldAddress, ushort newAddress);
        void Copy(IAction inAction);
    }

    public interface IAvbStreamState : IDisposable, INotifyPropertyChanged
    {
        byte Value { get; }
        string Readable { get; }
        /// <summary>
        /// Value is the raw byte, Readable its text form and Visible the typed
        /// AvbConstants.StreamState.
        /// </summary>
        AVB.AvbConstants.StreamState Visible { get; }
    }

    public interface IChangeWiringModeToCustom
    {
        void ChangeOutputWiringModeToCustom();
    }

    /// <summary>
    /// Circuit ids are plain ints here and in IHaveICircuits.GetCircuitById, so the same id reaches
    /// GetPositionsInCircuit and the circuit lookup.
    /// </summary>
    public interface IConfigByLAC : IHaveICircuits, ILacItem
    {
        ArrayDataHelper LACHelper { get; }
        CircuitableGriddedNodeCollection Model { get; }
        List<byte> LACData { get; set; }
        int Count { get; }
        List<Foundation.Interfaces.IVenueDevice> AllVenueDevices { get; }
        List<SpeakerModel> DevicesInOtherColumns(int thisCol);
        int GetIndexOf(Foundation.Interfaces.IVenueItem item);
        /// <summary>
        /// Takes a System.Drawing.Point, the same type GetPositionsInCircuit returns, so grid
        /// positions move between these members as Points.
        /// </summary>
        Foundation.Interfaces.IVenueDevice GetDeviceAtPosition(Point pt);
        List<Point> GetPositionsInCircuit(int circuitId);
        string DisplayName { get; }
        void SetupCircuits();
        void SetupAllCircuits();
        /// <summary>
        /// Each tuple pairs a SpeakerModel with a list of ints; needsCustom is passed alongside the
        /// whole list.
        /// </summary>
        void SetupAllCircuits(List<Tuple<SpeakerModel, List<int>>> lacGroups, bool needsCustom);
        Foundation.Interfaces.IVenueElementKey Path { get; }
        List<IConfigByLAC> GetAliasedItemsAndSelf();
        List<IConfigByLAC> GetAliasedItemsAndSelfToDelete(bool grouped);
        int ColumnNumber { get; }
        bool HasPoweredSpeakers { get; }
        bool HasTopboxes { get; }
        bool HasSubs { get; }
        bool InvertYAxis { get; }
        /// <summary>
        /// Devices are addressed by an int index, the same form GetIndexOf returns.
        /// </summary>
        bool DeviceIsRearFiring(int deviceIndex);
        void MakeDeviceRearFiring(int deviceIndex, bool rearFiring);
        bool IsStackedOnEnd { get; }
        HouseOrientation AssociatedRackOrientation { get; set; }
        bool IsMirroringPossible { get; }
        bool IsMirrored { get; }
        BasicCircuitModes CircuitMode { get; }
        Foundation.VTX_V20Modes V20Mode { get; set; }
        Foundation.SubwooferModes SubwooferMode { get; set; }
        string SpeakerPresetName { get; set; }
        string SubPresetName { get; set; }
        BasicCircuitModes TopBoxCircuitMode { get; set; }
        BasicCircuitModes SubWooferCircuitMode { get; set; }
    }

    public interface IDeviceFactory
    {
        Foundation.Interfaces.IVenueDevice MakeDevice(string productName, ushort address, string parentName);
    }

    public interface IDevicePreset
    {
        /// <summary>
        /// One overload takes node and preset as strings, the other as ushort address and index.
        /// </summary>
        void RecallNodePreset(string node, string preset);
        void RecallNodePreset(ushort address, ushort presetIndex);
        /// <summary>
        /// Both lookups return a bool and hand back the result through the out parameter, so
        /// callers must check the bool before using it.
        /// </summary>
        bool GetNodeAddressFromString(string node, out ushort address);
        bool GetNodeClassNameFromString(string node, out string className);
        string[] ChooseNodePreset();
        string[] ChooseNodePreset(string node, string preset);
        /// <summary>
        /// These return untyped ArrayLists, so callers must cast each element.
        /// </summary>
        ArrayList GetNodeList();
        ArrayList GetNamesOfChannelDevices();
        ArrayList GetNamesOfPresetDevices();
        string[] GetNodePresets(string node);
        string[] GetNodePresetNames(ushort nodeAddress);
        string GetNodePresetName(ushort nodeAddress, ushort presetNum);
        Node GetNode(ushort address);
        string GetNodeString(Node node);
        string GetNodeString(ushort address);
    }

    public interface IDoImpedance
    {
        StateVariable GetImpedance(int channelNumber);
    }

    public interface IDoPanelPresets
    {
        bool DoPanelPresets { get; }
    }

    public interface IDoSignalGeneration : IDoImpedance
    {
        StateVariable GetSigGenMode(int channelNumber, SignalGenerationMode mode);
        /// <summary>
        /// The only getter here with no channel argument.
        /// </summary>
        StateVariable GetSigGenFrequency();
        StateVariable GetSigGenAttenuation(int channelNumber, SignalGenerationMode mode);
        StateVariable GetSigGenEnable(int channelNumber, SignalGenerationMode mode);
        StateVariable GetPolarity(int channelNumber);
    }

    public interface IEnumDescConverterCache
    {
        /// <summary>
        /// EnumType has no constraint, so any type argument compiles; EnumToString takes its value
        /// as object.
        /// </summary>
        Utilities.EnumDescConverter GetConverter<EnumType>();
        EnumType StringToEnum<EnumType>(string descr);
        string EnumToString<EnumType>(object value);
    }

    /// <summary>
    /// Each stream kind is exposed twice, as all streams and as configured streams, and both stream
    /// contracts carry IsConfigured.
    /// </summary>
    public interface IEthernetAVB : Foundation.Interfaces.INetworkedAudio
    {
        AVB.AvbSignalList Signals { get; }
        List<IEthernetAVBChannel> Channels { get; }
        List<AVB.AvbChannelGroup> HierarchicalChannelGroups { get; }
        AVB.AvbMediaClockManagerViewModel MediaClockManager { get; }
        AVBPTPManager PTPManagerObject { get; }
        List<IHiQNetAVBTalkerStream> TalkerStreams { get; }
        List<IHiQNetAVBTalkerStream> ConfiguredTalkerStreams { get; }
        List<IHiQNetAVBListenerStream> ListenerStreams { get; }
        List<IHiQNetAVBListenerStream> ConfiguredListenerStreams { get; }
        /// <summary>
        /// Bandwidth use is a byte, so it ranges from 0 to 255.
        /// </summary>
        byte UpLinkNetworkBandwidthUsed { get; }
        byte DownLinkNetworkBandwidthUsed { get; }
        void MakeRoute(IEthernetAVBChannel channel, uint slotId);
        void ClearRoute(IEthernetAVBChannel channel);
        void ClearStreamAndDependentChannels(IHiQNetAVBListenerStream stream);
        /// <summary>
        /// TryConsumeAudio takes the base IAVBTalkerStream, so non-HiQnet talkers can be passed as
        /// well as HiQnet ones.
        /// </summary>
        bool TryProduceAudio(Foundation.IEthernetAVBSignal signal, out IHiQNetAVBTalkerStream talkerStream, out ushort slotPosition);
        bool TryConsumeAudio(IAVBTalkerStream talkerStream, ushort slotIndex, Foundation.Interfaces.IVenueElementKey talkerNodeKey, IEthernetAVBChannel channel);
        /// <summary>
        /// GetRoutedSignalSlot and EnoughSlots take the same Dictionary&lt;string, ushort&gt; shape
        /// that GetRoutedSignalIndex returns.
        /// </summary>
        Dictionary<string, ushort> GetRoutedSignalIndex(ushort slotValue);
        int GetRoutedSignalSlot(Dictionary<string, ushort> streamIdSlotIndexInfo);
        bool EnoughSlots(List<Dictionary<string, ushort>> signals);
        event Foundation.Interfaces.NameChanged SignalNameChanged;
        event Foundation.Interfaces.NameChanged ChannelNameChanged;
    }

    public interface IEthernetAVBChannel : IDisposable
    {
        string RoutingState { get; }
        bool DisplayRouterPanel();
        bool IsRoutedToAvb { get; }
        /// <summary>
        /// RoutedSlotValue is an int, while MakeRoute takes the slot as a uint.
        /// </summary>
        int RoutedSlotValue { get; }
        StateVariable PostRouterMeterSv { get; }
        AVB.SensorViewModelBase<float> PostRouterMeterViewModel { get; }
        string Name { get; }
        string FullName { get; }
        ushort UniqueId { get; }
    }

    public interface IHaveICircuits
    {
        List<ICircuit> GetCircuits();
        ICircuit GetCircuitById(int circuitId);
    }

    public interface IHavePanelPresets
    {
        PresetCollection PanelPresets { get; set; }
    }

    public interface IHaveRackTemplate
    {
        IRackTemplate Template { get; set; }
    }

    public interface IHiQNetAVBListenerStream : IDisposable, INotifyPropertyChanged
    {
        bool IsConfigured { get; }
        string StreamName { get; set; }
        string StreamFullName { get; }
        Foundation.AvbStreamMode StreamMode { get; set; }
        string StreamIDWithType { get; }
        Foundation.Interfaces.IVenueElementKey TalkerNodeKey { get; set; }
        Foundation.Interfaces.IVenueElementKey ListenerNodeKey { get; set; }
        Foundation.Interfaces.IVenueElementKey ListenerObjectKey { get; set; }
        ushort[] SlotMap { get; set; }
        string[] Outputs { get; set; }
        StateVariable StreamConfigurationSV { get; }
        StateVariable StreamIdentificationSV { get; }
        StateVariable MediaClockSyncSV { get; }
        IAvbStreamState State { get; }
        /// <summary>
        /// The defaults are uint.MaxValue and ushort.MaxValue, which a caller gets by leaving the
        /// last two arguments out; with five arguments this overload is chosen over the string[]
        /// one.
        /// </summary>
        void Set(Foundation.AvbStreamMode streamMode, string streamName, string streamIDWithType, Foundation.Interfaces.IVenueElementKey talkerNodeKey, ushort[] slotMap, uint listenerChannelId = 0xFFFFFFFF, ushort talkerSignalIndex = 0xFFFF);
        void Set(Foundation.AvbStreamMode streamMode, string streamName, string streamIDWithType, Foundation.Interfaces.IVenueElementKey talkerNodeKey, ushort[] slotMap, string[] outputSlotMap);
        /// <summary>
        /// The talker is an INotifyPropertyChanged, so this pair lets a listener attach to and
        /// detach from its PropertyChanged events.
        /// </summary>
        void ResubscribeToTalkerPropertyChange(IAVBTalkerStream talkerStream);
        void UnsubscribeFromTalkerPropertyChange(IAVBTalkerStream talkerStream);
        void ReceiveBroadcast();
        void Clear();
    }

    /// <summary>
    /// IDisposable and INotifyPropertyChanged are already inherited through IAVBTalkerStream;
    /// naming them again changes nothing.
    /// </summary>
    public interface IHiQNetAVBTalkerStream : IAVBTalkerStream, IDisposable, INotifyPropertyChanged
    {
        bool IsConfigured { get; }
        string StreamFullName { get; }
        Foundation.Interfaces.IVenueElementKey TalkerNodeKey { get; set; }
        Foundation.Interfaces.IVenueElementKey TalkerPOKey { get; set; }
        StateVariable StreamConfigurationSV { get; }
        StateVariable PresentationOffsetSV { get; }
        StateVariable StreamNameSV { get; }
        IAvbStreamState State { get; }
        /// <summary>
        /// The argument order differs from the listener's Set: slotMap and channels come first and
        /// talkerNodeKey last.
        /// </summary>
        void Set(ushort[] slotMap, string[] channels, Foundation.AvbStreamMode streamMode, string streamIdWithType, string streamName, Foundation.Interfaces.IVenueElementKey talkerNodeKey);
        void ReCheckTalkerMap();
    }

    public interface IImportExport
    {
        string CurrentVenueFileName { get; }
        void ExportVenueFile();
        void ImportVenueFile();
        /// <summary>
        /// Takes separate lists of devices, node collections and stream models and reports the
        /// outcome as a bool.
        /// </summary>
        bool ExportXml(string venueFileName, List<Foundation.Interfaces.IVenueDevice> devicesToExport, List<NodeCollection> collectionsToExport, List<Foundation.Interfaces.IStreamXml> modelsToExport);
        bool ImportXml(string venueFileName);
    }

    public interface ILACSpeaker
    {
        IConfigByLAC GetLacColumnHelper(int column);
    }

    public interface ILockFrontPanel
    {
        bool FrontPanelIsLocked { get; }
        void LockFrontPanel();
        void UnlockFrontPanel();
    }

    public interface IMainWindow
    {
        Foundation.Interfaces.IPreferences Prefs { get; }
        int TopLocation { get; }
        int LeftLocation { get; }
        int RibbonHeight { get; }
        int RibbonWidth { get; }
    }

    public interface IMediaChannel
    {
        string Name { get; }
        int ChannelId { get; }
    }

    public interface IMediaChannels
    {
        List<IMediaChannel> MediaChannels { get; }
    }

    public interface IMomentaryPreset
    {
        void Store(ushort address);
        void Recall(ushort address);
    }

    public interface INodeCollectionId
    {
        ushort ID { get; set; }
    }

    public interface INonHiQNetAVBTalkerStream : IAVBTalkerStream, IDisposable, INotifyPropertyChanged
    {
        string DeviceName { get; set; }
        /// <summary>
        /// removedChannelIndices defaults to null; ITPSEditorViewModel.RemovedChannelIndices has
        /// the same List&lt;int&gt; type.
        /// </summary>
        void Set(string deviceName, string streamName, string streamIdWithType, string[] inputs, List<int> removedChannelIndices = null);
    }

    public interface INonHiQNetAVBTalkerStreamManager : Foundation.Interfaces.IStreamXml, Foundation.Interfaces.IHaveDefaultState, Foundation.Interfaces.IDependency
    {
        List<INonHiQNetAVBTalkerStream> NonHiQNetTalkerStreams { get; }
        bool TryAddToTPSManager(INonHiQNetAVBTalkerStream talkerStream);
    }

    public interface IObjectExplorerItemData
    {
        Foundation.IHiQnetObject Model { get; }
    }

    public interface IObserveVenueRecallCollection : IObserveVenueRecalls
    {
        void AppriseOfAdditions(List<MasterVenueRecall> venueRecalls);
        void AppriseOfRemovals(List<Foundation.Interfaces.IVenueElementKey> venueRecalls);
        void AppriseOfPresetGroupSVInitialized();
    }

    public interface IObserveVenueRecalls
    {
        void AppriseOfNameOrNumberChange(MasterVenueRecall venueRecall);
    }

    /// <summary>
    /// Operand and AddOperands are typed as object, so the payload's real type is agreed between
    /// producer and consumer.
    /// </summary>
    public interface IPPQueueItem
    {
        OperatorType Operation { get; }
        ushort DeviceId { get; }
        object Operand { get; }
        void AddOperands(object operands);
    }

    public interface IPanelFactory
    {
        Utilities.FormProxy MakeFormProxy(Utilities.FormId formId);
        Utilities.FormProxy MakeFormProxy(Utilities.FormId formId, Foundation.FormTypes formType);
    }

    public interface IPanelPreset : Foundation.Interfaces.IUpdatePanelPresets
    {
        PresetCollection GetAllPanelPresets();
        PresetCollection GetPanelPresetCollection(Utilities.FormId customPanelId);
        PanelPreset GetPanelPreset(Utilities.FormId panelId, int presetNumber);
        List<ushort> GetPanelPresetNodeList(Utilities.FormId panelId, int presetNumber);
        void RecallPanelPresetByName(Utilities.FormId customPanelId, int presetNumber);
        string[] GetPresetCustomPanelNames();
    }

    public interface IProductFormHost : Foundation.Interfaces.IProductHost
    {
        bool AddControl(ControlAttributeInfo controlInfo);
        void AddDeviceSetForm(string dll, Type t, Type[] nodeTypes);
    }

    public interface IRackBuilder
    {
        string TemplateName { get; }
        IList<IRackBuilderSlot> RackSlots { get; }
        System.Windows.Media.ImageSource RackImage { get; }
    }

    public interface IRackTemplate : Foundation.Interfaces.ILinqXml
    {
        string Name { get; }
        int NumberOfDevices { get; }
        string ProductName { get; }
        List<string> ProductNames { get; }
        List<string> AmplifierModels { get; }
        List<string> BandpassLabels { get; }
        System.Windows.Media.ImageSource RackImage { get; }
        int ProductQuantity { get; set; }
        int MaxQuantity { get; }
    }

    public interface IScheduledDeviceInterface
    {
        void AddEvent(IScheduledEvent saEvent);
        void UpdateEvent(IScheduledEvent saEvent);
        IScheduledEvent FindEvent(Guid eventId);
        /// <summary>
        /// Keyed by Guid, matching IScheduledEvent.Id and the Guid taken by FindEvent and
        /// RemoveEvent.
        /// </summary>
        Dictionary<Guid, IScheduledEvent> EventList { get; set; }
        void RemoveEvent(Guid eventId);
        ushort DeviceAddress { get; }
        /// <summary>
        /// Each capability method takes a value of its return type and hands one back.
        /// </summary>
        RecurrenceCapability GetRecurrenceCapabilities(RecurrenceCapability inCapabilites);
        DeviceActionCapability GetScheduledActionCapabilities(DeviceActionCapability inCapabilities);
    }

    public interface IScheduledEvent
    {
        void ToXml(XmlTextWriter w);
        void FromXml(XmlTextReader r);
        string ToString();
        void Add(IAction action);
        void PerformActions();
        /// <summary>
        /// Alongside PerformActions, which runs the IAction items added through Add.
        /// </summary>
        void BringEventUpToDate();
        string Subject { get; set; }
        string Description { get; set; }
        Guid Id { get; set; }
        string Recurrence { get; set; }
        string Actions { get; set; }
        bool Enabled { get; set; }
        bool IsRecurring { get; set; }
        DateTime StartDateTime { get; set; }
        bool IsValid { get; }
        string ErrorString { get; }
        bool IsChanged { get; }
    }

    public interface ISortableArrayDevice
    {
        void Sort(List<Node> nodes);
    }

    public interface ISpeakerArray
    {
        bool IsStackedOnEnd { get; }
    }

    public interface ISubConfigurationExplorerItemData : IObjectExplorerItemData
    {
        Foundation.Interfaces.ISubConfiguration SubConfig { get; }
    }

    public interface ISupportLAC
    {
        void LaunchLacInConfigureMode(ILACSpeaker lacArrayViewModel, int column);
    }

    public interface ITPSEditorViewModel
    {
        Foundation.IAVBStreamInfo ModifiedStreamInfo { get; }
        bool IsModified { get; set; }
        List<int> RemovedChannelIndices { get; }
        void SetupDialog(Foundation.IAVBStreamInfo streamInfo, List<string> streamIDsWithType);
    }

    public interface IVRackTemplate
    {
        /// <summary>
        /// global:: makes Storage resolve to the root Storage namespace; without it the name would
        /// bind to the enclosing TELTANEX.VALRIBEX.Storage.
        /// </summary>
        global::Storage.RackBuilder.VRackOutputWiringModes OutputWiringMode { get; set; }
    }

    /// <summary>
    /// IObserveVenueRecalls is already inherited through IObserveVenueRecallCollection; listing it
    /// again has no effect.
    /// </summary>
    public interface IVenuePresetRecall : IObserveVenueRecallCollection, IObserveVenueRecalls
    {
        void RecallVenuePreset(ushort presetNum);
        string ChooseVenuePreset();
        string ChooseVenuePreset(string preset);
        ushort ChooseVenuePresetNumber();
        string[] GetVenuePresets();
        string GetVenuePresetName(ushort presetNum);
        MasterVenueRecallCollection GetVenuePresetCollection();
        void CollectVenueRecalls(IApplication app);
        void Initialize();
    }
}
