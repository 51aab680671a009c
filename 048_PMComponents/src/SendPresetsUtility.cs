/*
 * Turns the speaker tuning of circuits into amplifier presets taken from a preset database, and
 * writes each preset's state variables to amplifier nodes. SendPresetsToContainers drives a run.
 * For each circuit it queues either one drive-pack preset or blur preset parameters grouped by
 * amplifier node. It then loads only the value tables the queued speaker families need and, under
 * suspended actions, sends drive-pack presets one by one and blur presets in parallel per amp.
 * Each send matches a database row on speaker, sub, throw, crossover, cardioid and bandpass IDs
 * and copies that row's joined state-variable values onto the node. Afterwards the run records
 * preset names, resets monitor, calibration and compensation state on partially tuned nodes,
 * pushes LAC data, reports failures gathered in a shared error buffer and empties both queues.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using LACUtilities;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using Foundation;
using Storage.Database;
using Utilities;
using Storage.Models;
using Storage;
using PMComponents.Interfaces;

namespace PMComponents
{
    /// <summary>
    /// Instances hold per-run queues, so the Find calls must come before SendPresets, and
    /// CleanupPresetsLists ends the run. The database handle is static and shared by every
    /// instance.
    /// </summary>
    public class SendPresetsUtility
    {

        #region Constants

        /// <summary>
        /// Written as the preset name on bandpasses and returned by LookupBlurPreset when no row
        /// matches or the preset has no values to write.
        /// </summary>
        private const string NotFound = "NOT FOUND";
        /// <summary>
        /// Reset value for the LACP frequency parameters, applied in CleanupAmpStateVariables only
        /// to nodes whose class is in the DPDA class list.
        /// </summary>
        private const float DEFAULT_LACP_FREQUENCY = 500f;
        /// <summary>
        /// Reset value for the HF throw frequency parameters, applied in CleanupAmpStateVariables
        /// to every affected node.
        /// </summary>
        private const float DEFAULT_HFTDC_FREQUENCY = 6300f;

        #endregion

        #region Fields

        /// <summary>
        /// One entry per DPDA circuit, filled by FindDPDAPresetCircuit and sent in queue order by
        /// SendPresets on the calling thread.
        /// </summary>
        private readonly List<DrivePackPreset> _drivePackPresets = new List<DrivePackPreset>();
        /// <summary>
        /// One entry per amplifier node, because FindBlurPresetCircuit reuses an existing entry for
        /// the same node; that lets Parallel.ForEach hand each amp to a single worker.
        /// </summary>
        private readonly List<AmpBlurPresets> _blurPresets = new List<AmpBlurPresets>();
        /// <summary>
        /// Collects one line per failed lookup over a whole run. BlurError appends under a lock
        /// because blur sends run in parallel, while DrivePackError runs only on the thread that
        /// calls SendPresets.
        /// </summary>
        private readonly StringBuilder _errorString = new StringBuilder();
        private static readonly PresetDatabase _presetDatabase;
        /// <summary>
        /// Object address compared with SVInfo.ObjAddr in SendDownSVs for node class 140, and also
        /// used by CleanupAmpStateVariables; on a Full send the SVIDs in the list below are skipped
        /// for this object.
        /// </summary>
        private readonly int ITECH_FOUR_CHANNEL_AMP_GLOBAL_OBJ_ID = 2162688;    // Direout Setup - Global
        private readonly List<int> ITECH_FOUR_CHANNEL_DISABLE_PRESET_SVID = new List<int> { 20,        // Dante Output Bus HP Selection - Global
                                                                                            21 };      // Dante Output Bus Output Mode - Global
        /// <summary>
        /// Same role for node class 76: on a Full send, Control and Direct SVs of this object whose
        /// SVID is in the list below are not written.
        /// </summary>
        private readonly int ITECH_HD_AMP_GLOBAL_OBJ_ID = 1703936;               // Direout Setup - Global
        private readonly List<int> ITECH_HD_DISABLE_PRESET_SVID = new List<int> { 22,                 // Dante Output Bus HP Selection - Global
                                                                                  25 };              // Dante Output Bus Output Mode - Global
        #endregion


        #region Static Constructor

        /// <summary>
        /// Resolves the shared preset database once per process, so every instance and the static
        /// GetSVValues read the same DataSet.
        /// </summary>
        static SendPresetsUtility()
        {
            _presetDatabase = PresetDatabase.Instance;
        }

        #endregion

        #region Nested Classes

        // Holds an SV address and its value

        private class SVInfo
        {
            /// <summary>
            /// Copies the address half of a joined row, casting the stored process type to
            /// ProcessingType; every public constructor chains here and then adds only the value.
            /// </summary>
            private SVInfo(PresetsDatabaseDataSet.SVAddressesRow aa)
            {
                ObjAddr = aa.ObjAddr;
                SVID = aa.SVID;
                DataType = aa.DataType;
                ProcessType = (ProcessingType)aa.ProcessType;
            }

            /// <summary>
            /// Each overload takes a value row from a different SVValues table. A null Value column
            /// becomes a null Value, which SendDownSVs treats as reset-to-default for plain SVs and
            /// as skip for block SVs.
            /// </summary>
            public SVInfo(PresetsDatabaseDataSet.SVValues_ITech8KRow vv, PresetsDatabaseDataSet.SVAddressesRow aa) : this(aa)
            {
                Value = vv.IsNull("Value") ? null : vv.Value;
            }

            public SVInfo(PresetsDatabaseDataSet.SVValues_DPDARow vv, PresetsDatabaseDataSet.SVAddressesRow aa) : this(aa)
            {
                Value = vv.IsNull("Value") ? null : vv.Value;
            }

            public SVInfo(PresetsDatabaseDataSet.SVValues_VTXRow vv, PresetsDatabaseDataSet.SVAddressesRow aa) : this(aa)
            {
                Value = vv.IsNull("Value") ? null : vv.Value;
            }

            public SVInfo(PresetsDatabaseDataSet.SVValues_VertecRow vv, PresetsDatabaseDataSet.SVAddressesRow aa) : this(aa)
            {
                Value = vv.IsNull("Value") ? null : vv.Value;
            }

            public SVInfo(PresetsDatabaseDataSet.SVValues_STXRow vv, PresetsDatabaseDataSet.SVAddressesRow aa) : this(aa)
            {
                Value = vv.IsNull("Value") ? null : vv.Value;
            }

            public SVInfo(PresetsDatabaseDataSet.SVValues_VRXRow vv, PresetsDatabaseDataSet.SVAddressesRow aa) : this(aa)
            {
                Value = vv.IsNull("Value") ? null : vv.Value;
            }

            public SVInfo(PresetsDatabaseDataSet.SVValues_VTX_FRow vv, PresetsDatabaseDataSet.SVAddressesRow aa) : this(aa)
            {
                Value = vv.IsNull("Value") ? null : vv.Value;
            }

            public SVInfo(PresetsDatabaseDataSet.SVValues_AE_CompactRow vv, PresetsDatabaseDataSet.SVAddressesRow aa) : this(aa)
            {
                Value = vv.IsNull("Value") ? null : vv.Value;
            }


            /// <summary>
            /// Zero selects a node-manager SV in SendDownSVs. Any other value is an object address
            /// on virtual device 0, whose b0 byte may be replaced by the channel number when
            /// mapping is on.
            /// </summary>
            public int ObjAddr { get; set; }
            public int SVID { get; set; }
            public int DataType { get; set; }
            public ProcessingType ProcessType { get; private set; }
            public string Value { get; private set; }
        }

        // Properties for an individual preset

        private class DrivePackPreset
        {
            /// <summary>
            /// Amplifier node that receives the preset's SVs; for Partial sends it is also the node
            /// that CleanupAmpStateVariables resets.
            /// </summary>
            private readonly Node _node;

            public DrivePackPreset(Node node)
            {
                _node = node;
            }

            public Node Node => _node;
            public SpeakerModel Speaker { get; set; }
            public SpeakerModel Sub { get; set; }
            public Throw Throw { get; set; }
            public Crossover Crossover { get; set; }
            public ParserCardioid Cardioid { get; set; }
            public ParserBandpass Bandpass { get; set; }
            /// <summary>
            /// DPDA version read from preferences, matched against VersionID in the drive-pack
            /// query and deciding the version-50 branch when the preset is built.
            /// </summary>
            public int Version { get; set; }
            public bool IsDownfill { get; set; }
            public Downfill Downfill { get; set; }
            /// <summary>
            /// The circuit's own bandpass list. Only its PoweredSpeakerBandpass entries receive the
            /// preset name and PresetInfo.
            /// </summary>
            public List<IBandpass> Bandpasses { get; set; }
            /// <summary>
            /// Full sends skip some global SVs in SendDownSVs; Partial sends mark the node for
            /// reset in CleanupAmpStateVariables.
            /// </summary>
            public TuningDataStatus SendFlag { get; set; }
            public SpeakerTuningData SourceTuningData { get; set; }
        }

        // Properties for a DB query parameter grouping

        private class BlurPresetParams
        {
            /// <summary>
            /// Search keys for one PresetsVTX lookup, plus the channel and rack bandpass that
            /// receive the result.
            /// </summary>
            public ParserAmpType AmpType { get; set; }
            public SpeakerModel SpeakerType { get; set; }
            public SpeakerModel SubType { get; set; }
            public Throw Throw { get; set; }
            public Crossover Crossover { get; set; }
            public ParserCardioid Cardioid { get; set; }
            public ParserBandpass BandpassType { get; set; }
            public int Channel { get; set; }
            /// <summary>
            /// Rack bandpass that receives the PresetInfo in CreatePresetInfo once the send has set
            /// PresetName.
            /// </summary>
            public IBandpass Bandpass { get; set; }
            public TuningDataStatus SendFlag { get; set; }
            /// <summary>
            /// Set by SendBlurPresets on a worker thread, either to the row's preset name or to
            /// NotFound.
            /// </summary>
            public string PresetName { get; set; }
            public SpeakerTuningData SourceTuningData { get; set; }
        }

        // Set of Parameters per amp

        private class AmpBlurPresets
        {
            private readonly Node _node;
            private List<BlurPresetParams> _params = new List<BlurPresetParams>();

            public AmpBlurPresets(Node node)
            {
                _node = node;
            }

            public Node Node => _node;
            /// <summary>
            /// Per-amp hooks that ParallelSendPreset calls before and after sending that amp's
            /// channels.
            /// </summary>
            public IPresetParser PresetParserNode => _node as IPresetParser;
            public List<BlurPresetParams> Params => _params;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The order matters. Collection and table loading come before the sends, and
        /// CreatePresetInfo comes after them because it reads names the sends wrote. Cleanup and
        /// the LAC push run inside the same suspension as the sends.
        /// </summary>
        public void SendPresetsToContainers(List<ISpeakerCollectionBaseViewModel> containers)
        {
            HLogger.Information($"SendPresetsToContainers: Entry - Processing {containers?.Count ?? 0} container(s)");

            // This first pass only queues work; nothing is sent until SendPresets. NeedsBlur is
            // read per container, so every circuit of one container takes the same path.
            foreach (var viewModel in containers)
            {
                PresetLogger.Debug(() => $"SendPresetsToContainers: Processing container '{viewModel.Name}', " +
                    $"NeedsBlur={viewModel.CircuitGridModel.TuningData.NeedsBlur}");

                foreach (var circuit in viewModel.CircuitGridModel.GetCircuits().Cast<SpeakerCircuit>())
                {
                    if (viewModel.CircuitGridModel.TuningData.NeedsBlur)
                    {
                        PresetLogger.Debug(() => $"SendPresetsToContainers: Finding Blur preset for circuit Id={circuit.Id}, SpeakerModel={circuit.SpeakerModel}");
                        FindBlurPresetCircuit(viewModel.CircuitGridModel, circuit);
                    }
                    else
                    {
                        PresetLogger.Debug(() => $"SendPresetsToContainers: Finding DPDA preset for circuit Id={circuit.Id}, SpeakerModel={circuit.SpeakerModel}");
                        FindDPDAPresetCircuit(viewModel.CircuitGridModel, circuit);
                    }
                }
            }

            // Cleared after collection because only the sends below append errors; any lines left
            // from an earlier run are dropped here.
            _errorString.Clear();

            PresetLogger.Debug(() => $"SendPresetsToContainers: Loading database tables - DrivePackPresets={_drivePackPresets.Count}, BlurPresets={_blurPresets.Count}");
            // Fills only the value tables the queued presets need. It must run before SendPresets
            // because GetSVValues reads these tables.
            LoadDatabaseTables();

            // Suspends amplifier tuning, LAC and preset actions until the using block ends,
            // covering the sends, the cleanup and the LAC pushes.
            using (new SuspendAction(
                SuspendAction.SuspendActionType.AmplifierTuning |
                SuspendAction.SuspendActionType.LAC |
                SuspendAction.SuspendActionType.Preset))
            {
                int lacPopulateCount = 0;
                foreach (var viewModel in containers)
                {
                    // Only containers with a Full send repopulate LAC data before the presets go
                    // out.
                    if (viewModel.CircuitGridModel.TuningData.SendFlag == TuningDataStatus.Full)
                    {
                        PresetLogger.Debug(() => $"SendPresetsToContainers: Populating LAC data for '{viewModel.Name}'");
                        viewModel.CircuitGridModel.PopulateLacData(true);
                        lacPopulateCount++;
                    }
                }
                PresetLogger.Debug(() => $"SendPresetsToContainers: Populated LAC data for {lacPopulateCount} container(s)");

                HLogger.Information("SendPresetsToContainers: Sending presets");
                SendPresets();

                PresetLogger.Debug(() => "SendPresetsToContainers: Creating PresetInfo");
                // Runs after SendPresets because it copies the preset names that the sends wrote
                // onto the queued entries.
                CreatePresetInfo();

                PresetLogger.Debug(() => "SendPresetsToContainers: Cleaning up amp state variables");
                // Resets only the nodes touched by Partial sends.
                CleanupAmpStateVariables();

                int lacPushCount = 0;
                foreach (var viewModel in containers)
                {
                    // Both Full and Partial containers push LAC data; containers with None are
                    // skipped.
                    if (viewModel.CircuitGridModel.TuningData.SendFlag != TuningDataStatus.None)
                    {
                        PresetLogger.Debug(() => $"SendPresetsToContainers: Pushing LAC data to amps for '{viewModel.Name}'");
                        viewModel.CircuitGridModel.PushAllLACDataToAmps();
                        lacPushCount++;
                    }
                }
                PresetLogger.Debug(() => $"SendPresetsToContainers: Pushed LAC data for {lacPushCount} container(s)");
            }

            // Shown after the suspension ends; one dialog lists every failed lookup of the run,
            // one per line.
            if (_errorString.Length > 0)
            {
                HLogger.Warning("SendPresetsToContainers: Preset errors detected, showing error dialog");
                PresetNotFoundDialog dialog = new PresetNotFoundDialog();
                dialog.SetErrorStrings(_errorString.ToString());
                dialog.ShowDialog();
            }

            // Check if any Blur presets are for a VerTec pairing.
            // This is currently not supported by the factory.
            bool hasVerTec = false;
            // Only queued blur presets are checked, so DPDA circuits never raise this warning. A
            // single V25-family speaker paired with a VT4880 sub is enough to show it.
            foreach (var ampPresets in _blurPresets)
            {
                foreach (var presetParams in ampPresets.Params)
                {
                    if (presetParams.SpeakerType == SpeakerModels.VTX_V25 ||
                        presetParams.SpeakerType == SpeakerModels.VTX_V25_CS ||
                        presetParams.SpeakerType == SpeakerModels.VTX_V25_II ||
                        presetParams.SpeakerType == SpeakerModels.VTX_V25_II_CS)
                    {
                        if (presetParams.SubType == SpeakerModels.VT4880)
                            hasVerTec = true;
                    }
                }
            }

            if (hasVerTec)
            {
                HLogger.Warning("SendPresetsToContainers: Unsupported VT4880 with VTX V25 configuration detected");
                WPFMessageBox.Show("Speaker tuning not recommended",
                    "Using VerTec VT4880 with VTX V25 is not supported by DRADETIA.",
                    WPFMessageBoxButtons.OK, WPFMessageBoxImage.Warning);
            }

            // Empties both queues so a later run does not resend these presets; the error buffer
            // is left as it is.
            CleanupPresetsLists();
            HLogger.Information("SendPresetsToContainers: Exit - Preset send completed");
        }

        /// <summary>
        /// Public, so it can be called alone, but it expects the queues filled by the Find methods
        /// and the value tables loaded.
        /// </summary>
        public void SendPresets()
        {
            HLogger.Information($"SendPresets: Entry - DrivePackPresets={_drivePackPresets.Count}, BlurPresets={_blurPresets.Count}");

            // The pushed culture governs how values are serialized during the sends and is popped
            // after the parallel block.
            TeltaNexCulture.PushSerializationVenueCulture();
            PresetLogger.Debug(() => "SendPresets: Pushed serialization venue culture");

            PresetLogger.Debug(() => $"SendPresets: Sending {_drivePackPresets.Count} DrivePack preset(s)");
            // Drive-pack presets go one at a time on the calling thread, so DrivePackError appends
            // to the shared buffer without a lock.
            foreach (var dpPreset in _drivePackPresets)
            {
                PresetLogger.Debug(() => $"SendPresets: Sending DrivePack preset - Speaker={dpPreset.Speaker}, Sub={dpPreset.Sub}, " +
                    $"Crossover={dpPreset.Crossover}, Throw={dpPreset.Throw}, SendFlag={dpPreset.SendFlag}");

                SendDrivePackPreset(dpPreset);
            }

            PresetLogger.Debug(() => $"SendPresets: Sending {_blurPresets.Count} Blur preset(s) in parallel");
            // Leaves one core free: 8 processors give 7 workers, and a single processor still
            // gives 1.
            var po = new ParallelOptions
            {
                MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount - 1)
            };

            using (new BatchProcessingSuspendAction(
                SuspendAction.SuspendActionType.AmplifierTuning |
                SuspendAction.SuspendActionType.DSP |
                SuspendAction.SuspendActionType.HiQnet |
                SuspendAction.SuspendActionType.Database))
            {
                // Each item is one amp carrying all its channel parameters, so no two workers
                // write the same node.
                Parallel.ForEach(_blurPresets, po, ParallelSendPreset);
            }

            TeltaNexCulture.PopVenueCulture();
            HLogger.Information("SendPresets: Exit - All presets sent");
        }

        /// <summary>
        /// Sends the amp's channels in queue order between the node's pre-send and post-send hooks.
        /// </summary>
        private void ParallelSendPreset(AmpBlurPresets blurPreset)
        {
            blurPreset.PresetParserNode.PMPresets_PreSendPreset();

            foreach (var presetParams in blurPreset.Params)
            {
                SendBlurPresets(blurPreset, presetParams);
            }

            blurPreset.PresetParserNode.PMPresets_PostSendPreset();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Setting replaces the buffer: null or empty clears it, and any other text becomes its
        /// whole content.
        /// </summary>
        public string ErrorString
        {
            get
            {
                return _errorString.ToString();
            }
            set
            {
                _errorString.Clear();
                if (!string.IsNullOrEmpty(value))
                    _errorString.Append(value);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Attaches a PresetInfo built from the node, channel, preset name and source tuning to
        /// each target bandpass. Drive-pack entries use each powered bandpass's own channel and
        /// name; blur entries use the channel and name held in the params.
        /// </summary>
        private void CreatePresetInfo()
        {
            foreach (var preset in _drivePackPresets)
            {
                foreach (PoweredSpeakerBandpass bandpass in preset.Bandpasses.OfType<PoweredSpeakerBandpass>())
                {
                    bandpass.PresetInfo = new PresetInfo(preset.Node, bandpass.ChannelNumber, bandpass.PresetName, preset.SourceTuningData);
                }
            }
            foreach (var preset in _blurPresets)
            {
                foreach (var pparams in preset.Params)
                {
                    pparams.Bandpass.PresetInfo = new PresetInfo(preset.Node, pparams.Channel, pparams.PresetName, pparams.SourceTuningData);
                }
            }
        }

        /// <summary>
        /// Builds a distinct list of nodes with any Partial preset and resets each one. Example:
        /// two Partial channels on node A and one Full channel on node B reset only A, and A only
        /// once. The reset covers monitor counters, calibration array SVs, LAC and HF frequencies
        /// and compensation filters, and it stores the current values of input-source, monitor and
        /// calibration-filter SVs as preset defaults.
        /// </summary>
        private void CleanupAmpStateVariables()
        {
            List<Node> affectedNodes = new List<Node>();

            // Get list of nodes effected by the preset.
            foreach (var preset in _drivePackPresets)
            {
                if (preset.SendFlag == TuningDataStatus.Partial)
                {
                    if (!affectedNodes.Contains(preset.Node))
                        affectedNodes.Add(preset.Node);
                }
            }

            foreach (var blurPreset in _blurPresets)
            {
                blurPreset.Params.ForEach(ppp =>
                {
                    if (ppp.SendFlag == TuningDataStatus.Partial)
                    {
                        if (!affectedNodes.Contains(blurPreset.Node))
                            affectedNodes.Add(blurPreset.Node);
                    }
                });
            }

            // Set affected node back to startup state.
            foreach (var node in affectedNodes)
            {
                // Class 140 is the node class that SendDownSVs pairs with the four-channel global
                // object constants.
                if (node.ClassID == 140)
                {
                    // Clear out monitor counters on start up.
                    PMAmplifierSVTableBasic.GetMonitorParameter(node, 1, PMMonitorParameterType.LACTrips).SetValue(null, (ushort)13); // Set max count of 13 so counter can be reset.
                    PMAmplifierSVTableBasic.GetMonitorParameter(node, 1, PMMonitorParameterType.LACErrors).SetValue(null, (ushort)13); // Set max count of 13 so counter can be reset.
                    if (node.VenueData != null && node.VenueData.ContainerType == DeviceContainerType.Rack)
                    {
                        // Only rack-hosted nodes get the mode write; every class 140 node then
                        // stores the current value of SV 30 of that object as its preset default.
                        node.VirtualDevices[0].Objects[(uint)ITECH_FOUR_CHANNEL_AMP_GLOBAL_OBJ_ID].StateVariables[30].SetValue(null, 1);  // Direout Setup - Global, Set to Dante430 Mode.
                    }
                    var dixOutputBusMode = node.VirtualDevices[0].Objects[(uint)ITECH_FOUR_CHANNEL_AMP_GLOBAL_OBJ_ID].StateVariables[30];
                    ((ICrownBaseSV)dixOutputBusMode).SetPresetDefault(dixOutputBusMode.Value);
                }

                // Preformat counter params and reset to known state.
                int channelCount = PMAmplifierSVTableBasic.LookupChanelCount(node.ClassID);
                // Monitor parameters are fetched with 1-based channel numbers here, while the
                // calibration array loops below use 0-based rows.
                for (int i = 1; i <= channelCount; i++)
                {
                    PMAmplifierSVTableBasic.GetMonitorParameter(node, i, PMMonitorParameterType.DACOutClips)?.SetValue(null, 0);
                    PMAmplifierSVTableBasic.GetMonitorParameter(node, i, PMMonitorParameterType.PeakOutClips)?.SetValue(null, 0);
                    PMAmplifierSVTableBasic.GetMonitorParameter(node, i, PMMonitorParameterType.SpeakerMuteTrips)?.SetValue(null, 0);
                }

                // Reset Array param
                StateVariable[,] arrayParams = PMAmplifierSVTableBasic.GetCalibrateArrayParams(node, true);
                TelnetLog.Assert(arrayParams != null);
                if (arrayParams != null)
                {
                    // 1 for node classes in the DPDA class list, 0 for all others; written into
                    // column 0 of each channel row.
                    byte sourceType = (byte)(TeltaNexApplication.DPDAClassIDs.Contains(node.ClassID) ? 1 : 0);
                    for (int i = 0; i < channelCount; i++)
                    {
                        arrayParams[i, 0].SetValue(this, sourceType);      // Source Type
                        arrayParams[i, 2].SetValue(this, (byte)0);         // Calibrate Enable
                        arrayParams[i, 3].SetValue(this, (byte)0);         // Status
                        arrayParams[i, 4].SetValue(this, (byte)0);         // Filter Type
                        arrayParams[i, 5].SetValue(this, (byte)4);         // Delay
                    }
                }

                // Column 5 of the false variant holds a float, so 4.0f is written there instead of
                // the byte 4 used above.
                arrayParams = PMAmplifierSVTableBasic.GetCalibrateArrayParams(node, false);
                if (arrayParams != null)
                {
                    for (int i = 0; i < channelCount; i++)
                    {
                        arrayParams[i, 5].SetValue(this, 4.0f);
                    }
                }

                // The LACP frequency reset applies only to DPDA node classes, while the HF throw
                // frequency reset below applies to every affected node.
                if (TeltaNexApplication.DPDAClassIDs.Contains(node.ClassID))
                {
                    var lac500Freqs = PMAmplifierSVTableBasic.GetLACP1FreqParams(node);
                    TelnetLog.Assert(lac500Freqs != null);
                    if (lac500Freqs != null)
                    {
                        for (int i = 0; i < channelCount; i++)
                        {
                            lac500Freqs[i].SetValue(this, DEFAULT_LACP_FREQUENCY);
                        }
                    }
                }

                var hftdc6300Freqs = PMAmplifierSVTableBasic.GetHFThrowDCFreqParams(node);
                TelnetLog.Assert(hftdc6300Freqs != null);
                if (hftdc6300Freqs != null)
                {
                    for (int i = 0; i < channelCount; i++)
                    {
                        hftdc6300Freqs[i].SetValue(this, DEFAULT_HFTDC_FREQUENCY);
                    }
                }

                // Reset presets for compensation, Input Sources, and Cal Filters

                if (node.ClassID == 140 || node.ClassID == 76)
                {
                    // Compensation is reset only for classes 140 and 76, with 1-based channel
                    // numbers. The 0.0 entry of ArraySizeCompensationSettings supplies the bypass
                    // frequencies, slope, Q and second-filter gain, and Gain1 ends at 0.
                    for (int i = 0; i < channelCount; i++)
                    {
                        var compParams = PMAmplifierSVTableBasic.GetArrayCompensationParams(node, i + 1);
                        compParams.Gain1.SetDefaultValue(this, compParams.Gain1.DefaultValue);

                        if (!CurveStatics.ArraySizeCompensationSettings.ContainsKey(0.0))
                            return;

                        var bypass = CurveStatics.ArraySizeCompensationSettings[0.0];

                        compParams.Bypass.SetToDefault();
                        compParams.Enable1.SetToDefault();
                        compParams.Type1.SetToDefault();
                        compParams.Frequency1.SetValue(this, bypass.Filter1_Freq);
                        compParams.Slope1.SetValue(null, bypass.Filter1_Slope);
                        compParams.Gain1.SetValue(null, 0);
                        compParams.Q1.SetToDefault();
                        compParams.Enable2.SetToDefault();
                        compParams.Type2.SetToDefault();
                        compParams.Frequency2.SetValue(this, bypass.Filter2_Freq);
                        compParams.Q2.SetValue(null, bypass.Filter2_Q);
                        compParams.Gain2.SetValue(null, bypass.FIlter2_Gain);
                        compParams.Slope2.SetToDefault();
                    }

                }

                // For every channel, input-source and monitor SVs that implement ICrownBaseSV get
                // their current value as preset default; those that do not are left alone.
                for (int i = 0; i < channelCount; ++i)
                {
                    var channel = PMAmplifierSVTableBasic.GetInputSourceData(node, i + 1, false);
                    foreach (var svPair in channel.Pairs)
                    {
                        if (svPair.Key is ICrownBaseSV)
                        {
                            ((ICrownBaseSV)svPair.Key).SetPresetDefault(svPair.Key.Value);
                        }
                    }

                    var abosParam1 = PMAmplifierSVTableBasic.GetMonitorParameter(node, i + 1, PMMonitorParameterType.ABOS);
                    var hitemp = PMAmplifierSVTableBasic.GetMonitorParameter(node, i + 1, PMMonitorParameterType.HI_CHEM_TEMP);
                    var overtemp = PMAmplifierSVTableBasic.GetMonitorParameter(node, i + 1, PMMonitorParameterType.OVERTEMP);
                    var foldParam = PMAmplifierSVTableBasic.GetMonitorParameter(node, i + 1, PMMonitorParameterType.Fold);

                    if (abosParam1 is ICrownBaseSV)
                    {
                        ((ICrownBaseSV)abosParam1).SetPresetDefault(abosParam1.Value);
                    }
                    if (hitemp is ICrownBaseSV)
                    {
                        ((ICrownBaseSV)hitemp).SetPresetDefault(hitemp.Value);
                    }
                    if (overtemp is ICrownBaseSV)
                    {
                        ((ICrownBaseSV)overtemp).SetPresetDefault(overtemp.Value);
                    }
                    if (foldParam is ICrownBaseSV)
                    {
                        ((ICrownBaseSV)foldParam).SetPresetDefault(foldParam.Value);
                    }

                    // Filters are indexed by CalibrateArrayCurves values from 0 to count minus 1,
                    // and null entries are skipped.
                    var calibrationFilterCount = PMAmplifierSVTableBasic.GetCalibrationFilterParamsCount(node, i + 1);
                    for (int j = 0; j < calibrationFilterCount; ++j)
                    {
                        var filterParam = PMAmplifierSVTableBasic.GetCalibrationFilterParams(node, i + 1, (CalibrateArrayCurves)j);
                        if (filterParam != null)
                        {
                            ((ICrownBaseSV)filterParam.Enable).SetPresetDefault(filterParam.Enable.Value);
                            ((ICrownBaseSV)filterParam.Type).SetPresetDefault(filterParam.Type.Value);
                            ((ICrownBaseSV)filterParam.Q).SetPresetDefault(filterParam.Q.Value);
                            ((ICrownBaseSV)filterParam.Slope).SetPresetDefault(filterParam.Slope.Value);
                            ((ICrownBaseSV)filterParam.Frequency).SetPresetDefault(filterParam.Frequency.Value);
                            ((ICrownBaseSV)filterParam.Gain).SetPresetDefault(filterParam.Gain.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops all queued presets of both kinds; the error buffer is not touched.
        /// </summary>
        public void CleanupPresetsLists()
        {
            _drivePackPresets.Clear();
            _blurPresets.Clear();
        }

        /// <summary>
        /// Queues at most one drive-pack preset for the circuit. A sub takes the array top box as
        /// its speaker, itself as the sub and the sub crossover; a top takes itself, the configured
        /// sub and the main crossover.
        /// </summary>
        public void FindDPDAPresetCircuit(ISendSpeakerTuning viewModel, ISpeakerCircuit circuit)
        {
            SpeakerTuningData tuningData = viewModel.TuningData;
            SpeakerModel model = circuit.SpeakerModel;

            // Determine if speaker model is a sub and if it is downfill mode.
            bool isSub = false;
            bool isDownfill = false;
            SpeakerModel currentSpeakerType;
            SpeakerModel currentSubType;
            Crossover crossoverType;

            if (model.IsSub)
            {
                isSub = true;
                currentSpeakerType = tuningData.TopBox;
                currentSubType = model;
                crossoverType = tuningData.SubCrossover;
            }
            else
            {
                currentSpeakerType = model;
                currentSubType = tuningData.Sub;
                crossoverType = tuningData.Crossover;
            }

            // Downfill means the box (the top box, for a sub) is a VT4887 or VT4887A, or a VT4886,
            // under a VT4889 or VT4888 top, or a VTX_V20 under a V25_II or V25_II_CS top.
            if (currentSpeakerType.Model == Model.VT4887A ||
                currentSpeakerType.Model == Model.VT4887)
            {
                if (tuningData.TopBox.Model == Model.VT4889 ||
                    tuningData.TopBox.Model == Model.VT4888)
                {
                    isDownfill = true;
                }
            }

            if (currentSpeakerType == SpeakerModels.VT4886)
            {
                if (tuningData.TopBox.Model == Model.VT4889 ||
                    tuningData.TopBox.Model == Model.VT4888)
                {
                    isDownfill = true;
                }
            }

            if (currentSpeakerType.Model == Model.VTX_V20)
            {
                if (tuningData.TopBox.Model == Model.VTX_V25_II ||
                    tuningData.TopBox.Model == Model.VTX_V25_II_CS)
                {
                    isDownfill = true;
                }
            }

            // Only the first bandpass is checked. If it is not channel data, nothing is queued for
            // this circuit.
            IChannelData channelData = circuit.Bandpasses[0].AssociatedBandpass as IChannelData;
            if (channelData != null)
            {
                TelnetLog.Assert(model.IsDPDA || model.IsSRXSeries);

                // The preset is still queued when no node matches the key; Node is then null.
                Node node = NodeCollectionManager.Instance.GetNodeByKey(channelData.DeviceKey);

                // Defaults: subs use Subcompact throw and the Low bandpass, and tops use the
                // tuning throw and Mono.
                Throw throwType = isSub ? Throw.Subcompact : tuningData.Throw;
                ParserBandpass currentBandpass = isSub ? ParserBandpass.Low : ParserBandpass.Mono;
                ParserCardioid currentCardioid = ParserCardioid.None;

                // Logic is different for DPDA version 50
                if (TeltaNexApplication.PMPreferences.DPDAVersion == 50)
                {
                    // Version 50 example: a VT4887A box under a VT4889 top becomes speaker
                    // VT4887A, sub VT4889, crossover LowDF and throw Subcompact.
                    if (isDownfill)
                    {
                        crossoverType = Crossover.LowDF;
                        currentSubType = tuningData.TopBox;
                        throwType = Throw.Subcompact;
                    }

                    if (isSub)
                    {
                        // Subs choose Cardioid when rear-firing and Forward otherwise; a
                        // StandardDS crossover overrides either choice to None.
                        bool isRearFiring = viewModel.IsCircuitRearFiring(circuit.Id);
                        currentCardioid = isRearFiring ? ParserCardioid.Cardioid : ParserCardioid.Forward;

                        if (crossoverType == Crossover.StandardDS)
                            currentCardioid = ParserCardioid.None;
                    }
                }
                else
                {
                    // All other versions always use Subcompact throw and no cardioid. Downfill
                    // takes its crossover from the Downfill setting and uses an empty sub.
                    throwType = Throw.Subcompact;
                    currentCardioid = ParserCardioid.None;

                    if (isDownfill)
                    {
                        crossoverType = DownfillToCrossover(tuningData.Downfill);
                        currentSubType = SpeakerModels.Empty;
                    }
                }

                // Keeps references to the circuit's bandpass list and to the tuning data, so later
                // naming and PresetInfo act on the circuit's own objects.
                DrivePackPreset drivePackPreset = new DrivePackPreset(node)
                {
                    Speaker = currentSpeakerType,
                    Sub = currentSubType,
                    Throw = throwType,
                    Crossover = crossoverType,
                    Cardioid = currentCardioid,
                    Bandpass = currentBandpass,
                    Version = TeltaNexApplication.PMPreferences.DPDAVersion,
                    IsDownfill = isDownfill,
                    Downfill = tuningData.Downfill,
                    Bandpasses = circuit.Bandpasses,
                    SendFlag = tuningData.SendFlag,
                    SourceTuningData = tuningData
                };

                PresetLogger.Debug(() => $"FindDPDAPresetCircuit: Created DrivePackPreset - Speaker={currentSpeakerType}, Sub={currentSubType}, " +
                    $"Throw={throwType}, Crossover={crossoverType}, Cardioid={currentCardioid}, Bandpass={currentBandpass}, " +
                    $"Version={TeltaNexApplication.PMPreferences.DPDAVersion}, IsDownfill={isDownfill}, Downfill={tuningData.Downfill}, " +
                    $"SendFlag={tuningData.SendFlag}, Node={node?.Name ?? "null"}");

                _drivePackPresets.Add(drivePackPreset);
            }
        }

        /// <summary>
        /// Orders the rack's nodes by ascending LocationHint.Y and uses the amp's position as an
        /// index into the rack template. Example: amps at Y 30, 10 and 20 give the order 10, 20,
        /// 30, so the amp at Y 20 has index 1 and returns AmplifierModels[1] when ProductNames[1]
        /// equals its product name. A mismatch, a missing template or too few names gives an empty
        /// string.
        /// </summary>
        private string FindAmpModel(Node ampNode, PMRackModel rack)
        {
            List<IVenueElementKey> ampOrder = rack.AllNodes.OrderBy(node => node.LocationHint.Y).Select(node => node.Key).ToList();
            int ampIndex = ampOrder.IndexOf(ampNode.Key);

            if (rack.Template == null)
                return string.Empty;

            if (ampIndex >= rack.Template.ProductNames.Count)
                return string.Empty;

            return (rack.Template.ProductNames[ampIndex]==ampNode.ProductName) ? rack.Template.AmplifierModels[ampIndex] : string.Empty;
        }


        /// <summary>
        /// Exact, case-sensitive match on the product name; any other name asserts and falls back
        /// to Hd.
        /// </summary>
        private ParserAmpType LookupAmpType(string amp)
        {
            if (amp == "I-Tech HD Series")
                return ParserAmpType.Hd;

            if (amp == "I-Tech 4x3500 HD")
                return ParserAmpType.Itech8k;

            TelnetLog.Assert(false, "No valid amp type.");
            return ParserAmpType.Hd;
        }

        /// <summary>
        /// Collapses the numbered high and low channels into High and Low; an unlisted value
        /// asserts and yields Full.
        /// </summary>
        private ParserBandpass LookupBandpass(BandpassChannelTypes bandpassType)
        {
            ParserBandpass retval = ParserBandpass.Full;

            switch (bandpassType)
            {
                case BandpassChannelTypes.Full:
                    retval = ParserBandpass.Full;
                    break;
                case BandpassChannelTypes.Main:
                    retval = ParserBandpass.Main;
                    break;
                case BandpassChannelTypes.HighChannel1:
                case BandpassChannelTypes.HighChannel2:
                case BandpassChannelTypes.HighChannel3:
                    retval = ParserBandpass.High;
                    break;
                case BandpassChannelTypes.LowChannel1:
                case BandpassChannelTypes.LowChannel2:
                case BandpassChannelTypes.LowChannel3:
                case BandpassChannelTypes.LowChannel4:
                case BandpassChannelTypes.LowChannel5:
                    retval = ParserBandpass.Low;
                    break;
                case BandpassChannelTypes.Downfill:
                    retval = ParserBandpass.Downfill;
                    break;
                case BandpassChannelTypes.Rear:
                    retval = ParserBandpass.Rear;
                    break;
                case BandpassChannelTypes.MonoSub:
                    retval = ParserBandpass.Mono;
                    break;
                default:
                    TelnetLog.Assert(false);
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Rear-firing circuits get a cardioid variant chosen by the configured layout, and
        /// forward-firing ones get Forward for every layout except None. Example: Side gives
        /// HardCardioid when rear-firing and Forward when not. Values without a case yield None.
        /// </summary>
        private ParserCardioid LookupCardioid(Cardioid cardioidConfig, bool isRearFiring)
        {
            ParserCardioid retval = ParserCardioid.None;

            switch (cardioidConfig)
            {
                case Cardioid.Forward:
                    retval = isRearFiring ? ParserCardioid.RearFire : ParserCardioid.Forward;
                    break;
                case Cardioid.Rear:
                    retval = isRearFiring ? ParserCardioid.CombFilter : ParserCardioid.Forward;
                    break;
                case Cardioid.Side:
                    retval = isRearFiring ? ParserCardioid.HardCardioid : ParserCardioid.Forward;
                    break;
                case Cardioid.None:
                    retval = ParserCardioid.None;
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Decides whether a box is looked up on its own, with an empty sub, instead of paired with
        /// the array. The exclusions are tested first, so a VTX_A box in a V25 array is not
        /// independent. A null arrayTopBox skips the array test.
        /// </summary>
        private static bool IsIndependentLookup(SpeakerModel model, SpeakerModel arrayTopBox)
        {
            // Do not treat VerTec, VRX or V25 models, or models in a V25 array,
            // as independent.
            if (model.IsVerTecSeries || model.IsVRXSeries)
                return false;

            if (model.Model == Model.VTX_V25 || model.Model == Model.VTX_V25_CS)
                return false;

            if (arrayTopBox != null)
            {
                if (arrayTopBox.Model == Model.VTX_V25 || arrayTopBox.Model == Model.VTX_V25_CS)
                    return false;
            }

            // Deal with subs that can be both.
            if (model.IsVTX_ASeries ||
                model.IsVTX_FSeries ||
                model.IsVTX_MSeries ||
                model.IsCSX_F35Series)
            {
                return true;
            }
            // Independent tops
            if (model.IsVTX_VSeries)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Queues one blur preset per rack bandpass of the circuit, grouped by amplifier node.
        /// Bandpasses that are not rack channels, or whose amp is missing or not in the owning
        /// rack, are skipped silently.
        /// </summary>
        private void FindBlurPresetCircuit(ISendSpeakerTuning viewModel, ISpeakerCircuit circuit)
        {
            // Independent boxes get an empty sub. Subs fall back to the main crossover when the
            // sub crossover is Disabled, so an independent sub with SubCrossover Disabled and
            // Crossover X uses X.
            SpeakerTuningData tuningData = viewModel.TuningData;
            SpeakerModel model = circuit.SpeakerModel;

            SpeakerModel currentSpeakerType;
            SpeakerModel currentSubType;
            Crossover crossoverType;

            // Determine if speaker model is a sub and if it is downfill mode.
            bool isDownfill = false;

            // Check if speaker type is an independent sub/top.
            if (IsIndependentLookup(model, tuningData.TopBox))
            {
                currentSpeakerType = model;
                currentSubType = SpeakerModels.Empty;
                if (model.IsSub)
                    crossoverType = tuningData.SubCrossover == Crossover.Disabled ? tuningData.Crossover : tuningData.SubCrossover; // 20 Hz String models cannot use Disabled crossover.
                else
                    crossoverType = tuningData.Crossover;
            }
            else if (model.IsSub)
            {
                currentSpeakerType = tuningData.TopBox;
                currentSubType = model;
                crossoverType = tuningData.SubCrossover == Crossover.Disabled ? tuningData.Crossover : tuningData.SubCrossover;
            }
            else
            {
                currentSpeakerType = model;
                currentSubType = tuningData.Sub;
                crossoverType = tuningData.Crossover;
            }

            // Use correct speaker type for matrix amps
            if (currentSpeakerType.Model == Model.VTX_V25_CS)
            {
                // Lookups use the base V25 or V25_II model in place of their CS variants.
                currentSpeakerType = SpeakerModels.VTX_V25;
            }
            else if (currentSpeakerType.Model == Model.VTX_V25_II_CS)
            {
                currentSpeakerType = SpeakerModels.VTX_V25_II;
            }

            // Unlike the DPDA check, blur downfill also counts a VTX_V25 top. A V20 under a V25_II
            // top is not downfill here; it takes V20Crossover instead.
            if (currentSpeakerType.Model == Model.VT4887A ||
                currentSpeakerType.Model == Model.VT4887)
            {
                if (tuningData.TopBox.Model == Model.VT4889 ||
                    tuningData.TopBox.Model == Model.VT4888 ||
                    tuningData.TopBox.Model == Model.VTX_V25)
                {
                    isDownfill = true;
                }
            }

            if (currentSpeakerType == SpeakerModels.VT4886)
            {
                if (tuningData.TopBox.Model == Model.VT4889 ||
                    tuningData.TopBox.Model == Model.VT4888 ||
                    tuningData.TopBox.Model == Model.VTX_V25)
                {
                    isDownfill = true;
                }
            }

            if (currentSpeakerType.Model == Model.VTX_V20)
            {
                if (tuningData.TopBox.Model == Model.VTX_V25_II ||
                    tuningData.TopBox.Model == Model.VTX_V25_II_CS)
                {
                    crossoverType = tuningData.V20Crossover;
                }
            }

            // Send preset per bandpass.
            foreach (IBandpass bandpass in circuit.Bandpasses)
            {
                RackBandpass rackBandpass = bandpass.AssociatedBandpass as RackBandpass;
                if (rackBandpass != null)
                {
                    IChannelData channelData = rackBandpass;
                    Node ampNode = NodeCollectionManager.Instance.GetNodeByKey(channelData.DeviceKey);
                    PMRackModel rack = rackBandpass.ParentContainer as PMRackModel;
                    if (rack != null && ampNode != null)
                    {
                        if (rack.Contains(ampNode.Key))
                        {
                            // An unrecognized product name asserts and is treated as Hd.
                            ParserAmpType ampType = LookupAmpType(ampNode.ProductName);

                            ParserBandpass bandpassType = LookupBandpass(rackBandpass.Type);

                            // Reuses the node's existing entry, so all channels of one amp are
                            // sent together by one worker.
                            AmpBlurPresets dpAmpPresets = _blurPresets.Find(p => p.Node == ampNode);
                            if (dpAmpPresets == null)
                            {
                                dpAmpPresets = new AmpBlurPresets(ampNode);
                                _blurPresets.Add(dpAmpPresets);
                            }

                            // The rack channel number serves both as the lookup's channel key and
                            // as the PresetInfo channel.
                            int channel = channelData.ChannelNumber;

                            // Add downfill to existing channel.

                            if (isDownfill)
                            {
                                // Send preset to down fill channel
                                PresetLogger.Debug(() => $"FindBlurPresetCircuit: Creating downfill BlurPresetParams - AmpType={ampType}, SpeakerType={currentSpeakerType}, " +
                                    $"SubType={tuningData.TopBox}, Throw=NA, Crossover=CDF, Cardioid=NA, BandpassType={bandpassType}, Channel={channel}, " +
                                    $"SendFlag={tuningData.SendFlag}, Node={ampNode?.Name ?? "null"}");

                                // Downfill ignores the circuit's throw and cardioid: the top box
                                // becomes the sub, and the crossover is LowDF.
                                dpAmpPresets.Params.Add(new BlurPresetParams
                                {
                                    AmpType = ampType,
                                    SpeakerType = currentSpeakerType,
                                    SubType = tuningData.TopBox, // Send downfill speaker to the downfill sub type.
                                    Throw = Throw.Subcompact,
                                    Crossover = Crossover.LowDF,
                                    Cardioid = ParserCardioid.None,
                                    BandpassType = bandpassType,
                                    Channel = channel,
                                    Bandpass = rackBandpass,
                                    SendFlag = tuningData.SendFlag,
                                    SourceTuningData = tuningData
                                });
                            }
                            else
                            {
                                // Check if speaker type is an independent top.
                                bool isRearFiring = viewModel.IsCircuitRearFiring(circuit.Id);
                                ParserCardioid cardioidType = ParserCardioid.None;
                                Throw circThrow = tuningData.Throw;
                                // Independent subs: the VTX_F15 family picks Cardioid or Forward
                                // by rear-firing, and VTX_B15P picks Cardioid only on its
                                // LowChannel5 bandpass. B15, B28 and B18 pick RearFire or Forward,
                                // all others get None, and every one of them uses SelfPowered
                                // throw.
                                if (model.IsSub && IsIndependentLookup(model, tuningData.TopBox))
                                {
                                    if (model.Model == Model.VTX_F15 ||
                                        model.Model == Model.VTX_F15C ||
                                        model.Model == Model.VTX_F15R ||
                                        model.Model == Model.VTX_F15P)
                                    {
                                        cardioidType = isRearFiring ? ParserCardioid.Cardioid : ParserCardioid.Forward;
                                    }
                                    else if (model.Model == Model.VTX_B15P)
                                    {
                                        cardioidType = bandpass.Type == BandpassChannelTypes.LowChannel5 ? ParserCardioid.Cardioid : ParserCardioid.Forward;
                                    }
                                    else if (model.Model == Model.VTX_B15 ||
                                             model.Model == Model.VTX_B28 ||
                                             model.Model == Model.VTX_B18)
                                    {
                                        cardioidType = isRearFiring ? ParserCardioid.RearFire : ParserCardioid.Forward;
                                    }
                                    else
                                    {
                                        cardioidType = ParserCardioid.None;
                                    }

                                    circThrow = Throw.SelfPowered;
                                }
                                else if (model.IsSub && currentSpeakerType != SpeakerModels.VRX915M)
                                {
                                    // Paired subs other than VRX915M: M20 and M22 tops use W100
                                    // throw, and an A6 top with a B18, B28 or B15 sub uses
                                    // Subcompact with Cardioid or Forward. A B35 sub uses
                                    // Subcompact with no cardioid, F18S, B18, B28 and B15 subs
                                    // keep the tuning throw, and the rest go through
                                    // LookupCardioid.
                                    if (currentSpeakerType == SpeakerModels.VTX_M20 || currentSpeakerType == SpeakerModels.VTX_M22)
                                    {
                                        // Special case MTX with VTX_W100. But using Forward cardioid.
                                        circThrow = Throw.Specified_W100;
                                        cardioidType = ParserCardioid.Forward;
                                    }
                                    else if (currentSpeakerType == SpeakerModels.VTX_A6 && (currentSubType == SpeakerModels.VTX_B18 || currentSubType == SpeakerModels.VTX_B28 || currentSubType == SpeakerModels.VTX_B15))
                                    {
                                        circThrow = Throw.Subcompact;
                                        cardioidType = isRearFiring ? ParserCardioid.Cardioid : ParserCardioid.Forward;
                                    }
                                    else
                                    {
                                        if (currentSubType == SpeakerModels.VTX_B35)
                                        {
                                            circThrow = Throw.Subcompact;
                                            cardioidType = ParserCardioid.None;
                                        }
                                        else if (currentSubType == SpeakerModels.VTX_F18S || currentSubType == SpeakerModels.VTX_B18 ||
                                            currentSubType == SpeakerModels.VTX_B28 || currentSubType == SpeakerModels.VTX_B15)
                                        {
                                            cardioidType = isRearFiring ? ParserCardioid.Cardioid : ParserCardioid.Forward;
                                        }
                                        else
                                        {
                                            // LookupCardioid with Forward yields RearFire when the
                                            // circuit is rear-firing and Forward otherwise.
                                            cardioidType = LookupCardioid(Cardioid.Forward, isRearFiring);
                                            circThrow = Throw.Subcompact;
                                        }
                                    }
                                }

                                // Check that it is a V20
                                if (model == SpeakerModels.VTX_V20 && crossoverType == Crossover.StandardDF)
                                {
                                    TelnetLog.Assert(false);
                                    crossoverType = Crossover.Flat;
                                }

                                PresetLogger.Debug(() => $"FindBlurPresetCircuit: Creating BlurPresetParams - AmpType={ampType}, SpeakerType={currentSpeakerType}, " +
                                    $"SubType={currentSubType}, Throw={circThrow}, Crossover={crossoverType}, Cardioid={cardioidType}, " +
                                    $"BandpassType={bandpassType}, Channel={channel}, SendFlag={tuningData.SendFlag}, Node={ampNode?.Name ?? "null"}");

                                dpAmpPresets.Params.Add(new BlurPresetParams
                                {
                                    AmpType = ampType,
                                    SpeakerType = currentSpeakerType,
                                    SubType = currentSubType,
                                    Throw = circThrow,
                                    Crossover = crossoverType,
                                    Cardioid = cardioidType,
                                    BandpassType = bandpassType,
                                    Channel = channel,
                                    Bandpass = rackBandpass,
                                    SendFlag = tuningData.SendFlag,
                                    SourceTuningData = tuningData
                                });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches the drive-pack table on seven keys, comparing speaker and sub through
        /// GetHashCode, so a model's hash must equal its database ID. No matching row, or a preset
        /// with no values, records an error and names the bandpasses NotFound; success names them
        /// after the row.
        /// </summary>
        private void SendDrivePackPreset(DrivePackPreset preset)
        {
            // get the presets for this drivepack parameters
            var packPresets = _presetDatabase.DataSet.PresetsDrivePack
                .Where(p => p.SpeakerID == preset.Speaker.GetHashCode() &&
                            p.SubID == preset.Sub.GetHashCode() &&
                            p.ThrowID == (int)preset.Throw &&
                            p.CrossoverID == (int)preset.Crossover &&
                            (p.CardioidID == (int)preset.Cardioid) &&
                            (p.BandpassID == (int)preset.Bandpass) &&
                            p.VersionID == preset.Version);

            // Should only be one element in the database.
            TelnetLog.Assert(packPresets.Count() == 1);

            // The first match is used when several rows fit; Count() and each FirstOrDefault run
            // the query again.
            var presetRow = packPresets.FirstOrDefault();
            if (presetRow == null)
            {
                DrivePackError(preset);
                return;
            }

            int presetID = packPresets.FirstOrDefault().PresetID;
            if (SendDownSVs(preset.Node, presetID, ParserValueTable.Dpda, preset.SendFlag))
            {
                // Only powered speaker bandpasses are named; any other bandpass in the list keeps
                // its current name.
                foreach (PoweredSpeakerBandpass bandpass in preset.Bandpasses.OfType<PoweredSpeakerBandpass>())
                {
                    bandpass.PresetName = presetRow.PresetName;
                }
            }
            else
            {
                DrivePackError(preset);
            }
        }

        /// <summary>
        /// Builds an error line of the form address, speaker, crossover, sub, bandpass. The throw
        /// is inserted only when it is not Subcompact, and the cardioid only when it is not None.
        /// </summary>
        private void DrivePackError(DrivePackPreset preset)
        {
            // Collect info for error report.

            StringBuilder errorString = new StringBuilder();
            errorString.Append(preset.Node.Address.ToString());
            errorString.Append(" ");
            errorString.Append(preset.Speaker);
            errorString.Append(" ");
            errorString.Append(FormatCrossover(preset.Crossover));
            errorString.Append(" ");
            errorString.Append(preset.Sub);
            if (preset.Throw != Throw.Subcompact)
            {
                errorString.Append(" ");
                errorString.Append(preset.Throw);
            }
            if (preset.Cardioid != ParserCardioid.None)
            {
                errorString.Append(" ");
                errorString.Append(preset.Cardioid);
            }
            errorString.Append(" ");
            errorString.Append(preset.Bandpass);

            _errorString.AppendLine(errorString.ToString());

            // Marks the circuit's powered bandpasses NotFound, so CreatePresetInfo carries the
            // failure into their PresetInfo.
            foreach (PoweredSpeakerBandpass bandpass in preset.Bandpasses.OfType<PoweredSpeakerBandpass>())
            {
                bandpass.PresetName = NotFound;
            }
        }

        /// <summary>
        /// NO_TOP and any value without a case give LowDF.
        /// </summary>
        private Crossover DownfillToCrossover(Downfill df)
        {
            Crossover retval = Crossover.LowDF;

            switch (df)
            {
                case Downfill.NO_TOP:
                    retval = Crossover.LowDF;
                    break;

                case Downfill.SUB_UPPER:
                    retval = Crossover.SubUpperDF;
                    break;

                case Downfill.SUB_LOWER:
                    retval = Crossover.SubLowerDF;
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Adjusts the keys for known lookup cases, calls LookupBlurPreset and stores the returned
        /// name on the params for CreatePresetInfo.
        /// </summary>
        private void SendBlurPresets(AmpBlurPresets preset, BlurPresetParams pparams)
        {
            SpeakerModel speakerType = pparams.SpeakerType;
            SpeakerModel subType = pparams.SubType;
            // Only a VT4886 on a Mono bandpass has its crossover remapped; every other combination
            // passes through unchanged.
            Crossover crossoverType = CheckSubcompactCrossover(pparams.SpeakerType, pparams.BandpassType, pparams.Crossover);

            ParserCardioid cardioid = CheckRearCardioid(pparams.SpeakerType, pparams.Cardioid);

            // Working around sub only scene lookup error.
            SpeakerModel arrayTopBox = pparams.SourceTuningData?.TopBox ?? SpeakerModels.Empty;
            // A B15 sub with no cardioid that is not independent is looked up with an empty sub.
            // Missing source tuning data counts as an Empty array top box.
            if (subType.Model == Model.VTX_B15 && pparams.Cardioid == ParserCardioid.None && !IsIndependentLookup(pparams.SpeakerType, arrayTopBox))
                subType = SpeakerModels.Empty;

            // Full and Main bandpasses on speakers outside this list are looked up with a Disabled
            // crossover and an empty sub; the listed V-series and VT4880 models keep theirs.
            if (pparams.BandpassType == ParserBandpass.Full || pparams.BandpassType == ParserBandpass.Main)
            {
                if (speakerType.Model != Model.VTX_V25_II &&
                    speakerType.Model != Model.VTX_V25_II_CS &&
                    speakerType.Model != Model.VTX_VT4880M &&
                    speakerType.Model != Model.VTX_VT4880M_CS &&
                    speakerType.Model != Model.VTX_V20 &&
                    speakerType.Model != Model.VTX_V20_II &&
                    speakerType.Model != Model.VTX_V20_II_CS &&
                    speakerType.Model != Model.VTX_VT4880H &&
                    speakerType.Model != Model.VTX_VT4880H_CS &&
                    speakerType.Model != Model.VTX_VT4880BH &&
                    speakerType.Model != Model.VTX_VT4880BH_CS)
                {
                    // crossover has already been adjusted.
                    crossoverType = Crossover.Disabled;
                    subType = SpeakerModels.Empty;
                }
            }

            // AmpType is passed both as the lookup amp and as the amp named in any error line.
            string presetName = LookupBlurPreset(preset.Node,
                                                 pparams.AmpType,
                                                 pparams.SpeakerType,
                                                 subType,
                                                 pparams.Throw,
                                                 crossoverType,
                                                 cardioid,
                                                 pparams.BandpassType,
                                                 pparams.Channel,
                                                 pparams.AmpType,
                                                 pparams.SendFlag);
            // Keeps the text before the last colon and also drops the single character just before
            // it; a name without a colon is kept whole.
            int found = presetName.LastIndexOf(':');
            if (found != -1)
            {
                presetName = presetName.Substring(0, found - 1);
            }

            PresetLogger.Debug(() => $"SendBlurPresets: PresetName='{presetName}' for Node={preset.Node?.Name ?? "null"}, Channel={pparams.Channel}, SpeakerType={pparams.SpeakerType}");
            pparams.PresetName = presetName;
        }

        /// <summary>
        /// For a VT4886 on Mono, maps StandardDF, StandardDF_RearFill and RearFireCardioid to their
        /// pass or rear-stack variants.
        /// </summary>
        private Crossover CheckSubcompactCrossover(SpeakerModel speaker, ParserBandpass bandpass, Crossover crossover)
        {
            if (speaker == SpeakerModels.VT4886 && bandpass == ParserBandpass.Mono)
            {
                if (crossover == Crossover.StandardDF)  // NoSub
                {
                    return Crossover.StandardDS;        // NoSubPass
                }

                if (crossover == Crossover.StandardDF_RearFill)  // NoSubRF
                {
                    return Crossover.StandardDS_RearFill;        // NoSubPassRF
                }

                if (crossover == Crossover.RearFireCardioid)
                {
                    return Crossover.RFC_RearStack;
                }
            }

            return crossover;
        }

        /// <summary>
        /// VT4887, VT4887A and VT4886 collapse RearFire, CombFilter and HardCardioid into Cardioid,
        /// and VRX-series speakers always use None.
        /// </summary>
        private ParserCardioid CheckRearCardioid(SpeakerModel speaker, ParserCardioid cardioid)
        {
            if (speaker == SpeakerModels.VT4887A || speaker == SpeakerModels.VT4887 || speaker == SpeakerModels.VT4886)
            {
                if (cardioid == ParserCardioid.RearFire ||
                    cardioid == ParserCardioid.CombFilter ||
                    cardioid == ParserCardioid.HardCardioid)
                {
                    return ParserCardioid.Cardioid;
                }
            }
            else if (speaker.IsVRXSeries)
            {
                return ParserCardioid.None;
            }

            return cardioid;
        }

        /// <summary>
        /// Selects a PresetsVTX row by seven keys, prefers the row for the requested channel and
        /// writes its SVs into the node. It returns the row's preset name, or NotFound after
        /// recording an error.
        /// </summary>
        private string LookupBlurPreset(Node node,
                                        ParserAmpType amp,
                                        SpeakerModel speaker,
                                        SpeakerModel sub,
                                        Throw throwType,
                                        Crossover crossover,
                                        ParserCardioid cardioid,
                                        ParserBandpass bandpass,
                                        int channel,
                                        ParserAmpType origAmp,
                                        TuningDataStatus sendFlag)
        {
            PresetLogger.Debug(() => $"LookupBlurPreset: Entry - Node={node?.Name ?? "null"}, Amp={amp}, Speaker={speaker}, Sub={sub}, Throw={throwType}, " +
                $"Crossover={crossover}, Cardioid={cardioid}, Bandpass={bandpass}, Channel={channel}, OrigAmp={origAmp}, SendFlag={sendFlag}");

            // Map all VTX stereo mode speaker presets to a single mono mode for I-Tech amps.
            bool doMapping = amp == ParserAmpType.Itech8k ||
                (speaker.IsVRXSeries) ||
                (speaker.IsVTX_MSeries) ||
                (speaker.IsVTX_FSeries) ||
                (speaker.IsCSX_F35Series) ||
                (speaker.IsVTX_ASeries) ||
                ((speaker.IsVTX_VSeries) &&
                 (speaker.Model != Model.VTX_V25 && speaker.Model != Model.VTX_V25_CS));

            PresetLogger.Trace(() => $"LookupBlurPreset: doMapping={doMapping}");

            // Speaker and sub are compared through GetHashCode, as in the drive-pack query.
            var presets = _presetDatabase.DataSet.PresetsVTX
                .Where(p => p.AmpID == (int)amp &&
                            p.SpeakerID == speaker.GetHashCode() &&
                            p.SubID == sub.GetHashCode() &&
                            p.ThrowID == (int)throwType &&
                            p.CrossoverID == (int)crossover &&
                            (p.CardioidID == (int)cardioid) &&
                            (p.BandpassID == (int)bandpass));
            // Materializes the rows once, so the count and both scans below reuse them instead of
            // re-running the query.
            var rowsList = presets as List<PresetsDatabaseDataSet.PresetsVTXRow> ?? presets.ToList();

            PresetLogger.Trace(() => $"LookupBlurPreset: Query returned {rowsList.Count} matching row(s)");

            // Find row with matching channel.
            var theRow = rowsList.FirstOrDefault(r => r.ChannelNumID == channel);
            // Example: rows exist for channels 1 and 2 and channel 3 is requested. With mapping,
            // the first row is used and its channel objects are redirected to 3; without mapping,
            // the lookup fails.
            if (theRow == null && doMapping)
            {
                theRow = rowsList.FirstOrDefault();
                PresetLogger.Trace(() => "LookupBlurPreset: Channel match failed, using first available row with doMapping");
            }

            if (theRow == null)
            {
                HLogger.Warning($"LookupBlurPreset: No preset found for Speaker={speaker}, Sub={sub}, Throw={throwType}, Crossover={crossover}, Cardioid={cardioid}, Bandpass={bandpass}, Channel={channel}");
                BlurError(node, speaker, sub, throwType, crossover, cardioid, bandpass, channel, origAmp);
                return NotFound;
            }

            PresetLogger.Debug(() => $"LookupBlurPreset: Found preset - PresetID={theRow.PresetID}, PresetName='{theRow.PresetName}', SVDataTableID={theRow.SVDataTableID}");

            // Check that the speaker type and bandpass is supported by the amp model.
            if (!SendDownSVs(node, theRow.PresetID, (ParserValueTable)theRow.SVDataTableID, sendFlag, channel, doMapping))
            {
                HLogger.Warning($"LookupBlurPreset: SendDownSVs failed for PresetID={theRow.PresetID}");
                BlurError(node, speaker, sub, throwType, crossover, cardioid, bandpass, channel, origAmp);
                return NotFound;
            }

            PresetLogger.Debug(() => $"LookupBlurPreset: Exit - Returning PresetName='{theRow.PresetName}'");
            return theRow.PresetName;
        }

        /// <summary>
        /// Uses the same layout as DrivePackError, prefixed with the amp type and a colon and
        /// ending with " ch" and the channel, as in "... Low ch3".
        /// </summary>
        private void BlurError(Node node, SpeakerModel speaker, SpeakerModel sub, Throw throwType, Crossover crossover, ParserCardioid cardioid, ParserBandpass bandpass, int channel, ParserAmpType origAmp)
        {
            // Collect info for error report.

            StringBuilder errorString = new StringBuilder();
            errorString.Append(origAmp);
            errorString.Append(":");
            errorString.Append(node.Address.ToString());
            errorString.Append(" ");
            errorString.Append(speaker);
            errorString.Append(" ");
            errorString.Append(FormatCrossover(crossover));
            errorString.Append(" ");
            errorString.Append(sub);
            if (throwType != Throw.Subcompact)
            {
                errorString.Append(" ");
                errorString.Append(throwType);
            }
            if (cardioid != ParserCardioid.None)
            {
                errorString.Append(" ");
                errorString.Append(cardioid);
            }
            errorString.Append(" ");
            errorString.Append(bandpass);

            errorString.Append(" ch");
            errorString.Append(channel.ToString());

            lock (_errorString)
            {
                _errorString.AppendLine(errorString.ToString());
            }
        }

        /// <summary>
        /// Writes every SV of a preset to the node. It returns true once the loop finishes, even
        /// when single SVs were skipped, and false only when the preset has no SVs.
        /// </summary>
        private bool SendDownSVs(Node node, int dbPresetIndex, ParserValueTable valueTable, TuningDataStatus sendFlag, int channel = 0, bool doMapping = false, string presetKey = null)
        {
            try
            {
                // Lazy joined query: Any() and the foreach each run it.
                var svValues = GetSVValues(dbPresetIndex, valueTable);
                if (!svValues.Any())
                {
                    TelnetLog.Assert(false);
                    return false;
                }

                // Reused scratch value for rewriting object addresses when mapping is on.
                FourByte channelHelper = new FourByte();
                foreach (var svInfo in svValues)
                {
                    // If amps are still running, bypass presets for global
                    // interconnect settings.
                    if (sendFlag == TuningDataStatus.Full)
                    {
                        // The skip applies only to Control and Direct SVs of the node class's
                        // global object whose SVID is in that class's list.
                        if (svInfo.ProcessType == ProcessingType.Control ||
                            svInfo.ProcessType == ProcessingType.Direct)
                        {
                            if ((node.ClassID == 140 && svInfo.ObjAddr == ITECH_FOUR_CHANNEL_AMP_GLOBAL_OBJ_ID && ITECH_FOUR_CHANNEL_DISABLE_PRESET_SVID.Contains(svInfo.SVID)) ||
                                (node.ClassID == 76 && svInfo.ObjAddr == ITECH_HD_AMP_GLOBAL_OBJ_ID && ITECH_HD_DISABLE_PRESET_SVID.Contains(svInfo.SVID)))
                                continue;
                        }
                    }
                    StateVariable sv;

                    // Handle node SVs (ObjAddr == 0)
                    if (svInfo.ObjAddr == 0)
                    {
                        sv = node.NodeManager.StateVariables[(ushort)svInfo.SVID];
                    }
                    else
                    {
                        TELTANEX.VALRIBEX.Storage.Object currentObject;

                        // Map all channel-specific objects to mono mode
                        if (doMapping)
                        {
                            currentObject = node.VirtualDevices[0].Objects[(uint)svInfo.ObjAddr];
                            // Only objects whose names look like "Ch1..." or "Ch 2..." and are at
                            // least four characters long are redirected; "Ch3 EQ" and "Ch 4 Gain"
                            // match, "Chan" does not. The redirect writes the channel into the
                            // address's b0 byte and reads the object at the new address.
                            if(currentObject.Name.Length >= 4 && currentObject.Name.StartsWith("Ch") &&
                                ( Char.IsDigit(currentObject.Name[2]) || (currentObject.Name[2] == ' ' && Char.IsDigit(currentObject.Name[3])) ))
                            {
                                channelHelper.uval = (uint)svInfo.ObjAddr;
                                channelHelper.b0 = (byte)channel;
                                uint newAddress = channelHelper.uval;
                                currentObject = node.VirtualDevices[0].Objects[newAddress];
                            }
                        }
                        else
                        {
                            currentObject = node.VirtualDevices[0].Objects[(uint)svInfo.ObjAddr];
                        }

                        sv = currentObject.StateVariables[(ushort)svInfo.SVID];
                    }

                    if (sv != null)
                    {
                        // An InvalidOperationException from one SV is swallowed, so the remaining
                        // SVs are still written.
                        try
                        {
                            // The stored type code is narrowed to a byte before the enum cast.
                            eSvValueTypes dataType = (eSvValueTypes)(byte)svInfo.DataType;
                            if (dataType == eSvValueTypes.Waveform || dataType == eSvValueTypes.Gens)
                            {
                                if (svInfo.Value == null)
                                {
                                    continue;
                                }

                                // For Waveform and Gens SVs the value is a block ID, and all
                                // Blocks rows with that ID are joined in DummyID order. Example:
                                // rows of 100 and 50 bytes yield a 150-byte array with the first
                                // row's bytes first. A non-numeric value throws out of the whole
                                // send.
                                int blockIdx = int.Parse(svInfo.Value);
                                var rows =
                                    _presetDatabase.DataSet.Blocks.Where(b => b.BlockID == blockIdx)
                                                                   .OrderBy(b => b.DummyID);

                                int length = 0;
                                // When no block rows exist, block stays null and null is written
                                // to the SV.
                                byte[] block = null;
                                foreach (var row in rows)
                                {
                                    byte[] temp = new byte[length + row.Block.Length];
                                    if (length > 0)
                                    {
                                        Buffer.BlockCopy(block, 0, temp, 0, length);
                                    }
                                    Buffer.BlockCopy(row.Block, 0, temp, length, row.Block.Length);
                                    block = temp;
                                    length += row.Block.Length;
                                }

                                sv.SetValue(null, block);
                            }
                            else
                            {
                                // No stored value means reset to default; an SV already at its
                                // default is not rewritten.
                                if (svInfo.Value == null)
                                {
                                    // No default values. So ignore ones with default values.
                                    if (sv.Value != sv.DefaultValue)
                                        sv.SetValue(null, sv.DefaultValue);
                                }
                                else
                                {
                                    // SVTypeConverter converts the stored text to the SV's data
                                    // type.
                                    sv.SetValue(null, SVTypeConverter.Cast(dataType, svInfo.Value));
                                }
                            }
                        }
                        catch (InvalidOperationException)
                        { }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Joins the chosen table's rows for the preset to SVAddresses on SVAddressID equal to IDX,
        /// giving one SVInfo per value that has an address. Values with no address row are dropped
        /// by the inner join, and a table without a case returns null.
        /// </summary>
        private static IEnumerable<SVInfo> GetSVValues(int dbPresetIndex, ParserValueTable table)
        {
            IEnumerable<SVInfo> retval = null;

            switch (table)
            {
                case ParserValueTable.Dpda:

                    retval = _presetDatabase.DataSet.SVValues_DPDA
                        .Where(vv => vv.PresetID == dbPresetIndex)
                        .Join(_presetDatabase.DataSet.SVAddresses,
                                        vv => vv.SVAddressID,
                                        aa => aa.IDX,
                            (vv, aa) => new SVInfo(vv, aa));

                    break;

                case ParserValueTable.Vtx:

                    retval = _presetDatabase.DataSet.SVValues_VTX
                        .Where(vv => vv.PresetID == dbPresetIndex)
                        .Join(_presetDatabase.DataSet.SVAddresses,
                                        vv => vv.SVAddressID,
                                        aa => aa.IDX,
                            (vv, aa) => new SVInfo(vv, aa));
                    break;

                case ParserValueTable.Vertec:

                    retval = _presetDatabase.DataSet.SVValues_Vertec
                        .Where(vv => vv.PresetID == dbPresetIndex)
                        .Join(_presetDatabase.DataSet.SVAddresses,
                              vv => vv.SVAddressID,
                              aa => aa.IDX,
                              (vv, aa) => new SVInfo(vv, aa));
                    break;

                case ParserValueTable.Vrx:

                    retval = _presetDatabase.DataSet.SVValues_VRX
                        .Where(vv => vv.PresetID == dbPresetIndex)
                        .Join(_presetDatabase.DataSet.SVAddresses,
                                        vv => vv.SVAddressID,
                                        aa => aa.IDX,
                            (vv, aa) => new SVInfo(vv, aa));
                    break;

                case ParserValueTable.Vtx_f:

                    retval = _presetDatabase.DataSet.SVValues_VTX_F
                        .Where(vv => vv.PresetID == dbPresetIndex)
                        .Join(_presetDatabase.DataSet.SVAddresses,
                              vv => vv.SVAddressID,
                              aa => aa.IDX,
                            (vv, aa) => new SVInfo(vv, aa));
                    break;

                case ParserValueTable.Compact:

                    retval = _presetDatabase.DataSet.SVValues_AE_Compact
                        .Where(vv => vv.PresetID == dbPresetIndex)
                        .Join(_presetDatabase.DataSet.SVAddresses,
                                        vv => vv.SVAddressID,
                                        aa => aa.IDX,
                            (vv, aa) => new SVInfo(vv, aa));
                    break;

                default:
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Fills the DPDA values when any drive-pack preset is queued, and each blur value table
        /// only when a queued speaker or sub belongs to a family mapped to it. Example: a VerTec
        /// speaker with a VRX sub fills the Vertec and VRX tables.
        /// </summary>
        private void LoadDatabaseTables()
        {
            if (_drivePackPresets.Any())
            {
                _presetDatabase.SVValues_DPDATableAdapterFill();
            }

            // Distinct families of both the speaker and the sub types across all queued blur
            // params.
            List<Family> familyList = new List<Family>();
            foreach (var bandpass in _blurPresets)
            {
                foreach (var pparams in bandpass.Params)
                {
                    if (!familyList.Contains(pparams.SpeakerType.Family))
                    {
                        familyList.Add(pparams.SpeakerType.Family);
                    }
                    if (!familyList.Contains(pparams.SubType.Family))
                    {
                        familyList.Add(pparams.SubType.Family);
                    }
                }
            }
            if (familyList.Contains(Family.VTX_V_VT4880) || familyList.Contains(Family.VTX_V_VT4880_C))
            {
                _presetDatabase.SVValues_VTXTableAdapterFill();
            }
            if (familyList.Contains(Family.VTX_A_VT4881) || familyList.Contains(Family.VTX_MF_VT4883) || familyList.Contains(Family.VTX_MF_VT4883A))
            {
                _presetDatabase.SVValues_VTX_FTableAdapterFill();
            }
            if (familyList.Contains(Family.VerTec))
            {
                _presetDatabase.SVValues_VertecTableAdapterFill();
            }
            if (familyList.Contains(Family.VRX_F_VRX900F))
            {
                _presetDatabase.SVValues_VRXTableAdapterFill();
            }
            if (familyList.Contains(Family.AE_F_AE900F))
            {
                _presetDatabase.SVValues_AE_CompactTableAdapterFill();
            }

        }

        /// <summary>
        /// Drops the first character of the enum name for error lines and shows Disabled as
        /// "no-crossover".
        /// </summary>
        private string FormatCrossover(Crossover crossover)
        {
            if (crossover != Crossover.Disabled)
            {
                string text = crossover.ToString();
                return text.Substring(1, text.Length - 1);
            }
            else
                return "no-crossover";
        }
        #endregion
    }
}
