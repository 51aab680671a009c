using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;
using Storage.Band;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A venue collection whose devices sit on a grid (columns of stacked boxes) and are wired
    /// into circuits: the base of line arrays and stacks.
    /// </summary>
    public class CircuitableGriddedNodeCollection : GriddedNodeCollection, IHaveICircuits, ISendSpeakerTuning, ILACSpeaker, PMComponents.ICompositable, IInitializeCircuitAssociations
    {
        public CircuitableGriddedNodeCollection(string name, IVenueElementKey key)
            : base(name, key)
        {
        }

        /// <summary>An array counted from the bottom up or not (048 LineArrayBuilder makes an inverted one to import LAC ground stacks into).</summary>
        public CircuitableGriddedNodeCollection(string name, bool invertYAxis, IVenueElementKey key)
            : this(name, key)
        {
            InvertYAxis = invertYAxis;
        }

        private readonly List<ICircuit> _circuits = new List<ICircuit>();
        private readonly HashSet<IVenueItem> _rearFiringItems = new HashSet<IVenueItem>();

        protected IRackTemplate _rackTemplate;

        /// <summary>The rack layout that drives the array.</summary>
        public IRackTemplate RackTemplate
        {
            get { return _rackTemplate; }
            set { AssignNewRackTemplate(value); }
        }

        protected virtual void AssignNewRackTemplate(IRackTemplate newRackTemplate = null)
        {
            _rackTemplate = newRackTemplate;
        }

        /// <summary>The side of the house whose rack drives the array.</summary>
        public HouseOrientation AssociatedRackOrientation { get; set; }

        public bool IsMirrored { get; set; }

        /// <summary>The colour the array's group is shown in.</summary>
        public string GroupColor { get; set; }

        /// <summary>A ground stack standing on the end of a line array.</summary>
        public bool IsStackedOnEnd { get; set; }

        /// <summary>On the left of the house.</summary>
        public bool IsLeftSide { get; set; }

        /// <summary>Amplifier mode of the subs.</summary>
        public SubwooferModes SubMode { get; set; }

        public VTX_V20Modes VTX_V20Mode { get; set; }

        public void AddCircuit(ICircuit circuit)
        {
            _circuits.Add(circuit);
        }

        public override List<ICircuit> GetCircuits()
        {
            return _circuits.ToList();
        }

        public override ICircuit GetCircuitById(int circuitId)
        {
            return _circuits.FirstOrDefault(c => c.Id == circuitId);
        }

        /// <summary>Any circuit has a bandpass with an association.</summary>
        public bool HasAssociatedBandpass
        {
            get { return _circuits.Any(c => c.HasAssociatedBandpass); }
        }

        /// <summary>Any circuit has a bandpass without an association.</summary>
        public bool HasUnassociatedBandpass
        {
            get { return _circuits.Any(c => c.HasUnassociatedBandpass); }
        }

        /// <summary>
        /// The circuit of each cell of the grid, cell by cell in the order of GetKeysSortedByPosition
        /// (column by column, each from its first row); null for a cell whose box is on no circuit.
        /// </summary>
        public IReadOnlyList<ICircuit> Circuits
        {
            get
            {
                return GetKeysSortedByPosition()
                    .Select(k => k == null ? null : _circuits.FirstOrDefault(c => c.Bandpasses.Any(b => b.ParentContainer != null && k.Equals(b.ParentContainer.Key))))
                    .ToList();
            }
        }

        public bool HasUnassociatedBandpasses()
        {
            return HasUnassociatedBandpass;
        }

        /// <summary>The grid column of a circuit (that of its first box); -1 for an unknown circuit or one without a box on the grid.</summary>
        public int GetCircuitColumn(int circuitId)
        {
            ICircuit circuit = GetCircuitById(circuitId);
            int place = circuit == null ? int.MaxValue : CircuitPlace(circuit);
            return place == int.MaxValue ? -1 : place / 10000;
        }

        /// <summary>The circuits placed in a grid column, from its first row.</summary>
        public List<ICircuit> GetCircuitsInColumn(int column)
        {
            return GetCircuitsSortedInsideToOutside().Where(c => CircuitPlace(c) != int.MaxValue && CircuitPlace(c) / 10000 == column).ToList();
        }

        /// <summary>The bandpasses of all circuits.</summary>
        public List<IBandpass> AllBandpasses
        {
            get { return _circuits.SelectMany(c => c.Bandpasses).ToList(); }
        }

        /// <summary>
        /// The circuits from the inside of the array (column 0) outwards, each placed by the first
        /// of its boxes (column, then row); circuits without a box on the grid come last.
        /// </summary>
        public List<ICircuit> GetCircuitsSortedInsideToOutside()
        {
            return _circuits.OrderBy(c => CircuitPlace(c)).ToList();
        }

        /// <summary>column * 10000 + row of the circuit's first box (rows stay far below 10000); int.MaxValue when none is on the grid.</summary>
        private int CircuitPlace(ICircuit circuit)
        {
            int best = int.MaxValue;
            foreach (IBandpass b in circuit.Bandpasses)
            {
                int column, row;
                if (b.ParentContainer != null && TryGetItemPosition(b.ParentContainer, out column, out row))
                    best = System.Math.Min(best, column * 10000 + row);
            }
            return best;
        }

        /// <summary>The product of the array's speakers (its first box); null for an empty array.</summary>
        public string ProductName
        {
            get { return AllNodes.Select(n => n.ProductName).FirstOrDefault(); }
        }

        /// <summary>A box of the array is a powered speaker.</summary>
        public bool HasPoweredSpeakers
        {
            get { return AllNodes.Any(n => new SpeakerModel(n.ProductName).IsPowered); }
        }

        public bool IsDistributedFill
        {
            get { return DroppedArrayType == DroppedArrayType.DistributedFill; }
        }

        /// <summary>Where the array comes in amplifying order; -1 until it is given one.</summary>
        public int AmplificationOrder { get; set; } = -1;

        /// <summary>Tells the amp whether to use spare channels of this speaker for more DSP.</summary>
        public bool UseSpareChannels { get; set; }

        /// <summary>The side of the house whose rack takes the spare channels.</summary>
        public HouseOrientation SpareChannelRackOrientation { get; set; }

        public BasicCircuitModes TopBoxCircuitMode { get; set; }

        public BasicCircuitModes SubwooferCircuitMode { get; set; }

        /// <summary>The rack template of the array's subs (small box arrays rack them apart).</summary>
        public IRackTemplate SubTemplate { get; set; }

        public LowFrequencyModes LowFrequencyMode { get; set; }

        public SmallboxModes SmallboxMode { get; set; }

        /// <summary>The output wiring all the array's VRack amplifiers were given when amplified automatically.</summary>
        public global::Storage.RackBuilder.VRackOutputWiringModes AutoAmplifiedMode { get; set; }

        public Mirroring MirroringSelected { get; set; }

        /// <summary>The array's configuration has been checked by the amplifier configuration dialog.</summary>
        public bool HasBeenACDValidated { get; set; }

        /// <summary>Boxes are counted from the bottom of the column up.</summary>
        public bool InvertYAxis { get; set; }

        /// <summary>The speakers stand vertically.</summary>
        public bool IsRotatated { get; set; }

        /// <summary>The rows a new column gets.</summary>
        public ushort DefaultColumnHeight { get; set; }

        /// <summary>Where the array's rack is suggested, from the array: side, offset and size of the region.</summary>
        public OffsetOrientation SuggestedOffsetFrom { get; set; }

        private System.Windows.Vector _suggestedRackOffset;

        public System.Windows.Vector SuggestedRackOffset
        {
            get { return _suggestedRackOffset; }
            set { _suggestedRackOffset = value; HasSuggestedRackOffset = true; }
        }

        /// <summary>The array was given a rack offset (until then the views work one out).</summary>
        protected bool HasSuggestedRackOffset { get; private set; }

        public System.Windows.Size SuggestedRackRegion { get; set; }

        /// <summary>The array's speaker tuning, and whether (and how) it still has to be sent.</summary>
        public SpeakerTuningData TuningData { get; set; } = new SpeakerTuningData();

        /// <summary>What kind of array was dropped into the venue.</summary>
        public DroppedArrayType DroppedArrayType { get; set; }

        /// <summary>How the array repeats its template; null for an array that does not.</summary>
        public IRepeatingArrayOptions RepeatingArrayOptions { get; set; }

        /// <summary>The speakers of a distributed fill stand side by side.</summary>
        public bool IsSideBySide { get; set; }

        private readonly List<CircuitableGriddedNodeCollection> _aliasedArrays = new List<CircuitableGriddedNodeCollection>();

        /// <summary>The other arrays made from the same repeating template as this one.</summary>
        public IEnumerable<CircuitableGriddedNodeCollection> AliasedArrays
        {
            get { return _aliasedArrays.ToList(); }
        }

        public IEnumerable<CircuitableGriddedNodeCollection> AliasedArraysPlusSelf
        {
            get { return new[] { this }.Concat(_aliasedArrays).ToList(); }
        }

        private readonly List<IVenueElementKey> _aliasedArrayKeys = new List<IVenueElementKey>();

        /// <summary>
        /// The keys of the aliased arrays; they outlast ClearAliasedArrays, so the links can be
        /// made again from them (after a load or a regrouping).
        /// </summary>
        public List<IVenueElementKey> AliasedArrayKeys
        {
            get { return _aliasedArrayKeys; }
        }

        /// <summary>Drops this array's links to its aliases (their keys stay).</summary>
        public void ClearAliasedArrays()
        {
            _aliasedArrays.Clear();
        }

        public void AddAliasedArrayRange(IEnumerable<CircuitableGriddedNodeCollection> arrays)
        {
            foreach (CircuitableGriddedNodeCollection a in arrays) AddAliasedArray(a);
        }

        /// <summary>Links the two arrays (and each other array already linked to either) as aliases.</summary>
        public void AddAliasedArray(CircuitableGriddedNodeCollection array)
        {
            if (array == null || array == this) return;
            foreach (CircuitableGriddedNodeCollection a in AliasedArraysPlusSelf.ToList())
                foreach (CircuitableGriddedNodeCollection b in array.AliasedArraysPlusSelf.ToList())
                {
                    if (a == b) continue;
                    a.Link(b);
                    b.Link(a);
                }
        }

        private void Link(CircuitableGriddedNodeCollection array)
        {
            if (!_aliasedArrays.Contains(array)) _aliasedArrays.Add(array);
            if (array.Key != null && !_aliasedArrayKeys.Contains(array.Key)) _aliasedArrayKeys.Add(array.Key);
        }

        /// <summary>The array repeats a template: other arrays are made from it as well.</summary>
        public virtual bool IsRepeatingTemplate
        {
            get { return _aliasedArrays.Count > 0; }
        }

        /// <summary>The arrays linked to this one (its aliases), with or without itself.</summary>
        public virtual List<CircuitableGriddedNodeCollection> GetLinkedArrays(bool includeSelf = false)
        {
            return (includeSelf ? AliasedArraysPlusSelf : AliasedArrays).ToList();
        }

        /// <summary>The column of the aliased arrays that matches a column of this one (mirrored arrays count from the other end).</summary>
        public int AliasedColumn(int column)
        {
            return IsMirrored ? ColumnCount - 1 - column : column;
        }

        /// <summary>
        /// Renames the array (its system group) unless the name is empty or another collection of
        /// the venue, other than its aliases, already bears it.
        /// </summary>
        public bool IsSystemGroupRenameSuccess(string newName)
        {
            if (string.IsNullOrEmpty(newName)) return false;
            NodeCollectionManager manager = NodeCollectionManager.Instance;
            if (manager != null && manager.GetNodeCollectionList().Any(c => c.Name == newName && c != this && !_aliasedArrays.Contains(c)))
                return false;
            Name = newName;
            return true;
        }

        public void AddRearFiringItem(IVenueItem item)
        {
            _rearFiringItems.Add(item);
        }

        public void RemoveRearFiringItem(IVenueItem item)
        {
            _rearFiringItems.Remove(item);
        }

        public bool HasRearFiringSpeakers
        {
            get { return _rearFiringItems.Count > 0; }
        }

        /// <summary>The speakers are floor monitors.</summary>
        public bool IsMonitor { get; set; }

        /// <summary>The boxes of the array that are of the model.</summary>
        public int SpeakerCount(SpeakerModel target)
        {
            return AllNodes.Count(n => new SpeakerModel(n.ProductName).Equals(target));
        }

        public Cardioid Cardioid
        {
            get { return TuningData.Cardioid; }
        }

        private ArrayDataHelper _lacData;

        /// <summary>The line array calculator data of the array (EQ, delay, gain, polarity of each circuit) as it is to go to the amplifiers.</summary>
        internal ArrayDataHelper LacData
        {
            get { return _lacData ?? (_lacData = new ArrayDataHelper(TuningData)); }
        }

        /// <summary>The LAC data the array was imported or designed with.</summary>
        public ArrayDataHelper OriginalLacDataHelper { get; set; }

        /// <summary>Takes the amplifiers' present data of every circuit into the LAC data.</summary>
        public void CacheData(bool byPassInputFromArray)
        {
            if (!IsPolarityBypassed)
            {
                LacData.CacheData(GetCircuits(), byPassInputFromArray);
                return;
            }
            foreach (ICircuit circuit in GetCircuits()) LacData.PullAssociatedImportDataFromArray(circuit, byPassInputFromArray, true);
        }

        /// <summary>The amplifiers' polarity is left out of the LAC data taken from them (the array has rear firing copies).</summary>
        public bool IsPolarityBypassed { get; private set; }

        public void ByPassPolarity(bool byPass)
        {
            IsPolarityBypassed = byPass;
        }

        public void ClearCacheData()
        {
            LacData.Clear();
        }

        /// <summary>
        /// Fills the LAC data: from the original LAC data while the tuning has not been sent, else
        /// (or without original data) from what the amplifiers hold now.
        /// </summary>
        public void PopulateLacData(bool wasSent = false)
        {
            if (OriginalLacDataHelper != null && !wasSent)
                LacData.FillImportDataHelperFrom(OriginalLacDataHelper);
            else
                LacData.CacheData(GetCircuits(), false);
        }

        /// <summary>Sends the LAC data of each circuit to the amplifier channels linked to it.</summary>
        public void PushAllLACDataToAmps()
        {
            foreach (ICircuit circuit in GetCircuits())
                LacData.PushAssociatedImportDataToArray(circuit);
        }

        /// <summary>Loads the generic speaker's preset of each band into the amplifier channel linked to it; nothing for other speakers.</summary>
        public void SendGenericSpeakerSettings()
        {
            IGenericSpeaker speaker = SpeakerArrayHelpers.GetGenericSpeaker(this);
            if (speaker == null) return;
            foreach (IBandpass bandpass in AllBandpasses)
            {
                IChannelData amp = bandpass.AssociatedBandpass as IChannelData;
                if (amp != null) GenericSpeakerHelpers.LoadPreset(bandpass, amp.DeviceKey, amp.ChannelNumber, speaker);
            }
        }

        public List<ICircuit> CircuitsWithLacEQs()
        {
            return LacData.CircuitsWithEQData(this);
        }

        public bool HasDelayOrGainSettings()
        {
            return LacData.HasDelayOrGain;
        }

        /// <summary>The delays the amplifiers hold can be kept through a change (the LAC data against the original).</summary>
        public bool CanPreserveDelayData()
        {
            return LacData.CanPreserveDelayData(OriginalLacDataHelper);
        }

        /// <summary>The amplifier channel each LAC band group came from.</summary>
        public IReadOnlyDictionary<BandGroupIndex, BandGroupIndex> DeviceChannelMapping
        {
            get { return LacData.DeviceChannelMapping; }
        }

        /// <summary>The racks to add to amplify the array (see SpeakerArrayHelpers.GetNewRackTemplates).</summary>
        public List<IRackTemplate> GetNewRackTemplates(bool reinitializeAmps)
        {
            return SpeakerArrayHelpers.GetNewRackTemplates(this, null, reinitializeAmps);
        }

        /// <summary>The array has small format boxes (VRX or VTX M20).</summary>
        public bool HasSmallSizedSpeakers
        {
            get { return SpeakerArrayHelpers.HasVRXSmallboxes(this) || SpeakerArrayHelpers.HasVTX_M20Smallboxes(this); }
        }

        /// <summary>The speaker models of the array's circuits, each once.</summary>
        public List<SpeakerModel> GetAllModels()
        {
            return SpeakerArrayHelpers.GetAllModels(this);
        }

        private ICircuit CircuitOf(IVenueItem item)
        {
            return _circuits.FirstOrDefault(c => c.Bandpasses.Any(b => b.ParentContainer == item));
        }

        private IEnumerable<IVenueItem> ColumnItems(int column)
        {
            return Enumerable.Range(0, GetRowCount(column)).Select(r => GetItemAtPosition(column, r)).Where(i => i != null);
        }

        /// <summary>The boxes of the column (the box itself among them) on the circuit of the box at the position; 0 when it is on none.</summary>
        public int NumSpeakersOnSameCircuitInColumn(int column, int row)
        {
            IVenueItem item = GetItemAtPosition(column, row);
            ICircuit circuit = item == null ? null : CircuitOf(item);
            return circuit == null ? 0 : ColumnItems(column).Count(i => CircuitOf(i) == circuit);
        }

        /// <summary>The other boxes of the column of the same model as the box at the position.</summary>
        public int NumSameSpeakerModel(int column, int row)
        {
            Node box = GetItemAtPosition(column, row) as Node;
            return box == null ? 0 : ColumnItems(column).OfType<Node>().Count(n => n != box && n.ProductName == box.ProductName);
        }

        /// <summary>The other boxes of the column of the same model as the box at the position that fire to the rear or not, as asked.</summary>
        public int NumSameSpeakerModelAndOrientation(int column, int row, bool isRearFiring)
        {
            Node box = GetItemAtPosition(column, row) as Node;
            return box == null ? 0 : ColumnItems(column).OfType<Node>().Count(n => n != box && n.ProductName == box.ProductName && _rearFiringItems.Contains(n) == isRearFiring);
        }

        /// <summary>The column has at least two rear firing boxes of one model (they may share a circuit).</summary>
        public bool HasGangableRearFiringBoxesInColumn(int column)
        {
            return ColumnItems(column).OfType<Node>().Where(n => _rearFiringItems.Contains(n)).GroupBy(n => n.ProductName).Any(g => g.Count() > 1);
        }

        /// <summary>Tells the views the circuits changed (they draw them again).</summary>
        public void RefreshCircuit()
        {
            NotifyOfPropertyChange("Circuits");
        }

        /// <summary>Puts the LAC data back to the original LAC data.</summary>
        public void RestoreLACData()
        {
            LacData.Clear();
            LacData.FillImportDataHelperFrom(OriginalLacDataHelper);
        }

        /// <summary>A circuit is rear firing when a box of its channels is.</summary>
        public bool IsCircuitRearFiring(int circuitId)
        {
            ICircuit circuit = GetCircuitById(circuitId);
            return circuit != null && circuit.Bandpasses.Any(b => _rearFiringItems.Contains(b.ParentContainer));
        }
    

        /// <summary>The boxes of the array that are not powered speakers.</summary>
        public bool ContainsPassiveDevices
        {
            get { return AllNodes.Any(n => !new SpeakerModel(n.ProductName).IsPowered); }
        }

        /// <summary>The array may be turned, unless it is stacked on the end of another (placeholder: it hangs from that one).</summary>
        public virtual bool CanRotate
        {
            get { return !IsStackedOnEnd; }
        }

        /// <summary>Mirrored circuiting is for a center stack only: an inverted array stacked on the end of a line array (048 LACWrapper.CheckArrayMirrored).</summary>
        public bool IsMirroringPossible
        {
            get { return IsStackedOnEnd && InvertYAxis; }
        }

        /// <summary>A mirroring the array cannot take is set back to none; false then.</summary>
        public bool IsMirroringSelectedValid()
        {
            if (MirroringSelected != Mirroring.Mirror || IsMirroringPossible) return true;
            MirroringSelected = Mirroring.None;
            return false;
        }

        public void SetCircuitModes(BasicCircuitModes topBoxCircuitMode, BasicCircuitModes subwooferCircuitMode)
        {
            TopBoxCircuitMode = topBoxCircuitMode;
            SubwooferCircuitMode = subwooferCircuitMode;
        }

        /// <summary>No generic speaker, or every band of it has a preset for each amplifier model of the rack template.</summary>
        public bool CanBeGenericAmplified
        {
            get
            {
                IGenericSpeaker speaker = SpeakerArrayHelpers.GetGenericSpeaker(this);
                return speaker == null || (RackTemplate != null && speaker.Bands.All(b => RackTemplate.AmplifierModels.All(m => b.PresetDataDictionary.ContainsKey(m))));
            }
        }

        public void UpdateArrayName(string name)
        {
            Name = name;
        }

        /// <summary>Takes the master delay and gain of another array's LAC data.</summary>
        public void UpdateMasterControl(CircuitableGriddedNodeCollection source)
        {
            LacData.SetMasterControlValues(source.LacData);
        }

        public IEnumerable<object> GetAliasedItemsOrSelf()
        {
            return GetLinkedArrays(true);
        }

        private readonly Dictionary<int, LACColumnHelper> _columnHelpers = new Dictionary<int, LACColumnHelper>();

        /// <summary>The LAC view of a column (one per column, kept).</summary>
        public IConfigByLAC GetLacColumnHelper(int column = 0)
        {
            LACColumnHelper helper;
            if (!_columnHelpers.TryGetValue(column, out helper)) _columnHelpers[column] = helper = new LACColumnHelper(this, column);
            return helper;
        }

        /// <summary>The column whose circuits were last brought up to date.</summary>
        public int CurrentColumn { get; private set; }

        public void SetCurrentCircuit(int column)
        {
            CurrentColumn = column;
        }

        /// <summary>Clears the LAC file data of the column and the array's LAC data.</summary>
        public void ClearLACData(int column)
        {
            GetLacColumnHelper(column).LACData.Clear();
            LacData.Clear();
        }

        /// <summary>The places (column, row) of the column's boxes on the circuit, from the first row.</summary>
        public List<Point> GetPositionsInCircuit(int column, int circuitId)
        {
            ICircuit circuit = GetCircuitById(circuitId);
            if (circuit == null) return new List<Point>();
            return Enumerable.Range(0, GetRowCount(column)).Where(r => circuit.Bandpasses.Any(b => b.ParentContainer != null && b.ParentContainer == GetItemAtPosition(column, r)))
                .Select(r => new Point(column, r)).ToList();
        }

        /// <summary>The grid place (column, row) of the venue device with the key in its array; (-1, -1) when it sits on no grid.</summary>
        public static Point PositionOf(IVenueElementKey key)
        {
            Node node = NodeCollectionManager.Instance.GetNodeByKey(key);
            GriddedNodeCollection grid = node == null ? null : node.Parent as GriddedNodeCollection;
            int column = -1, row = -1;
            if (grid != null) grid.TryGetItemPosition(node, out column, out row);
            return new Point(column, row);
        }

        /// <summary>The device at the grid place (column X, row Y); null where none is.</summary>
        public IVenueDevice GetDeviceAtPosition(Point pt)
        {
            return GetItemAtPosition(pt.X, pt.Y) as IVenueDevice;
        }

        internal bool IsOnCircuit(IVenueItem item)
        {
            return CircuitOf(item) != null;
        }

        internal bool IsRearFiring(IVenueItem item)
        {
            return _rearFiringItems.Contains(item);
        }

        internal int NextCircuitId()
        {
            return _circuits.Count == 0 ? 1 : _circuits.Max(c => c.Id) + 1;
        }

        /// <summary>Unlinks the circuits' channels from the amplifiers and drops the circuits.</summary>
        internal void RemoveCircuits(IEnumerable<ICircuit> circuits)
        {
            foreach (ICircuit circuit in circuits.ToList())
            {
                foreach (IBandpass b in circuit.Bandpasses) BandpassHelper.ClearBandpassAssociation(b);
                _circuits.Remove(circuit);
                circuit.Dispose();
            }
        }

        /// <summary>The column holds boxes of different products (a change there may regroup its circuits, 048 DeleteContainer then circuits it anew).</summary>
        public bool CheckDiffTypes(int column)
        {
            return ColumnItems(column).OfType<Node>().Select(n => n.ProductName).Distinct().Count() > 1;
        }

        /// <summary>Brings the circuits of each column holding one of the (grid column, row) locations up to date (ResizeCircuiting).</summary>
        public void SetCircuits(List<System.Windows.Point> locations)
        {
            foreach (int column in locations.Select(l => (int)l.X).Distinct().Where(c => c >= 0 && c < ColumnCount)) ResizeCircuiting(column);
        }

        /// <summary>Boxes that left the grid leave their circuits (a circuit left without channels goes); the column's boxes on none get circuits.</summary>
        public void ResizeCircuiting(int column)
        {
            int c, r;
            foreach (ICircuit circuit in _circuits.ToList())
            {
                foreach (IBandpass b in circuit.Bandpasses.Where(b => b.ParentContainer != null && !TryGetItemPosition(b.ParentContainer, out c, out r)).ToList())
                {
                    BandpassHelper.ClearBandpassAssociation(b);
                    circuit.Bandpasses.Remove(b);
                }
                if (circuit.Bandpasses.Count == 0) RemoveCircuits(new[] { circuit });
            }
            GetLacColumnHelper(column).SetupCircuits();
        }

        private int _batchDepth;
        private bool _reInitializePending;

        /// <summary>Holds re-circuiting back until EndBatchCircuitUpdates, so a change of several settings circuits once.</summary>
        public void BeginBatchCircuitUpdates()
        {
            _batchDepth++;
        }

        public void EndBatchCircuitUpdates()
        {
            if (_batchDepth > 0) _batchDepth--;
            if (_batchDepth > 0 || !_reInitializePending) return;
            _reInitializePending = false;
            ReInitializeCircuiting();
        }

        /// <summary>Circuits every column again by its modes; the channels keep the amplifier channels they had.</summary>
        public void ReInitializeCircuiting()
        {
            if (_batchDepth > 0)
            {
                _reInitializePending = true;
                return;
            }
            RememberAssociations(_circuits);
            RemoveCircuits(_circuits);
            for (int column = 0; column < ColumnCount; column++) GetLacColumnHelper(column).SetupAllCircuits();
            ReInitializeBandpassAssociations();
        }

        public void ReInitializeCircuiting(int column)
        {
            RememberAssociations(GetCircuitsInColumn(column));
            GetLacColumnHelper(column).SetupAllCircuits();
            ReInitializeBandpassAssociations();
        }

        private readonly Dictionary<string, IBandpass> _associationsToRestore = new Dictionary<string, IBandpass>();

        /// <summary>A speaker channel by its box, type and turn among the box's channels of that type in its circuit.</summary>
        private static string ChannelKey(ICircuit circuit, IBandpass bandpass)
        {
            int turn = circuit.Bandpasses.TakeWhile(b => b != bandpass).Count(b => b.ParentContainer == bandpass.ParentContainer && OwnType(b) == OwnType(bandpass));
            return bandpass.ParentContainer.Key + "|" + OwnType(bandpass) + "|" + turn;
        }

        /// <summary>The type a channel was made with (a linked one shows its partner's).</summary>
        private static BandpassChannelTypes OwnType(IBandpass bandpass)
        {
            Bandpass b = bandpass as Bandpass;
            return b != null ? b.OrigType : bandpass.Type;
        }

        private void RememberAssociations(IEnumerable<ICircuit> circuits)
        {
            foreach (ICircuit circuit in circuits)
                foreach (IBandpass b in circuit.Bandpasses.Where(b => b.IsAssociated && b.ParentContainer != null))
                    _associationsToRestore[ChannelKey(circuit, b)] = b.AssociatedBandpass;
        }

        /// <summary>Links each speaker channel again to the amplifier channel its box's channel had before re-circuiting, when that one is still free.</summary>
        public void ReInitializeBandpassAssociations()
        {
            foreach (ICircuit circuit in _circuits)
                foreach (IBandpass b in circuit.Bandpasses.Where(b => !b.IsAssociated && b.ParentContainer != null))
                {
                    IBandpass amp;
                    if (_associationsToRestore.TryGetValue(ChannelKey(circuit, b), out amp) && !amp.IsAssociated)
                    {
                        b.AssociatedBandpass = amp;
                        amp.AssociatedBandpass = b;
                    }
                }
            _associationsToRestore.Clear();
            RefreshCircuit();
        }
    

        /// <summary>
        /// Writes the grid, then the circuit modes and each speaker circuit: its model and, channel
        /// by channel, the box's place, the type it was made with and its guid (the venue file's
        /// bandpass associations name channels by guid).
        /// </summary>
        protected override void AddUniqueXmlData(XElement element)
        {
            base.AddUniqueXmlData(element);
            element.SetAttributeValue("TopBoxCircuitMode", TopBoxCircuitMode);
            element.SetAttributeValue("SubwooferCircuitMode", SubwooferCircuitMode);
            element.SetAttributeValue("SubMode", SubMode);
            element.SetAttributeValue("LowFrequencyMode", LowFrequencyMode);
            element.SetAttributeValue("SmallboxMode", SmallboxMode);
            element.SetAttributeValue("VTX_V20Mode", VTX_V20Mode);
            element.SetAttributeValue("MirroringSelected", MirroringSelected);
            element.SetAttributeValue("UseSpareChannels", UseSpareChannels);
            element.SetAttributeValue("SpareChannelRackOrientation", SpareChannelRackOrientation);
            element.SetAttributeValue("AmplificationOrder", AmplificationOrder);
            foreach (ISpeakerCircuit circuit in _circuits.OfType<ISpeakerCircuit>())
            {
                XElement xc = new XElement("SpeakerCircuit", new XAttribute("Id", circuit.Id),
                    new XAttribute("Model", circuit.SpeakerModel.Model), new XAttribute("PoweredInput", circuit.SpeakerModel.PoweredInput));
                foreach (IBandpass b in circuit.Bandpasses)
                {
                    int column, row;
                    if (b.ParentContainer == null || !TryGetItemPosition(b.ParentContainer, out column, out row)) continue;
                    XElement xb = new XElement("Bandpass", new XAttribute("Column", column), new XAttribute("Row", row),
                        new XAttribute("Type", OwnType(b)), new XAttribute("Guid", b.GuidId));
                    IChannelData channel = b as IChannelData;
                    if (channel != null) xb.SetAttributeValue("Channel", channel.ChannelNumber);
                    xc.Add(xb);
                }
                element.Add(xc);
            }
            element.Add(new XElement("LacData", LacDataXml(LacData)));
            if (OriginalLacDataHelper != null) element.Add(new XElement("OriginalLacData", LacDataXml(OriginalLacDataHelper)));
        }

        /// <summary>The LAC data of each circuit, as ArrayDataHelper.ReadData reads it back.</summary>
        private XElement LacDataXml(ArrayDataHelper data)
        {
            return ArrayDataHelper.CreateCircuitDataElement(_circuits.Select(c => data.WriteData(c.Id)).ToList());
        }

        /// <summary>Reads the grid, then makes the written circuits again over its boxes (the channels keep their guids).</summary>
        public override void FromXml(XElement element)
        {
            base.FromXml(element);
            TopBoxCircuitMode = Read(element, "TopBoxCircuitMode", TopBoxCircuitMode);
            SubwooferCircuitMode = Read(element, "SubwooferCircuitMode", SubwooferCircuitMode);
            SubMode = Read(element, "SubMode", SubMode);
            LowFrequencyMode = Read(element, "LowFrequencyMode", LowFrequencyMode);
            SmallboxMode = Read(element, "SmallboxMode", SmallboxMode);
            VTX_V20Mode = Read(element, "VTX_V20Mode", VTX_V20Mode);
            MirroringSelected = Read(element, "MirroringSelected", MirroringSelected);
            SpareChannelRackOrientation = Read(element, "SpareChannelRackOrientation", SpareChannelRackOrientation);
            UseSpareChannels = (bool?)element.Attribute("UseSpareChannels") ?? UseSpareChannels;
            AmplificationOrder = (int?)element.Attribute("AmplificationOrder") ?? AmplificationOrder;
            foreach (XElement xc in element.Elements("SpeakerCircuit"))
            {
                Model model;
                System.Enum.TryParse((string)xc.Attribute("Model"), out model);
                SpeakerCircuit circuit = new SpeakerCircuit((int)xc.Attribute("Id"), new SpeakerModel(model, SpeakerModel.ParsePoweredInput((string)xc.Attribute("PoweredInput"))));
                foreach (XElement xb in xc.Elements("Bandpass"))
                {
                    IVenueItem box = GetItemAtPosition((int)xb.Attribute("Column"), (int)xb.Attribute("Row"));
                    if (box == null) continue;
                    SpeakerBandpass b = xb.Attribute("Channel") != null
                        ? new PoweredSpeakerBandpass(box, (string)xb.Attribute("Type"), box.Key, (int)xb.Attribute("Channel"), circuit.Id, circuit.Bandpasses.Count, null, null)
                        : new SpeakerBandpass(box, (string)xb.Attribute("Type"), circuit.Id, circuit.Bandpasses.Count, null, null);
                    b.GuidId = (System.Guid)xb.Attribute("Guid");
                    circuit.Bandpasses.Add(b);
                }
                AddCircuit(circuit);
            }
            if (element.Element("LacData") != null) LacData.ReadData(element.Element("LacData"));
            if (element.Element("OriginalLacData") != null)
            {
                OriginalLacDataHelper = new ArrayDataHelper(TuningData);
                OriginalLacDataHelper.ReadData(element.Element("OriginalLacData"));
            }
        }

        /// <summary>The enum value an attribute names; the present one when it is missing or names none.</summary>
        private static T Read<T>(XElement element, string name, T present) where T : struct
        {
            T value;
            return System.Enum.TryParse((string)element.Attribute(name), out value) ? value : present;
        }
    }
}
