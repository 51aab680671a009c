/*
 * Saves and loads a project as a JSON container whose project-data field holds a Base64 string of
 * a binary payload. SaveProject builds that payload with GetProjectData and wraps it in an
 * LACFileData object, together with the author, description, creation date and SGF data. The
 * OpenProject overloads go the other way, and read the whole file as a raw binary payload when it
 * does not deserialize as JSON. ReadFileVersionsPrevTo6 reads the payload field by field in the
 * order GetProjectData writes it, reading later blocks only when the stored Version is high enough
 * and filling defaults otherwise. SetupIndependent has to run first, since it creates the models
 * and arrays both directions use; read values land partly in those models and partly in public
 * fields, TmpVenueMdl and DB, while fs holds the last opened file stream.
 */
using LACUtilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Media;

namespace LACModel
{
    /// <summary>
    /// Implements IUnits through IsImperial, and passes itself to its UnitConverter, so the
    /// converter sees the current Units flag of this instance.
    /// </summary>
    public class FileIO : IUnits
    {
        #region Public Constants
        /// <summary>
        /// Filter slots per box written on save. It is also the number of frequency probes whose
        /// activated flag is written and read. On load, any filter count from 0 up to the second
        /// dimension of FltsArray is accepted.
        /// </summary>
        public const int nFlt = 8;
        /// <summary>
        /// Written into every saved payload. The last version-gated block of the reader, which
        /// holds the creation date and array ids, compares against this constant. Fields appended
        /// to the writer therefore need a new gated block in the reader and a higher value here.
        /// </summary>
        public const int CurVersion = 15;
        /// <summary>
        /// Box-count limit applied on load to every cluster type except GSoE, which allows 144. It
        /// is also the starting length of SAarr and SAdeg.
        /// </summary>
        public const int AssumedMaxBoxes = 24;
        #endregion

        #region Public Fields

        /// <summary>
        /// Receives the four frequency-checkbox flags on load. GetProjectData writes them from
        /// MappingMdl.FrequencyModel[0..3].FrequencyCheckbox, but the reader stores them here and
        /// not in the mapping model.
        /// </summary>
        public bool[] TempBool = new bool[4];
        /// <summary>
        /// Stream most recently opened by OpenFileForRead or OpenFileForWrite. The read paths close
        /// it in their finally blocks, so it does not stay open after a load.
        /// </summary>
        public System.IO.FileStream fs;
        /// <summary>
        /// Payload version read from the file header. ReadFileVersionsPrevTo6 checks it against 2
        /// through 15 to decide which blocks exist; older files get defaults for the missing
        /// blocks.
        /// </summary>
        public int Version;
        /// <summary>
        /// Per-box angle values in integer (pin) form read from non-GSoE files. Index 0 stays
        /// untouched unless the file is version 9 or later and a ground stack.
        /// </summary>
        public int[] SAarr = new int[AssumedMaxBoxes];
        /// <summary>
        /// Per-box angle values in degrees, read with the same index rule as SAarr.
        /// </summary>
        public float[] SAdeg = new float[AssumedMaxBoxes];
        /// <summary>
        /// Receives venue planes, probes and display flags on load, while GetProjectData reads the
        /// same data from VenueMdl. Moving the data between the two models is left to the caller.
        /// </summary>
        public VenueModel TmpVenueMdl;
        /// <summary>
        /// Graph type read from the file, which was saved from MappingMdl.MappingGraphType.
        /// </summary>
        public MappingModel.GraphType TempGraphType;
        public ClusterType ClusterType;
        public SystemTypes SystemType;
        public int NumBoxes;
        public int nCont = 1;
        public int nSubs = 1;
        public Rigging RiggingTop;
        public Rigging RigBot;
        public float CableW;
        /// <summary>
        /// Receives per-box delay, display delay, polarity, orientation and attenuation on load.
        /// The writer takes these values from ArrayMdl.Speakers instead. The constructor creates it
        /// with the requested cluster type, and SetupIndependent replaces it with a default
        /// ArrayModel.
        /// </summary>
        public ArrayModel DB;
        /// <summary>
        /// Filter count per box stored in the loaded file. It may be smaller than nFlt, in which
        /// case the higher filter columns of FltsArray keep their previous contents.
        /// </summary>
        public int NumFilters;
        public bool bRevTop;
        public bool Dual;
        public float SA;
        public int nExtBar;
        public int nFrontPoint;
        public int nRearPoint;
        public int nSpeakerPreset;
        public int nSubPreset;
        public bool HorizontalGSoEBoxes;
        public float ContDist;
        public int nScale;
        public float CoverAngle;
        public bool bFreqAver;
        public int FrequencyIndex;
        public int nDspPreset;
        public int nSubDspPreset;
        public float HorDistTop;
        public float VerDistTop;
        /// <summary>
        /// After SetupIndependent, nLev, nR, nG and nB refer to the same arrays as MappingMdl.
        /// Loading the seven level and colour entries therefore writes straight into the mapping
        /// model.
        /// </summary>
        public int[] nLev; //nLev[FREQUENCY_BANDS];
        public int[] nR; //nR[FREQUENCY_BANDS];
        public int[] nG; //nG[FREQUENCY_BANDS];
        public int[] nB; //nB[FREQUENCY_BANDS];
        public int[] nIsoR;
        public int[] nIsoG;
        public int[] nIsoB;
        public int[] nLineR; //nLineR[4];
        public int[] nLineG; //nLineG[4];
        public int[] nLineB; //nLineB[4];
        public int panRoomR;
        public int panRoomG;
        public int panRoomB;
        public int panRoomGridR;
        public int panRoomGridG;
        public int panRoomGridB;
        public int ListPlaneR;
        public int ListPlaneG;
        public int ListPlaneB = 127;
        public bool LockArray;
        public bool ShowRays;
        public bool RaysShadowing;
        public bool chbRelChecked;
        public int SmoothingNumber;
        public bool bPrFileName;
        public bool bPrDate;
        public string strNotes = "";
        /// <summary>
        /// Filter settings indexed by box, then filter slot. SetupIndependent sizes it 144 by 8,
        /// and the reader bounds its filter count by the second dimension.
        /// </summary>
        public LACUtilities.filter[,] FltsArray;
        /// <summary>
        /// One enable-all flag per box. It is written right after that box's filters and read back
        /// at the same point.
        /// </summary>
        public bool[] bEnableAllBtn; // Enable Filter Button Matrix
        public int[] FrequencyIsoIndex = new int[4];
        /// <summary>
        /// Allocated 144 by 29. The file stores 27 gains per box, columns 0 to 26, in both
        /// directions.
        /// </summary>
        public float[,] GainEQ;
        /// <summary>
        /// Groups of integers. Each save writes the group count, then for each group its size
        /// followed by its values. Loading clears the collection and rebuilds it from the file.
        /// </summary>
        public System.Collections.ObjectModel.Collection<System.Collections.ObjectModel.Collection<int>> colGroups;
        public int ZoomValue;
        /// <summary>
        /// Box types of the GSoE content positions, 12 slots. On load, nCont outside 0..12 is
        /// rejected, the first nCont slots are read and the remaining slots are set to None.
        /// </summary>
        public BoxTypes[] dataContSubs;

        #endregion

        #region Public Properties
        /// <summary>
        /// Satisfies IUnits by returning the Units flag.
        /// </summary>
        public bool IsImperial { get { return Units; } }
        #endregion

        #region Public Member Variables

        public ProjectModel ProjMdl;
        public VenueModel VenueMdl;
        public ArrayModel ArrayMdl;
        public MappingModel MappingMdl;
        public OptionsModel OptionsMdl;

        /// <summary>
        /// Stored from version 7. Older files leave the current value unchanged.
        /// </summary>
        public bool SubSpacingCtoC;

        public SuspensionMode SuspensionMode;
        public SuspensionPointType SuspensionPoint;
        public FrameOrientationType FrameOrientation;
        public PullBackOption PullBackOption;
        /// <summary>
        /// Set when any loaded box had type VTX_V20BA. The reader turns those boxes into VTX_V20,
        /// so after loading this flag is the only record that they were V20BA.
        /// </summary>
        public bool HasV20BA;

        #region Unit Converter
        /// <summary>
        /// Built with the factor 3.281f and this object. Every distance the writer stores goes
        /// through MetricToImperial, and the reader undoes it with ImperialToMetric, so the two
        /// calls must stay paired field by field.
        /// </summary>
        private UnitConverter distConverter;
        #endregion

        #region Zoom, width and height

        /// <summary>
        /// Zoom factors for the V and M views, stored from version 11. Older files get 1 for both
        /// zoom values and 0 for the four offsets, while the bounding sizes keep whatever they
        /// held.
        /// </summary>
        public float ZoomWinV, ZoomWinM;
        public float RwShV, RhShV, BoundingWidthV, BoundingHeightV;
        public float RwShM, RhShM, BoundingWidthM, BoundingHeightM;

        #endregion

        #region SPL OD

        /// <summary>
        /// Signal type for SPLOD
        /// </summary>
        public SignalType SignalType;

        /// <summary>
        /// Frequency Range Start value
        /// </summary>
        public int? FreqRangeStart;

        /// <summary>
        /// Frequency Range End value
        /// </summary>
        public int? FreqRangeStop;

        /// <summary>
        /// Tuple of Option and else SPL OD Frequency for SPL OD selected Signal type
        /// </summary>
        public Tuple<bool, int> SPLODFreq1;

        /// <summary>
        /// Tuple of Option and else SPL OD Frequency for SPL OD selected Signal type
        /// </summary>
        public Tuple<bool, int> SPLODFreq2;

        /// <summary>
        /// Display SPLOD legends after Top or Bottom vertical position
        /// </summary>
        public bool? ShowSPLODLegends;

        #endregion

        #region Flown Subwoofer

        /// <summary>
        /// Calculation method property
        /// </summary>
        public string FlownSubwooferCalcMethod;

        /// <summary>
        /// Frequency band property
        /// </summary>
        public string FlownSubwooferFrequency;

        /// <summary>
        /// Coverage direction property
        /// </summary>
        public string FlownSubwooferCoverageDirection;

        /// <summary>
        /// Coverage angle property
        /// </summary>
        public float? FlownSubwooferCoverageAngle;

        /// <summary>
        /// Flown Subwoofer Delay values
        /// </summary>
        public List<float> FlownSubwooferDelays = new List<float>();

        #endregion

        #region Culture

        /// <summary>
        /// Culture name and formats, stored from version 12. Older files get empty strings.
        /// </summary>
        public string CultureInfo;
        public string CultureDateFormat;
        public string CultureDecimalFormat;

        #endregion

        /// <summary>
        /// Saved as one ';'-joined string of the values formatted with the current culture, for
        /// example 1.5 and 3 become "1.5;3". Read back from version 13, with Convert.ToSingle using
        /// the current culture.
        /// </summary>
        public List<float> MappingSteps = new List<float>();

        /// <summary>
        /// Product Type values - LA/SRX Series
        /// </summary>
        public ProductType? ProductType;

        public LACFileData FileData;

        /// <summary>
        /// On load from version 8, holds exactly NumBoxes entries. The writer emits every entry
        /// with no count in front, so the file reads back correctly only when the list length
        /// equals the box count.
        /// </summary>
        public List<AccessoryIO> AccessoriesIO = new List<AccessoryIO>();

        /// <summary>
        /// Returned by GetSGFData and passed as is into the JSON container on save.
        /// </summary>
        public SGFData.SGFModel SGFData;

        /// <summary>
        /// From version 10, read from the file as a counted list. For older files it is built from
        /// the first subwoofer and the first speaker box. OpenProject(string) takes the preset
        /// names from its first speaker and first non-speaker entries.
        /// </summary>
        public List<SpeakerSettings> SpeakerSettings = new List<SpeakerSettings>();

        /// <summary>
        /// Group id and array ids, stored from version 15. The number of ids written also sets
        /// MappingMdl.NumberOfArrays on load. Older files get a new group id and two new array ids.
        /// </summary>
        public Guid GroupId;

        public List<Guid> ArrayIds;

        /// <summary>
        /// The first value written after the cluster block, and read back before the temperature so
        /// that OptionsMdl.SetTemperature receives the file's own unit flag.
        /// </summary>
        public bool Units = true; // if is Imperial then TRUE
        public string SpeakerPresetName = "";
        public string SubPresetName = "";

        #endregion

        #region Constructor
        /// <summary>
        /// Uses the default cluster type of ArrayModel.
        /// </summary>
        public FileIO() : this(ArrayModel.DEFAULT_CLUSTERTYPE)
        {
        }

        public FileIO(ClusterType clusterType)
        {
            constructInit(clusterType);
        }

        /// <summary>
        /// Creates only the staging venue model, the DB array and the distance converter. The
        /// project, venue, array, mapping and options models are created by SetupIndependent.
        /// </summary>
        private void constructInit(ClusterType clusterType)
        {
            TmpVenueMdl = new VenueModel();
            DB = new ArrayModel(clusterType);
            distConverter = new UnitConverter(3.281f, this);
        }
        #endregion

        /// <summary>
        /// Must run before saving or loading, because GetProjectData and the reader use every
        /// object created here. The colour-level fields become aliases of MappingMdl arrays, so
        /// later assignments to MappingMdl.nLev and the like are not followed. DB is replaced by a
        /// default ArrayModel.
        /// </summary>
        public void SetupIndependent()
        {
            ProjMdl = new ProjectModel();
            VenueMdl = new VenueModel();
            ArrayMdl = new ArrayModel(ClusterType.Flown);
            MappingMdl = new MappingModel();
            OptionsMdl = new OptionsModel();

            nLev = MappingMdl.nLev;
            nR = MappingMdl.nR;
            nG = MappingMdl.nG;
            nB = MappingMdl.nB;

            nIsoR = new int[3];
            nIsoG = new int[3];
            nIsoB = new int[3];

            nLineR = new int[4];
            nLineG = new int[4];
            nLineB = new int[4];

            bEnableAllBtn = new bool[144];
            GainEQ = new float[144, 29];
            colGroups = new System.Collections.ObjectModel.Collection<System.Collections.ObjectModel.Collection<int>>();
            dataContSubs = new BoxTypes[12];

            FltsArray = new filter[144, 8];
            DB = new ArrayModel();
        }

        /// <summary>
        /// Picks one box type that represents the array and hands it, with the cluster and product
        /// type, to MappingMdl.SetCurrentSystemType, returning that call's result. Normally this is
        /// the first box's type.
        /// </summary>
        public bool SetEssentialsFromFile()
        {
            ArrayMdl.ClusterType = ClusterType;
            var type = ArrayMdl.FirstBox.Type;
            var ssTypes = new List<BoxTypes>
                {
                    BoxTypes.VTX_S28,
                    BoxTypes.VTX_B28,
                    BoxTypes.VTX_B28_C,
                    BoxTypes.VTX_B18,
                    BoxTypes.VTX_B18_C,
                    BoxTypes.VTX_B15,
                    BoxTypes.VTX_B15G,
                    BoxTypes.VTX_B15G_C,
                    BoxTypes.VTX_B15_C,
                    BoxTypes.SRX918S,
                    BoxTypes.SRX918S_C,
                    BoxTypes.SRX928S,
                    BoxTypes.SRX928S_C
                };
            // For a mixed array whose first box is one of the listed subwoofer types, the loop
            // walks from IndexOfFirstBox in steps of TraverseOneBox until it finds a speaker box
            // and uses that type instead. If no speaker is found, the subwoofer type is kept.
            if (ArrayMdl.IsMixed && ArrayMdl.FirstBox.IsSub && ssTypes.Contains(type))
            {
                for (int i = ArrayMdl.IndexOfFirstBox; ArrayMdl.IsWithinBoundary(i); i += ArrayMdl.TraverseOneBox)
                {
                    if (ArrayMdl.Speakers[i].IsSpeaker)
                    {
                        type = ArrayMdl.Speakers[i].Type;
                        break;
                    }
                }
            }
            // ProductType is null for files older than version 13, and GetValueOrDefault then
            // passes the enum's default value.
            return MappingMdl.SetCurrentSystemType(ClusterType, this.ProductType.GetValueOrDefault(), type);
        }

        /// <summary>
        /// Opens the file, reads it through the stream overload, then sets the system type and the
        /// two preset names. It returns false only when opening or reading fails; the result of
        /// SetEssentialsFromFile is not checked.
        /// </summary>
        public bool OpenProject(string fname)
        {
            var fStream = OpenFileForRead(fname);
            if (fStream == null)
                return false;

            if (!this.OpenProject(fStream, fname))
                return false;

            SetEssentialsFromFile();

            // From version 10 the presets come from the first speaker and first non-speaker
            // entries of SpeakerSettings, and an empty string is used when there is none.
            if (Version >= 10)
            {
                var activeSpeakerSpeakerSettingsModel = this.SpeakerSettings.FirstOrDefault(s => s.IsSpeaker);
                SpeakerPresetName = activeSpeakerSpeakerSettingsModel != null ? activeSpeakerSpeakerSettingsModel.Preset : string.Empty;

                var activeSubwooferSpeakerSettingsModel = this.SpeakerSettings.FirstOrDefault(s => !s.IsSpeaker);
                SubPresetName = activeSubwooferSpeakerSettingsModel != null ? activeSubwooferSpeakerSettingsModel.Preset : string.Empty;
            }
            else
            {
                // Older files store preset indices instead. GetPreset turns the subwoofer index of
                // the first sub box and the speaker index of the first speaker box into names,
                // with VTX_V25_II_CS looked up as VTX_V25_II.
                var boxes = ArrayMdl.Speakers.Take(NumBoxes);
                var subSpeakerModel = boxes.FirstOrDefault(s => s.IsSub);
                if (subSpeakerModel != null)
                {
                    SubPresetName = GetPreset(subSpeakerModel.Type, nSubPreset);
                }
                else
                {
                    SubPresetName = string.Empty;
                }
                var activeSpeakerModel = boxes.FirstOrDefault(s => s.IsSpeaker);
                if (activeSpeakerModel != null)
                {
                    var activeSpeakerBoxType = activeSpeakerModel.Type;
                    if (activeSpeakerBoxType == BoxTypes.VTX_V25_II_CS)
                        activeSpeakerBoxType = BoxTypes.VTX_V25_II;
                    SpeakerPresetName = GetPreset(activeSpeakerBoxType, nSpeakerPreset);
                }
                else
                {
                    SpeakerPresetName = string.Empty;
                }
            }

            return true;
        }

        /// <summary>
        /// Tries to read the stream as a JSON container first. A deserialization exception is
        /// swallowed and leaves obj null, which means the file is taken as a bare binary payload. A
        /// container without the expected file-type and creator markers, or with blank data, throws
        /// and is reported. Any exception shows a message box, appends to Error.log next to the
        /// executable and returns false. The finally block closes the stream and fs.
        /// </summary>
        public bool OpenProject(System.IO.FileStream stream, string fileName)
        {
            var success = false;
            LACFileData obj = null;
            try
            {
                // Disposing the StreamReader also disposes the stream, so the binary fallback
                // below cannot reuse it and has to reopen the file by name.
                using (var sr = new System.IO.StreamReader(stream))
                {
                    using (var reader = new JsonTextReader(sr))
                    {
                        var serializer = new JsonSerializer();
                        try
                        {
                            obj = serializer.Deserialize<LACFileData>(reader);
                        }
                        catch { }

                    }
                }

                if (obj != null)
                {
                    if (obj.FileType != null && obj.FileType == "TalvitraProContainerFileFormat"
                        && obj.FilePickerData != null && obj.FilePickerData.Creator == "LAC-III"
                        && obj.ProjectData != null && !string.IsNullOrWhiteSpace(obj.ProjectData.Data))
                    {
                        // Convert.FromBase64String throws FormatException on invalid data, which
                        // ends in the error handling below.
                        using (var mStream = new System.IO.MemoryStream(Convert.FromBase64String(obj.ProjectData.Data)))//Decode from base 64 string and get memory stream
                        {
                            using (var fReader = new System.IO.BinaryReader(mStream))
                            {
                                success = this.OpenProject(fReader);
                            }
                        }
                        return success;
                    }
                    else
                    {
                        throw new Exception("Project file is corrupt.");
                    }
                }
                else if (obj == null)
                {
                    if (stream != null)
                        stream.Close();
                    if (this.fs != null)
                        this.fs.Close();
                    // Reopens the file through OpenFileForRead, which also stores the stream in
                    // fs. If the reopen fails, the null stream makes the BinaryReader constructor
                    // throw, and the catch below reports it.
                    using (stream = OpenFileForRead(fileName))
                    {
                        using (var fReader = new System.IO.BinaryReader(stream))
                        {
                            success = OpenProject(fReader);
                        }
                    }
                    return success;
                }
            }
            catch (Exception ex)
            {
                // Shows the message, then appends a timestamp and the exception's type, message,
                // stack trace, source and method name to Error.log in the startup folder. A
                // failure while writing the log is ignored and the method still returns false.
                BaseMessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                string ErrorPath = Application.StartupPath + "\\Error.log";
                string MyException = "Open Project ERROR\n" +
                       "Exception Name: " + ex.GetType().Name.ToString() + "\n" +
                       "Message: " + ex.Message + "\n" +
                       "Call Stack: " + ex.StackTrace + "\n" +
                       "Source: ";
                MyException += ex.Source == null ? "null\n" : ex.Source + "\n";
                MyException += "Method: ";
                MyException += ex.TargetSite == null ? "null\n" : ex.TargetSite.Name + "\n";
                try
                {
                    var file = new System.IO.StreamWriter(ErrorPath, true);
                    file.WriteLine(System.DateTime.Now.ToString());
                    file.WriteLine(MyException);
                    file.Close();
                }
                catch { }
                return false;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
                if (fs != null)
                    fs.Close();
            }
            return success;
        }

        /// <summary>
        /// Checks the header string and a non-negative version, then reads the rest of the payload.
        /// Any exception, including one from the field reader, is shown, logged to Error.log and
        /// turned into false. The reader and fs are closed in either case. A version higher than
        /// CurVersion is accepted and read with every gated block enabled.
        /// </summary>
        public bool OpenProject(System.IO.BinaryReader fReader)
        {
            try
            {
                // BinaryReader.ReadString reads the length-prefixed form written by
                // BinaryWriter.Write(string), so the header must be the first item in the payload.
                var str = fReader.ReadString();
                if (str != "LAC - DRADETIA Professional")
                {
                    throw new Exception("Project file is corrupt.");
                }

                Version = fReader.ReadInt32();
                if (Version < 0)
                {
                    throw new Exception("Project file is corrupt.");
                }

                ReadFileVersionsPrevTo6(fReader);
            }
            catch (Exception ex)
            {
                BaseMessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                string ErrorPath = Application.StartupPath + "\\Error.log";
                string MyException = "Open Project ERROR\n" +
                       "Exception Name: " + ex.GetType().Name.ToString() + "\n" +
                       "Message: " + ex.Message + "\n" +
                       "Call Stack: " + ex.StackTrace + "\n" +
                       "Source: ";
                MyException += ex.Source == null ? "null\n" : ex.Source + "\n";
                MyException += "Method: ";
                MyException += ex.TargetSite == null ? "null\n" : ex.TargetSite.Name + "\n";
                try
                {
                    var file = new System.IO.StreamWriter(ErrorPath, true);
                    file.WriteLine(System.DateTime.Now.ToString());
                    file.WriteLine(MyException);
                    file.Close();
                }
                catch (Exception)
                {
                    return false;
                }
                return false;
            }
            finally
            {
                if (fReader != null)
                    fReader.Close();
                if (fs != null)
                    fs.Close();
            }
            return true;
        }

        /// <summary>
        /// Opens the file for reading, stores the stream in fs and returns it. On failure it shows
        /// the error and returns null; the Close call then affects whatever stream fs still held
        /// from before.
        /// </summary>
        public System.IO.FileStream OpenFileForRead(string fname)
        {
            try
            {
                fs = new System.IO.FileStream(fname, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            }
            catch (Exception ex)
            {
                BaseMessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (fs != null)
                    fs.Close();
                return null;
            }
            return fs;
        }

        /// <summary>
        /// Creates or truncates the file and stores the write stream in fs. Clearing fs first means
        /// a failed open closes nothing left over from an earlier call; the exception is passed on
        /// to the caller.
        /// </summary>
        public void OpenFileForWrite(string fname)
        {
            fs = null;

            try
            {
                fs = new System.IO.FileStream(fname, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            }
            catch (Exception e)
            {
                if (fs != null)
                    fs.Close();
                throw e;
            }
        }

        /// <summary>
        /// Writes the project to the given stream as indented-free JSON with enums written as
        /// names. It returns false when the stream is null, when GetProjectData yields an empty
        /// payload, or when serialization throws, in which case a message is shown. Disposing the
        /// writers closes the stream.
        /// </summary>
        public bool SaveProject(System.IO.FileStream stream, bool saveAs)
        {
            var success = false;

            try
            {
                if (stream != null)
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(stream))
                    {
                        using (var writer = new JsonTextWriter(sw))
                        {
                            JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings
                            {
                                TypeNameHandling = TypeNameHandling.None,
                                Converters = new List<JsonConverter> { new StringEnumConverter() }
                            });

                            // The binary payload is built after this clear, so after a save-as it
                            // stores an empty creation date. ProjMdl then takes its date from the
                            // container's picker data once the write succeeds.
                            if (saveAs)
                            {
                                // If the save is saveAs then make a fresh created date.
                                ProjMdl.CreatedDate = string.Empty;
                            }

                            var projectData = GetProjectData();
                            if (string.IsNullOrEmpty(projectData))
                                return false;
                            LACFileData obj = new LACFileData(ProjMdl.Author, ProjMdl.Description, ProjMdl.CreatedDate, projectData, GetSGFData());
                            serializer.Serialize(writer, obj);
                            writer.Flush();
                            success = true;
                            if (string.IsNullOrWhiteSpace(ProjMdl.CreatedDate))
                            {
                                ProjMdl.CreatedDate = obj.FilePickerData.UTCDateCreated;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BaseMessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return success;
        }

        /// <summary>
        /// Builds the binary payload and returns it as Base64, or an empty string on any exception.
        /// The write order is the file format itself: ReadFileVersionsPrevTo6 reads the same fields
        /// in the same order, so any change here needs the matching change there. BinaryWriter
        /// stores numbers little-endian and strings with a length prefix.
        /// </summary>
        private string GetProjectData()
        {
            string projectData = string.Empty;
            try
            {
                using (var stream = new System.IO.MemoryStream())
                {
                    using (System.IO.BinaryWriter fWriter = new System.IO.BinaryWriter(stream))
                    {
                        try
                        {
                            fWriter.Write("LAC - DRADETIA Professional");
                            fWriter.Write(CurVersion);

                            // Each text field is stored as its character count followed by the
                            // string only when the count is above zero. For example "Hall" is
                            // written as 4 and then "Hall", while an empty name is just 0. The
                            // reader throws if the string it reads has a different length than the
                            // count.
                            fWriter.Write(ProjMdl.Name.Length);
                            if (ProjMdl.Name.Length > 0)
                                fWriter.Write(ProjMdl.Name);

                            fWriter.Write(ProjMdl.Location.Length);
                            if (ProjMdl.Location.Length > 0)
                                fWriter.Write(ProjMdl.Location);

                            fWriter.Write(ProjMdl.Version.Length);
                            if (ProjMdl.Version.Length > 0)
                                fWriter.Write(ProjMdl.Version);

                            fWriter.Write(ProjMdl.Date.Length);
                            if (ProjMdl.Date.Length > 0)
                                fWriter.Write(ProjMdl.Date);

                            fWriter.Write(ProjMdl.Description.Length);
                            if (ProjMdl.Description.Length > 0)
                                fWriter.Write(ProjMdl.Description);

                            // Stored as an integer. The reader casts it back without checking the
                            // range.
                            fWriter.Write((int)ClusterType);
                            fWriter.Write(VenueMdl.NumPlanes);
                            for (int i = 0; i < VenueMdl.NumPlanes; i++)
                            {
                                Color c = VenueMdl.VenuePlanes[i].Color;
                                // Packs the colour as ARGB into one int. For example A=255, R=16,
                                // G=32, B=48 gives 0xFF102030, which is negative as an int but
                                // keeps all 32 bits. The reader passes this int to
                                // ColorUtility.Instance.GetColor.
                                int color32 = c.A << 24 | c.R << 16 | c.G << 8 | c.B;
                                fWriter.Write(color32);

                                // The plane type is stored by name and read back with Enum.Parse
                                // from version 11. Older files hold a single roof/floor flag at
                                // this spot instead.
                                fWriter.Write(VenueMdl.VenuePlanes[i].PlaneType.ToString());
                            }

                            // Plane coordinates come after all colours, four converted floats per
                            // plane in the order P1.X, P2.X, P1.Y, P2.Y.
                            for (int i = 0; i < VenueMdl.NumPlanes; i++)
                            {
                                fWriter.Write(distConverter.MetricToImperial(VenueMdl.VenuePlanes[i].P1F.X));
                                fWriter.Write(distConverter.MetricToImperial(VenueMdl.VenuePlanes[i].P2F.X));
                                fWriter.Write(distConverter.MetricToImperial(VenueMdl.VenuePlanes[i].P1F.Y));
                                fWriter.Write(distConverter.MetricToImperial(VenueMdl.VenuePlanes[i].P2F.Y));
                            }
                            fWriter.Write(VenueMdl.IsDisplayCoordinates);
                            // The range-finder point is written without the converter, and read
                            // back the same way.
                            fWriter.Write(VenueMdl.RangeFinderPt.X);
                            fWriter.Write(VenueMdl.RangeFinderPt.Y);
                            fWriter.Write(VenueMdl.LockPlanes);
                            fWriter.Write(VenueMdl.ShowArray);
                            fWriter.Write(ArrayMdl.NumBoxes);
                            // One integer type per box, for boxes 0 to NumBoxes-1.
                            for (int i = 0; i < ArrayMdl.NumBoxes; i++)
                                fWriter.Write((int)ArrayMdl.Speakers[i].Type);
                            // GSoE layout: four runs of NumBoxes values (delay, display delay,
                            // polarity, orientation), followed by the content and subwoofer
                            // counts, the horizontal flag, the converted content distance, the
                            // cover angle, the averaging flag and the frequency index.
                            if (ClusterType == ClusterType.GSoE)
                            {
                                for (int i = 0; i < ArrayMdl.NumBoxes; i++)
                                    fWriter.Write(ArrayMdl.Speakers[i].Del);
                                for (int i = 0; i < ArrayMdl.NumBoxes; i++)
                                    fWriter.Write(ArrayMdl.Speakers[i].DelDisp);
                                for (int i = 0; i < ArrayMdl.NumBoxes; i++)
                                    fWriter.Write(ArrayMdl.Speakers[i].Polarity);
                                for (int i = 0; i < ArrayMdl.NumBoxes; i++)
                                    fWriter.Write(ArrayMdl.Speakers[i].Orientation);
                                fWriter.Write(this.nCont);
                                fWriter.Write(this.nSubs);
                                fWriter.Write(ArrayMdl.HorizontalGSoEBoxes);
                                fWriter.Write(distConverter.MetricToImperial(ContDist));
                                fWriter.Write(CoverAngle);
                                fWriter.Write(bFreqAver);
                                fWriter.Write(FrequencyIndex);
                            }
                            else
                            {
                                // Other clusters store the array angle, then AngPin and AngDeg per
                                // box. Both runs start at box 1 unless the cluster is a ground
                                // stack, which includes box 0. The reader uses the same starting
                                // box, but only for version 9 and later.
                                fWriter.Write(ArrayMdl.Angle);
                                int val = 1;
                                if (ClusterType == ClusterType.GroundStack)
                                    val = 0;
                                for (int i = val; i < ArrayMdl.NumBoxes; i++)
                                    fWriter.Write(ArrayMdl.Speakers[i].AngPin);
                                for (int i = val; i < ArrayMdl.NumBoxes; i++)
                                    fWriter.Write(ArrayMdl.Speakers[i].AngDeg);
                                for (int i = 0; i < ArrayMdl.NumBoxes; i++)
                                    fWriter.Write(ArrayMdl.Speakers[i].Att);
                                fWriter.Write(bRevTop);
                                fWriter.Write(Dual);
                                fWriter.Write(this.CableW);
                                fWriter.Write(nExtBar);
                                fWriter.Write(nFrontPoint);
                                fWriter.Write(nRearPoint);
                                fWriter.Write(nSpeakerPreset);
                                fWriter.Write(nDspPreset);
                                fWriter.Write(nSubPreset);
                                fWriter.Write(nSubDspPreset);
                                // Polarity and orientation runs exist for Flown and FlownSubs. The
                                // reader expects them for FlownSubs at any version and for Flown
                                // from version 4. For a ground stack from version 9 it derives
                                // them from IsREAR instead of reading them.
                                if (ClusterType == ClusterType.Flown || ClusterType == ClusterType.FlownSubs)
                                {
                                    for (int i = 0; i < ArrayMdl.NumBoxes; i++)
                                        fWriter.Write(ArrayMdl.Speakers[i].Polarity);
                                    for (int i = 0; i < ArrayMdl.NumBoxes; i++)
                                        fWriter.Write(ArrayMdl.Speakers[i].Orientation);
                                }
                            }
                            // After Units comes a fixed run of six zero floats, two false flags, a
                            // zero float, a false flag and an empty string. The reader reads and
                            // discards exactly this run, so its shape must stay the same in both
                            // methods.
                            fWriter.Write(Units);
                            fWriter.Write(0f);
                            fWriter.Write(0f);
                            fWriter.Write(0f);
                            fWriter.Write(0f);
                            fWriter.Write(0f);
                            fWriter.Write(0f);
                            fWriter.Write(false);
                            fWriter.Write(false);
                            fWriter.Write(0f);
                            fWriter.Write(false);
                            fWriter.Write("");
                            // Converted horizontal and vertical top distances, followed by the
                            // four iso frequency indices.
                            fWriter.Write(distConverter.MetricToImperial(ArrayMdl.HorDistTop));
                            fWriter.Write(distConverter.MetricToImperial(ArrayMdl.VerDistTop));
                            for (int i = 0; i < 4; i++)
                            {
                                fWriter.Write(FrequencyIsoIndex[i]);
                            }
                            fWriter.Write(MappingMdl.FrequencyModel[0].FrequencyCheckbox);
                            fWriter.Write(MappingMdl.FrequencyModel[1].FrequencyCheckbox);
                            fWriter.Write(MappingMdl.FrequencyModel[2].FrequencyCheckbox);
                            fWriter.Write(MappingMdl.FrequencyModel[3].FrequencyCheckbox);
                            fWriter.Write((int)(MappingMdl.MappingGraphType));
                            // Seven level and colour entries, then three iso colours and four line
                            // colours, each entry written as an R, G, B triple of ints.
                            for (int i = 0; i < 7; i++)
                            {
                                fWriter.Write(nLev[i]);
                                fWriter.Write(nR[i]);
                                fWriter.Write(nG[i]);
                                fWriter.Write(nB[i]);
                            }
                            for (int i = 0; i < 3; i++)
                            {
                                fWriter.Write(nIsoR[i]);
                                fWriter.Write(nIsoG[i]);
                                fWriter.Write(nIsoB[i]);
                            }
                            for (int i = 0; i < 4; i++)
                            {
                                fWriter.Write(nLineR[i]);
                                fWriter.Write(nLineG[i]);
                                fWriter.Write(nLineB[i]);
                            }
                            // The constant 2 here and the true further down are read back and
                            // discarded by the reader.
                            fWriter.Write(2);
                            fWriter.Write(panRoomR);
                            fWriter.Write(panRoomG);
                            fWriter.Write(panRoomB);
                            fWriter.Write(panRoomGridR);
                            fWriter.Write(panRoomGridG);
                            fWriter.Write(panRoomGridB);
                            fWriter.Write(ListPlaneR);
                            fWriter.Write(ListPlaneG);
                            fWriter.Write(ListPlaneB);
                            fWriter.Write(true);
                            fWriter.Write(nScale);
                            // Temperature and humidity are stored as text in the current culture.
                            // On load, a value that does not parse falls back to 22 for
                            // temperature and 50 for humidity.
                            fWriter.Write(OptionsMdl.DisplayedTemperature.ToString());
                            fWriter.Write(OptionsMdl.Humidity.ToString());
                            fWriter.Write(LockArray);
                            fWriter.Write(ShowRays);
                            fWriter.Write(RaysShadowing);
                            fWriter.Write(chbRelChecked);
                            fWriter.Write(SmoothingNumber);
                            for (int i = 0; i < 4; i++)
                                fWriter.Write(MappingMdl.FrequencyModel[i].FrequencyRadio);
                            // Eight frequency probes, each written as its enabled flag, converted
                            // X and Y, and plane index.
                            for (int i = 0; i < 8; i++)
                            {
                                fWriter.Write(VenueMdl.FreqProbes[i].enabled);
                                fWriter.Write(distConverter.MetricToImperial(VenueMdl.FreqProbes[i].pos.X));
                                fWriter.Write(distConverter.MetricToImperial(VenueMdl.FreqProbes[i].pos.Y));
                                fWriter.Write(VenueMdl.ProbePlane(i));
                            }
                            fWriter.Write(OptionsMdl.SnapToGrid);
                            fWriter.Write(OptionsMdl.GridSize);
                            fWriter.Write(strNotes);
                            fWriter.Write(OptionsMdl.ShowRayShadowing);
                            fWriter.Write(OptionsMdl.ShowErrorMessagesInAcousticalMappingPage);
                            fWriter.Write(bPrFileName);
                            fWriter.Write(bPrDate);
                            // The filter count comes first, then for each box its nFlt filters
                            // (enable, type, frequency, gain, Q, slope) and that box's enable-all
                            // flag. The reader accepts a smaller count from older files.
                            fWriter.Write(nFlt);
                            for (int i = 0; i < ArrayMdl.NumBoxes; i++)
                            {
                                for (int j = 0; j < nFlt; j++)
                                {
                                    fWriter.Write(FltsArray[i, j].enable);
                                    fWriter.Write(FltsArray[i, j].type);
                                    fWriter.Write(FltsArray[i, j].freq);
                                    fWriter.Write(FltsArray[i, j].gain);
                                    fWriter.Write(FltsArray[i, j].q);
                                    fWriter.Write(FltsArray[i, j].slope);
                                }
                                fWriter.Write(bEnableAllBtn[i]);
                            }
                            // 27 EQ gains per box, written in box-major order.
                            for (int i = 0; i < ArrayMdl.NumBoxes; i++)
                                for (int j = 0; j < 27; j++)
                                    fWriter.Write(GainEQ[i, j]);
                            fWriter.Write(colGroups.Count);
                            for (int i = 0; i < colGroups.Count; i++)
                            {
                                fWriter.Write(colGroups[i].Count);
                                for (int j = 0; j < colGroups[i].Count; j++)
                                    fWriter.Write(colGroups[i][j]);
                            }
                            // A false flag that the reader discards, followed by the automatic
                            // update-check setting.
                            fWriter.Write(false);
                            fWriter.Write(OptionsMdl.AutomaticallyCheckUpdatesOnStart);
                            // Top rigging is stored only for flown arrays and bottom rigging only
                            // for Flown, FlownSubs and GroundStack. Other clusters write 1 in
                            // their place, and the reader casts whatever it finds to Rigging.
                            if (ArrayMdl.IsFlown)
                                fWriter.Write((int)RiggingTop);
                            else
                                fWriter.Write(1);
                            if (ClusterType == ClusterType.Flown || ClusterType == ClusterType.FlownSubs || ClusterType == ClusterType.GroundStack)
                                fWriter.Write((int)RigBot);
                            else
                                fWriter.Write(1);
                            // GSoE stores nCont content box types here. The reader expects nCont
                            // to be between 0 and the 12 slots of dataContSubs.
                            if (ClusterType == ClusterType.GSoE)
                            {
                                for (int i = 0; i < nCont; i++)
                                {
                                    fWriter.Write((int)dataContSubs[i]);
                                }
                            }
                            // nFlt (8) probe activation flags, the probe-average flag, plane
                            // labels and probe display. The reader reads the flags from version 2
                            // and the last two items from version 3.
                            for (int i = 0; i < nFlt; i++)
                            {
                                fWriter.Write(VenueMdl.FreqProbes[i].activated);
                            }
                            fWriter.Write(VenueMdl.ShowProbeAvg);
                            fWriter.Write(VenueMdl.ShowPlaneLabels);
                            fWriter.Write(MappingMdl.ShowProbes);

                            fWriter.Write(ZoomValue);

                            // One standing-height flag per plane, read from version 6.
                            for (int i = 0; i < VenueMdl.NumPlanes; i++)
                            {
                                fWriter.Write(VenueMdl.VenuePlanes[i].IsStandingHt);
                            }

                            fWriter.Write(SubSpacingCtoC);

                            // write details of speaker's accessory
                            if (AccessoriesIO != null)
                            {
                                foreach (var accessory in AccessoriesIO)
                                {
                                    fWriter.Write(accessory.Type.ToString());
                                    fWriter.Write(accessory.Angle);
                                    fWriter.Write(accessory.IsEnabled);
                                }
                            }

                            // Suspension mode, point and frame orientation are stored by name and
                            // read with Enum.Parse from version 10.
                            fWriter.Write(this.SuspensionMode.ToString());
                            fWriter.Write(this.SuspensionPoint.ToString());
                            fWriter.Write(this.FrameOrientation.ToString());

                            for (int i = 0; i < VenueMdl.NumPlanes; i++)
                            {
                                fWriter.Write(VenueMdl.VenuePlanes[i].IsHidden);
                            }

                            // Speaker settings are written as a count followed by six fields each.
                            // The reader rejects a negative count.
                            fWriter.Write(this.SpeakerSettings.Count);
                            foreach (var speakerSetting in SpeakerSettings)
                            {
                                fWriter.Write(speakerSetting.BoxType.ToString());
                                fWriter.Write(speakerSetting.Preset);
                                fWriter.Write(speakerSetting.AmplificationMode);
                                fWriter.Write(speakerSetting.AmplificationType);
                                fWriter.Write(speakerSetting.CircuitMode);
                                fWriter.Write(speakerSetting.IsSpeaker);
                            }

                            // Ten view size floats, read from version 11.
                            fWriter.Write(this.ZoomWinV);
                            fWriter.Write(this.ZoomWinM);
                            fWriter.Write(this.RwShV);
                            fWriter.Write(this.RhShV);
                            fWriter.Write(this.BoundingWidthV);
                            fWriter.Write(this.BoundingHeightV);
                            fWriter.Write(this.RwShM);
                            fWriter.Write(this.RhShM);
                            fWriter.Write(this.BoundingWidthM);
                            fWriter.Write(this.BoundingHeightM);

                            // Author uses the same count-then-string form as the other project
                            // text fields. It is read from version 12.
                            fWriter.Write(ProjMdl.Author.Length);
                            if (ProjMdl.Author.Length > 0)
                                fWriter.Write(ProjMdl.Author);

                            fWriter.Write(this.SignalType.ToString());

                            // These nullable values must hold a value at this point. Value on null
                            // throws, and SPLODFreq1 or SPLODFreq2 being null fails at Item1, so
                            // the catch turns either case into an empty payload. Loading a file
                            // older than version 12 sets all of them to null.
                            fWriter.Write(this.FreqRangeStart.Value);
                            fWriter.Write(this.FreqRangeStop.Value);
                            fWriter.Write(this.SPLODFreq1.Item1);
                            fWriter.Write(this.SPLODFreq1.Item2);
                            fWriter.Write(this.SPLODFreq2.Item1);
                            fWriter.Write(this.SPLODFreq2.Item2);
                            fWriter.Write(this.ShowSPLODLegends.Value);

                            fWriter.Write(this.FlownSubwooferCalcMethod);
                            fWriter.Write(this.FlownSubwooferFrequency);
                            fWriter.Write(this.FlownSubwooferCoverageDirection);
                            fWriter.Write(this.FlownSubwooferCoverageAngle.Value);

                            // Delays are written without a count and only for FlownSubs. The
                            // reader reads NumBoxes floats for that cluster, so the list length
                            // must match the box count.
                            if (ArrayMdl.ClusterType == ClusterType.FlownSubs)
                            {
                                FlownSubwooferDelays.ForEach(d => fWriter.Write(d));
                            }
                            // BinaryWriter.Write(string) throws ArgumentNullException on null, so
                            // the three culture strings must not be null here.
                            fWriter.Write(CultureInfo);
                            fWriter.Write(CultureDateFormat);
                            fWriter.Write(CultureDecimalFormat);
                            // The mapping steps are joined with ';', and an empty list gives an
                            // empty string. The product type is stored by name.
                            fWriter.Write(string.Join(";", MappingSteps));
                            fWriter.Write(ProductType.ToString());

                            fWriter.Write(PullBackOption.ToString());

                            // The creation date comes next, then the number of array ids, then the
                            // group id, then each array id as text. ArrayIds must not be null.
                            fWriter.Write(ProjMdl.CreatedDate);
                            fWriter.Write(ArrayIds.Count);
                            fWriter.Write(GroupId.ToString());
                            foreach (var g in ArrayIds)
                            {
                                fWriter.Write(g.ToString());
                            }
                            // Any failure while writing returns an empty payload, and
                            // SaveProject then writes no container and reports failure.
                            projectData = Convert.ToBase64String(stream.ToArray());//Encode to Base64String
                        }
                        catch (Exception e)
                        {
                            // Any failure while writing the payload leaves an empty string and
                            // shows the error.
                            projectData = string.Empty;
                            BaseMessageBox.Show(e.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                projectData = string.Empty;
                BaseMessageBox.Show(e.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return projectData;
        }

        /// <summary>
        /// Returns the SGF model unchanged for inclusion in the container.
        /// </summary>
        private SGFData.SGFModel GetSGFData()
        {
            return SGFData;
        }

        /// <summary>
        /// Reads the payload after the header in the exact order GetProjectData writes it, with
        /// blocks gated on Version. Results go into ProjMdl, TmpVenueMdl, ArrayMdl box types, DB,
        /// OptionsMdl, MappingMdl and this object's fields. Any inconsistency throws, and
        /// OpenProject(BinaryReader) reports it. A failure partway leaves the fields read so far
        /// already changed.
        /// </summary>
        private void ReadFileVersionsPrevTo6(System.IO.BinaryReader fReader)
        {
            // Reads a stored character count and, when it is positive, the string that must have
            // that many characters. A count of 0 or less yields an empty name and no string is
            // read.
            int len = fReader.ReadInt32();
            if (len > 0)
            {
                ProjMdl.Name = fReader.ReadString();
                if (ProjMdl.Name.Length != len)
                {
                    throw new Exception("Error in reading Name of the project.");
                }
            }
            else
            {
                ProjMdl.Name = string.Empty;
            }
            len = fReader.ReadInt32();
            if (len > 0)
            {
                ProjMdl.Location = fReader.ReadString();
                if (ProjMdl.Location.Length != len)
                {
                    throw new Exception("Error in reading Location of the project.");
                }
            }
            else
            {
                ProjMdl.Location = string.Empty;
            }
            len = fReader.ReadInt32();
            if (len > 0)
            {
                ProjMdl.Version = fReader.ReadString();
                if (ProjMdl.Version.Length != len)
                {
                    throw new Exception("Error in reading Location of the project.");
                }
            }
            else
            {
                ProjMdl.Version = string.Empty;
            }
            len = fReader.ReadInt32();
            if (len > 0)
            {
                ProjMdl.Date = fReader.ReadString();
                if (ProjMdl.Date.Length != len)
                {
                    throw new Exception("Error in reading Location of the project.");
                }
            }
            else
            {
                ProjMdl.Date = string.Empty;
            }
            len = fReader.ReadInt32();
            if (len > 0)
            {
                ProjMdl.Description = fReader.ReadString();
                if (ProjMdl.Description.Length != len)
                {
                    throw new Exception("Error in reading Description of the project.");
                }
            }
            else
            {
                ProjMdl.Description = string.Empty;
            }
            // The cluster type is read before anything that depends on it. It decides the GSoE
            // branch, the box limit and the rigging handling.
            ClusterType = (ClusterType)fReader.ReadInt32();
            TmpVenueMdl.NumPlanes = fReader.ReadInt32();
            for (int i = 0; i < TmpVenueMdl.NumPlanes; i++)
            {
                TmpVenueMdl.VenuePlanes[i].Color = ColorUtility.Instance.GetColor(fReader.ReadInt32());

                if (this.Version >= 11)
                {
                    // From version 11 the plane type is stored by name. Before that, a single flag
                    // is stored, where true means Roof and false means Floor.
                    TmpVenueMdl.VenuePlanes[i].PlaneType = (PlaneTypeEnum)Enum.Parse(typeof(PlaneTypeEnum), fReader.ReadString());
                }
                else
                {
                    bool roofType = fReader.ReadBoolean();
                    TmpVenueMdl.VenuePlanes[i].PlaneType = roofType ? PlaneTypeEnum.Roof : PlaneTypeEnum.Floor;
                }
            }
            for (int i = 0; i < TmpVenueMdl.NumPlanes; i++)
            {
                TmpVenueMdl.VenuePlanes[i].P1F.X = distConverter.ImperialToMetric(fReader.ReadSingle());
                TmpVenueMdl.VenuePlanes[i].P2F.X = distConverter.ImperialToMetric(fReader.ReadSingle());
                TmpVenueMdl.VenuePlanes[i].P1F.Y = distConverter.ImperialToMetric(fReader.ReadSingle());
                TmpVenueMdl.VenuePlanes[i].P2F.Y = distConverter.ImperialToMetric(fReader.ReadSingle());
            }
            TmpVenueMdl.IsDisplayCoordinates = fReader.ReadBoolean();
            TmpVenueMdl.RangeFinderPt.X = fReader.ReadSingle();
            TmpVenueMdl.RangeFinderPt.Y = fReader.ReadSingle();
            TmpVenueMdl.LockPlanes = fReader.ReadBoolean();
            TmpVenueMdl.ShowArray = fReader.ReadBoolean();
            NumBoxes = fReader.ReadInt32();
            ArrayMdl.NumBoxes = NumBoxes;
            // GSoE files may hold up to 144 boxes and the other cluster types up to 24. A negative
            // count is also rejected.
            int maxBoxes = this.ClusterType == ClusterType.GSoE ? 144 : FileIO.AssumedMaxBoxes;
            if (NumBoxes < 0 || NumBoxes > maxBoxes)
            {
                throw new Exception("Incorrect number of boxes in the project file.");
            }
            for (int i = 0; i < NumBoxes; i++)
            {
                ArrayMdl.Speakers[i].Type = (BoxTypes)fReader.ReadInt32();
            }

            // v20BA is a lazy query. It is evaluated once by Any before any change, which is why
            // HasV20BA is stored as a bool; once the types are rewritten, the same query would
            // find nothing. All is used only to visit every match, since the lambda always returns
            // true.
            var boxes = ArrayMdl.Speakers.Take(NumBoxes);
            var v20BA = boxes.Where(t => t.Type == BoxTypes.VTX_V20BA);
            this.HasV20BA = v20BA.Any();

            if (this.HasV20BA)
            {
                v20BA.All(t =>
                {
                    t.Type = BoxTypes.VTX_V20;
                    return true;
                });
            }

            // Box slots beyond the loaded count are set to None, so box types from an earlier
            // project do not remain in the array.
            for (int i = NumBoxes; i < ArrayMdl.Speakers.Length; i++)
            {
                ArrayMdl.Speakers[i].Type = BoxTypes.None;
            }

            // GSoE values are read into DB in the same run order used by the writer, followed by
            // the counts, layout flag, converted distance, angle, averaging flag and frequency
            // index.
            if (this.ClusterType == ClusterType.GSoE)
            {
                for (int i = 0; i < NumBoxes; i++)
                    DB.Speakers[i].Del = fReader.ReadSingle();
                for (int i = 0; i < NumBoxes; i++)
                    DB.Speakers[i].DelDisp = fReader.ReadSingle();
                for (int i = 0; i < NumBoxes; i++)
                    DB.Speakers[i].Polarity = fReader.ReadBoolean();
                for (int i = 0; i < NumBoxes; i++)
                    DB.Speakers[i].Orientation = fReader.ReadBoolean();
                nCont = fReader.ReadInt32();
                nSubs = fReader.ReadInt32();
                HorizontalGSoEBoxes = fReader.ReadBoolean();
                ContDist = distConverter.ImperialToMetric(fReader.ReadSingle());
                CoverAngle = fReader.ReadSingle();
                bFreqAver = fReader.ReadBoolean();
                FrequencyIndex = fReader.ReadInt32();
            }
            else
            {
                SA = fReader.ReadSingle();
                if (NumBoxes > FileIO.AssumedMaxBoxes)
                {
                    SAarr = new int[NumBoxes];
                    SAdeg = new float[NumBoxes];
                }
                // Box 0 has no stored angles except in ground-stack files of version 9 and later,
                // mirroring the writer's starting index.
                int val = 1;
                if (Version >= 9 && this.ClusterType == ClusterType.GroundStack)
                    val = 0;
                for (int i = val; i < NumBoxes; i++)
                    SAarr[i] = fReader.ReadInt32();
                for (int i = val; i < NumBoxes; i++)
                    SAdeg[i] = fReader.ReadSingle();
                for (int i = 0; i < NumBoxes; i++)
                    DB.Speakers[i].Att = fReader.ReadSingle();

                bRevTop = fReader.ReadBoolean();
                Dual = fReader.ReadBoolean();
                CableW = fReader.ReadSingle();
                // A negative cable weight is treated as a corrupt file.
                if (CableW < 0.0f)
                {
                    throw new Exception("Error in reading CableWeight data");
                }
                nExtBar = fReader.ReadInt32();
                nFrontPoint = fReader.ReadInt32();
                nRearPoint = fReader.ReadInt32();
                nSpeakerPreset = fReader.ReadInt32();
                nDspPreset = fReader.ReadInt32();
                nSubPreset = fReader.ReadInt32();
                nSubDspPreset = fReader.ReadInt32();
                if (this.ClusterType == ClusterType.FlownSubs)
                {
                    for (int i = 0; i < NumBoxes; i++)
                        DB.Speakers[i].Polarity = fReader.ReadBoolean();
                    for (int i = 0; i < NumBoxes; i++)
                        DB.Speakers[i].Orientation = fReader.ReadBoolean();
                }
                if (Version >= 4 && this.ClusterType == ClusterType.Flown)
                {
                    for (int i = 0; i < NumBoxes; i++)
                        DB.Speakers[i].Polarity = fReader.ReadBoolean();
                    for (int i = 0; i < NumBoxes; i++)
                        DB.Speakers[i].Orientation = fReader.ReadBoolean();
                }
                // Ground stacks from version 9 store no polarity or orientation. Both are set to
                // false for rear boxes and to true for the others.
                if (Version >= 9 && this.ClusterType == ClusterType.GroundStack)
                {
                    for (int i = 0; i < NumBoxes; i++)
                    {
                        DB.Speakers[i].Polarity = !ArrayMdl.Speakers[i].IsREAR;
                        DB.Speakers[i].Orientation = !ArrayMdl.Speakers[i].IsREAR;
                    }
                }
            }

            Units = fReader.ReadBoolean();
            // Reads and discards the fixed run of ten values and one string that the writer emits
            // after Units.
            fReader.ReadSingle();
            fReader.ReadSingle();
            fReader.ReadSingle();
            fReader.ReadSingle();
            fReader.ReadSingle();
            fReader.ReadSingle();
            fReader.ReadBoolean();
            fReader.ReadBoolean();
            fReader.ReadSingle();
            fReader.ReadBoolean();
            fReader.ReadString();

            HorDistTop = distConverter.ImperialToMetric(fReader.ReadSingle());
            VerDistTop = distConverter.ImperialToMetric(fReader.ReadSingle());
            for (int i = 0; i < 4; i++)
            {
                FrequencyIsoIndex[i] = fReader.ReadInt32();
            }
            TempBool[0] = fReader.ReadBoolean();
            TempBool[1] = fReader.ReadBoolean();
            TempBool[2] = fReader.ReadBoolean();
            TempBool[3] = fReader.ReadBoolean();

            TempGraphType = (MappingModel.GraphType)fReader.ReadInt32();

            for (int i = 0; i < 7; i++)
            {
                nLev[i] = fReader.ReadInt32();
                nR[i] = fReader.ReadInt32();
                nG[i] = fReader.ReadInt32();
                nB[i] = fReader.ReadInt32();
            }
            for (int i = 0; i < 3; i++)
            {
                nIsoR[i] = fReader.ReadInt32();
                nIsoG[i] = fReader.ReadInt32();
                nIsoB[i] = fReader.ReadInt32();
            }
            for (int i = 0; i < 4; i++)
            {
                nLineR[i] = fReader.ReadInt32();
                nLineG[i] = fReader.ReadInt32();
                nLineB[i] = fReader.ReadInt32();
            }
            fReader.ReadInt32();
            panRoomR = fReader.ReadInt32();
            panRoomG = fReader.ReadInt32();
            panRoomB = fReader.ReadInt32();
            panRoomGridR = fReader.ReadInt32();
            panRoomGridG = fReader.ReadInt32();
            panRoomGridB = fReader.ReadInt32();
            ListPlaneR = fReader.ReadInt32();
            ListPlaneG = fReader.ReadInt32();
            ListPlaneB = fReader.ReadInt32();
            fReader.ReadBoolean();
            nScale = fReader.ReadInt32();

            // The stored temperature is text and is parsed with the current culture. When parsing
            // fails, Temperature is set to 22 directly, bypassing SetTemperature and the unit
            // flag.
            var fileTemperature = fReader.ReadString();
            float outTemperature = 0.0f;
            if (float.TryParse(fileTemperature, out outTemperature))
            {
                OptionsMdl.SetTemperature(this.Units, outTemperature);
            }
            else
            {
                OptionsMdl.Temperature = 22;
            }

            var fileHumidity = fReader.ReadString();
            // Humidity reuses the temperature variable as the parse target and falls back to 50
            // when the text does not parse.
            OptionsMdl.Humidity = float.TryParse(fileHumidity, out outTemperature) ? outTemperature : 50;

            LockArray = fReader.ReadBoolean();
            ShowRays = fReader.ReadBoolean();
            RaysShadowing = fReader.ReadBoolean();
            chbRelChecked = fReader.ReadBoolean();
            SmoothingNumber = fReader.ReadInt32();
            for (int i = 0; i < 4; i++)
                MappingMdl.FrequencyModel[i].FrequencyRadio = fReader.ReadBoolean();
            for (int i = 0; i < 8; i++)
            {
                TmpVenueMdl.FreqProbes[i].enabled = fReader.ReadBoolean();
                TmpVenueMdl.FreqProbes[i].pos.X = distConverter.ImperialToMetric(fReader.ReadSingle());
                TmpVenueMdl.FreqProbes[i].pos.Y = distConverter.ImperialToMetric(fReader.ReadSingle());
                TmpVenueMdl.FreqProbes[i].plane = fReader.ReadInt32();
            }
            OptionsMdl.SnapToGrid = fReader.ReadBoolean();
            OptionsMdl.GridSize = fReader.ReadSingle();
            strNotes = fReader.ReadString();
            OptionsMdl.ShowRayShadowing = fReader.ReadBoolean();
            OptionsMdl.ShowErrorMessagesInAcousticalMappingPage = fReader.ReadBoolean();
            bPrFileName = fReader.ReadBoolean();
            bPrDate = fReader.ReadBoolean();
            // A count above the second dimension of FltsArray (8) or below 0 is rejected. For
            // example, a count of 5 fills filters 0 to 4 for each box, and filters 5 to 7 keep
            // their previous values.
            NumFilters = fReader.ReadInt32();
            if (NumFilters < 0 || NumFilters > FltsArray.GetLength(1))
            {
                throw new Exception("Incorrect number of filters in the project file.");
            }
            for (int i = 0; i < NumBoxes; i++)
            {
                for (int j = 0; j < NumFilters; j++)
                {
                    FltsArray[i, j].enable = fReader.ReadBoolean();
                    FltsArray[i, j].type = fReader.ReadString();
                    FltsArray[i, j].freq = fReader.ReadInt32();
                    FltsArray[i, j].gain = fReader.ReadDouble();
                    FltsArray[i, j].q = fReader.ReadDouble();
                    FltsArray[i, j].slope = fReader.ReadDouble();
                }
                bEnableAllBtn[i] = fReader.ReadBoolean();
            }
            for (int i = 0; i < NumBoxes; i++)
                for (int j = 0; j < 27; j++)
                    GainEQ[i, j] = fReader.ReadSingle();
            // The groups are cleared and rebuilt. Each new group is added before its values are
            // read, so colGroups[i] always refers to the group being filled.
            int colGroupsSize = fReader.ReadInt32();
            colGroups.Clear();
            for (int i = 0; i < colGroupsSize; i++)
            {
                colGroups.Add(new System.Collections.ObjectModel.Collection<int>());
                int colCount = fReader.ReadInt32();
                for (int j = 0; j < colCount; j++)
                {
                    int colData = fReader.ReadInt32();
                    colGroups[i].Add(colData);
                }
            }
            fReader.ReadBoolean();
            OptionsMdl.AutomaticallyCheckUpdatesOnStart = fReader.ReadBoolean();
            // Rigging values are cast from the stored ints without a range check.
            RiggingTop = (Rigging)fReader.ReadInt32();
            RigBot = (Rigging)fReader.ReadInt32();
            if (this.ClusterType == ClusterType.GSoE)
            {
                // A GSoE content count outside 0..12 is treated as a wrong box count.
                if (nCont < 0 || nCont > dataContSubs.Length)
                {
                    throw new Exception("Incorrect number of boxes in the project file.");
                }
                for (int i = 0; i < nCont; i++)
                {
                    dataContSubs[i] = (BoxTypes)fReader.ReadInt32();
                }
                for (int i = nCont; i < dataContSubs.Length; i++)
                {
                    dataContSubs[i] = BoxTypes.None;
                }
            }
            // Probe activation flags and the probe-average flag exist from version 2. Plane labels
            // and probe display exist from version 3, and the zoom value from version 5.
            if (Version >= 2)
            {
                for (int i = 0; i < nFlt; i++)
                {
                    TmpVenueMdl.FreqProbes[i].activated = fReader.ReadBoolean();
                }
                TmpVenueMdl.ShowProbeAvg = fReader.ReadBoolean();
            }
            if (Version >= 3)
            {
                TmpVenueMdl.ShowPlaneLabels = fReader.ReadBoolean();
                MappingMdl.ShowProbes = fReader.ReadBoolean();
            }

            if (Version >= 5)
            {
                ZoomValue = fReader.ReadInt32();
            }

            // Planes in files before version 6 get a standing-height flag of false.
            for (int i = 0; i < TmpVenueMdl.NumPlanes; i++)
            {
                if (Version >= 6)
                {
                    TmpVenueMdl.VenuePlanes[i].IsStandingHt = fReader.ReadBoolean();
                }
                else
                {
                    TmpVenueMdl.VenuePlanes[i].IsStandingHt = false;
                }
            }

            if (Version >= 7)
            {
                SubSpacingCtoC = fReader.ReadBoolean();
            }

            if (Version >= 8)
            {
                // Accessories are read as exactly one entry per box, with the type parsed by name,
                // so an unknown name throws.
                AccessoriesIO = new List<AccessoryIO>();
                for (int i = 0; i < NumBoxes; i++)
                {
                    AccessoriesIO.Add(new AccessoryIO
                    {
                        Type = (AccessoryType)Enum.Parse(typeof(AccessoryType), fReader.ReadString()),
                        Angle = fReader.ReadSingle(),
                        IsEnabled = fReader.ReadBoolean()
                    });
                }
            }

            if (Version >= 10)
            {
                this.SuspensionMode = (SuspensionMode)Enum.Parse(typeof(SuspensionMode), fReader.ReadString());
                this.SuspensionPoint = (SuspensionPointType)Enum.Parse(typeof(SuspensionPointType), fReader.ReadString());
                this.FrameOrientation = (FrameOrientationType)Enum.Parse(typeof(FrameOrientationType), fReader.ReadString());

                for (int i = 0; i < TmpVenueMdl.NumPlanes; i++)
                {
                    TmpVenueMdl.VenuePlanes[i].IsHidden = fReader.ReadBoolean();
                }

                // A negative settings count means a corrupt file, and the list is replaced only
                // after this check.
                var count = fReader.ReadInt32();
                if (count < 0)
                {
                    throw new Exception("Project file is corrupt.");
                }
                SpeakerSettings = new List<LACModel.SpeakerSettings>();
                for (int i = 0; i < count; i++)
                {
                    SpeakerSettings.Add(new SpeakerSettings
                    {
                        BoxType = (BoxTypes)Enum.Parse(typeof(BoxTypes), fReader.ReadString()),
                        Preset = fReader.ReadString(),
                        AmplificationMode = fReader.ReadString(),
                        AmplificationType = fReader.ReadString(),
                        CircuitMode = fReader.ReadString(),
                        IsSpeaker = fReader.ReadBoolean()
                    });
                }
            }
            else
            {
                // For files before version 10, the suspension point is derived from the Dual flag
                // and the frame orientation from the top rigging. SuspensionMode keeps its current
                // value, and every plane is shown.
                this.SuspensionPoint = this.Dual ? SuspensionPointType.Dual : SuspensionPointType.Single;
                this.FrameOrientation = this.RiggingTop == Rigging.VTX_A12_AF_REVERSE ? FrameOrientationType.Standes : FrameOrientationType.FliesAFront;

                for (int i = 0; i < TmpVenueMdl.NumPlanes; i++)
                {
                    TmpVenueMdl.VenuePlanes[i].IsHidden = false;
                }

                // The settings list is built from the preset indices: an entry for the first
                // subwoofer box comes first, then one for the first speaker box. Both use ITechHD
                // amplification and Custom circuit mode, and VTX_V25_II_CS is recorded as
                // VTX_V25_II.
                SpeakerSettings = new List<SpeakerSettings>();
                boxes = ArrayMdl.Speakers.Take(NumBoxes);
                var subSpeakerModel = boxes.FirstOrDefault(s => s.IsSub);
                if (subSpeakerModel != null)
                {
                    this.SubPresetName = GetPreset(subSpeakerModel.Type, nSubPreset);
                    SpeakerSettings.Add(new SpeakerSettings
                    {
                        BoxType = subSpeakerModel.Type,
                        Preset = this.SubPresetName,
                        AmplificationMode = GetAmplificationMode(subSpeakerModel.Type),
                        AmplificationType = AmplificationType.ITechHD.ToString(),
                        CircuitMode = CircuitModeType.Custom.ToString(),
                        IsSpeaker = false
                    });
                }
                var activeSpeakerModel = boxes.FirstOrDefault(s => s.IsSpeaker);
                if (activeSpeakerModel != null)
                {
                    var activeSpeakerBoxType = activeSpeakerModel.Type;
                    if (activeSpeakerBoxType == BoxTypes.VTX_V25_II_CS)
                        activeSpeakerBoxType = BoxTypes.VTX_V25_II;
                    this.SpeakerPresetName = GetPreset(activeSpeakerBoxType, nSpeakerPreset);
                    SpeakerSettings.Add(new SpeakerSettings
                    {
                        BoxType = activeSpeakerBoxType,
                        Preset = this.SpeakerPresetName,
                        AmplificationMode = GetAmplificationMode(activeSpeakerBoxType),
                        AmplificationType = AmplificationType.ITechHD.ToString(),
                        CircuitMode = CircuitModeType.Custom.ToString(),
                        IsSpeaker = true
                    });
                }
            }

            if (Version >= 11)
            {
                // Ten floats for the zoom factors, offsets and bounding sizes of the V and M
                // views.
                ZoomWinV = fReader.ReadSingle();
                ZoomWinM = fReader.ReadSingle();
                RwShV = fReader.ReadSingle();
                RhShV = fReader.ReadSingle();
                BoundingWidthV = fReader.ReadSingle();
                BoundingHeightV = fReader.ReadSingle();
                RwShM = fReader.ReadSingle();
                RhShM = fReader.ReadSingle();
                BoundingWidthM = fReader.ReadSingle();
                BoundingHeightM = fReader.ReadSingle();
            }
            else
            {
                ZoomWinV = 1;
                ZoomWinM = 1;
                RwShV = 0;
                RhShV = 0;
                RwShM = 0;
                RhShM = 0;
            }

            if (Version >= 12)
            {
                // Author uses the count-then-string form. After it come the signal type by name,
                // the frequency range, the two flag-and-frequency pairs and the legends flag.
                len = fReader.ReadInt32();
                if (len > 0)
                {
                    ProjMdl.Author = fReader.ReadString();
                    if (ProjMdl.Author.Length != len)
                    {
                        throw new Exception("Error in reading Location of the project.");
                    }
                }
                else
                {
                    ProjMdl.Author = string.Empty;
                }

                this.SignalType = (SignalType)Enum.Parse(typeof(SignalType), fReader.ReadString());

                this.FreqRangeStart = fReader.ReadInt32();
                this.FreqRangeStop = fReader.ReadInt32();
                this.SPLODFreq1 = new Tuple<bool, int>(fReader.ReadBoolean(), fReader.ReadInt32());
                this.SPLODFreq2 = new Tuple<bool, int>(fReader.ReadBoolean(), fReader.ReadInt32());
                this.ShowSPLODLegends = fReader.ReadBoolean();
                this.FlownSubwooferCalcMethod = fReader.ReadString();
                this.FlownSubwooferFrequency = fReader.ReadString();
                this.FlownSubwooferCoverageDirection = fReader.ReadString();
                this.FlownSubwooferCoverageAngle = fReader.ReadSingle();

                // Subwoofer delays are read, one per box, only for FlownSubs files. For other
                // clusters the list is left empty.
                this.FlownSubwooferDelays = new List<float>();
                if (ClusterType == ClusterType.FlownSubs)
                {
                    for (int i = 0; i < NumBoxes; i++)
                    {
                        this.FlownSubwooferDelays.Add(fReader.ReadSingle());
                    }
                }

                CultureInfo = fReader.ReadString();
                CultureDateFormat = fReader.ReadString();
                CultureDecimalFormat = fReader.ReadString();
            }
            else
            {
                // Files before version 12 get null for the SPL and subwoofer settings, the
                // frequency-range signal type, an empty author and empty culture strings. The
                // flown subwoofer delay of each loaded box is also reset to 0.
                this.ProjMdl.Author = string.Empty;

                this.SignalType = LACModel.SignalType.Frequency_Range;

                this.FreqRangeStart = null;
                this.FreqRangeStop = null;
                this.SPLODFreq1 = null;
                this.SPLODFreq2 = null;
                this.ShowSPLODLegends = null;
                this.FlownSubwooferCalcMethod = null;
                this.FlownSubwooferFrequency = null;
                this.FlownSubwooferCoverageDirection = null;
                this.FlownSubwooferCoverageAngle = null;
                for (int i = 0; i < NumBoxes; i++)
                {
                    ArrayMdl.Speakers[i].FlownSubDelay = 0.0f;
                }

                this.CultureInfo = string.Empty;
                this.CultureDateFormat = string.Empty;
                this.CultureDecimalFormat = string.Empty;
            }

            if (Version >= 13)
            {
                // Steps are stored as one string separated by ';'. An empty list is written as an
                // empty string, which reads back as an empty list.
                MappingSteps = new List<float>(fReader.ReadString().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(m => System.Convert.ToSingle(m)));
                // The product type is stored by name from version 13, and an unknown name throws.
                this.ProductType = (ProductType)Enum.Parse(typeof(ProductType), fReader.ReadString());
            }
            else
            {
                MappingSteps = new List<float>();
                this.ProductType = null;
                // Runs with ProductType already null, so the filters are reset with the SRX flag
                // false.
                ResetSubwooferFilters();
            }

            if (Version >= 14)
            {
                // For SRX projects from version 14, filter slot 4 of a box with zero gain has its
                // frequency set to 20000. For example, gain 0 at 18000 becomes 20000, while a
                // non-zero gain is left as it is.
                if (this.ProductType == LACModel.ProductType.SRX_Series)
                {
                    for (int i = 0; i < ArrayMdl.NumBoxes; i++)
                    {
                        if (this.FltsArray[i, 4].gain == 0.0 && this.FltsArray[i, 4].freq != 20000)
                        {
                            this.FltsArray[i, 4].freq = 20000;
                        }
                    }
                }
                // Older files get PullBackOption.No.
                this.PullBackOption = (PullBackOption)Enum.Parse(typeof(PullBackOption), fReader.ReadString());
            }
            else
            {
                this.PullBackOption = LACModel.PullBackOption.No;
            }

            if (Version >= CurVersion)
            {
                ProjMdl.CreatedDate = fReader.ReadString();
                // The stored array-id count becomes MappingMdl.NumberOfArrays, and that many ids
                // are read after the group id. The Guid constructor throws FormatException on
                // malformed text.
                this.MappingMdl.NumberOfArrays = fReader.ReadInt32();
                GroupId = new Guid(fReader.ReadString());
                this.ArrayIds = new List<Guid>();
                for (int i = 0; i < MappingMdl.NumberOfArrays; i++)
                {
                    this.ArrayIds.Add(new Guid(fReader.ReadString()));
                }
            }
            else
            {
                // Files before the current version get the current local time as creation date,
                // two arrays, and new random group and array ids.
                ProjMdl.CreatedDate = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");
                this.MappingMdl.NumberOfArrays = 2;
                GroupId = Guid.NewGuid();
                this.ArrayIds = new List<Guid>();
                for (int i = 0; i < MappingMdl.NumberOfArrays; i++)
                {
                    this.ArrayIds.Add(Guid.NewGuid());
                }
            }
        }

        /// <summary>
        /// Resets filter slots of every subwoofer box to their defaults. If every box is a
        /// subwoofer, including the case of no boxes, slots 0 to 4 are reset; otherwise slots 4, 1
        /// and 2 are reset. For ground stacks the row is mirrored: with 4 boxes, box 0 resets row 3
        /// and box 3 resets row 0.
        /// </summary>
        private void ResetSubwooferFilters()
        {
            var spkrs = ArrayMdl.Speakers.Take(ArrayMdl.NumBoxes);
            IEnumerable<int> filters = spkrs.All(s => s.IsSub) ? new[] { 0, 1, 2, 3, 4 } : new[] { 4, 1, 2 };
            for (int i = 0; i < ArrayMdl.NumBoxes; i++)
            {
                if (ArrayMdl.Speakers[i].IsSub)
                {
                    int j = this.ClusterType == ClusterType.GroundStack ? NumBoxes - i - 1 : i;
                    foreach (int filter in filters)
                    {
                        int fIndex = filter;
                        // ResetToDefault receives the slot index, the filter element by reference
                        // so it can change it in place, and whether the project is an SRX product.
                        FilterUtility.ResetToDefault(fIndex, ref FltsArray[j, filter], this.ProductType == LACModel.ProductType.SRX_Series);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a list of preset names for the box type and returns the one at index, or an empty
        /// string when the index is out of range or the type has no case here. The list starts with
        /// the bare speaker name when the type allows automatic positioning, followed by
        /// "&lt;name&gt; 60" and/or "&lt;name&gt; 80". For example, VTX_A8 gives index 0 as its
        /// bare name and index 1 as "&lt;name&gt; 80", while VTX_S28 gives index 0 as "&lt;name&gt;
        /// 60".
        /// </summary>
        private string GetPreset(BoxTypes boxType, int index)
        {
            string presetOne = "60";
            string presetTwo = "80";
            string speakerName = string.Empty;
            var containsAutoPos = false;
            var presets = new List<string>();
            switch (boxType)
            {
                case BoxTypes.VTX_S28:
                case BoxTypes.VTX_S28_C:
                    speakerName = BoxTypes.VTX_S28.GetDescription();
                    containsAutoPos = false;
                    presets.Add(presetOne);
                    presets.Add(presetTwo);
                    break;
                case BoxTypes.VTX_B18:
                case BoxTypes.VTX_B18_C:
                    speakerName = BoxTypes.VTX_B18.GetDescription();
                    containsAutoPos = false;
                    presets.Add(presetOne);
                    presets.Add(presetTwo);
                    break;
                case BoxTypes.VTX_B15:
                case BoxTypes.VTX_B15_C:
                case BoxTypes.VTX_B15G:
                case BoxTypes.VTX_B15G_C:
                    speakerName = BoxTypes.VTX_B15.GetDescription();
                    containsAutoPos = false;
                    presets.Add(presetOne);
                    presets.Add(presetTwo);
                    break;
                case BoxTypes.VTX_S25:
                case BoxTypes.VTX_S25_C:
                    speakerName = BoxTypes.VTX_S25.GetDescription();
                    containsAutoPos = false;
                    presets.Add(presetTwo);
                    break;
                case BoxTypes.VTX_A8:
                    speakerName = BoxTypes.VTX_A8.GetDescription();
                    containsAutoPos = true;
                    presets.Add(presetTwo);
                    break;
                case BoxTypes.VTX_A6:
                    speakerName = BoxTypes.VTX_A6.GetDescription();
                    containsAutoPos = true;
                    presets.Add(presetTwo);
                    break;
                case BoxTypes.VTX_V20:
                    speakerName = boxType.GetDescription();
                    containsAutoPos = true;
                    presets.Add(presetTwo);
                    break;
                case BoxTypes.VTX_V25_II:
                case BoxTypes.VTX_V25_II_CS:
                    speakerName = BoxTypes.VTX_V25_II.GetDescription();
                    // For V25-II boxes the bare name is included unless the box at the end of the
                    // array is a VTX_V20. With a V20 at the end, index 0 becomes the 60 preset
                    // instead of the bare name.
                    containsAutoPos = this.ArrayMdl.BoxAtEnd.Type == BoxTypes.VTX_V20 ? false : true;
                    presets.Add(presetOne);
                    presets.Add(presetTwo);
                    break;
                case BoxTypes.VTX_A12:
                case BoxTypes.VTX_A12W:
                    speakerName = BoxTypes.VTX_A12.GetDescription();
                    // When the loaded boxes include both A12 and A12W, the name becomes both
                    // descriptions joined by '/'. The scan stops as soon as both have been seen.
                    Boolean hasA12 = false, hasA12W = false;
                    foreach (var s in ArrayMdl.Speakers.Take(ArrayMdl.NumBoxes))
                    {
                        hasA12 |= (s.Type == BoxTypes.VTX_A12);
                        hasA12W |= (s.Type == BoxTypes.VTX_A12W);
                        if (hasA12 && hasA12W)
                            break;
                    }
                    if (hasA12 && hasA12W)
                        speakerName += string.Format("/{0}", BoxTypes.VTX_A12W.GetDescription());
                    containsAutoPos = true;
                    presets.Add(presetTwo);
                    break;
            }

            var names = new List<string>();

            if (containsAutoPos)
            {
                names.Add(speakerName);
            }

            foreach (var preset in presets)
            {
                names.Add(string.Format("{0} {1}", speakerName, preset));
            }
            return (index >= 0 && index < names.Count) ? names[index] : string.Empty;
        }

        /// <summary>
        /// Returns the discrete mode description for the listed S and G types, the four-channel
        /// active description for VTX_V20, and an empty string for any other type.
        /// </summary>
        private string GetAmplificationMode(BoxTypes boxType)
        {
            string mode = string.Empty;
            switch (boxType)
            {
                case BoxTypes.VTX_S28:
                case BoxTypes.VTX_S25:
                case BoxTypes.VTX_G28:
                case BoxTypes.VTX_S28_C:
                case BoxTypes.VTX_S25_C:
                case BoxTypes.VTX_G28_C:
                    mode = AmplificationModeEnum.Discrete.GetDescription();
                    break;
                case BoxTypes.VTX_V20:
                    mode = AmplificationModeEnum.Four_CH_Active.GetDescription();
                    break;
            }
            return mode;
        }
    }
}
