/*
 * Models a power-amplifier rack that gives each of its devices a RackCircuit, kept in a dictionary
 * keyed by device key, through which bandpasses are configured, associated and looked up. Adding,
 * inserting, placing or removing devices goes through AddChannels, RemoveChannels and
 * ReInitializeCircuiting, and each circuit change flips a notification flag. For VRack containers
 * the product name fixes the channel count and the allowed output wiring modes. Setting the wiring
 * mode writes a translated index to every registered wiring state variable and reassigns bandpass
 * names to the channels of all devices. The rack state, including circuits stored by device
 * address, round-trips through XML, where circuits are rebuilt only for addresses that still
 * resolve to a node.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using EventLog;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Storage.Interfaces;
using Storage.RackBuilder;
using Utilities;

namespace Storage.Models
{
    /// <summary>
    /// Rack container limited to MaxSpaces height units, with one circuit per device; PMVRackModel
    /// enables the VRack-only paths by reporting the VRack container type.
    /// </summary>
    public class PMRackModel : RackModel, IPMCircuitModel, IHaveRackTemplate, IHaveBandpass, IHaveICircuits, IChangeWiringModeToCustom
    {
        private string _productName;

        /// <summary>
        /// Product names other than the two handled leave NumberOfChannels at zero, the wiring mode
        /// at its default value and the choices empty.
        /// </summary>
        public PMRackModel(string name, string productName, IVenueElementKey key = null)
            : base(name, key)
        {
            _productName = productName;

            // Must exist before InitializeAsVRack2/4 run, because the OutputWiringMode setter they
            // call loops over this list.
            OutputWiringModeSVs = new List<StateVariable>();
            OutputWiringModeChoices = new ObservableCollection<VRackOutputWiringModes>();

            // At this time, there are only two different productName options for Rack Models and both are VRacks
            if (productName == "VRack12000")
            {
                InitializeAsVRack2();
            }
            else if (productName == "VRack4x3500")
            {
                InitializeAsVRack4();
            }

            AssociationOrientation = HouseOrientation.None;
        }

        /// <summary>
        /// Drops the registered wiring state variables first, so the default Subs mode is written
        /// to none of them. Bandpasses are still reassigned through the setter, and the choices are
        /// copied from the two-channel template.
        /// </summary>
        public void InitializeAsVRack2()
        {
            NumberOfChannels = 2;

            OutputWiringModeSVs.Clear();
            OutputWiringMode = VRackOutputWiringModes.Subs;
            OutputWiringModeChoices =
                new ObservableCollection<VRackOutputWiringModes>(VRack2ChannelTemplate.WiringModes);
        }

        /// <summary>
        /// Same sequence as InitializeAsVRack2, but for four channels, defaulting to ThreeWay_4CH
        /// and using the four-channel template's modes.
        /// </summary>
        public void InitializeAsVRack4()
        {
            NumberOfChannels = 4;

            OutputWiringModeSVs.Clear();
            OutputWiringMode = VRackOutputWiringModes.ThreeWay_4CH;
            OutputWiringModeChoices =
                new ObservableCollection<VRackOutputWiringModes>(VRack4ChannelTemplate.WiringModes);
        }

        public IRackTemplate Template
        {
            get => _template;
            set
            {
                _template = value;
                NotifyOfPropertyChange(() => Template);
            }
        }

        public string ProductName => _productName;

        /// <summary>
        /// The field is stored before translating because TranslateVRackWiringMode reads the field,
        /// not its argument. A negative translation leaves the state variables untouched, but
        /// bandpasses are still recomputed and the change is still announced.
        /// </summary>
        public VRackOutputWiringModes OutputWiringMode
        {
            get => _outputWiringMode;
            set
            {
                _outputWiringMode = value;
                var wiringMode = TranslateVRackWiringMode(value);
                if (wiringMode >= 0)
                    foreach (var sv in OutputWiringModeSVs)
                        sv.SetValue(this, wiringMode);

                UpdateVRackBandpasses();
                NotifyOfPropertyChange("OutputWiringMode");
            }
        }

        /// <summary>
        /// Maps the mode to an amplifier wiring index through the SV table; a negative result means
        /// there is no index. Auto-match modes are judged from the stored field and replaced by
        /// their three-way-plus-subs counterpart, so AutoMatch4x3500 is looked up as
        /// ThreeWayPlusSubs_4CH.
        /// </summary>
        private int TranslateVRackWiringMode(VRackOutputWiringModes wiringMode)
        {
            if (_outputWiringMode == VRackOutputWiringModes.AutoMatch12000)
                wiringMode = VRackOutputWiringModes.ThreeWayPlusSubs;
            else if (_outputWiringMode == VRackOutputWiringModes.AutoMatch4x3500)
                wiringMode = VRackOutputWiringModes.ThreeWayPlusSubs_4CH;
            return PMAmplifierSVTableBasic.VRackWiringModeToCrownWiringModeIndex(wiringMode);
        }

        public ObservableCollection<VRackOutputWiringModes> OutputWiringModeChoices { get; set; }

        /// <summary>
        /// Wiring-mode state variables gathered in Add, each at most once; every one of them
        /// receives each translated mode.
        /// </summary>
        List<StateVariable> OutputWiringModeSVs { get; set; }

        /// <summary>
        /// Channels per device. AddChannels overwrites this with the output channel count of each
        /// device it gives a circuit, so the last such device decides the value.
        /// </summary>
        public int NumberOfChannels { get; set; }
        [Browsable(false)]
        public HouseOrientation AssociationOrientation { get; set; }
        /// <summary>
        /// Height-unit budget that CanAdd compares against the summed RackHeightUnits of the
        /// devices.
        /// </summary>
        public static readonly ushort MaxSpaces = 60;

        /// <summary>
        /// False when there are no circuits; null circuit entries are skipped.
        /// </summary>
        public bool HasAssociatedBandpass =>
            _circuits.Values.Any(x => x != null && x.HasAssociatedBandpass);

        public bool HasUnassociatedBandpass =>
            _circuits.Values.Any(x => x != null && x.HasUnassociatedBandpass);

        /// <summary>
        /// Accepts only Node items of a rack-capable container type that fit the height budget and
        /// that the base also accepts. With 58 units used, a 2-unit device totals 60 and passes,
        /// while a 3-unit device totals 61 and is refused.
        /// </summary>
        public override bool CanAdd(IVenueItem venueItem)
        {
            if (!(venueItem is Node node) || !CanAdd(node.ContainerType, node.Category))
                return false;
            var allNodes = AllVenueDevices.OfType<Node>().ToList();
            var total = allNodes.Sum(di => di.RackHeightUnits);
            return !(total + node.RackHeightUnits > MaxSpaces) && base.CanAdd(venueItem);
        }

        /// <summary>
        /// Category is not consulted; only the Rack and VRack container types return true.
        /// </summary>
        public bool CanAdd(DeviceContainerType containerType, DeviceCategory category)
        {
            switch (containerType)
            {
                case DeviceContainerType.Rack:
                case DeviceContainerType.VRack:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Circuits are disposed before the base class is torn down.
        /// </summary>
        public override void Dispose()
        {
            foreach (var rc in _circuits.Values) rc.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Non-Node items are ignored, and nodes not of rack type are logged and refused. For racks
        /// with a product name, the device's wiring state variable (parameter index 1) is
        /// registered once and set to the current translated mode. Circuits are then created for
        /// the new device, and for any node still lacking one unless the device is a monitor.
        /// </summary>
        public override void Add(IVenueItem n)
        {
            var node = n as Node;
            if (node == null) return;
            if (!node.IsRackType)
            {
                TelnetLog.Assert(true, "Device " + n.Name + " cannot be inserted into a rack.");
                return;
            }

            // Insure location is within the range of actual channels
            if (n.LocationHint.X < 0 || (GNCSpeakerModels != null && n.LocationHint.X >= GNCSpeakerModels.Length))
                n.LocationHint = new System.Windows.Point(0, 0);

            // VRACKS with dynamic wiring should have gotten this svData already
            if (!string.IsNullOrEmpty(_productName))
            {
                var wiringSV = PMAmplifierSVTableBasic.GetMonitorParameter(n.Key, 1,
                    PMMonitorParameterType.VRackOutputWiringMode);
                if (wiringSV != null && !OutputWiringModeSVs.Contains(wiringSV))
                {
                    OutputWiringModeSVs.Add(wiringSV);
                    var wiringMode = TranslateVRackWiringMode(OutputWiringMode);
                    if (wiringMode >= 0)
                        wiringSV.SetValue(this, wiringMode);
                }
            }

            // The node must be in the base collection first, since AddChannels only builds
            // circuits for devices found in AllNodes.
            base.Add(n);
            AddChannels(node);
            if (node.ProductInfo.Category != DeviceCategory.Monitor) ReInitializeCircuiting();
        }

        private void FixupVRackContainerGUID(Node node)
        {
            if (ContainerType != DeviceContainerType.VRack) return;

            var rackData = node?.NodeManager.OnlineVenueData;
        }

        /// <summary>
        /// The device's circuit is disposed and dropped before the base removal; the rebuild
        /// afterwards only adds circuits for remaining devices that lack one.
        /// </summary>
        public override void Remove(IVenueItem vItem)
        {
            if (vItem is Node node) RemoveChannels(node);
            base.Remove(vItem);
            ReInitializeCircuiting();
        }

        /// <summary>
        /// Writes the orientation, the template, and, for product-named racks, the product name and
        /// wiring-mode name, followed by a Circuits element. Each circuit is stored under its
        /// device's address rather than its key, and FromXml resolves that address back to a node.
        /// Circuits whose key finds no node are left out.
        /// </summary>
        protected override void AddUniqueXmlData(XElement element)
        {
            base.AddUniqueXmlData(element);

            element.SetAttributeValue(XmlTags.HouseOrientation,
                new EnumConverter(typeof(HouseOrientation)).ConvertToString(AssociationOrientation));

            if (Template != null)
                element.Add(Template.ToXml());
            if (!string.IsNullOrEmpty(_productName))
            {
                element.SetAttributeValue(XmlTags.ProductName, _productName);
                element.SetAttributeValue(XmlTags.OutputWiringMode, OutputWiringMode.ToString());
            }


            var xml = new XElement(XmlTags.Circuits);
            foreach (var c in _circuits)
            {
                var node = NodeCollectionManager.Instance.GetNodeByKey(c.Key);
                if (node == null) continue;
                var xml2 = new XElement(XmlTags.Circuit);

                xml2.SetAttributeValue(XmlTags.Key, node.Address);
                xml2.Add(c.Value.ToXml());
                xml.Add(xml2);
            }

            element.Add(xml);
        }

        public override void FromXml(XElement element)
        {
            base.FromXml(element);

            // The Id attribute is required; reading a missing attribute fails here.
            ID = Convert.ToUInt16(element.Attribute(XmlTags.Id).Value);

            var rackTemplateElement = element.Element(XmlTags.RackTemplate);
            if (rackTemplateElement != null)
            {
                Template = new RackTemplate();
                Template.FromXml(rackTemplateElement);
            }

            // The template and channel setup follow the product name, and a saved wiring mode then
            // overrides the default chosen by InitializeAsVRack2/4. Enum.Parse throws on a name
            // that is not in VRackOutputWiringModes.
            var typeAttr = element.Attribute(XmlTags.ProductName);
            if (typeAttr != null)
            {
                _productName = typeAttr.Value;

                // Special case "VRACK" -> needed, since it was once allowed as a ProductName
                if (_productName.Equals("VRack12000") || _productName.Equals("VRACK 12000") ||
                    _productName.Equals("VRACK"))
                {
                    Template = new VRack2ChannelTemplate();
                    InitializeAsVRack2();
                }
                else if (_productName.Equals("VRack4x3500"))
                {
                    Template = new VRack4ChannelTemplate();
                    InitializeAsVRack4();
                }

                typeAttr = element.Attribute(XmlTags.OutputWiringMode);
                if (typeAttr != null)
                    OutputWiringMode = (VRackOutputWiringModes)Enum.Parse(typeof(VRackOutputWiringModes),
                        typeAttr.Value);
            }

            // Only checks, through the log assert, that the stored container type matches this
            // class's own; the value is never assigned from XML.
            typeAttr = element.Attribute(XmlTags.ContainerType);
            if (typeAttr != null) 
                TelnetLog.Assert(ContainerType ==
                                 (DeviceContainerType)Enum.Parse(typeof(DeviceContainerType), typeAttr.Value));

            var factory = ServiceLocator.Instance.GetService<IVenueElementKeyFactory>();
            // A non-empty ContainerGuid replaces the key given at construction.
            typeAttr = element.Attribute(XmlTags.ContainerGuid);
            if (typeAttr != null && !string.IsNullOrEmpty(typeAttr.Value))
                _key = factory.MakeKeyFromString(typeAttr.Value, VenueElementKeyType.Node);

            var attr = element.Attribute(XmlTags.HouseOrientation);
            if (attr != null)
            {
                object orientation = new EnumConverter(typeof(HouseOrientation)).ConvertFromString(attr.Value);
                if (orientation != null)
                    AssociationOrientation = (HouseOrientation)orientation;
            }

            // nb. We don't do the circuits until after the devices because the circuit can store it's address, but it
            // doesn't know it's key.  When devices get added they tell model to add circuits. 
            _circuits.Clear();
            var circuits = element.Element(XmlTags.Circuits);
            if (circuits != null)
                foreach (var e in circuits.Elements(XmlTags.Circuit))
                {
                    // The Key attribute holds a device address, as written by AddUniqueXmlData.
                    // Entries whose address finds no node are parsed but discarded, and two
                    // entries resolving to the same node make Dictionary.Add throw.
                    var key = Convert.ToUInt16(e.Attribute(XmlTags.Key).Value);
                    var circuit = RackCircuit.FromXml(e.Element(RackCircuit.XmlTags.RackCircuit), this,
                        BandpassAssociated, BandpassUnassociated);
                    var node = NodeCollectionManager.Instance.GetNodeByAddress(key);
                    if (node == null) continue;

                    _circuits.Add(node.Key, circuit);
                }
        }

        /// <summary>A device of the rack has the key.</summary>
        public bool Contains(IVenueElementKey key)
        {
            return AllNodes.Any(n => n.Key != null && n.Key.Equals(key));
        }

        /// <summary>
        /// Skipped while import/export or loading is suspended, so circuits restored by FromXml are
        /// not replaced. Otherwise it only creates a circuit for a device in the rack that has
        /// none, so repeated calls from ReInitializeCircuiting leave existing circuits alone.
        /// </summary>
        private void AddChannels(Node device)
        {
            if (device == null || SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.ImportExport) ||
                SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.Loading))
                return;

            if (AllNodes.Contains(device) && !_circuits.ContainsKey(device.Key))
            {
                var output = NodeCollectionManager.Instance.GetChannelData(device, eChannelType.Output);

                NumberOfChannels = output.Count;

                var newcircuit = new RackCircuit(this, device.Address, output, BandpassAssociated,
                    BandpassUnassociated);
                _circuits.Add(device.Key, newcircuit);

                // Reassigns VRack bandpass names across every device, now including the new
                // circuit, before the change flag flips.
                UpdateVRackBandpasses(); 
                ToggleCircuitingChangedFlag();
            }
        }

        // VRACK helper
        private void UpdateVRackBandpasses()
        {
            try
            {
                if (ContainerType != DeviceContainerType.VRack) return;

                var bandpasses = VRackTemplate.GetBandpasses(OutputWiringMode ,NumberOfChannels == 4);
                var count = 0;

                foreach (var node in this.Collection)
                {
                    var device = (Node)node;
                    var deviceconfig = new List<string>();

                    // get configurations for channels
                    for (var i = 0; i < this.NumberOfChannels; i++)
                    {
                        deviceconfig.Add(bandpasses[count]);
                        count++;
                    }

                    ConfigureChannels(device, deviceconfig);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                TeltaNexLog.Log(0, logType.General, logCategory.Error, logPriority.Low, DateTime.Now, "UpdateVRackBandpasses", ex.ToString());
            }
        }
        /// <summary>
        /// Scans circuits in position order and lets the first one with an unassociated bandpass of
        /// the same type take it. Returns null when no circuit qualifies or when the result is not
        /// a RackBandpass.
        /// </summary>
        public RackBandpass AssociateBandpass(IBandpass bandpass, HouseOrientation ampSide)
        {
            var keys = GetKeysSortedByPosition();
            foreach (var key in keys)
            {
                if (!_circuits.ContainsKey(key))
                    continue;
                var c = _circuits[key];
                if (c.HasUnassociatedType(bandpass.Type))
                    return c.Associate(bandpass) as RackBandpass;
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the device's bandpasses from the given names and its current output channel
        /// data; does nothing for a device without a circuit.
        /// </summary>
        public void ConfigureChannels(Node device, List<string> config)
        {
            if (!_circuits.ContainsKey(device.Key)) return;
            var output = NodeCollectionManager.Instance.GetChannelData(device, eChannelType.Output);
            _circuits[device.Key].InitializeBandpasses(config, output, BandpassAssociated, BandpassUnassociated);

            ToggleCircuitingChangedFlag();
        }

        /// <summary>
        /// Asks every circuit and returns the first non-null answer, in dictionary enumeration
        /// order.
        /// </summary>
        public RackBandpass GetChannelBandpass(IVenueElementKey deviceKey, int channelNumber)
        {
            return _circuits.Values.Select(i => i.GetBandpass(deviceKey, channelNumber))
                .FirstOrDefault(bandpass => bandpass != null);
        }

        public IBandpass GetBandpass(Node device, int bandpassIndex)
        {
            if (!_circuits.ContainsKey(device.Key)) return null;

            return _circuits[device.Key].GetBandpass(bandpassIndex);
        }

        /// <summary>
        /// Ordered by AllNodes rather than by dictionary order; devices without a circuit
        /// contribute nothing.
        /// </summary>
        public IEnumerable<IBandpass> GetBandpasses()
        {
            return AllNodes.Where(device => _circuits.ContainsKey(device.Key))
                .SelectMany(device => _circuits[device.Key].Bandpasses);
        }

        /// <summary>
        /// Goes from grid position to node to address to circuit; returns null for an empty cell or
        /// an item that is not a Node.
        /// </summary>
        public ICircuit GetCircuitAtPosition(int column, int row)
        {
            var device = GetItemAtPosition(column, row);
            if (!(device is Node node)) return null;
            return GetCircuitByAddress(node.Address);
        }

        public ICircuit GetCircuitByAddress(ushort address)
        {
            var node = NodeCollectionManager.Instance.GetNodeByAddress(address);
            if (node != null && _circuits.ContainsKey(node.Key))
                return _circuits[node.Key];

            return null;
        }

        /// <summary>
        /// Circuit ids are device addresses, narrowed to ushort before the lookup.
        /// </summary>
        public override ICircuit GetCircuitById(int circuitId)
        {
            return GetCircuitByAddress((ushort)circuitId);
        }

        public bool HasUnassociatedChannel(Node device)
        {
            return device != null && _circuits.ContainsKey(device.Key)
                   && _circuits[device.Key].HasUnassociatedBandpass;
        }

        public bool HasAssociations(Node device)
        {
            return device != null && _circuits.ContainsKey(device.Key)
                   && _circuits[device.Key].HasAssociatedBandpass;
        }

        /// <summary>
        /// Asserts on a null device; a device with no circuit is ignored.
        /// </summary>
        private void RemoveChannels(Node device)
        {
            TelnetLog.Assert(device != null);
            if (!_circuits.ContainsKey(device.Key)) return;

            _circuits[device.Key].Dispose();
            _circuits.Remove(device.Key);
        }

        public void ClearAllAssociations()
        {
            foreach (var circuit in _circuits.Values)
            {
                circuit.RemoveAllAssociations();
            }
        }

        // ICircuitModel Implementation
        public override List<ICircuit> GetCircuits()
        {
            var list = new List<ICircuit>();

            foreach (var kvp in _circuits)
            {
                if (!list.Contains(kvp.Value))
                    list.Add(kvp.Value);
            }

            return list;
        }

        // Delegates
        private void BandpassAssociated(IBandpass bandpass)
        {
            NotifyOfPropertyChange(() => HasAssociatedBandpass);
            NotifyOfPropertyChange(() => HasUnassociatedBandpass);
        }

        private void BandpassUnassociated(IBandpass bandpass)
        {
            NotifyOfPropertyChange(() => HasAssociatedBandpass);
            NotifyOfPropertyChange(() => HasUnassociatedBandpass);
        }

        private readonly Dictionary<IVenueElementKey, RackCircuit> _circuits =
            new Dictionary<IVenueElementKey, RackCircuit>();

        private IRackTemplate _template;
        private VRackOutputWiringModes _outputWiringMode;
        private bool _circuitingChanged;

        private static readonly IntPair[] CircsAndChans =
        {
            new IntPair(0, 0), new IntPair(1, 0), new IntPair(2, 0),
            new IntPair(0, 1), new IntPair(1, 1), new IntPair(2, 1)
        };

        /// <summary>
        /// Names of the XML attributes and elements read and written by this model.
        /// </summary>
        private class XmlTags
        {
            public const string Type = "Type";
            public const string Rack = "Rack";
            public const string Id = "ID";
            public const string HouseOrientation = "HouseOrientation";
            public const string ContainerType = "ContainerType";
            public const string ContainerGuid = "ContainerGuid";
            public const string Circuits = "Circuits";
            public const string Circuit = "Circuit";
            public const string Key = "Key";
            public const string ProductName = "ProductName";
            public const string RackTemplate = "RackTemplate";
            public const string OutputWiringMode = "OutputWiringMode";
        }

        #region Circuiting changing flag

        public bool CircuitingChanged => _circuitingChanged;

        /// <summary>
        /// The value alternates on each call, so a change is signalled by the notification itself,
        /// not by whether the value is true.
        /// </summary>
        protected void ToggleCircuitingChangedFlag()
        {
            _circuitingChanged = !_circuitingChanged;
            NotifyOfPropertyChange(() => CircuitingChanged);
        }

        #endregion
        #region Handle additions and removals

        /// <summary>
        /// Gives a circuit to each device that lacks one; it removes nothing, since removals
        /// dispose their own circuits.
        /// </summary>
        public virtual void ReInitializeCircuiting()
        {
            foreach (var device in AllNodes)
            {
                AddChannels(device);
            }
        }

        public virtual void ReInitializeBandpassAssociations()
        {
        }

        /// <summary>
        /// Insertion, placement and removal by position all rebuild circuits after the base class
        /// has updated the collection.
        /// </summary>
        public override void Insert(IVenueItem item, Point position)
        {
            base.Insert(item, position);
            ReInitializeCircuiting();
        }

        protected override void OnAddPlaceNewItem(IVenueItem item, Point? location = new Point?())
        {
            base.OnAddPlaceNewItem(item, location);
            ReInitializeCircuiting();
        }

        protected override void Remove(IVenueElementKey key, int column, int row)
        {
            base.Remove(key, column, row);
            ReInitializeCircuiting();
        }

        #endregion
        #region IChangeWiringModeToCustom Members

        /// <summary>
        /// Only VRacks switch; the custom mode depends on the product name, and any other name
        /// leaves the mode unchanged.
        /// </summary>
        public void ChangeOutputWiringModeToCustom()
        {
            if (ContainerType != DeviceContainerType.VRack)
                return;
            if (_productName == "VRack12000")
                // this is the value that VRackOutputWiringModeCombo - ChangeSelectionAsync expects for customWiringMode
                ChangeOutputWiringModeToCustom(VRackOutputWiringModes.Custom12000);
            else if (_productName == "VRack4x3500")
                ChangeOutputWiringModeToCustom(VRackOutputWiringModes.Custom4x3500);
        }

        /// <summary>
        /// Sets the field directly instead of using the setter, so the state variables and
        /// bandpasses keep their current values and only the change notification is raised. Setting
        /// the current mode again does nothing.
        /// </summary>
        private void ChangeOutputWiringModeToCustom(VRackOutputWiringModes customMode)
        {
            if (_outputWiringMode == customMode)
                return;
            _outputWiringMode = customMode;
            NotifyOfPropertyChange("OutputWiringMode");
        }

        #endregion
    }

    /// <summary>
    /// PMRackModel whose container type is VRack, which enables the wiring-mode, bandpass and
    /// custom-mode paths guarded by that check.
    /// </summary>
    public class PMVRackModel : PMRackModel, IInitializeCircuitAssociations
    {
        public PMVRackModel(string name, string productName, IVenueElementKey key = null)
            : base(name, productName, key)
        {
        }

        /// <summary>
        /// Produces "VRack Key=..., Name=..." from the string forms of Key and _name.
        /// </summary>
        public override string ToString()
        {
            var ms = new StringBuilder();
            ms.Append("VRack Key=");
            ms.Append(Key);
            ms.Append(", Name=");
            ms.Append(_name);
            return ms.ToString();
        }

        public override DeviceContainerType ContainerType => DeviceContainerType.VRack;
    } // public class PMVRackModel : PMRackModel
} // namespace Storage.Models
