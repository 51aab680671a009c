/*
 * Rebuilds the selected speaker array in the venue from a project file the user picks. A ".lineac"
 * file is read through the LAC instance (the LAC2 path), and any other chosen file through
 * LACModel.FileIO (the LAC3 path); _useLAC3 records which reader the shared helpers consult. Once
 * a file opens and passes the version, product and array-type checks, an update method runs a
 * fixed sequence: save rack bandpass links, empty the array, add one device per box, set circuit
 * modes, crossovers and orientation, build circuits, relink the bandpasses, then push filters,
 * attenuation, delay and polarity into the LACHelper of every aliased item. For ground stacks,
 * Stride and NumBoxes select one stack's slice of the reader's speaker list.
 */
namespace PMComponents
{
    using Foundation;
    using Foundation.Interfaces;
    using TELTANEX.VALRIBEX.Storage;
    using TELTANEX.VALRIBEX.Storage.Interfaces;
    using BRATEMEX;
    using LACModel;
    using SpeakerModel = TELTANEX.VALRIBEX.Storage.SpeakerModel;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Both readers live in static properties, so every instance shares whichever project was
    /// opened last; the instance fields hold only the per-import flags, version and type rules, and
    /// saved circuit links.
    /// </summary>
    public class LACWrapper
    {
        /// <summary>
        /// Set by the import paths: true once a non-.lineac file is chosen, false for a .lineac
        /// file. GetBoxFacing, GetBoxPolarity, GetFilters, StoreLAC_Settings and the verify methods
        /// all branch on it.
        /// </summary>
        private bool _useLAC3                              = false;
        /// <summary>
        /// Set only by ImportSubwooferGroundStacksFromLAC and never reset here; it lets
        /// VerifyArrayTypeCompatibility accept a SubwooferGroundStack cluster type without
        /// consulting the compatibility map.
        /// </summary>
        private bool _importSubwooferGroundStack           = false;
        /// <summary>
        /// 24 rows of 7 filter slots, replaced wholesale by GetFilters at the start of
        /// StoreLAC_Settings; only slots 0 to 4 of each row are filled and read.
        /// </summary>
        private LACFilter[ , ] _filters                    = new LACFilter[24, 7];
        private readonly IDeleteContainer _deleteContainer = null;
        private readonly ProductInfoCollection _productInfoCollection      = null;

        /// <summary>
        /// Project versions accepted by VerifyFileCompatibility. The first constructor adds
        /// LAC.VersionNumber and 15; the second adds only the LAC3 reader's own Version.
        /// </summary>
        private List<int> _supportedLACVersions = new List<int>();

        /// <summary>
        /// Maps a file's cluster type to the container type the target array must have. A cluster
        /// type with no key is always rejected, so each constructor decides which file types can be
        /// imported at all.
        /// </summary>
        private Dictionary<LACModel.ClusterType, Foundation.SpeakerContainers> _arrayTypeCompatibilityMap = new Dictionary<LACModel.ClusterType, Foundation.SpeakerContainers>();

        /// <summary>
        /// Product types that the LAC3 path refuses; currently a single entry.
        /// </summary>
        private List<LACModel.ProductType> _incompatibleProductTypeMap = new List<LACModel.ProductType>
        {
            LACModel.ProductType.Left210
        };

        /// <summary>
        /// Filled by StoreCircuitAssociations before the array is emptied and drained by
        /// RestoreCircuitAssociations after the new circuits exist, so amplifier bandpass links
        /// survive the rebuild. It is cleared only when a restore pass completes.
        /// </summary>
        private readonly List<CircuitAssociation> circuitAssociations = new List<CircuitAssociation>();
        /// <summary>
        /// One saved bandpass link. On restore, a new bandpass is relinked only if all five
        /// identifying fields (array key, speaker model, type, circuit index, bandpass index)
        /// match.
        /// </summary>
        private class CircuitAssociation {
            public IVenueElementKey arrayKey;
            public SpeakerModel speaker;
            public BandpassChannelTypes type;
            public int cIdx;
            public int bIdx;
            public RackBandpass rackBandpass;
        }

        #region Public Methods

        /// <summary>
        /// Used for an ordinary array. Neither reader is created here; ImportFromLAC creates or
        /// reinitialises whichever one the chosen file needs.
        /// </summary>
        public LACWrapper(IConfigByLAC array, IPMVenueViewModel pmVenueViewModel, IDeleteContainer deleteContainer, ProductInfoCollection productInfoCollection)
        {
            CurrentArray                        = array;
            Surface                             = pmVenueViewModel;
            IsSubwooferGroundStack              = false;
            _deleteContainer                    = deleteContainer;
            _productInfoCollection              = productInfoCollection;
            _supportedLACVersions.Add(LAC.VersionNumber);
            _supportedLACVersions.Add(15);
            // FlownSub maps to Cluster, the same container as Cluster, so both file types are
            // accepted for a non-inverted array.
            _arrayTypeCompatibilityMap.Add(LACModel.ClusterType.Cluster,      Foundation.SpeakerContainers.Cluster);
            _arrayTypeCompatibilityMap.Add(LACModel.ClusterType.FlownCluster, Foundation.SpeakerContainers.FlownCluster);
            _arrayTypeCompatibilityMap.Add(LACModel.ClusterType.FlownSub,     Foundation.SpeakerContainers.Cluster);
        }

        /// <summary>
        /// Used for subwoofer ground stacks. CurrentArray is not set here;
        /// ImportSubwooferGroundStacksFromLAC assigns it before any verification reads it.
        /// </summary>
        public LACWrapper(IPMVenueViewModel surface)
        {
            Surface                          = surface;
            IsSubwooferGroundStack           = true;
            _productInfoCollection           = surface.ProdInfo;
            _deleteContainer                 = surface.DeleteContainer;
            // The static reader may already exist from another instance; it is reused and only
            // reinitialised.
            if (LAC3FileIO == null)
            {
                LAC3FileIO                   = new LACModel.FileIO();
            }

            LAC3FileIO.SetupIndependent();
            // Only the version reported by this reader is accepted, and only the
            // SubwooferGroundStack mapping is added below, so every other cluster type fails
            // verification.
            _supportedLACVersions.Add(LAC3FileIO.Version);
            _arrayTypeCompatibilityMap.Add(LACModel.ClusterType.SubwooferGroundStack, Foundation.SpeakerContainers.Flown);
        }

        /// <summary>
        /// Shows a file dialog and imports into CurrentArray. Cancel or a blank name does nothing,
        /// and any exception is reported in a message box rather than thrown.
        /// </summary>
        public void ImportFromLAC()
        {
            try
            {
                // The first filter entry lists both extensions so either format can be picked
                // without switching filters.
                OpenFileDialog browse = new OpenFileDialog
                {
                    DefaultExt  = "lac3",
                    Filter      = "LAC File|*.lac3;*.lineac|LAC3 File (*.lac3)|*.lac3|LineAC File (*.lineac)|*.lineac",
                    Title       = "Import LAC Project File",
                    FileName    = "",
                    Multiselect = false
                };
                DialogResult result = browse.ShowDialog();

                if (result == DialogResult.OK && !string.IsNullOrWhiteSpace(browse.FileName))
                {
                    // Case-insensitive check: only a ".lineac" name takes the LAC2 path; every
                    // other selected name, ".lac3" included, takes the LAC3 path.
                    if (browse.FileName.ToLower().EndsWith(".lineac"))
                    {
                        // We are using LAC2
                        _useLAC3 = false;
                        // The LAC2 instance is created, initialised and loaded once, then kept in
                        // the static property. Later imports only call LACinit again.
                        if (LACInstance2 == null)
                        {
                            LACInstance2 = new LAC("PM");
                            // If initialisation fails, the method returns before the array is
                            // touched.
                            if (LACInstance2 == null || !LACInstance2.LACinit())
                            {
                                Utilities.WPFMessageBox.Show("Error: Cannot initialize LAC2");
                                return;
                            }

                            LACInstance2.LAC_Load(null, null);
                        }
                        else
                        {
                            LACInstance2.LACinit();
                        }

                        // Stacked-on-end is tested first and wins over InvertYAxis. For example,
                        // an array that is both stacked on end and Y-inverted gets TwoBoxFlown; an
                        // array with neither flag keeps Single.
                        LAC.ClusterType clustType = LAC.ClusterType.Single; // default
                        if (CurrentArray.IsStackedOnEnd)
                        {
                            clustType = LAC.ClusterType.TwoBoxFlown; // PM uses flown 2 box for stack on ends
                        }
                        else if (CurrentArray.InvertYAxis)
                        {
                            clustType = LAC.ClusterType.Flown; // PM uses flown for center stack
                        }
                        
                        LACInstance2.SetClustType(clustType, CurrentArray.IsMirrored);

                        // VerifyFileCompatibility is passed as a callback, so the version check
                        // runs inside OpenProject. The array is rebuilt only when OpenProject
                        // returns true.
                        if (LACInstance2.OpenProject(browse.FileName, VerifyFileCompatibility))
                        {
                            UpdateArrayFromLAC2();
                        }
                    }
                    else
                    {
                        // We are using LAC3
                        _useLAC3 = true;
                        if (LAC3FileIO == null)
                        {
                            LAC3FileIO = new LACModel.FileIO();
                            if (LAC3FileIO == null)
                            {
                                Utilities.WPFMessageBox.Show("Error: Cannot initialize LAC3");
                                return;
                            }

                            // SetupIndependent is called on both branches, so the reader is reset
                            // before every open.
                            LAC3FileIO.SetupIndependent();
                        }
                        else
                        {
                            LAC3FileIO.SetupIndependent();
                        }

                        // Short-circuit order: the product check runs only after a successful
                        // open, and the array-type check only if the product passed. Each check
                        // shows its own message when it fails.
                        if (LAC3FileIO.OpenProject(browse.FileName) &&
                            VerifyProductTypeCompatibility(LAC3FileIO.ProductType) &&
                            VerifyArrayTypeCompatibility(LAC3FileIO.ClusterType))
                        {
                            // An ordinary import reads from the start of the speaker list (stack
                            // 0, Stride 0) and does not use ground-stack mode.
                            UpdateArrayFromLAC3(CurrentArray, 0, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.WPFMessageBox.Show("Error: Cannot import LAC project file. " + ex.Message);
            }
        }

        /// <summary>
        /// Opens and validates a LAC3 file but does not rebuild anything. Returns true only when
        /// the open and both checks succeed, and false on cancel, failure or any exception.
        /// Rebuilding is left to UpdateArrayFromLAC3, which reads the same static reader.
        /// </summary>
        public bool ImportSubwooferGroundStacksFromLAC(CircuitableGriddedNodeCollection dummy)
        {
            try
            {
                // CurrentArray must be assigned before verification, because
                // VerifyArrayTypeCompatibility reads its InvertYAxis and IsStackedOnEnd flags.
                CurrentArray = dummy.GetLacColumnHelper(0);
                OpenFileDialog browse = new OpenFileDialog
                {
                    DefaultExt  = "lac3",
                    Filter      = "LAC3 File (*.lac3)|*.lac3",
                    Title       = "Import LAC3 Project File",
                    FileName    = "",
                    Multiselect = false
                };

                DialogResult result = browse.ShowDialog();
                if (result == DialogResult.OK && !string.IsNullOrWhiteSpace(browse.FileName))
                {
                    _useLAC3 = true;
                    if (LAC3FileIO == null)
                    {
                        LAC3FileIO = new LACModel.FileIO();
                        if (LAC3FileIO == null)
                        {
                            Utilities.WPFMessageBox.Show("Error: Cannot initialize LAC3");
                            return false;
                        }

                        LAC3FileIO.SetupIndependent();
                    }
                    else
                    {
                        LAC3FileIO.SetupIndependent();
                    }

                    // Set before the checks so VerifyArrayTypeCompatibility accepts a
                    // SubwooferGroundStack file even when the map alone would reject it.
                    _importSubwooferGroundStack = true;
                    if (LAC3FileIO.OpenProject(browse.FileName) && 
                        VerifyProductTypeCompatibility(LAC3FileIO.ProductType) &&
                        VerifyArrayTypeCompatibility(LAC3FileIO.ClusterType))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {}

            return false;
        }

        #endregion // Public Methods

        # region private methods

        /// <summary>
        /// Exact membership test against the versions added by the constructor.
        /// </summary>
        private bool VerifyFileCompatibility(int lacVersion)
        {
            // Basic verification, should expand to check further details if necessary
            return (_supportedLACVersions.Contains(lacVersion));
        }

        /// <summary>
        /// Returns true for LAC2 without checking anything. For LAC3, the target type comes from
        /// the array's flags and must equal the map's value for the file's cluster type.
        /// </summary>
        private bool VerifyArrayTypeCompatibility(ClusterType importingArrayType)
        {
            bool retVal = true;
            if (_useLAC3) // only change behavior if lac3 is being used, adhere to original behavior for lac2
            {
                // Account for case where subwoofer groundstack is selected and imported cluster type is subwoofer groundstack
                // and ONLY on startup verification
                if (_importSubwooferGroundStack && importingArrayType == ClusterType.SubwooferGroundStack)
                {
                    return true;
                }

                // Derived target type: not inverted gives Cluster; inverted and stacked on end
                // gives Flown; inverted only gives FlownCluster.
                SpeakerContainers currentArrayType = SpeakerContainers.Cluster;
                if (CurrentArray.InvertYAxis)
                {
                    currentArrayType = CurrentArray.IsStackedOnEnd ? SpeakerContainers.Flown : SpeakerContainers.FlownCluster;
                }

                // Example: a FlownSub file on a non-inverted array maps to Cluster, which matches,
                // so the import passes. A FlownCluster file on the same array maps to
                // FlownCluster, which does not match, so the message below is shown and false is
                // returned.
                retVal = _arrayTypeCompatibilityMap.ContainsKey(importingArrayType) && _arrayTypeCompatibilityMap[importingArrayType] == currentArrayType;
                if (!retVal)
                {
                    Utilities.WPFMessageBox.Show("Array type mismatch", $"{Utilities.TeltaNexCommon.GetEnumDescription(importingArrayType)} being imported is not compatible with the selected array type.");
                }
            }

            return retVal;
        }

        /// <summary>
        /// Rejects only LAC3 product types listed in _incompatibleProductTypeMap; a null product
        /// type and every LAC2 import pass.
        /// </summary>
        private bool VerifyProductTypeCompatibility(ProductType? productType)
        {
            bool retVal = true;
            if (_useLAC3 && productType.HasValue && _incompatibleProductTypeMap.Contains(productType.Value))
            {
                retVal = false;
                Utilities.WPFMessageBox.Show("Invalid System Type", $"{Utilities.TeltaNexCommon.GetEnumDescription(productType.Value)} is incompatible with Performance Manager.");
            }

            return retVal;
        }

        /// <summary>
        /// Orientation false means rear-facing. boxIndex indexes the reader's full speaker list, so
        /// LAC3 callers pass the Stride-adjusted index.
        /// </summary>
        public BoxOrientation GetBoxFacing(int boxIndex)
        {
            var ret = BoxOrientation.Front;
            if (_useLAC3)
            {
                // Facing is read from DB.Speakers, whereas polarity below is read from
                // ArrayMdl.Speakers.
                ret = (LAC3FileIO.DB.Speakers[boxIndex].Orientation == false) ? BoxOrientation.Rear : BoxOrientation.Front;
            }
            else
            {
                ret = (LACInstance2.GetOrient(boxIndex) == false) ? BoxOrientation.Rear : BoxOrientation.Front;
            }

            return ret;
        }

        /// <summary>
        /// A false polarity flag from either reader maps to Negative; anything else stays Positive.
        /// </summary>
        public BoxPolarity GetBoxPolarity(int boxIndex)
        {
            var ret        = BoxPolarity.Positive;
            bool bPolarity = (_useLAC3) ? LAC3FileIO.ArrayMdl.Speakers[boxIndex].Polarity
                                        : LACInstance2.GetBoxPolarity(boxIndex);
            if (bPolarity == false)
            {
                ret = BoxPolarity.Negative;
            }

            return ret;
        }

        //Local vars
        private static LACModel.FileIO LAC3FileIO { get; set; }
        /// <summary>
        /// Like LAC3FileIO above, this reader is static. Constructors and import methods create it
        /// on demand, so a value set by one instance is seen by all others.
        /// </summary>
        private static LAC LACInstance2 { get; set; }

        /// <summary>
        /// Assigned by the first constructor, by ImportSubwooferGroundStacksFromLAC and by
        /// UpdateArrayFromLAC3. The build and circuit helpers all write into whichever array it
        /// holds at the time.
        /// </summary>
        private IConfigByLAC CurrentArray { get; set; }

        /// <summary>
        /// Reads the reader's nCont directly, so the LAC3 reader must already exist.
        /// </summary>
        public int SubwooferGroundStackCount => LAC3FileIO.nCont;

        public bool IsSubwooferGroundStack { get; set; }

        /// <summary>
        /// For ground stacks, HorizontalGSoEBoxes selects FlownCluster, otherwise Flown. For other
        /// arrays, only Cluster and FlownSub give Cluster; any other cluster type leaves the enum's
        /// zero value. BoxIdxM compares this against Flown.
        /// </summary>
        public SpeakerContainers ArrayType
        {
            get
            {
                SpeakerContainers value = 0;
                if (IsSubwooferGroundStack)
                {
                    value = LAC3FileIO.HorizontalGSoEBoxes ? SpeakerContainers.FlownCluster : SpeakerContainers.Flown;
                }
                else
                {
                    switch (LAC3FileIO.ArrayMdl.ClusterType)
                    {
                        case LACModel.ClusterType.Cluster:
                        case LACModel.ClusterType.FlownSub:
                            value = SpeakerContainers.Cluster;
                            break;
                    }
                }

                return value;
            }
        }
        private IPMVenueViewModel Surface { get; set; }
        private int StackNum { get; set; }
        /// <summary>
        /// Offset of the current ground stack within the reader's speaker list; 0 for ordinary
        /// imports.
        /// </summary>
        private int Stride { get; set; }

        /// <summary>
        /// Number of grid rows built for the current import: the reader's nSubs for one ground
        /// stack, otherwise the reader's NumBoxes.
        /// </summary>
        private int NumBoxes { get; set; }
        /// <summary>
        /// This assumes the circuit number, not the box index.
        /// </summary>
        private int BoxIdxM(int idx)
        {
            // The subwoofer ground stack horizontal effect/flown config is currently only used in center stack. In all other
            // cases, GetBoxFacing for subwoofer-class speakers always gives us the right orientation. For center stack, though,
            // we have to mirror the index so that it targets the correct vector, which is mirrored for pan direction.
            if (_useLAC3 && IsSubwooferGroundStack && ArrayType == SpeakerContainers.Flown && CurrentArray.AssociatedRackOrientation == HouseOrientation.CenterFoH)
            {
                // Mirrors the index within the stack. For example, with NumBoxes 4, circuit 0 maps
                // to 3 and 3 maps to 0; in every other case the index is returned unchanged.
                return NumBoxes - idx - 1;
            }

            return idx;
        }

        /// <summary>
        /// Rebuilds source from the open LAC3 project. For ground stacks it reads stack number
        /// stack; otherwise it reads the whole list. The steps below must stay in this order.
        /// </summary>
        public void UpdateArrayFromLAC3(IConfigByLAC source, int stack, bool isSubwooferGroundStack)
        {
            CurrentArray = source;
            StackNum     = stack;
            IsSubwooferGroundStack = isSubwooferGroundStack;
            if (isSubwooferGroundStack)
            {
                // Example: with nSubs 4, stack 2 gets Stride 8 and reads speakers 8 to 11.
                Stride               = (stack * LAC3FileIO.nSubs);
                NumBoxes           =  LAC3FileIO.nSubs;
                if (CurrentArray.IsStackedOnEnd)
                {
                    // Mirroring is turned off for a stacked-on-end ground stack.
                    CurrentArray.Model.MirroringSelected = Mirroring.None;
                }
            }
            else
            {
                Stride               = 0;
                NumBoxes           = LAC3FileIO.NumBoxes;
            }

            // Links are saved first because EmptyCurrentArray deletes the devices whose circuits
            // hold them.
            StoreCircuitAssociations();
            EmptyCurrentArray();
            CheckForV20Mode();
            // Devices are added before the mode, circuit and orientation steps, since those steps
            // look up devices and circuits by grid position.
            BuildArrayFromLACData3();
            CheckForSubwooferMode();
            AddCircuitInfo();
            StoreCrossovers3();
            // Orientation runs before circuiting because its cardioid result changes how multi-box
            // circuits are set up.
            var hasCardioid = StoreOrientation3();
            CircuitArrayFromLACData3(hasCardioid);
            // Relinking and StoreLAC_Settings both need the new circuits, so they run after
            // CircuitArrayFromLACData3.
            RestoreCircuitAssociations();
            StoreLAC_Settings();
            PushLACSettingToArray();
            // The snapshot is taken last, after the imported settings are pushed, so it holds the
            // imported values.
            StoreOriginalLACDataInArray();
            UpdateDirtyOnStore();
        }

        private void StoreOriginalLACDataInArray()
        {
            var allItems = ((IAliasable)CurrentArray).GetAliasedItemsAndSelf();
            foreach (var item in allItems)
            {
                if (item != null)
                {
                    // Each aliased item gets a fresh ArrayDataHelper built from the LACHelper of
                    // its first column helper.
                    item.Model.OriginalLacDataHelper = new ArrayDataHelper(item.Model.GetLacColumnHelper(0).LACHelper);
                }
            }
        }

        /// <summary>
        /// Use the device create path...
        /// </summary>
        private void UpdateArrayFromLAC2()
        {
            // Same save, empty and build order as the LAC2 path, but LAC2 box indexes are used
            // directly as grid rows, with no Stride or mirroring.
            StoreCircuitAssociations();
            EmptyCurrentArray();
            BuildArrayFromLACData2();
            // Subs must be done AFTER having all the boxes on grid so we can determine which box has Rear Firing set.
            bool haveCardioid = false;
            for (int row = 0; row < LACInstance2.NumberOfBoxes; row++)
            {
                // Looks up the device at column 0 and the same row, so this relies on the grid
                // rows built just above.
                if ((SpeakerModel.IsSubModel(ProductNameFromBoxType2(LACInstance2.GetBoxType(row)))) && (GetBoxFacing(row) == BoxOrientation.Rear))
                {
                    IPMDeviceBaseViewModel speaker = Surface.FindDevice(CurrentArray.GetDeviceAtPosition(new Point(0, row)).Key) as IPMDeviceBaseViewModel;
                    if (speaker != null)
                    {
                        speaker.IsRearFiring = true; //network takes care of updating subwoofer cardioids in circuits
                    }

                    haveCardioid = true;
                }
            }

            // Mirrored pairing is circuited only if the array allows mirroring. Otherwise the
            // error path replaces the file's grouping with default circuits. A non-mirrored
            // grouping is always circuited as read.
            if (CheckArrayMirrored())
            {
                if (CurrentArray.IsMirroringPossible)
                {
                    CircuitArrayFromLACData2(haveCardioid);
                }
                else
                {
                    CircuitMirroredArrayError();
                }
            }
            else
            {
                CircuitArrayFromLACData2(haveCardioid);
            }

            RestoreCircuitAssociations();
            StoreLAC_Settings();
            PushLACSettingToArray();
            // Crossover and throw are applied after the per-circuit settings, to every aliased
            // item.
            GetCrossoverFromLAC2();
            GetThrowFromLAC2();
            UpdateDirtyOnStore();
        }

        /// <summary>
        /// Skipped for arrays with powered speakers. Otherwise every bandpass of every circuit,
        /// across the array and its aliases, is recorded with its rack bandpass, which may be null.
        /// Any exception ends the pass silently and keeps whatever was recorded so far.
        /// </summary>
        private void StoreCircuitAssociations()
        {
            if(CurrentArray.HasPoweredSpeakers) {
                return;
            }

            try
            {
                IEnumerable<IConfigByLAC> allItems = ((IAliasable)CurrentArray).GetAliasedItemsAndSelf();
                foreach (var item in allItems) {
                    IVenueElementKey arrayKey = item.Path;
                    List<ICircuit> circuits = item.GetCircuits();
                    // An item whose circuit list is null, or whose first entry is null, is
                    // skipped.
                    if (circuits?[0] != null)
                    {
                        for (int cIdx = 0; cIdx < circuits.Count; cIdx++)
                        {
                            for (int bIdx = 0; bIdx < circuits[cIdx].Bandpasses.Count; bIdx++)
                            {
                                SpeakerCircuit speakerCircuit = circuits[cIdx] as SpeakerCircuit;
                                IBandpass bandpass = circuits[cIdx].Bandpasses[bIdx];
                                CircuitAssociation assoc = new CircuitAssociation
                                {
                                    arrayKey = arrayKey,
                                    speaker = speakerCircuit.SpeakerModel,
                                    type = bandpass.Type,
                                    cIdx = cIdx,
                                    bIdx = bIdx,
                                    rackBandpass = bandpass.AssociatedBandpass as RackBandpass,
                                };
                                circuitAssociations.Add(assoc);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// For each new bandpass, finds a saved link with the same array key, speaker model, type
        /// and circuit and bandpass indexes, and reconnects its rack bandpass. If the rebuilt array
        /// has a different circuit layout, unmatched links are dropped.
        /// </summary>
        private void RestoreCircuitAssociations()
        {
            if (circuitAssociations.Any())
            {
                try {

                    List<IVenueElementKey> keysUsedAsAmplifierDevices = new List<IVenueElementKey>();
                    IEnumerable<IConfigByLAC> allItems = ((IAliasable)CurrentArray).GetAliasedItemsAndSelf();
                    foreach (var item in allItems) {
                        IVenueElementKey arrayKey = item.Path;
                        List<ICircuit> circuits = item.GetCircuits();
                        for (int cIdx = 0; cIdx < circuits.Count; cIdx++) {
                            SpeakerCircuit spCirc = circuits[cIdx] as SpeakerCircuit;
                            for (int bIdx = 0; bIdx < circuits[cIdx].Bandpasses.Count; bIdx++) {
                                CircuitAssociation assoc = circuitAssociations.Find(a =>
                                    a.arrayKey == arrayKey &&
                                    a.speaker == spCirc.SpeakerModel &&
                                    a.type == spCirc.Bandpasses[bIdx].Type &&
                                    a.cIdx == cIdx &&
                                    a.bIdx == bIdx
                                );
                                if (assoc != null && assoc.rackBandpass != null) {
                                    // Connect the saved product back to its bandpass
                                    var rackBandpass = assoc.rackBandpass;
                                    SpeakerArrayHelpers.AssociateBandpasses(circuits[cIdx].Bandpasses[bIdx] as SpeakerBandpass, rackBandpass);
                                    keysUsedAsAmplifierDevices.Add(rackBandpass.DeviceKey);
                                }
                            }
                        }
                    }

                    // Publishes the amplify event once, with each amplifier device key listed a
                    // single time, even when several bandpasses share one device.
                    SpeakerArrayHelpers.PublishAmplifyEvent(keysUsedAsAmplifierDevices.Distinct());
                    // Reached only if the whole pass ran without an exception; otherwise the saved
                    // links stay in the list.
                    circuitAssociations.Clear();
                }
                catch (Exception) {}
            }
        }

        /// <summary>
        /// Chooses a crossover by the preset name's suffix: a name ending "60" gives C60, one
        /// ending "80" gives C80, and anything else, such as a name ending "120", gives C120.
        /// </summary>
        private Crossover ToCrossover(string xover)
        {
            Crossover retval;

            if (xover.EndsWith("60"))
            {
                retval = Crossover.C60;
            }
            else if (xover.EndsWith("80"))
            {
                retval = Crossover.C80;
            }
            else
            {
                retval = Crossover.C120;
            }

            return retval;
        }

        private void GetCrossoverFromLAC2()
        {
            // The single crossover mode of the LAC2 project is applied to the array and every
            // alias.
            Crossover crossOver = LACInstance2.GetCrossoverMode().ToParserCrossover();
            var allItems = ((IAliasable)CurrentArray).GetAliasedItemsAndSelf();
            foreach (var item in allItems) {
                if(item != null) {
                    item.LACHelper.SetCrossover(crossOver);
                }
            }
        }

        /// <summary>
        /// Maps the LAC2 DSP mode to a throw setting: ShortThrow gives ShortThrow, MidThrow and
        /// Outdoor give LongThrow, DelayOnly gives UltraLongThrow, and any other mode keeps
        /// LongThrow. The result is applied to every item.
        /// </summary>
        private void GetThrowFromLAC2()
        {
            DSPmode dspMode = LACInstance2.GetDSP_Mode();
            Throw eqValue = Throw.LongThrow;
            switch (dspMode)
            {
                case DSPmode.ShortThrow:
                    eqValue = Throw.ShortThrow;
                    break;
                case DSPmode.MidThrow:
                case DSPmode.Outdoor:
                    eqValue = Throw.LongThrow;
                    break;
                case DSPmode.DelayOnly:
                    eqValue = Throw.UltraLongThrow;
                    break;
                default:
                    // Keep default
                    break;
            }

            var allItems = ((IAliasable)CurrentArray).GetAliasedItemsAndSelf();
            foreach (var item in allItems)
            {
                if(item != null)
                {
                    item.LACHelper.SetThrow(eqValue);
                }
            }
        }

        private void PushLACSettingToArray()
        {
            // Built from CurrentArray's circuits, not from each item's own.
            var circuitList = BuildCircuitListSet(0);
            var allItems = ((IAliasable)CurrentArray).GetAliasedItemsAndSelf();
            foreach (var item in allItems)
            {
                if(item != null)
                {
                    int idx = 0;
                    // Walks each item's circuits up to the first null entry and hands each one to
                    // the item's LACHelper.
                    foreach(var ckt in item.GetCircuits())
                    {
                        if (ckt == null)
                        {
                            break;
                        }

                        // The element read is discarded; the line only advances idx alongside the
                        // circuit loop.
                        _ = circuitList[idx++];
                        item.LACHelper.PushAssociatedImportDataToArray(ckt);
                    }
                }
            }
        }

        /// <summary>
        /// Final step of both update paths; asks each item's LACHelper to refresh its dirty state
        /// after the import.
        /// </summary>
        private void UpdateDirtyOnStore()
        {
            var allItems = ((IAliasable)CurrentArray).GetAliasedItemsAndSelf();
            foreach (var item in allItems)
            {
                if(item != null)
                {
                    item.LACHelper.UpdateDirty();
                }
            }
        }

        /// <summary>
        /// For each circuit, takes the first box in it and reads that box's filters, attenuation,
        /// delay and polarity, then records them on the circuit through each item's LACHelper.
        /// </summary>
        private void StoreLAC_Settings()
        {
            // Filters for all 24 rows are refreshed from the current reader before they are used.
            _filters = GetFilters();

            var circuitList = BuildCircuitListSet(0);
            var allItems = ((IAliasable)CurrentArray).GetAliasedItemsAndSelf();
            foreach (var item in allItems)
            {
                if(item != null)
                {
                    // Circuits come from CurrentArray on every pass, so each alias receives the
                    // same per-circuit data keyed by CurrentArray's circuits.
                    List<ICircuit> circuits = CurrentArray.GetCircuits();
                    for (int idx = 0; idx < circuits.Count; idx++)
                    {
                        if(circuits[idx] == null)
                        {
                            break;
                        }

                        // The first grid row of the circuit represents the whole circuit.
                        int boxIndex = circuitList[idx][0];
                        // Filter rows are flipped for a Y-inverted array. For example, with Count
                        // 6, grid row 1 reads filter row 4.
                        int totalBoxIndex = CurrentArray.InvertYAxis ? CurrentArray.Count - boxIndex - 1 : boxIndex;
                        int boxIndexM = BoxIdxM(boxIndex);
                        List<FilterDataSet> FiltersList = new List<FilterDataSet>();
                        // Only the five filled filter slots are passed on.
                        for (int fi = 0; fi < 5; fi++)
                        {
                            FiltersList.Add(_filters[totalBoxIndex, fi].ToStorageFilter());
                        }

                        // This reads the box type through the mirrored box index, as the LAC3
                        // attenuation and delay below do.
                        int boxType = Stride + boxIndexM;
                        string productName = (_useLAC3) ? ProductNameFromBoxType3(LAC3FileIO.ArrayMdl.Speakers[boxType].Type)
                                                        : ProductNameFromBoxType2(LACInstance2.GetBoxType(boxType));
                        // If productName does not parse, TryParse leaves model at its default
                        // value and the call still proceeds.
                        Enum.TryParse(productName, out Model model);
                        double attenUnclamped = 0;
                        if (_useLAC3)
                        {
                            // The LAC3 attenuation is negated before storage; the LAC2 value below
                            // is used as parsed.
                            attenUnclamped = -LAC3FileIO.DB.Speakers[Stride + boxIndexM].Att;
                        }
                        else
                        {
                            // The LAC2 attenuation is read with the unmirrored index, unlike the
                            // delay and polarity reads.
                            attenUnclamped = double.Parse(LACInstance2.GetBoxAtt(boxIndex));
                        }

                        double delay = 0;
                        if (_useLAC3)
                        {
                            // FlownSub files keep subwoofer delays in a separate list when it is
                            // present. Other cluster types read the speaker's own Del.
                            if (LAC3FileIO.ClusterType == ClusterType.FlownSub)
                            {
                                if(LAC3FileIO.FlownSubwooferDelays.Count > 0)
                                {
                                    // Milliseconds converted to seconds; for example, 2.5 becomes
                                    // 0.0025.
                                    delay = LAC3FileIO.FlownSubwooferDelays[Stride + boxIndexM] / 1000.0;
                                }
                                else //Older LAC does not store FlownSubwooferDelays.
                                {
                                    // This fallback value is used without the division by 1000
                                    // applied on the other paths.
                                    delay = LAC3FileIO.DB.Speakers[Stride + boxIndexM].FlownSubDelay;
                                }
                            }
                            else
                            {
                                delay = LAC3FileIO.DB.Speakers[Stride + boxIndexM].Del / 1000.0;
                            }
                        }
                        else
                        {
                            delay = double.Parse(LACInstance2.GetBoxDel(boxIndexM)) / 1000.0;
                        }

                        // True means the box's polarity is Negative.
                        bool polarity = GetBoxPolarity(Stride + boxIndexM) == BoxPolarity.Negative;

                        item.LACHelper.AddImportFilterData(circuits[idx], FiltersList, model, attenUnclamped, delay, polarity);
                    }

                    // Only LAC2 projects carry a master delay here; it is converted from
                    // milliseconds to seconds.
                    if (!_useLAC3)
                    {
                        item.LACHelper.SetMasterDelay(LACInstance2.MasterDel / 1000.0);
                    }
                }
            }
        }

        /// <summary>
        /// For each of 24 rows, the active reader fills seven-element parallel arrays (enable,
        /// type, frequency, gain, Q, slope). The first five slots are copied into a new grid; the
        /// result flag is not checked.
        /// </summary>
        private LACFilter[ , ] GetFilters()
        {
            bool[] b     = new bool[7];
            string[] s   = new string[7];
            int[] i      = new int[7];
            double[] d   = new double[7];
            double[] d2  = new double[7];
            double[] d3  = new double[7];
            LACFilter[ , ] myFilters = new LACFilter[24, 7];
            bool filterResult = false;

            // All 24 rows are read regardless of how many boxes the project has.
            for (int row = 0; row < 24; row++)
            {
                if (_useLAC3)
                {
                    LACFilterExtension.GetFiltersN(LAC3FileIO, row, b, s, i, d, d2, d3, out filterResult);
                }
                else
                {
                    LACInstance2.GetFiltersN(row, b, s, i, d, d2, d3, out filterResult);
                }

                for (int fil = 0; fil < 5; fil++)
                {
                    myFilters[row, fil].Enable = b[fil];
                    myFilters[row, fil].Type   = s[fil];
                    myFilters[row, fil].Freq   = i[fil];
                    myFilters[row, fil].Gain   = d[fil];
                    myFilters[row, fil].Q      = d2[fil];
                    myFilters[row, fil].Slope  = d3[fil];
                }
            }

            return myFilters;
        }

        /// <summary>
        /// The SpeakerSettings list is guaranteed to have alle non speakers.
        /// Use this to match the subwoofer mixing mode 
        /// This is not guaranteed with 3-way so we cant use this in LAC2 and before.
        /// </summary>
        private void CheckForSubwooferMode()
        {
            // Only LAC3 project versions 10 and newer carry these settings; older files leave
            // SubwooferMode unchanged.
            if (LAC3FileIO.Version >= 10)
            {
                // Subwoofer mixing mode
                SpeakerSettings speakerSettings = LAC3FileIO.SpeakerSettings.FirstOrDefault(x => !x.IsSpeaker);
                // The first non-speaker settings entry decides the mode. With no such entry, the
                // mode stays as it was.
                if (speakerSettings != null)
                {
                    if (speakerSettings.AmplificationMode == "Discrete")
                    {
                        CurrentArray.SubwooferMode = SubwooferModes.Discrete;
                    }
                    else if (speakerSettings.AmplificationMode == "Parallel")
                    {
                        CurrentArray.SubwooferMode = SubwooferModes.Parallel;
                    }
                    else
                    {
                        // Any AmplificationMode text other than "Discrete" or "Parallel" becomes
                        // ActiveExternal.
                        CurrentArray.SubwooferMode = SubwooferModes.ActiveExternal;
                    }
                }
            }
        }

        /// <summary>
        /// Sets sub and top-box circuit modes from the LAC3 speaker settings for versions 10 and
        /// newer. With NumBoxes 0, no mode is set.
        /// </summary>
        private void AddCircuitInfo()
        {
            for (int row = 0; row < NumBoxes; row++)
            {
                if (LAC3FileIO.Version >= 10) // MX 1.0 and newer
                {
                    SpeakerSettings speakerSettings = null;
                    speakerSettings = LAC3FileIO.SpeakerSettings.FirstOrDefault(x => !x.IsSpeaker);
                    if (speakerSettings != null)
                    {
                        // The settings text is compared with the enum names; any name other than
                        // Quad, Basic or Triamp falls through to FourWay.
                        if (speakerSettings.CircuitMode == CircuitModeType.Quad.ToString())
                        {
                            CurrentArray.SubWooferCircuitMode = BasicCircuitModes.Quad;
                        }
                        else if (speakerSettings.CircuitMode == CircuitModeType.Basic.ToString())
                        {
                            CurrentArray.SubWooferCircuitMode = BasicCircuitModes.Basic;
                        }
                        else if (speakerSettings.CircuitMode == CircuitModeType.Triamp.ToString())
                        {
                            CurrentArray.SubWooferCircuitMode = BasicCircuitModes.Triamp;
                        }
                        else
                        {
                            CurrentArray.SubWooferCircuitMode = BasicCircuitModes.FourWay;
                        }

                        // When every settings entry is a non-speaker and the sub mode is not
                        // FourWay, top boxes default to Basic. A speaker entry below would
                        // override this.
                        if (CurrentArray.SubWooferCircuitMode != BasicCircuitModes.FourWay &&
                            LAC3FileIO.SpeakerSettings.All(x => !x.IsSpeaker))
                        {
                            CurrentArray.TopBoxCircuitMode = BasicCircuitModes.Basic;
                        }
                    }

                    // Stacked-on-end forces Quad for subs, overriding whatever the file said.
                    if (CurrentArray.IsStackedOnEnd)
                    {
                        CurrentArray.SubWooferCircuitMode = BasicCircuitModes.Quad;
                    }

                    //If any exist set the speaker circuit mode
                    speakerSettings = LAC3FileIO.SpeakerSettings.FirstOrDefault(x => x.IsSpeaker);
                    // The first speaker entry sets the top-box mode with the same name matching,
                    // replacing any Basic default set above.
                    if (speakerSettings != null)
                    {
                        if (speakerSettings.CircuitMode == CircuitModeType.Quad.ToString())
                        {
                            CurrentArray.TopBoxCircuitMode = BasicCircuitModes.Quad;
                        }
                        else if (speakerSettings.CircuitMode == CircuitModeType.Basic.ToString())
                        {
                            CurrentArray.TopBoxCircuitMode = BasicCircuitModes.Basic;
                        }
                        else if (speakerSettings.CircuitMode == CircuitModeType.Triamp.ToString())
                        {
                            CurrentArray.TopBoxCircuitMode = BasicCircuitModes.Triamp;
                        }
                        else
                        {
                            CurrentArray.TopBoxCircuitMode = BasicCircuitModes.FourWay;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans boxes in order and stops at the first V20-family box. If no such box is found,
        /// V20Mode is left unchanged.
        /// </summary>
        private void CheckForV20Mode()
        {
            bool v20ModeInArray = false;
            bool det_EnabledBox = false;

            for (int row = 0; row < NumBoxes; row++)
            {
                LACModel.BoxTypes boxType = LAC3FileIO.ArrayMdl.Speakers[row].Type;
                // In version 10 and newer files, a Det box's settings decide the mode: "4CH -
                // Active" gives Det, and any other amplification mode gives NonDet.
                if (LAC3FileIO.Version >= 10 && boxType == LACModel.BoxTypes.Det_VTX_V20)
                {
                    SpeakerSettings speakerSettings = LAC3FileIO.SpeakerSettings.FirstOrDefault(x => x.BoxType == LACModel.BoxTypes.Det_VTX_V20);
                    // A Det box without a matching settings entry is skipped and the scan
                    // continues with the next row.
                    if (speakerSettings == null)
                    {
                        continue; // Shouldn't occur
                    }

                    if (speakerSettings.AmplificationMode == "4CH - Active")
                    {
                        det_EnabledBox = true;
                        break;
                    }
                    else
                    {
                        v20ModeInArray = true;
                        break;
                    }
                }
                else if (boxType == LACModel.BoxTypes.VTX_V20)
                {
                    // A plain V20 box always gives NonDet.
                    v20ModeInArray = true;
                    break;
                }
                else if (boxType == LACModel.BoxTypes.Det_VTX_V20)
                {
                    // A Det box in an older file gives Det without reading settings.
                    det_EnabledBox = true;
                    break;
                }
            }

            if (v20ModeInArray)
            {
                CurrentArray.V20Mode = VTX_V20Modes.NonDet;
            }

            if (det_EnabledBox)
            {
                CurrentArray.V20Mode = VTX_V20Modes.Det;
            }
        }

        /// <summary>
        /// Device events are suspended while the rows are added. For a Y-inverted array the rows
        /// are added from last to first, so the creation order is reversed.
        /// </summary>
        private void BuildArrayFromLACData3()
        {
            using (SuspendAction sa = new SuspendAction(SuspendAction.SuspendActionType.All))
            {
                if (CurrentArray.InvertYAxis)
                {
                    for (int row = NumBoxes - 1; row >= 0; row--)
                    {
                        AddDeviceFromFile(row);
                    }
                }
                else
                {
                    for (int row = 0; row < NumBoxes; row++)
                    {
                        AddDeviceFromFile(row);
                    }
                }
            }
        }

        private void AddDeviceFromFile(int position)
        {
            // The box type comes through the mirrored index while the grid row stays position. In
            // a mirrored centre ground stack, row 0 therefore gets the stack's last box.
            int boxType = Stride + BoxIdxM(position);
            string productName = ProductNameFromBoxType3(LAC3FileIO.ArrayMdl.Speakers[boxType].Type);
            // Devices go into the array's own column, at the given row.
            System.Windows.Point gridPosition = new System.Windows.Point(CurrentArray.ColumnNumber, position);
            AddDeviceToArray(productName, gridPosition, true);
        }

        /// <summary>
        /// Use the device create path...
        /// </summary>
        private void BuildArrayFromLACData2()
        {
            // Each LAC2 box index becomes its grid row, in file order, with device events
            // suspended.
            using (SuspendAction sa = new SuspendAction(SuspendAction.SuspendActionType.All))
            {
                // Build the array...
                for (int bIndex = 0; bIndex < LACInstance2.NumberOfBoxes; bIndex++)
                {
                    string productName = ProductNameFromBoxType2(LACInstance2.GetBoxType(bIndex));
                    System.Windows.Point gridPosition = new System.Windows.Point(CurrentArray.ColumnNumber, bIndex);
                    AddDeviceToArray(productName, gridPosition, true);
                }
            }
        }

        /// <summary>
        /// Applies LAC3 preset names as crossovers: the sub preset is applied first, then the
        /// top-box preset, so the top-box value ends up in the main crossover whenever top boxes
        /// exist.
        /// </summary>
        private void StoreCrossovers3()
        {
            string topboxXover = LAC3FileIO.SpeakerPresetName;
            string subXover    = LAC3FileIO.SubPresetName;

            // With subs and top boxes, subs get their own crossover. With subs only, the sub
            // preset becomes the main crossover. With neither, nothing is set.
            if (CurrentArray.HasSubs && CurrentArray.HasTopboxes)
            {
                CurrentArray.LACHelper.SetSubCrossover(ToCrossover(subXover));
            }
            else if (CurrentArray.HasSubs && !CurrentArray.HasTopboxes)
            {
                CurrentArray.LACHelper.SetCrossover(ToCrossover(subXover));
            }

            if (CurrentArray.HasTopboxes)
            {
                CurrentArray.LACHelper.SetCrossover(ToCrossover(topboxXover)); //By doing sub first we can guarantee having the topboxes xover in the end.
            }
        }

        /// <summary>
        /// Marks rear-facing subwoofer devices as rear-firing and returns true if any such box
        /// exists, even if its device was not found.
        /// </summary>
        private bool StoreOrientation3()
        {
            bool haveCardioid = false;

            for (int row = 0; row < NumBoxes; row++)
            {
                // The box is read through Stride and the mirrored index, but the device is looked
                // up at grid row row in column 0.
                int boxType = Stride + BoxIdxM(row);
                if ((SpeakerModel.IsSubModel(ProductNameFromBoxType3(LAC3FileIO.ArrayMdl.Speakers[boxType].Type))) && (GetBoxFacing(boxType) == BoxOrientation.Rear))
                {
                    IPMDeviceBaseViewModel speaker = Surface.FindDevice(CurrentArray.GetDeviceAtPosition(new Point(0, row)).Key) as IPMDeviceBaseViewModel;
                    if (speaker != null)
                    {
                        // The rack orientation is switched only for the moment IsRearFiring is
                        // set, then put back, so the array's orientation is unchanged afterwards.
                        var originalOrientation = CurrentArray.AssociatedRackOrientation;
                        // Since we are setting rear facing for some subs in center stack, we need to explicitly designate the performance
                        // area facing to match the upstage vector, allowing these subs to be correctly transformed/mirrored in device tree.
                        CurrentArray.AssociatedRackOrientation = HouseOrientation.Outdoor;
                        speaker.IsRearFiring = true; //network takes care of updating subwoofer cardioids in circuits
                        CurrentArray.AssociatedRackOrientation = originalOrientation;
                    }

                    haveCardioid = true;
                }
            }

            return haveCardioid;
        }

        /// <summary>
        /// Builds circuits for every aliased item from the file's box groups, which hold 1-based
        /// box numbers. Boxes missing from all groups get circuits of their own, and the list is
        /// ordered by first box number.
        /// </summary>
        private void CircuitArrayFromLACData3(bool hasCardioid)
        {
            var cir = LAC3FileIO.colGroups; //Get the custom colGroup and use
            // If the first box of this stack is powered, the file's grouping is discarded and each
            // box gets its own circuit.
            if (new SpeakerModel(ProductNameFromBoxType3(LAC3FileIO.ArrayMdl.Speakers[Stride].Type)).IsPowered)
            {
                cir = new Collection<Collection<int>>();
            }

            IEnumerable<IConfigByLAC> allItems = ((IAliasable)CurrentArray).GetAliasedItemsAndSelf();
            foreach (var item in allItems)
            {
                if(item != null)
                {
                    if (cir != null && cir.Count > 0)
                    {
                        // Sized by NumBoxes, so every group entry must be between 1 and NumBoxes.
                        bool[] allItemsHandled = new bool[NumBoxes]; // All false at first
                        bool hasMultiBoxes = false;
                        var modelsWithCircuitIndices = new List<Tuple<SpeakerModel, List<int>>>();
                        foreach (var circuitIndices in cir)
                        {
                            // The group's model comes from its first box: the 1-based number minus
                            // one, plus Stride.
                            int iModelNum = Stride + circuitIndices[0] - 1;
                            SpeakerModel model = new SpeakerModel(ProductNameFromBoxType3(LAC3FileIO.ArrayMdl.Speakers[iModelNum].Type));
                            modelsWithCircuitIndices.Add(new Tuple<SpeakerModel, List<int>>(model, circuitIndices.ToList()));
                            foreach(var index in circuitIndices)
                            {
                                allItemsHandled[index - 1] = true;
                            }

                            if (circuitIndices.Count > 1)
                            {
                                hasMultiBoxes = true;
                            }
                        }

                        // Add any circuits that have boxes, but does not have their circuit declared in an entry into cir. GSoE is an
                        // example where the subwoofers are given an implicit single circuit assignment.
                        for (int row = 0; row < allItemsHandled.Length; row++)
                        {
                            // Example: NumBoxes 4 and groups {1,2},{4}. Box 3 is unhandled and
                            // gets {3}; after sorting the circuits are {1,2},{3},{4}, and
                            // hasMultiBoxes is true.
                            if (!allItemsHandled[row])
                            {
                                int iModelNum = Stride + row;
                                SpeakerModel model = new SpeakerModel(ProductNameFromBoxType3(LAC3FileIO.ArrayMdl.Speakers[iModelNum].Type));
                                modelsWithCircuitIndices.Add(new Tuple<SpeakerModel, List<int>>(model, new List<int> { row + 1 }));
                            }
                        }

                        // Sorts by the first box number of each circuit, so the circuits follow
                        // the box order in the array.
                        modelsWithCircuitIndices.Sort((x, y) => x.Item2[0].CompareTo(y.Item2[0]));

                        // Multi-box circuiting is flagged as cardioid only when there is both a
                        // shared circuit and a rear-facing sub.
                        bool hasMultiAndCardioid = hasMultiBoxes && hasCardioid;
                        item.SetupAllCircuits(modelsWithCircuitIndices, hasMultiAndCardioid);
                    }
                    else
                    {
                        // Without groups, each box from Stride onward becomes a one-box circuit
                        // numbered 1 to NumBoxes.
                        List<Tuple<SpeakerModel, List<int>>> speakersWithCircuitIndices = new List<Tuple<SpeakerModel, List<int>>>();
                        for (int i = 0; i < NumBoxes; i++)
                        {
                            int iModelNum = Stride + i;
                            SpeakerModel model = new SpeakerModel(ProductNameFromBoxType3(LAC3FileIO.ArrayMdl.Speakers[iModelNum].Type));
                            speakersWithCircuitIndices.Add(new Tuple<SpeakerModel, List<int>>(model, new List<int> { i + 1 }));
                        }

                        item.SetupAllCircuits(speakersWithCircuitIndices, false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for an inverted, stacked-on-end array whose LAC2 groups pair up mirror
        /// boxes. The first group must be a pair; every later group must be a pair with the same
        /// sum, except that the last group may be a single box whose value doubled equals that sum.
        /// </summary>
        private bool CheckArrayMirrored()
        {
            // Check if we are center stack with multiple hang points
            if (!CurrentArray.InvertYAxis ||
                !CurrentArray.IsStackedOnEnd)
            {
                return false;
            }

            // No groups at all means there is nothing to mirror.
            Collection<Collection<int>> cir = LACInstance2.GetGroups();
            if (cir == null || cir.Count == 0)
            {
                return false; //Super simple pass through
            }

            if (cir[0].Count != 2)
            {
                return false;
            }

            //Circuits should always have a starting value that becomes
            //a mirror point, compare in O(1)
            int c = cir[0][0] + cir[0][1];
            // Examples: {1,6},{2,5},{3,4} has sum 7 throughout and returns true. {1,5},{2,4},{3}
            // returns true because 3 doubled is 6. {1,2},{3,4} returns false because 7 differs
            // from 3. A single pair returns true.
            int j = 1;
            for ( ; j < cir.Count; j++ ) //compare in O(n)
            {
                // The single-box test comes before the pair test, so only a final single group can
                // pass it.
                if ((j == cir.Count - 1 && cir[j].Count == 1) &&
                    (cir[j][0] * 2 == c))
                {
                    return true; //if eqivalance and single this must be the last group
                }

                if (cir[j].Count != 2)
                {
                    return false;
                }

                if (cir[j][0] + cir[j][1] != c)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same grouping as CircuitArrayFromLACData3, but box numbers index the LAC2 project
        /// directly and the box count comes from the LAC2 instance.
        /// </summary>
        private void CircuitArrayFromLACData2(bool haveCardioid)
        {
            var cir = LACInstance2.GetGroups(); //Get the custom colGroup and use
            // Only box 0 is checked; if it is powered, every box gets its own circuit.
            if (new SpeakerModel(ProductNameFromBoxType2(LACInstance2.GetBoxType(0))).IsPowered)
            {
                cir = new Collection<Collection<int>>();
            }

            IEnumerable<IConfigByLAC> allItems = ((IAliasable)CurrentArray).GetAliasedItemsAndSelf();
            foreach (var item in allItems)
            {
                if(item != null)
                {
                    if (cir != null && cir.Count > 0)
                    {
                        bool[] allItemsHandled = new bool[LACInstance2.NumberOfBoxes]; // All false at first
                        bool hasMultiBoxes = false;
                        var modelsWithCircuitIndices = new List<Tuple<SpeakerModel, List<int>>>();
                        foreach (var circuitIndices in cir)
                        {
                            var model = new SpeakerModel(ProductNameFromBoxType2(LACInstance2.GetBoxType(circuitIndices[0] - 1)));
                            modelsWithCircuitIndices.Add(new Tuple<SpeakerModel, List<int>>(model, circuitIndices.ToList()));
                            foreach (var index in circuitIndices)
                            {
                                allItemsHandled[index - 1] = true;
                            }

                            if (circuitIndices.Count > 1)
                            {
                                hasMultiBoxes = true;
                            }
                        }

                        // Add any circuits that have boxes, but does not have their circuit declared in an entry into cir. GSoE is an
                        // example where the subwoofers are given an implicit single circuit assignment.
                        for (int row = 0; row < allItemsHandled.Length; row++)
                        {
                            if (!allItemsHandled[row])
                            {
                                var model = new SpeakerModel(ProductNameFromBoxType2(LACInstance2.GetBoxType(row)));
                                modelsWithCircuitIndices.Add(new Tuple<SpeakerModel, List<int>>(model, new List<int> { row + 1 }));
                            }
                        }

                        // Orders circuits by their first 1-based box number.
                        modelsWithCircuitIndices.Sort((x, y) => x.Item2[0].CompareTo(y.Item2[0]));

                        bool hasMultiAndCardioid = hasMultiBoxes && haveCardioid;
                        item.SetupAllCircuits(modelsWithCircuitIndices, hasMultiAndCardioid);
                    }
                    else //Add each box to its own circuit...
                    {
                        // Without groups, each LAC2 box becomes a one-box circuit numbered 1
                        // upward.
                        List<Tuple<SpeakerModel, List<int>>> speakersWithCircuitIndices = new List<Tuple<SpeakerModel, List<int>>>();
                        for (int i = 0; i < LACInstance2.NumberOfBoxes; i++)
                        {
                            var model = new SpeakerModel(ProductNameFromBoxType2(LACInstance2.GetBoxType(i)));
                            speakersWithCircuitIndices.Add(new Tuple<SpeakerModel, List<int>>(model, new List<int> { i + 1 }));
                        }

                        item.SetupAllCircuits(speakersWithCircuitIndices, false);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the message, then gives every aliased item its default circuits in place of the
        /// file's mirrored grouping.
        /// </summary>
        private void CircuitMirroredArrayError()
        {
            Utilities.WPFMessageBox.Show("Error: Cannot use mirrored circuiting on non center stack.");
            var allItems = ((IAliasable)CurrentArray).GetAliasedItemsAndSelf();
            foreach (var item in allItems)
            {
                item?.SetupAllCircuits();
            }
        }

        /// <summary>
        /// Remove all elements from the array. Handles doing circuits first, to prevent issue
        /// that has been seen with directionality getting turned off when amplifiers are set
        /// to 'Unspecified'.
        /// </summary>
        private void EmptyCurrentArray()
        {
            // Always removes whatever device sits at column 0, row 0, so the loop ends only when
            // the removals empty the array.
            using (SuspendAction sa = new SuspendAction(SuspendAction.SuspendActionType.All))
            {
                System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
                stopwatch.Start();
                while (CurrentArray.Count > 0)
                {
                    IVenueDevice element = CurrentArray.GetDeviceAtPosition(new Point(0, 0));
                    TelnetLog.Assert(element != null);
                    RemoveDeviceFromVenue(element);
                    // Stops after two minutes (120000 ms). The failure is logged and the method
                    // returns with devices still in the array.
                    if (stopwatch.Elapsed.TotalMilliseconds > (60 * 2 * 1000))
                    {
                        TelnetLog.Fail("Failed to remove all the elements in the array.");
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns, for each circuit up to the first null one, the grid rows of its boxes plus
        /// offset. For example, a circuit on rows 2 and 3 gives {2,3}. Every caller here passes
        /// offset 0.
        /// </summary>
        private Collection<Collection<int>> BuildCircuitListSet(int offset = 0)
        {
            var circuitListSet = new List<List<int>>();
            foreach (ICircuit circuit in CurrentArray.GetCircuits())
            {
                if (circuit == null)
                {
                    break;
                }

                var circuitList = new List<int>();
                // Only the Y coordinate is used, so the rows are collected without their column.
                CurrentArray.GetPositionsInCircuit(circuit.Id).ForEach(pt => circuitList.Add(pt.Y + offset));
                circuitListSet.Add(circuitList);
            }

            var cLsC = new Collection<Collection<int>>();
            for (int t = 0; t < circuitListSet.Count; t++)
            {
                cLsC.Add(new Collection<int>(circuitListSet[t]));
            }

            return cLsC;
        }

        /// <summary>
        /// Adds one device of the named product at the given grid position inside CurrentArray's
        /// path, using the product info looked up by class name.
        /// </summary>
        private void AddDeviceToArray(string productName, System.Windows.Point position, bool suppressReAdrressing)
        {
            var productInfo = _productInfoCollection.GetProdInfoFromClassName(productName);
            var quantItem = new QuantityItem<IProductInfo>(productInfo) { Quantity = 1 };
            IDeviceCreationSettings annotation = null;
            Surface.AddDevices(productInfo, new List<IVenueObject>(), position, null, CurrentArray.Path, quantItem, ref annotation, suppressReAdrressing, true);
        }

        /// <summary>
        /// Removes a device through the delete container. If the key is not found, nothing is
        /// removed, and EmptyCurrentArray keeps finding the same device until its time limit.
        /// </summary>
        private void RemoveDeviceFromVenue(IVenueDevice device)
        {
            IVenueObject venueObject = Surface.Find(device.Key);
            if (venueObject != null)
            {
                _deleteContainer.RemoveElements(new List<IVenueObject> { venueObject }, false, true);
            }
        }

        /// <summary>
        /// Maps a LAC3 box type to a product class name; variants with the same product, such as
        /// Det_ types, share one name.
        /// </summary>
        private string ProductNameFromBoxType3(LACModel.BoxTypes boxType)
        {
            string myProduct = string.Empty;

            switch (boxType)
            {
                // VTX Line Array
                case LACModel.BoxTypes.VTX_V25_II:
                    myProduct = "VTX_V25_II";
                    break;
                case LACModel.BoxTypes.VTX_V25_II_CS:
                    myProduct = "VTX_V25_II_CS";
                    break;
                case LACModel.BoxTypes.VTX_A12:
                    myProduct = "VTX_A12";
                    break;
                case LACModel.BoxTypes.VTX_A12W:
                    myProduct = "VTX_A12W";
                    break;
                case LACModel.BoxTypes.VTX_G28:
                case LACModel.BoxTypes.Det_VTX_G28:
                    myProduct = "VTX_G28";
                    break;
                case LACModel.BoxTypes.VTX_S28:
                case LACModel.BoxTypes.Det_VTX_S28:
                    myProduct = "VTX_S28";
                    break;
                case LACModel.BoxTypes.VTX_V20:
                case LACModel.BoxTypes.Det_VTX_V20:
                    myProduct = "VTX_V20";
                    break;
                case LACModel.BoxTypes.VTX_S25:
                case LACModel.BoxTypes.Det_VTX_S25:
                    myProduct = "VTX_S25";
                    break;
                case LACModel.BoxTypes.VTX_A8:
                    myProduct = "VTX_A8";
                    break;
                case LACModel.BoxTypes.VTX_B18:
                case LACModel.BoxTypes.Det_VTX_B18:
                    myProduct = "VTX_B18";
                    break;
                case LACModel.BoxTypes.VTX_A6:
                    myProduct = "VTX_A6";
                    break;
                // All four B15 variants map to the same product.
                case LACModel.BoxTypes.VTX_B15_LF:
                case LACModel.BoxTypes.VTX_B15_LF_DA:
                case LACModel.BoxTypes.Det_VTX_B15_LF:
                case LACModel.BoxTypes.Det_VTX_B15_LF_DA:
                    myProduct = "VTX_B15";
                    break;
                case LACModel.BoxTypes.VTX_B28_LF:
                case LACModel.BoxTypes.Det_VTX_B28_LF:
                    myProduct = "VTX_B28";
                    break;

                // Unknown types trip an assert and fall back to VTX_V25_II, so an unknown box
                // still yields a device.
                default:
                    TelnetLog.Assert(false);
                    myProduct = "VTX_V25_II";
                    break;
            }

            // Check if device exists in product DB. If not it should be an error placeholder.
            if (NodeCollectionManager.Instance.Products.Contains(myProduct) == false)
            {
                EventLog.TeltaNexLog.Log(0, EventLog.logType.System, EventLog.logCategory.Description, EventLog.logPriority.High, DateTime.Now,
                    "Missing LAC Device Type", "The LAC product " + myProduct + " was not found in " + TeltaNexStrings.APP_NAME + ".");
                // A name that is not in the product list is logged and replaced by an empty
                // string, which is what callers then receive.
                myProduct = string.Empty;
            }

            return myProduct;
        }

        /// <summary>
        /// DEPRECATED...
        /// </summary>
        private string ProductNameFromBoxType2(BRATEMEX.BoxTypes boxType)
        {
            // Maps a LAC2 box type to a product class name. The VT48xx names use hyphens where the
            // enum members use underscores.
            string myProduct = string.Empty;

            switch (boxType)
            {
                // VerTec Line Array
                case BRATEMEX.BoxTypes.VT4880ADP_AN:
                    // The enum member's underscore becomes a hyphen in the product name.
                    myProduct = "VT4880ADP-AN";
                    break;
                case BRATEMEX.BoxTypes.VT4880ADP_CN:
                    myProduct = "VT4880ADP-CN";
                    break;
                case BRATEMEX.BoxTypes.VT4880ADP_DA:
                    myProduct = "VT4880ADP-DA";
                    break;
                case BRATEMEX.BoxTypes.VT4880:
                    myProduct = "VT4880";
                    break;
                case BRATEMEX.BoxTypes.VT4880A:
                    myProduct = "VT4880A";
                    break;
                case BRATEMEX.BoxTypes.VT4881ADP_AN:
                    myProduct = "VT4881ADP-AN";
                    break;
                case BRATEMEX.BoxTypes.VT4881ADP_CN:
                    myProduct = "VT4881ADP-CN";
                    break;
                case BRATEMEX.BoxTypes.VT4881ADP_DA:
                    myProduct = "VT4881ADP-DA";
                    break;
                case BRATEMEX.BoxTypes.VT4881A:
                    myProduct = "VT4881A";
                    break;
                case BRATEMEX.BoxTypes.VT4882DP_AN:
                    myProduct = "VT4882DP-AN";
                    break;
                case BRATEMEX.BoxTypes.VT4882DP_CN:
                    myProduct = "VT4882DP-CN";
                    break;
                case BRATEMEX.BoxTypes.VT4882DP_DA:
                    myProduct = "VT4882DP-DA";
                    break;
                case BRATEMEX.BoxTypes.VT4882:
                    myProduct = "VT4882";
                    break;
                case BRATEMEX.BoxTypes.VT4883:
                    myProduct = "VT4883";
                    break;
                case BRATEMEX.BoxTypes.VT4886:
                    myProduct = "VT4886";
                    break;
                case BRATEMEX.BoxTypes.VT4887ADP_AN:
                    myProduct = "VT4887ADP-AN";
                    break;
                case BRATEMEX.BoxTypes.VT4887ADP_CN:
                    myProduct = "VT4887ADP-CN";
                    break;
                case BRATEMEX.BoxTypes.VT4887ADP_DA:
                    myProduct = "VT4887ADP-DA";
                    break;
                case BRATEMEX.BoxTypes.VT4887:
                    myProduct = "VT4887";
                    break;
                case BRATEMEX.BoxTypes.VT4887A:
                    myProduct = "VT4887A";
                    break;
                case BRATEMEX.BoxTypes.VT4888DP_AN:
                    myProduct = "VT4888DP-AN";
                    break;
                case BRATEMEX.BoxTypes.VT4888DP_CN:
                    myProduct = "VT4888DP-CN";
                    break;
                case BRATEMEX.BoxTypes.VT4888DP_DA:
                    myProduct = "VT4888DP-DA";
                    break;
                case BRATEMEX.BoxTypes.VT4888:
                    myProduct = "VT4888";
                    break;
                case BRATEMEX.BoxTypes.VT4889ADP_AN:
                    myProduct = "VT4889ADP-AN";
                    break;
                case BRATEMEX.BoxTypes.VT4889ADP_CN:
                    myProduct = "VT4889ADP-CN";
                    break;
                case BRATEMEX.BoxTypes.VT4889ADP_DA:
                    myProduct = "VT4889ADP-DA";
                    break;
                case BRATEMEX.BoxTypes.VT4889:
                    myProduct = "VT4889";
                    break;
                case BRATEMEX.BoxTypes.VT4889_1:
                    myProduct = "VT4889-1";
                    break;
                case BRATEMEX.BoxTypes.VT4889_M4:
                    myProduct = "VT4889-M4";
                    break;

                // VTX Line Array
                case BRATEMEX.BoxTypes.VTX_V25:
                    myProduct = "VTX_V25";
                    break;
                case BRATEMEX.BoxTypes.VTX_V25_CS:
                    myProduct = "VTX_V25_CS";
                    break;
                case BRATEMEX.BoxTypes.VTX_V25_II:
                    myProduct = "VTX_V25_II";
                    break;
                case BRATEMEX.BoxTypes.VTX_V25_II_CS:
                    myProduct = "VTX_V25_II_CS";
                    break;
                case BRATEMEX.BoxTypes.VTX_G28:
                    myProduct = "VTX_G28";
                    break;
                case BRATEMEX.BoxTypes.VTX_S28:
                    myProduct = "VTX_S28";
                    break;
                case BRATEMEX.BoxTypes.VTX_V20:
                    myProduct = "VTX_V20";
                    break;
                case BRATEMEX.BoxTypes.VTX_S25:
                    myProduct = "VTX_S25";
                    break;
                // An unlisted type leaves the name empty; the product check below then logs it and
                // returns an empty string.
                default:
                    break;
            }

            // Check if device exists in product DB. If not it should be an error placeholder.
            if (NodeCollectionManager.Instance.Products.Contains(myProduct) == false)
            {
                EventLog.TeltaNexLog.Log(0, EventLog.logType.System, EventLog.logCategory.Description, EventLog.logPriority.High, DateTime.Now,
                    "Missing LAC Device Type", "The LAC product " + myProduct + " was not found in " + TeltaNexStrings.APP_NAME + ".");
                myProduct = string.Empty;
            }
                
            // Empty when the type is unmapped or the product is missing from the product list.
            return myProduct;
        }
    }
    #endregion // private methods
}
