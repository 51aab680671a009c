/*
 * Finds equalizer filters set directly on amplifier channels that no group equalizer mapping
 * accounts for, and, after optional confirmation, turns each such filter setting into a new user
 * group. A run starts by refilling three helper collections in a fixed order: the speaker bandpass
 * map, the filters already covered by group mappings, and the per-device filters left over after
 * both are applied. The leftover filters are keyed by their formatted parameter values, so
 * channels sharing the exact same filter land in one user group. The helpers hold state only for
 * one run and are cleared both before and after it.
 */
using Foundation.Interfaces;
using Foundation.Interfaces.PMComponents;
using ISynchronizeEQViewModel = PMComponents.Interfaces.ISynchronizeEQViewModel;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PMComponents.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Utilities;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// provides the synchronize EQ view model
    /// </summary>
    public class SynchronizeEQViewModel : ISynchronizeEQViewModel
    {
        #region Fields (4) 

        /// <summary>
        /// Maps "address#channel" keys to speaker bandpasses; rebuilt at the start of each
        /// synchronization.
        /// </summary>
        private BandpassMap _bandpassMap;
        /// <summary>
        /// Records, per "address#channel", the filter keys that existing group mappings already
        /// apply.
        /// </summary>
        private GroupEQ _groupEQ;
        /// <summary>
        /// Collects device filters not covered by group mappings, grouped by identical filter key.
        /// </summary>
        private DeviceEQ _deviceEQ;
        /// <summary>
        /// Receives the created user groups; when null, nothing is created.
        /// </summary>
        private IGroupingToolboxViewModel _groupingToolboxVM;
        #endregion Fields

        #region Methods (14) 

        /// <summary>
        /// Must run before SynchronizeEQ, which relies on the helper objects created here.
        /// </summary>
        public void Initialize(IGroupingToolboxViewModel groupingToolboxVM, IPMVenueViewModel pmVenueVM)
        {
            _groupingToolboxVM = groupingToolboxVM;
            _bandpassMap = new BandpassMap(pmVenueVM);
            _groupEQ = new GroupEQ();
            _deviceEQ = new DeviceEQ();
        }

        /// <summary>
        /// With showConfirmationMessage false, synchronization runs without asking, and any failure
        /// is reported. With it true, the user is asked only when leftover filters exist, and a
        /// failure during the gathering steps is swallowed silently.
        /// </summary>
        public void SynchronizeEQ(bool showConfirmationMessage)
        {
            try
            {
                // Clears any leftover state so each run starts from empty collections.
                Initialize();
                // Group filters must be filled before device filters, because FillDeviceEQs uses
                // _groupEQ to exclude the filters that groups already apply.
                FillGroupEQs();
                FillDeviceEQs();

                // Creating groups is the only step with its own catch, so a failure here shows a
                // message even when the confirmation was shown.
                if (ConfirmSynchronize(showConfirmationMessage))
                {
                    try
                    {
                        CreateUserGroups();
                        ShowMessage("Device EQ's. Synchronized.", WPFMessageBoxImage.Information);
                    }
                    catch
                    {
                        ShowMessage("Device EQ's Synchronization failed.", WPFMessageBoxImage.Warning);
                    }
                }
            }
            catch
            {
                // Only the unattended path reports failures of the gathering steps.
                if (!showConfirmationMessage)
                {
                    ShowMessage("Device EQ's Synchronization failed.", WPFMessageBoxImage.Warning);
                }
            }
            finally
            {
                // Runs on every path, including failures, so no filter or bandpass state stays
                // alive between calls.
                UnInitialize();
            }
        }
        
        /// <summary>
        /// Returns true without asking when no confirmation is wanted, even if nothing was found.
        /// When a confirmation is wanted but no user group would be created, it returns false and
        /// the user is never asked.
        /// </summary>
        private bool ConfirmSynchronize(bool showConfirmationMessage)
        {
            if (!showConfirmationMessage)
            {
                return true;
            }

            return _deviceEQ.HasUserGroup && ShowMessage(string.Format("The application has detected phantom filters.{0} Do you want to synchronize the device EQ's??", Environment.NewLine), WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Question) == WPFMessageBoxResult.Yes;
        }
        
        /// <summary>
        /// Walks every group mapping whose id belongs to a known template or user group, and hands
        /// each usable filter parameter set to _groupEQ.
        /// </summary>
        private void FillGroupEQs()
        {
            // Ids from both templates and user groups go into one set. Mappings for any other id
            // are ignored.
            HashSet<Guid> ids = new HashSet<Guid>();

            // This fills the set of template ids
            foreach (IGroupingItemModel model in GroupingToolboxViewModel.AllTemplates.Cast<IGroupingItemModel>())
            {
                ids.Add(model.GuidId);
            }

            // This fills the set of user group ids
            foreach (IGroupingItemModel model in GroupingToolboxViewModel.UserGroups.Cast<IGroupingItemModel>())
            {
                ids.Add(model.GuidId);
            }

            foreach (Guid key in EQTuningPanelViewModel.GroupEQMapping.Keys)
            {
                if (ids.Contains(key))
                {
                    var map = EQTuningPanelViewModel.GroupEQMapping[key];

                    // Each index holds the parameter arrays for one filter across all members of
                    // the group. The primary filter key is reset per index, so identity is
                    // compared only within that array.
                    foreach (int indx in map.Keys)
                    {
                        PEQ_Params[] peq_params_array = map[indx];
                        string filter = string.Empty;  // Since this is group, there should be identical filters.

                        foreach (var peq_param in peq_params_array)
                        {
                            // A parameter set without a gain item is skipped, because the gain
                            // item supplies the node, object and state variable used to find the
                            // channel.
                            if (peq_param._GainSVI != null)
                            {
                                ushort nodeId = peq_param._GainSVI.NodeAddr;
                                Node deviceNode = NodeCollectionManager.Instance.GetNodeByAddress(nodeId);

                                if (deviceNode != null)
                                {
                                    uint objectId = peq_param._GainSVI.ObjAddr;
                                    // The object is always looked up on the first virtual device
                                    // of the node.
                                    Object deviceObject = deviceNode.VirtualDevices[0].Objects[objectId];

                                    if (deviceObject != null)
                                    {
                                        ushort svId = peq_param._GainSVI.svID;
                                        // A state variable already attached to the item is used
                                        // first; otherwise it is fetched from the object by its
                                        // id.
                                        StateVariable sv = peq_param._GainSVI.SV ?? deviceObject.StateVariables[svId];

                                        // Only state variables implementing ICrownBaseSV carry a
                                        // channel number, so other types are skipped.
                                        if (sv != null && sv is ICrownBaseSV crownBaseSV)
                                        {
                                            byte channel = crownBaseSV.Channel;
                                            _groupEQ.Add(nodeId, channel, peq_param, deviceObject, ref filter);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads the current filters of every known node, sorted by address, and merges them into
        /// _deviceEQ, leaving out what the bandpass map and group filters exclude.
        /// </summary>
        private void FillDeviceEQs()
        {
            List<ushort> nodeAddressList = NodeCollectionManager.Instance.AddressList.OrderBy(aa => aa).ToList();
            // Both paths return the same shape, address to channel to filters. For example, 4
            // nodes are read one by one, while 12 nodes are read in parallel.
            IDictionary<ushort, Dictionary<int, List<EQFilter>>> deviceEQ = nodeAddressList.Count < 10 ? FillDeviceEQsSync(nodeAddressList) : FillDeviceEQsParallel(nodeAddressList);

            _deviceEQ.Add(deviceEQ, _bandpassMap, _groupEQ);
        }
        
        /// <summary>
        /// Later entries for the same address overwrite earlier ones.
        /// </summary>
        private IDictionary<ushort, Dictionary<int, List<EQFilter>>> FillDeviceEQsSync(List<ushort> nodeAddressList)
        {
            Dictionary<ushort, Dictionary<int, List<EQFilter>>> deviceEQ = new Dictionary<ushort, Dictionary<int, List<EQFilter>>>(nodeAddressList.Count);

            foreach (ushort nodeId in nodeAddressList)
            {
                var (address, channelFilters) = ProcessNode(nodeId);
                deviceEQ[address] = channelFilters;
            }

            return deviceEQ;
        }
        
        /// <summary>
        /// A ConcurrentDictionary is needed because the parallel loop bodies write results at the
        /// same time.
        /// </summary>
        private IDictionary<ushort, Dictionary<int, List<EQFilter>>> FillDeviceEQsParallel(List<ushort> nodeAddressList)
        {
            ConcurrentDictionary<ushort, Dictionary<int, List<EQFilter>>> concurrentDeviceEQ = new ConcurrentDictionary<ushort, Dictionary<int, List<EQFilter>>>();

            Parallel.ForEach(nodeAddressList, nodeId =>
            {
                var (address, channelFilters) = ProcessNode(nodeId);
                concurrentDeviceEQ[address] = channelFilters;
            });
            return concurrentDeviceEQ;
        }
        
        /// <summary>
        /// The returned address is the node's own Address, which becomes the outer dictionary key.
        /// </summary>
        private (ushort address, Dictionary<int, List<EQFilter>> channelFilters) ProcessNode(ushort nodeId)
        {
            Node node = NodeCollectionManager.Instance.GetNodeByAddress(nodeId);
            ushort address = node.Address;
            var channelFilters = GetChannelFilters(node);
            return (address, channelFilters);
        }
        
        /// <summary>
        /// Builds channel to non-default filters for one node, using channel numbers that start at
        /// 1.
        /// </summary>
        private Dictionary<int, List<EQFilter>> GetChannelFilters(Node node)
        {
            var channelFilters = new Dictionary<int, List<EQFilter>>();
            // The channel count depends only on the node's class id.
            int channelCount = PMAmplifierSVTableBasic.LookupChanelCount(node.ClassID);

            for (int channel = 1; channel <= channelCount; channel++)
            {
                int filterCount = PMAmplifierSVTableBasic.GetFilterParamsCount(node, channel);

                if (filterCount == 0)
                {
                    continue;
                }

                var filters = new List<EQFilter>(filterCount);

                // For example, with a filterCount of 8, only filters 0, 1, 6 and 7 are read.
                for (int filter = 0; filter < filterCount; filter++)
                {
                    // Skip filters 2-5
                    if (filter >= 2 && filter <= 5)
                    {
                        continue;
                    }

                    var svParams = PMAmplifierSVTableBasic.GetFilterParams(node, channel, filter);
                    var eqFilter = new EQFilter(svParams.Enable, svParams.Type, svParams.Gain, svParams.Frequency, svParams.Q, svParams.Slope);
                    
                    // Filters whose gain reads exactly "0dB" are treated as default and dropped.
                    if (!eqFilter.IsDefault)
                    {
                        filters.Add(eqFilter);
                    }
                }

                // Channels left with no filters get no entry at all, so later steps never see
                // empty lists.
                if (filters.Count > 0)
                {
                    channelFilters[channel] = filters;
                }
            }
            return channelFilters;
        }
        
        /// <summary>
        /// Creates one user group per distinct leftover filter key and registers its filter
        /// parameters so later runs count them as group filters.
        /// </summary>
        private void CreateUserGroups()
        {
            if (_groupingToolboxVM != null)
            {
                foreach (UserGroupEQ userGroup in _deviceEQ.GetUserGroups())
                {
                    Guid id = _groupingToolboxVM.CreateNewUserGroup(userGroup.Name, userGroup.Bandpasses);
                    // The new id goes into the same GroupEQMapping that FillGroupEQs reads. A
                    // second synchronization therefore treats these filters as already grouped.
                    EQTuningPanelViewModel.GroupEQMapping.Add(id, userGroup.Filters);
                }
            }
        }
        
        /// <summary>
        /// Shows an OK-only box, ignoring the result.
        /// </summary>
        private void ShowMessage(string message, WPFMessageBoxImage image)
        {
            ShowMessage(message, WPFMessageBoxButtons.OK, image);
        }

        /// <summary>
        /// Uses the application name as the caption of every message.
        /// </summary>
        private WPFMessageBoxResult ShowMessage(string message, WPFMessageBoxButtons button, WPFMessageBoxImage image)
        {
            return WPFMessageBox.Show(TeltaNexApplication.AppName, message, button, image);
        }
        
        /// <summary>
        /// Clears all three helpers; BandpassMap also reloads its bandpasses here.
        /// </summary>
        private void Initialize()
        {
            _bandpassMap.Initialize();
            _groupEQ.Initialize();
            _deviceEQ.Initialize();
        }
        
        /// <summary>
        /// Empties all three helpers after each run.
        /// </summary>
        private void UnInitialize()
        {
            _bandpassMap.UnInitialize();
            _groupEQ.UnInitialize();
            _deviceEQ.UnInitialize();
        }

        #endregion Methods 

        #region Classes (7) 

        /// <summary>
        /// Supplies the shared "address#channel" key format, so keys built by BandpassMap and
        /// GroupEQ match.
        /// </summary>
        private abstract class AbstractKey : Initialization
        {
            #region Fields (1) 

            private const string _delimiter = "#";
            #endregion Fields 

            #region Methods (3) 

            public abstract void Initialize();
            public abstract void UnInitialize();
            /// <summary>
            /// For example, address 12 and channel 3 give "12#3".
            /// </summary>
            protected string FormKey(ushort address, int channel)
            {
                return address + _delimiter + channel;
            }

            #endregion Methods 
        }

        /// <summary>
        /// Resolves an amplifier address and channel to the speaker bandpass driven by it.
        /// </summary>
        private class BandpassMap : AbstractKey
        {
            #region Fields (2) 

            /// <summary>
            /// Keyed by "address#channel"; the first bandpass found for a key wins.
            /// </summary>
            private Dictionary<string, IBandpass> _map = new Dictionary<string, IBandpass>();
            private IHaveAllBandpasses _haveAllBandpasses;
            #endregion Fields 

            #region Constructors (1) 

            /// <summary>
            /// When the venue view model does not implement IHaveAllBandpasses, the map stays empty
            /// and no device filter can be assigned to a bandpass.
            /// </summary>
            public BandpassMap(IPMVenueViewModel pmVenueViewModel)
            {
                if (pmVenueViewModel != null)
                {
                    _haveAllBandpasses = pmVenueViewModel as IHaveAllBandpasses;
                }
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// DeviceEQ calls this before GetBandpass so the exception path is not hit.
            /// </summary>
            public bool Contains(ushort address, int channel)
            {
                string key = FormKey(address, channel);
                return _map.ContainsKey(key);
            }
            
            /// <summary>
            /// Throws KeyNotFoundException for an unmapped address and channel instead of returning
            /// null.
            /// </summary>
            public IBandpass GetBandpass(ushort address, int channel)
            {
                string key = FormKey(address, channel);

                if (_map.TryGetValue(key, out IBandpass bandpass))
                {
                    return bandpass;
                }

                throw new KeyNotFoundException("Bandpass not found for key: " + key);
            }
            
            /// <summary>
            /// Rebuilds the map from every bandpass associated with the venue.
            /// </summary>
            public override void Initialize()
            {
                _map.Clear();

                if (_haveAllBandpasses != null)
                {
                    foreach (IBandpass bandpass in _haveAllBandpasses.GetAllAssociatedBandpasses())
                    {
                        // Only speaker bandpasses are stored; the rack bandpass linked to each one
                        // supplies the channel number and device.
                        if (bandpass is SpeakerBandpass speakerBandpass)
                        {
                            RackBandpass rackBandpass = speakerBandpass.AssociatedBandpass as RackBandpass;
                            int channel = rackBandpass.ChannelNumber;
                            // The device key is turned into the node's numeric address so the key
                            // matches the addresses used for device filters.
                            ushort address = ((IAddressableDevice)NodeCollectionManager.Instance.GetNodeByKey(rackBandpass.DeviceKey)).Address;
                            string key = FormKey(address, channel);

                            // Duplicate keys are skipped, keeping the first bandpass.
                            if (!_map.ContainsKey(key))
                            {
                                _map.Add(key, speakerBandpass);
                            }
                        }
                    }
                }
            }
            
            public override void UnInitialize()
            {
                _map.Clear();
            }
            #endregion Methods 
        }
        
        /// <summary>
        /// Describes one filter as its six state variables, plus a text key built from their
        /// formatted values that is used to compare filters.
        /// </summary>
        private class EQFilter
        {
            #region Fields (3) 

            private const string _defaultGain = "0dB";
            private const string _delimiter = "#";
            private static readonly string[] _delimiterArray = new string[] { _delimiter };

            #endregion Fields 

            #region Methods (1) 

            /// <summary>
            /// The key holds the values in the order enable, type, gain, frequency, Q, slope, so
            /// element 3 is the frequency text.
            /// </summary>
            public static string GetFrequency(string value)
            {
                string frequency = value.Split(_delimiterArray, StringSplitOptions.None)[3];
                return frequency;
            }

            #endregion Methods 

            #region Constructors (1) 

            public EQFilter(StateVariable enable, StateVariable type, StateVariable gain, StateVariable frequency, StateVariable q, StateVariable slope)
            {
                Enable = enable;
                Type = type;
                Gain = gain;
                Frequency = frequency;
                Q = q;
                Slope = slope;

                // A null state variable adds an empty segment, which keeps every key at six parts
                // and the positions fixed.
                Key = FormKey(Enable, Type, Gain, Frequency, Q, Slope);
                // A null gain formats as an empty string, so such a filter is never default.
                IsDefault = GetValue(gain) == _defaultGain;
            }

            #endregion Constructors 

            #region Properties (8) 

            public StateVariable Enable { get; private set; }
            public StateVariable Frequency { get; private set; }
            public StateVariable Gain { get; private set; }
            public string Key { get; private set; }
            public bool IsDefault { get; private set; }
            public StateVariable Q { get; private set; }
            public StateVariable Slope { get; private set; }
            public StateVariable Type { get; private set; }

            #endregion Properties 

            #region Methods (3) 

            /// <summary>
            /// Formats each state variable with its unit string and joins the results with "#".
            /// </summary>
            private string FormKey(params StateVariable[] svs)
            {
                return FormKey(svs.Select(GetValue));
            }
            
            private static string FormKey(IEnumerable<string> values)
            {
                return string.Join(_delimiter, values);
            }

            /// <summary>
            /// Returns an empty string for a null state variable.
            /// </summary>
            private string GetValue(StateVariable sv)
            {
                string value = string.Empty;

                if (sv != null)
                {
                    value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
                }
                return value;
            }

            #endregion Methods 
        }
        
        /// <summary>
        /// Holds filter keys taken from group mappings, so device filters already applied by a
        /// group can be excluded.
        /// </summary>
        private class GroupEQ : AbstractKey
        {
            #region Fields (1) 

            private Dictionary<string, List<string>> _keys = new Dictionary<string, List<string>>();
            #endregion Fields 

            #region Methods (5) 

            /// <summary>
            /// primaryFilter is shared by the caller across one mapping index and is set by the
            /// first filter seen. A later filter is recorded only when its key equals that first
            /// key. For example, keys A, A and B record the two A entries and drop B.
            /// </summary>
            public void Add(ushort address, int channel, PEQ_Params peq_params, Object obj, ref string primaryFilter)
            {
                EQFilter filter = new EQFilter(
                                               GetSV(peq_params._ActiveSVI, obj),
                                               GetSV(peq_params._FilterTypeSVI, obj),
                                               GetSV(peq_params._GainSVI, obj),
                                               GetSV(peq_params._FrequencySVI, obj),
                                               GetSV(peq_params._QSVI, obj),
                                               GetSV(peq_params._SlopeSVI, obj));

                string key = filter.Key;
                bool allFiltersAreIdentical = true;

                // Empty or whitespace means this is the first filter of the index.
                if (string.IsNullOrWhiteSpace(primaryFilter))
                {
                    primaryFilter = key;
                }
                else if (primaryFilter != key)
                {
                    allFiltersAreIdentical = false;
                }

                // Add the key to the existing group.
                if (allFiltersAreIdentical)
                {
                    // Matching filters are stored under their channel's "address#channel" key, and
                    // one channel can collect several keys.
                    string speakerKey = FormKey(address, channel);

                    if (!_keys.TryGetValue(speakerKey, out List<string> filters))
                    {
                        filters = new List<string>();
                        _keys.Add(speakerKey, filters);
                    }

                    filters.Add(key);
                }
            }
            
            /// <summary>
            /// True only when that exact filter key was recorded for that address and channel.
            /// </summary>
            public bool Contains(ushort address, int channel, string filter)
            {
                string key = FormKey(address, channel);

                return _keys.ContainsKey(key) && _keys[key].Contains(filter);
            }
            
            public override void Initialize()
            {
                _keys.Clear();
            }
            
            public override void UnInitialize()
            {
                _keys.Clear();
            }
            
            /// <summary>
            /// Returns null when there is no item, or when the found variable is not a
            /// StateVariable.
            /// </summary>
            private StateVariable GetSV(IStateVariableItem svi, Object obj)
            {
                IDeviceStateVariable device = null;

                if (svi != null)
                {
                    ushort svId = svi.svID;
                    device = svi.SV ?? obj.StateVariables[svId];
                }
                return device as StateVariable;
            }

            #endregion Methods 
        }
        
        /// <summary>
        /// Turns all channels sharing one filter key into a user group definition: a name, the
        /// bandpasses and one parameter array.
        /// </summary>
        private class UserGroupEQ
        {
            #region Constructors (1) 

            /// <summary>
            /// The name is the frequency text, with the member count appended when there is more
            /// than one member. For example, three channels sharing a filter give
            /// "&lt;frequency&gt;_3".
            /// </summary>
            public UserGroupEQ(string name, List<KeyValuePair<EQFilter, IBandpass>> data)
            {
                Name = name;

                int count = data.Count;

                if (count > 1)
                {
                    Name += string.Format("_{0}", count);
                }

                Bandpasses = new List<IBandpass>(count);
                // All parameters go under index 0, in the same order as Bandpasses.
                Filters = new Dictionary<int, PEQ_Params[]> { { 0, new PEQ_Params[count] } };

                for (int i = 0; i < count; i++)
                {
                    Filters[0][i] = GetParam(data[i].Key);
                    Bandpasses.Add(data[i].Value);
                }
            }

            #endregion Constructors 

            #region Properties (3) 

            public List<IBandpass> Bandpasses { get; private set; }

            public Dictionary<int, PEQ_Params[]> Filters { get; private set; }

            public string Name { get; private set; }

            #endregion Properties 

            #region Methods (1) 

            /// <summary>
            /// Wraps each non-null state variable in a new item with a fixed NubID per parameter.
            /// Missing variables leave their item unset.
            /// </summary>
            private PEQ_Params GetParam(EQFilter filter)
            {
                PEQ_Params param = new PEQ_Params();

                if (filter.Enable != null)
                {
                    param._ActiveSVI = new StateVariableItem(filter.Enable) { NubID = 1 };
                }

                if (filter.Frequency != null)
                {
                    param._FrequencySVI = new StateVariableItem(filter.Frequency) { NubID = 2 };
                }

                if (filter.Q != null)
                {
                    param._QSVI = new StateVariableItem(filter.Q) { NubID = 4 };
                }

                if (filter.Slope != null)
                {
                    param._SlopeSVI = new StateVariableItem(filter.Slope) { NubID = 5 };
                }

                if (filter.Gain != null)
                {
                    param._GainSVI = new StateVariableItem(filter.Gain) { NubID = 3 };
                }

                if (filter.Type != null)
                {
                    param._FilterTypeSVI = new StateVariableItem(filter.Type) { NubID = 6 };
                }

                return param;
            }

            #endregion Methods 
        }
        
        /// <summary>
        /// Collects the device filters that remain after the bandpass and group checks, grouped by
        /// filter key.
        /// </summary>
        private class DeviceEQ : Initialization
        {
            #region Fields (1) 

            /// <summary>
            /// Filter key to every filter and bandpass pair that shares it.
            /// </summary>
            private Dictionary<string, List<KeyValuePair<EQFilter, IBandpass>>> _mapping = new Dictionary<string, List<KeyValuePair<EQFilter, IBandpass>>>();

            #endregion Fields 

            #region Constructors (1) 

            public DeviceEQ()
            {
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// A filter is kept only when its channel maps to a speaker bandpass and the group
            /// filters do not already contain its key for that address and channel.
            /// </summary>
            public void Add(IDictionary<ushort, Dictionary<int, List<EQFilter>>> deviceEQ, BandpassMap bandpassMap, GroupEQ groupEQ)
            {
                foreach (KeyValuePair<ushort, Dictionary<int, List<EQFilter>>> eq in deviceEQ)
                {
                    ushort address = eq.Key;

                    foreach (KeyValuePair<int, List<EQFilter>> channelEQ in eq.Value)
                    {
                        int channel = channelEQ.Key;

                        if (bandpassMap.Contains(address, channel))
                        {
                            IBandpass bandpass = bandpassMap.GetBandpass(address, channel);

                            foreach (EQFilter eqFilter in channelEQ.Value)
                            {
                                if (!groupEQ.Contains(address, channel, eqFilter.Key))
                                {
                                    // The first filter with a new key creates its list, and each
                                    // later match joins that list.
                                    if (!_mapping.TryGetValue(eqFilter.Key, out var value))
                                    {
                                        value = new List<KeyValuePair<EQFilter, IBandpass>>();
                                        _mapping.Add(eqFilter.Key, value);
                                    }
                                    value.Add(new KeyValuePair<EQFilter, IBandpass>(eqFilter, bandpass));
                                }
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// One user group is made per distinct filter key, named from the key's frequency part.
            /// </summary>
            public List<UserGroupEQ> GetUserGroups()
            {
                return _mapping.Select(i => new UserGroupEQ(EQFilter.GetFrequency(i.Key), i.Value)).ToList();
            }
            
            public void Initialize()
            {
                _mapping.Clear();
            }
            
            public void UnInitialize()
            {
                _mapping.Clear();
            }

            #endregion Methods 

            #region Properties (1) 

            /// <summary>
            /// Drives the confirmation prompt: true when at least one user group would be created.
            /// </summary>
            public bool HasUserGroup
            {
                get { return _mapping.Count > 0; }
            }

            #endregion Properties 
        }

        /// <summary>
        /// Shared lifecycle for the helpers: fill or clear before a run, and clear afterwards.
        /// </summary>
        private interface Initialization
        {
            #region Methods (2) 

            void Initialize();
            void UnInitialize();

            #endregion Methods 
        }

        #endregion Classes 
    }
}
