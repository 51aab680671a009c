/*
 * Rebuilds and reconfigures loudspeaker arrays in a venue. StoreData first snapshots each array's
 * EQ, input source, mute, delay, gain and calibration into a private cache keyed by the array's
 * path and circuit id. ReconfigureArray then empties each array and refills it with devices, and
 * the setup methods apply circuits, crossovers and throw to the current Config.
 * AddImportFilterData reads the cached values back as fallbacks, and ApplySymmetry can first
 * mirror them across arrays. Config and Array are shared state that most members read, so they
 * must point at the array being worked on before those members run.
 */
using Controls;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.SystemGroupFormat.CommonEnums;
using PMComponents.SystemGroupFormat.SGFPMModels;
using PMComponents.SystemGroupFormat.SGFUpdate;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Utilities;
using Utilities.ViewModels;

namespace PMComponents.SystemGroupFormat.SGFWrappers
{
    /// <summary>
    /// Base for the array wrappers; subclasses supply the speaker combination, circuit layout and
    /// filter, delay and gain handling through the abstract methods.
    /// </summary>
    internal abstract class SGFWrapper
    {
        #region Cache Class
        /// <summary>
        /// Holds six two-level maps: array path, then circuit id, then that circuit's stored value.
        /// The maps are only filled by Add and only emptied by Clear.
        /// </summary>
        private class Cache
        {

            /// <summary>
            /// Each non-null argument replaces the whole entry for config.Path in its map. A null
            /// argument leaves any earlier entry for that path in place.
            /// </summary>
            public void Add(IConfigByLAC config, Dictionary<int, IReadOnlyDictionary<int, FilterDataCollection>> eqCache,
                Dictionary<int, IReadOnlyDictionary<int, InputSourceValue>> inputSourceCache, Dictionary<int, IReadOnlyDictionary<int, bool>> muteState, Dictionary<int, double> delay, Dictionary<int, double> gain, Dictionary<int, List<FilterDataSet>> calibrationCache)
            {
                if (eqCache != null)
                {
                    if (!_eqCache.ContainsKey(config.Path))
                        _eqCache.Add(config.Path, null);

                    _eqCache[config.Path] = eqCache;
                }

                if (inputSourceCache != null)
                {
                    if (!_inputSourceCache.ContainsKey(config.Path))
                        _inputSourceCache.Add(config.Path, null);

                    _inputSourceCache[config.Path] = inputSourceCache;
                }

                if (muteState != null)
                {
                    if (!_muteStateCache.ContainsKey(config.Path))
                        _muteStateCache.Add(config.Path, null);

                    _muteStateCache[config.Path] = muteState;
                }

                if (delay != null)
                {
                    if (!_delayCache.ContainsKey(config.Path))
                        _delayCache.Add(config.Path, null);

                    _delayCache[config.Path] = delay;
                }

                if (gain != null)
                {
                    if (!_gainCache.ContainsKey(config.Path))
                        _gainCache.Add(config.Path, null);

                    _gainCache[config.Path] = gain;
                }

                if(calibrationCache != null)
                {
                    if (!_calibrationCache.ContainsKey(config.Path))
                        _calibrationCache.Add(config.Path, null);

                    _calibrationCache[config.Path] = calibrationCache;
                }
                   
            }

            /// <summary>
            /// Returns null when the path or the circuit id was never stored. The other
            /// reference-type getters below behave the same way.
            /// </summary>
            public IReadOnlyDictionary<int, FilterDataCollection> GetFilterData(IConfigByLAC config, ICircuit circuit)
            {
                IReadOnlyDictionary<int, FilterDataCollection> result = null;
                if (_eqCache.ContainsKey(config.Path) && _eqCache[config.Path].ContainsKey(circuit.Id))
                {
                    result = _eqCache[config.Path][circuit.Id];
                }
                return result;
            }

            public List<FilterDataSet> GetCalibrationFilterData(IConfigByLAC config, ICircuit circuit)
            {
                List<FilterDataSet> result = null;
                if (_calibrationCache.ContainsKey(config.Path) && _calibrationCache[config.Path].ContainsKey(circuit.Id))
                {
                    result = _calibrationCache[config.Path][circuit.Id];
                }
                return result;
            }

            public IReadOnlyDictionary<int, InputSourceValue> GetInputSource(IConfigByLAC config, ICircuit circuit)
            {
                IReadOnlyDictionary<int, InputSourceValue> result = null;
                if (_inputSourceCache.ContainsKey(config.Path) && _inputSourceCache[config.Path].ContainsKey(circuit.Id))
                {
                    result = _inputSourceCache[config.Path][circuit.Id];
                }
                return result;
            }

            public IReadOnlyDictionary<int, bool> GetMuteState(IConfigByLAC config, ICircuit circuit)
            {
                IReadOnlyDictionary<int, bool> result = null;
                if (_muteStateCache.ContainsKey(config.Path) && _muteStateCache[config.Path].ContainsKey(circuit.Id))
                {
                    result = _muteStateCache[config.Path][circuit.Id];
                }
                return result;
            }

            /// <summary>
            /// Returns 0 when nothing is stored, so a missing delay cannot be told apart from a
            /// stored delay of zero; GetGain works the same way.
            /// </summary>
            public double GetDelay(IConfigByLAC config, ICircuit circuit)
            {
                double result = 0;
                if (_delayCache.ContainsKey(config.Path) && _delayCache[config.Path].ContainsKey(circuit.Id))
                {
                    result = _delayCache[config.Path][circuit.Id];
                }
                return result;
            }

            public double GetGain(IConfigByLAC config, ICircuit circuit)
            {
                double result = 0;
                if (_gainCache.ContainsKey(config.Path) && _gainCache[config.Path].ContainsKey(circuit.Id))
                {
                    result = _gainCache[config.Path][circuit.Id];
                }
                return result;
            }

            /// <summary>
            /// Every cache is emptied here: EQ, input source, mute, delay, gain and calibration.
            /// </summary>
            public void Clear()
            {
                _eqCache.Clear();
                _inputSourceCache.Clear();
                _muteStateCache.Clear();
                _delayCache.Clear();
                _gainCache.Clear();
                _calibrationCache.Clear();
            }

            /// <summary>
            /// Copies EQ from each source array to its mirrored partner. The copies keep the
            /// partner's own device key and channel number rather than the source's.
            /// </summary>
            public void ApplySymmetryToEQ()
            {
                // The target's device/channel identities must be recorded here, before
                // ApplySymmetry clears the target maps; after the clear they could no longer be
                // read.
                Dictionary<IVenueElementKey, Dictionary<int, Dictionary<int, KeyValuePair<IVenueElementKey, int>>>> localCache  = new Dictionary<IVenueElementKey, Dictionary<int, Dictionary<int, KeyValuePair<IVenueElementKey, int>>>>();
                foreach (var key in _eqCache.Keys)
                {
                    if (!localCache.ContainsKey(key))
                        localCache.Add(key, new Dictionary<int, Dictionary<int, KeyValuePair<IVenueElementKey, int>>>());

                    var speakerCache = _eqCache[key];
                    foreach (var id in speakerCache.Keys)
                    {
                        if (!localCache[key].ContainsKey(id))
                            localCache[key].Add(id, new Dictionary<int, KeyValuePair<IVenueElementKey, int>>());

                        var circuitCache = speakerCache[id];
                        foreach(var channel in circuitCache.Keys)
                        {
                            var dataCollection = circuitCache[channel];
                            KeyValuePair<IVenueElementKey, int> tuple = new KeyValuePair<IVenueElementKey, int>(dataCollection.DeviceKey, dataCollection.ChannelNumber);
                            if (localCache[key][id].ContainsKey(channel))
                            {
                                localCache[key][id][channel] = tuple;
                            }
                            else
                            {
                                localCache[key][id].Add(channel, tuple);
                            }
                        }
                    }
                }
                ApplySymmetry(_eqCache, (s, t) =>
                {
                    var speakerCacheSrc = s.Value;
                    foreach (var id in speakerCacheSrc.Keys)
                    {
                        Dictionary<int, FilterDataCollection> channelCacheToWrite = new Dictionary<int, FilterDataCollection>();
                        
                        foreach (var channel in speakerCacheSrc[id].Keys)
                        {

                            // When the target had no entry for this circuit id or channel, the
                            // lookup throws. The catch then falls back to the target path with
                            // channel 0.
                            var tuple = default(KeyValuePair<IVenueElementKey, int>);
                            try
                            {
                                tuple = localCache[t.Key][id][channel];
                            }
                            catch
                            {
                                tuple = new KeyValuePair<IVenueElementKey, int>(t.Key, 0);
                            }

                            // Each channel is cloned with the target identity, so the source and
                            // target arrays never share FilterDataCollection instances.
                            FilterDataCollection res = speakerCacheSrc[id][channel].Clone(tuple.Key, tuple.Value);
                            channelCacheToWrite.Add(channel, res);
                        }

                        // Add cannot hit a duplicate id here, because ApplySymmetry cleared the
                        // target just before this action runs and the source ids are unique keys.
                        t.Value.Add(id, new ReadOnlyDictionary<int, FilterDataCollection>(channelCacheToWrite));
                    }
                });
            }

            /// <summary>
            /// Rebuilds every FilterDataSet field by field into new lists. Later edits to one
            /// array's calibration therefore do not show up in its partner.
            /// </summary>
            public void ApplySymmetryToCalibration()
            {
                ApplySymmetry(_calibrationCache, (s, t) =>
                {
                    var dictSource = s.Value;
                    var dictToWrite = t.Value;
                    foreach (var id in dictSource.Keys)
                    {
                        dictToWrite.Add(id, new List<FilterDataSet>());
                        foreach (var item in dictSource[id])
                        {
                            dictToWrite[id].Add(new FilterDataSet(item.Enable, item.Freq, item.Gain, item.Q, item.Slope, item.Type));
                        }
                    }
                });
            }

            /// <summary>
            /// Gains are doubles, so copying the values is enough; delay below is mirrored the same
            /// way.
            /// </summary>
            public void ApplySymmetryToGain()
            {
                ApplySymmetry(_gainCache, (s, t) =>
                {
                    foreach (var id in s.Value.Keys)
                    {
                        t.Value.Add(id, s.Value[id]);
                    }
                });
            }

            public void ApplySymmetryToDelay()
            {
                ApplySymmetry(_delayCache, (s, t) =>
                {
                    foreach (var id in s.Value.Keys)
                    {
                        t.Value.Add(id, s.Value[id]);
                    }
                });
            }

            /// <summary>
            /// Pairs entry i with entry count-1-i in enumeration order, and the first half
            /// overwrites the second half. With 5 paths, countNeedModify is 3: pairs are 0 to 4 and
            /// 1 to 3, and 2 pairs with itself and is skipped. With 4 paths, 0 goes to 3 and 1 to
            /// 2. A null map or one with a single entry changes nothing.
            /// </summary>
            private void ApplySymmetry<T>(Dictionary<IVenueElementKey, Dictionary<int, T>> data, Action<KeyValuePair<IVenueElementKey, Dictionary<int, T>>, KeyValuePair<IVenueElementKey, Dictionary<int, T>>> action)
            {
                if (data != null)
                {
                    int count = data.Count;
                    int countNeedModify = (count + 1) / 2;
                    for (int i = 0; i < countNeedModify; i++)
                    {
                        int targetIndex = count - i - 1;
                        if (i != targetIndex)
                        {
                            var source = data.ElementAt(i);
                            var target = data.ElementAt(targetIndex);
                            // The target is emptied before the action fills it, so the action only
                            // ever adds.
                            target.Value.Clear();
                            action(source, target);
                        }
                    }
                }
            }

            private readonly Dictionary<IVenueElementKey, Dictionary<int, IReadOnlyDictionary<int, InputSourceValue>>> _inputSourceCache = new Dictionary<IVenueElementKey, Dictionary<int, IReadOnlyDictionary<int, InputSourceValue>>>();
            private readonly Dictionary<IVenueElementKey, Dictionary<int, IReadOnlyDictionary<int, FilterDataCollection>>> _eqCache = new Dictionary<IVenueElementKey, Dictionary<int, IReadOnlyDictionary<int, FilterDataCollection>>>();
            private readonly Dictionary<IVenueElementKey, Dictionary<int, IReadOnlyDictionary<int, bool>>> _muteStateCache = new Dictionary<IVenueElementKey, Dictionary<int, IReadOnlyDictionary<int, bool>>>();
            private readonly Dictionary<IVenueElementKey, Dictionary<int, double>> _delayCache = new Dictionary<IVenueElementKey, Dictionary<int, double>>();
            private readonly Dictionary<IVenueElementKey, Dictionary<int, double>> _gainCache = new Dictionary<IVenueElementKey, Dictionary<int, double>>();
            private readonly Dictionary<IVenueElementKey, Dictionary<int, List<FilterDataSet>>> _calibrationCache = new Dictionary<IVenueElementKey, Dictionary<int, List<FilterDataSet>>>();
        }
        #endregion

        #region Controllor fields

        private readonly Cache _cache = new Cache();
        /// <summary>
        /// Display text for each ErrorMessage value. None maps to an empty string.
        /// </summary>
        protected Dictionary<ErrorMessage, string> _errorMessages = new Dictionary<ErrorMessage, string>
            {{ErrorMessage.None, string.Empty},
                {ErrorMessage.QuantiyOfArray, "Quantity of Array"},
                {ErrorMessage.Array, "Array"},
                {ErrorMessage.SpeakerType, "Speaker Type"},
                {ErrorMessage.Data, "Data"}
            };
        #endregion

        #region inner class
        /// <summary>
        /// Circuit layout handed to Config.SetupAllCircuits: each tuple is a speaker model with the
        /// positions it occupies.
        /// </summary>
        protected class CircuitInfoCollection
        {
            public bool NeedCustom { get; }

            public List<Tuple<TELTANEX.VALRIBEX.Storage.SpeakerModel, List<int>>> CircuitInfo { get; }

            public CircuitInfoCollection(List<Tuple<TELTANEX.VALRIBEX.Storage.SpeakerModel, List<int>>> circuitInfo, bool needCustom)
            {
                CircuitInfo = circuitInfo;
                // Sorts the caller's list itself by each tuple's first position; for example,
                // [3,4] moves behind [1,2]. Every position list must have at least one element, or
                // Item2[0] throws.
                CircuitInfo.Sort(delegate (Tuple<TELTANEX.VALRIBEX.Storage.SpeakerModel, List<int>> x, Tuple<TELTANEX.VALRIBEX.Storage.SpeakerModel, List<int>> y)
                {
                    return x.Item2[0].CompareTo(y.Item2[0]);
                });
                NeedCustom = needCustom;
            }
        }

        protected enum ErrorMessage
        {
            None = 0,
            QuantiyOfArray = 1,
            Array = 2,
            SpeakerType = 3,
            Data = 4
        }
        #endregion

        #region abstract methods
        /// <summary>
        /// Yields product class name and quantity pairs. AddDevicesToArray turns each pair into
        /// devices.
        /// </summary>
        protected abstract IEnumerable<KeyValuePair<String, int>> GetSpeakerCombinationToAdd(IRepeatingArrayOptions repeatingArrayOptions = null);

        protected abstract void SetCircuitMode();

        /// <summary>
        /// Consumed by SetCircuitInfo and UpdateCircuitInfo.
        /// </summary>
        protected abstract CircuitInfoCollection GetCircuitInfo();

        /// <summary>
        /// Called by the options overload below, with each flag taken from the options or defaulted
        /// to true.
        /// </summary>
        protected abstract void SetFilterDelayAndGain(bool setFilters, bool setGain, bool setDelay, bool setMasterDelay, bool setMasterGain);

        protected abstract void RefreshCircuits(SGFUpdateCollection collection);
        #endregion

        #region Protected members

        /// <summary>
        /// Mirrors EQ, calibration, gain and delay only; input source and mute state stay as
        /// stored. The cache must already hold data from StoreData.
        /// </summary>
        protected void ApplySymmetry()
        {
            _cache.ApplySymmetryToEQ();
            _cache.ApplySymmetryToCalibration();
            _cache.ApplySymmetryToGain();
            _cache.ApplySymmetryToDelay();
        }
        /// <summary>
        /// Builds a new list on every read, so a caller can change the returned filters without
        /// affecting later reads.
        /// </summary>
        protected List<FilterDataSet> DefaultFilters
        {
            get
            {
                return new List<FilterDataSet>
                    {
                        new FilterDataSet(true, 1000, 0, 4, 0, "Parametric EQ"),
                        new FilterDataSet(true, 3000, 0, 4, 0, "Parametric EQ"),
                        new FilterDataSet(true, 6300, 0, 4, 0, "Parametric EQ"),
                        new FilterDataSet(true, 12000, 0, 4, 0, "Parametric EQ"),
                        new FilterDataSet(true, 6300, 0, 4, 4, "HP Shelf EQ")
                    };
            }
        }

        /// <summary>
        /// Set by subclasses or by ReconfigureArray. Almost every member below reads it, so it must
        /// be assigned before they run.
        /// </summary>
        protected IConfigByLAC Config { get; set; }

        protected SGFPMArrayModel Array { get; set; }

        protected IReadOnlyList<SGFPMSpeakerModel> Speakers
        {
            get { return Array.Speakers; }
        }

        /// <summary>
        /// First non-sub speaker in the array, or null when every speaker is a sub.
        /// </summary>
        protected SGFPMSpeakerModel Speaker
        {
            get { return Speakers.FirstOrDefault(s => !s.Type.IsSub); }
        }

        /// <summary>
        /// First sub speaker, or null when the array has none.
        /// </summary>
        protected SGFPMSpeakerModel Subwoofer
        {
            get { return Speakers.FirstOrDefault(s => s.Type.IsSub); }
        }

        /// <summary>
        /// Null options means every part is set; otherwise each flag comes from the matching
        /// option.
        /// </summary>
        protected void SetFilterDelayAndGain(ISGFUpdateOptions options = null)
        {
            bool filters = true;
            bool gain = true;
            bool delay = true;
            bool masterDelay = true;
            bool masterGain = true;

            if (options != null)
            {
                filters = options.CalibrateFilter;
                gain = options.CircuitGain;
                delay = options.CircuitDelay;
                masterDelay = options.MasterDelay;
                masterGain = options.MasterGain;
            }
            SetFilterDelayAndGain(filters, gain, delay, masterDelay, masterGain);
        }

        /// <summary>
        /// Adds every speaker combination to the array at Config.Path, at the given position. The
        /// whole batch runs inside an Undo SuspendAction that is disposed when the loop finishes.
        /// </summary>
        protected void AddDevicesToArray(IPMVenueViewModel surface, Point position, bool isCreate, IRepeatingArrayOptions repeatingArrayOptions = null)
        {
            bool isPowerPmChanged = true;
            using (new SuspendAction(SuspendAction.SuspendActionType.Undo))
            {
                foreach (var deviceQuantity in GetSpeakerCombinationToAdd(repeatingArrayOptions))
                {
                    // Looks up the product by its class name, then wraps it with the requested
                    // quantity.
                    IProductInfo productInfo = surface.ProdInfo.FindProductClassName(deviceQuantity.Key);
                    var productQuantity = new QuantityItem<IProductInfo>(productInfo) { Quantity = deviceQuantity.Value };
                    // A fresh null settings object is passed by ref for each product, so nothing
                    // carries over between products.
                    IDeviceCreationSettings settings = null;
                    surface.AddDevices(productInfo, new List<IVenueObject>(), position, null, Config.Path, productQuantity, ref settings, isPowerPmChanged, isCreate);
                }
            }
        }

        /// <summary>
        /// Changes Config.V20Mode only when a VTX_V20 speaker is present. A Four_CH_Active speaker
        /// gives FourChan; any other amplification mode gives OriginalHFXTwoChan.
        /// </summary>
        protected void SetV20Mode()
        {
            var speakerModel = Speakers.FirstOrDefault(s => s.Type.Model == Model.VTX_V20);
            if (speakerModel != null)
            {
                Config.V20Mode =
                    speakerModel.AmplificationMode == AmplificationMode.Four_CH_Active
                        ? VTX_V20Modes.FourChan
                        : VTX_V20Modes.OriginalHFXTwoChan;
            }
        }

        /// <summary>
        /// Pushes crossover, throw and preset dependency from the speakers' presets into the LAC
        /// helper. When options.Preset is false, both lookups return null and nothing is set,
        /// including the V20 crossover.
        /// </summary>
        protected void SetCrossoversAndThrow(ISGFUpdateOptions options = null)
        {
            bool setPreset = options == null || options.Preset;
            // Keeps the first speaker of each model, so later speakers of the same model never
            // supply presets.
            var distSpeakers = Speakers.GroupBy(g => g.Type.Model).Select(s => s.First());
            var s12Speaker = distSpeakers.FirstOrDefault(s => setPreset && !s.Type.IsSub);
            var subSpeaker = distSpeakers.FirstOrDefault(s => setPreset && s.Type.IsSub);

            // With both kinds present, the sub's crossover goes to SetSubCrossover and the main
            // speaker's goes to SetCrossover. Throw comes from the main speaker, and both
            // dependencies are applied.
            if (s12Speaker != null && subSpeaker != null)
            {
                var crossover = s12Speaker.Preset.CrossOver;
                var crossoverCompare = subSpeaker.Preset.CrossOver;

                Config.LACHelper.SetSubCrossover(crossoverCompare);
                Config.LACHelper.SetCrossover(crossover);

                var throwObject = s12Speaker.Preset.Throw;
                Config.LACHelper.SetThrow(throwObject);
                Config.LACHelper.SetPresetDependency(s12Speaker.Preset.Dependency);
                Config.LACHelper.SetPresetDependency(subSpeaker.Preset.Dependency);
            }
            else if (subSpeaker != null)
            {
                var crossoverCompare = subSpeaker.Preset.CrossOver;
                Config.LACHelper.SetCrossover(crossoverCompare);

                var throwObject = subSpeaker.Preset.Throw;
                Config.LACHelper.SetThrow(throwObject);
                Config.LACHelper.SetPresetDependency(subSpeaker.Preset.Dependency);
            }
            else if(s12Speaker != null)
            {
                var crossover = s12Speaker.Preset.CrossOver;
                Config.LACHelper.SetCrossover(crossover);

                var throwObject = s12Speaker.Preset.Throw;
                Config.LACHelper.SetThrow(throwObject);
                Config.LACHelper.SetPresetDependency(s12Speaker.Preset.Dependency);
            }

            // Because distSpeakers holds one speaker per model, a count of 2 means a V22 and a
            // VTX_V20 are both present. The V20 crossover is then taken from the VTX_V20 preset.
            var f20Speakers =
                distSpeakers.Where(s => s.Type.Model == Model.V22 || s.Type.Model == Model.VTX_V20);
            if (setPreset && f20Speakers.Count() ==2 )
            {
                var crossoverV20 = f20Speakers.First(s => s.Type.Model == Model.VTX_V20).Preset.CrossOver;

                Config.LACHelper.SetV20Crossover(crossoverV20);
            }
        }

        /// <summary>
        /// Always re-applies the layout from GetCircuitInfo, even if the array already matches it.
        /// </summary>
        protected void SetCircuitInfo()
        {
            CircuitInfoCollection circuitInfoCollection = GetCircuitInfo();
            SetCircuitInfo(circuitInfoCollection);
        }

        /// <summary>
        /// Re-applies the layout only when the array's current circuits differ from it, including
        /// when the comparison throws.
        /// </summary>
        protected void UpdateCircuitInfo()
        {
            CircuitInfoCollection circuitInfoCollection = GetCircuitInfo();
            if (!MatchCircuitInfo(circuitInfoCollection.CircuitInfo))
            {
                SetCircuitInfo(circuitInfoCollection);
            }
        }

        private void SetCircuitInfo(CircuitInfoCollection circuitInfoCollection)
        {
            Config.SetupAllCircuits(circuitInfoCollection.CircuitInfo, circuitInfoCollection.NeedCustom);
        }

        /// <summary>
        /// A null circuit ends the loop, so circuits listed after it are not pushed.
        /// </summary>
        protected void PushSettingsToArray()
        {
            foreach (var circuit in Config.GetCircuits())
            {
                if (circuit == null)
                    return;
                Config.LACHelper.PushAssociatedImportDataToArray(circuit);
            }
        }

        /// <summary>
        /// Keeps a snapshot helper built from column 0's LAC helper on the model as its original
        /// data.
        /// </summary>
        protected void StoreOriginalDataInArray()
        {
            Config.Model.OriginalLacDataHelper = new ArrayDataHelper(Config.Model.GetLacColumnHelper(0).LACHelper);
        }

        protected void UpdateDirtyOnStore()
        {
            Config.LACHelper.UpdateDirty();
        }

        /// <summary>
        /// For each mapped entry, the old devices are removed first. Config and Array are then
        /// switched to the entry's array, because AddDevicesToArray reads Config.Path. Devices are
        /// re-added at the view model's location with its repeating options and isCreate false.
        /// </summary>
        protected void ReconfigureArray(IPMVenueViewModel surface, SGFUpdateCollection collection, IDeleteContainer deleteContainer)
        {
            foreach (var singleArray in collection.ArrayMap())
            {
                EmptyCurrentArray(surface, deleteContainer, singleArray.Value);

                Config = singleArray.Key.Config;
                Array = singleArray.Key.Model;

                AddDevicesToArray(surface, singleArray.Key.ViewModel.Location, false, singleArray.Key.ViewModel.CircuitGridModel.RepeatingArrayOptions);
            }
        }

        /// <summary>
        /// Keeps removing the device at position (0,0) until the array's Count reaches zero. If
        /// removal stops making progress, the 120000 ms limit logs a failure and moves on to the
        /// next array.
        /// </summary>
        private void EmptyCurrentArray(IPMVenueViewModel surface, IDeleteContainer deleteContainer, IEnumerable<IConfigByLAC> arrays)
        {
            using (new SuspendAction(SuspendAction.SuspendActionType.Undo))
            {
                var watch = new Stopwatch();
                watch.Start();
                foreach (var arr in arrays)
                {
                    while (arr.Count > 0)
                    {
                        var device = arr.GetDeviceAtPosition(new System.Drawing.Point(0, 0));
                        TelnetLog.Assert(device != null);

                        // When the surface has no object for the device, nothing is removed and
                        // Count stays the same. The loop then repeats until the time limit.
                        RemoveDeviceFromVenue(device, surface, deleteContainer);
                        if (watch.Elapsed.TotalMilliseconds > 120000)
                        {
                            TelnetLog.Fail("Failed to remove all the elements in the array.");
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The device is found on the surface by its key; nothing happens if no object matches.
        /// </summary>
        private void RemoveDeviceFromVenue(IVenueDevice device, IPMVenueViewModel surface, IDeleteContainer deleteContainer)
        {
            var obj = surface.Find(device.Key);
            if (obj != null)
            {
                deleteContainer.RemoveElements(new List<IVenueObject> { obj }, false, true);
            }
        }

        /// <summary>
        /// Both caches are cleared first, so data from an earlier collection cannot answer lookups
        /// for this one. Each item then stores its circuit associations and pulls all six kinds of
        /// settings from its array.
        /// </summary>
        protected void StoreData(SGFUpdateCollection collection)
        {
            CircuitAssociationsCacheHelper.Clear();
            _cache.Clear();
          
            foreach (SGFUpdateItem updateItem in collection)
            {
                IConfigByLAC config = updateItem.Config;
                List<ICircuit> circuits = updateItem.Config.GetCircuits();
                CircuitAssociationsCacheHelper.Store(new CircuitAssociationsCacheData(config.Path, circuits, updateItem.IsMapped));
                _cache.Add(config,
                    config.LACHelper.PullEQDataFromArray(circuits),
                    config.LACHelper.PullInputSourceFromArray(circuits),
                    config.LACHelper.PullMuteStateFromArray(circuits),
                    config.LACHelper.PulldelayfromArray(),
                    config.LACHelper.PullGainfromArray(),
                    config.LACHelper.PullCalibrationFromArray());
            }
        }

        /// <summary>
        /// Uses the current Config rather than updateItem.Config, so Config must already be set to
        /// this item's array.
        /// </summary>
        protected void RestoreCircuitAssociations(SGFUpdateItem updateItem)
        {
            CircuitAssociationsCacheHelper.Restore(
                new CircuitAssociationsCacheData(Config.Path, Config.GetCircuits(), updateItem.IsMapped));
        }

        /// <summary>
        /// Explicit filterData, gain and fineDelay take priority; each null one falls back to the
        /// cache, where missing gain or delay becomes 0. EQ, input source and mute always come from
        /// the cache and may be null.
        /// </summary>
        protected void AddImportFilterData(ICircuit circuit, List<FilterDataSet> filterData, Model model, double? gain, double? fineDelay, bool polarityInverted)
        {
            Config.LACHelper.AddImportFilterData(circuit, filterData ?? _cache.GetCalibrationFilterData(Config, circuit), model, gain ?? _cache.GetGain(Config, circuit), fineDelay ?? _cache.GetDelay(Config, circuit), polarityInverted, _cache.GetFilterData(Config, circuit), _cache.GetInputSource(Config, circuit), _cache.GetMuteState(Config, circuit));
        }

        /// <summary>
        /// Divides by 1000; for example, 2500 becomes 2.5.
        /// </summary>
        protected static double ConvertDelay(double value)
        {
            return value / 1000;
        }
        #endregion

        #region Private members

        /// <summary>
        /// True only when the array's speaker circuits match circuitInfo one for one: same count,
        /// same speaker model and identical position lists in the same order. Any exception yields
        /// false, which makes UpdateCircuitInfo re-apply the layout.
        /// </summary>
        private bool MatchCircuitInfo(List<Tuple<TELTANEX.VALRIBEX.Storage.SpeakerModel, List<int>>> circuitInfo)
        {
            bool result = true;
            try
            {
                List<Tuple<TELTANEX.VALRIBEX.Storage.SpeakerModel, List<int>>> localInfo = new List<Tuple<TELTANEX.VALRIBEX.Storage.SpeakerModel, List<int>>>();
                foreach (var circuit in Config.GetCircuits().OfType<SpeakerCircuit>())
                {
                    // Positions are built as Y + 1 to line up with circuitInfo's numbering; a
                    // circuit at Y 0 and 1 gives [1,2]. This list keeps GetCircuits order, while
                    // circuitInfo was sorted by first position, so a match also needs the circuits
                    // to come back in that order.
                    localInfo.Add(new Tuple<TELTANEX.VALRIBEX.Storage.SpeakerModel, List<int>>(circuit.SpeakerModel, Config.GetPositionsInCircuit(circuit.Id).Select(p => p.Y + 1).ToList()));
                }

                result = localInfo.Count == circuitInfo.Count;

                for (int i = 0; result && i < circuitInfo.Count; i++)
                {

                    var rightSide = circuitInfo[i];
                    var leftSide = localInfo[i];

                    // A null tuple or null position list on either side counts as a mismatch, and
                    // the inner loop is then skipped.
                    result = rightSide != null && leftSide != null && rightSide.Item1 == leftSide.Item1 && rightSide.Item2 != null && leftSide.Item2 != null && rightSide.Item2.Count == leftSide.Item2.Count;

                    for (int j = 0; result && j < rightSide.Item2.Count; j++)
                    {
                        result = (rightSide.Item2[j] == leftSide.Item2[j]);
                    }
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }
        #endregion

    }
}
