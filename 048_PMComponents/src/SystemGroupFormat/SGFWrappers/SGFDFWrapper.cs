/*
 * Builds and updates speaker arrays on a venue surface from an SGF group model, using the steps
 * inherited from SGFWrapper. ValidateUpdateFlow checks that the group's template has exactly one
 * array child, then adds the matching update item and an error message to an update collection;
 * UpdateArrays later works through that collection. BuildArrays and UpdateArrays first store the
 * group model in Model. Then, for each array, they set the inherited Config and Array before
 * running a fixed sequence of steps. The overrides here supply the circuit mode, circuit grouping,
 * speaker combination and filter, delay and gain settings for this group type, and read Model,
 * Config and Speaker from that state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ControlPanels;
using Foundation;
using Foundation.Interfaces;
using PMComponents.SystemGroupFormat.SGFPMModels;
using PMComponents.SystemGroupFormat.SGFUpdate;
using PMComponents.ViewModels;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.Interfaces;
using Storage.Interfaces;
using EventLog;

namespace PMComponents.SystemGroupFormat.SGFWrappers
{
    internal class SGFDFWrapper : SGFWrapper, ISGFWrapper
    {
        #region Properties

        /// <summary>
        /// Set at the start of BuildArrays and UpdateArrays; the overrides below read ArrayCount,
        /// Symmetry and Arrays from it.
        /// </summary>
        private SGFPMGroupModel Model { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Collects the ArrayChildrenKeys of every template whose ParentGuid is the collection
        /// template's GuidId. Exactly one key is required. The finally block always adds an error
        /// message, which is ErrorMessage.None when nothing failed, and any exception turns the
        /// message into Data.
        /// </summary>
        public void ValidateUpdateFlow(SGFUpdateCollection collection, IPMVenueViewModel venueViewModel)
        {
            var errorMessage = ErrorMessage.None;
            try
            {
                var arrays = GroupingToolboxViewModel.AllTemplates.Where(t => t.ParentGuid == collection.Template.GuidId).SelectMany(t => t.ArrayChildrenKeys);
                if (arrays == null || arrays.Count() != 1)
                {
                    errorMessage = ErrorMessage.QuantiyOfArray;
                }
                else
                {
                    // A lookup result that is not a ContainerPanelViewModel gives the Array error.
                    // One that is found but fails the checks below adds no update item and keeps
                    // the None message.
                    var containerPanelVM = venueViewModel.Find(arrays.First()) as ContainerPanelViewModel;
                    if (containerPanelVM != null)
                    {
                        var viewModel = containerPanelVM as SpeakerCollectionBaseViewModel;
                        var model = containerPanelVM as IHaveSGFIdentity;
                        // The panel's SGF identity must match one of the model's array Ids, so
                        // only a panel that was built from this group is updated.
                        if (viewModel != null && viewModel.CircuitGridModel != null && viewModel.CircuitGridModel.AllVenueDevices != null && model != null && model.SGFIdentifier != null &&
                            collection.Model.Arrays.Any(a => a.Id == model.SGFIdentifier.SGFIdentity))
                        {
                            var deviceCount = viewModel.CircuitGridModel.AllVenueDevices.Count();
                            var arrayCount = collection.Model.Arrays.Count();
                            // Devices have been added or removed when the grid's device count
                            // differs from the number of arrays in the model; for example, 4
                            // devices against 3 arrays gives true.
                            bool added = deviceCount != arrayCount;
                            bool mapped = IsMapped(viewModel.CircuitGridModel, collection.Model.Arrays[0].Speakers[0]);
                            collection.Add(collection.Model.Arrays[0], viewModel, added, mapped);
                        }
                    }
                    else
                    {
                        errorMessage = ErrorMessage.Array;
                    }
                }
            }
            catch
            {
                errorMessage = ErrorMessage.Data;
            }
            finally
            {
                collection.Add(_errorMessages[errorMessage]);
            }
        }

        /// <summary>
        /// Compares the model of the new speaker type with the model of the first speaker already
        /// in the grid. The result is true only for a switch between MSHEX and L3Heatsink, in
        /// either direction. The same model, any other pair, an empty grid or an exception all give
        /// false.
        /// </summary>
        private bool IsMapped(GriddedNodeCollection gnc, SGFPMSpeakerModel newSpeaker)
        {
            bool result = false;
            try
            {
                var speakers = SpeakerArrayHelpers.GetAllModels(gnc);
                if (speakers.Count > 0)
                {
                    var currentModel = newSpeaker.Type.Model;
                    var lastModel = speakers[0].Model;
                    if (currentModel == TELTANEX.VALRIBEX.Storage.Model.MSHEX && lastModel == TELTANEX.VALRIBEX.Storage.Model.L3Heatsink)
                    {
                        result = true;
                    }
                    else if (currentModel == TELTANEX.VALRIBEX.Storage.Model.L3Heatsink && lastModel == TELTANEX.VALRIBEX.Storage.Model.MSHEX)
                    {
                        result = true;
                    }
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Returns true exactly when one view model is given. That panel's model is stamped with
        /// the first array's Id only if it supports SGF, but the result is true either way.
        /// </summary>
        public bool AttachSGFIdentity(List<ContainerPanelViewModel> viewModels, SGFPMGroupModel sgfModel)
        {
            var result = viewModels.Count == 1;
            if (result)
            {
                var arrayModel = viewModels.First().Model as ISupportSGF;
                if (arrayModel == null)
                {
                    return result;
                }
                arrayModel.SetSGFIdentity(sgfModel.Arrays[0].Id);
            }
            return result;
        }

        /// <summary>
        /// Only view models that carry an SGF identifier are built. Each uses column helper 0 as
        /// Config and the model array whose Id equals that identity as Array, and is skipped when
        /// either is missing. Devices are added first, and the settings are then pushed, stored as
        /// original data and marked on store, in that order.
        /// </summary>
        public void BuildArrays(IPMVenueViewModel surface, IEnumerable<ISpeakerCollectionBaseViewModel> viewModels, SGFPMGroupModel sgfModel)
        {
            try
            {
                Model = sgfModel;
                foreach (var viewModel in viewModels)
                {
                    IHaveSGFIdentity sgfIdentifierModel = viewModel as IHaveSGFIdentity;
                    if (sgfIdentifierModel != null && sgfIdentifierModel.SGFIdentifier != null)
                    {
                        Config = viewModel.GetLacColumnHelper(0);
                        Array = sgfModel.Arrays.FirstOrDefault(a => a.Id == sgfIdentifierModel.SGFIdentifier.SGFIdentity);
                        if (Config != null && Array != null)
                        {
                            AddDevicesToArray(surface, viewModel.Location, isCreate: true);
                            SetV20Mode();
                            SetCircuitMode();
                            SetCrossoversAndThrow();
                            SetCircuitInfo();
                            SetFilterDelayAndGain(null);
                            PushSettingsToArray();
                            StoreOriginalDataInArray();
                            UpdateDirtyOnStore();
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                TelnetLog.Assert(false, e.ToString());
                TeltaNexLog.Log(0, logType.EDWARD, logCategory.BUILD_ARRAY, logPriority.HIGH, System.DateTime.Now, "BuildArrays", e.ToString());
            }
            
        }

        /// <summary>
        /// Renames, stores data and reconfigures the arrays once. Each item then runs the same
        /// steps as BuildArrays, except that UpdateCircuitInfo and RestoreCircuitAssociations
        /// replace SetCircuitInfo and the options are passed through. All circuits are refreshed
        /// once the loop ends.
        /// </summary>
        public void UpdateArrays(IPMVenueViewModel surface, IDeleteContainer deleteContainer, SGFUpdateCollection collection, ISGFUpdateOptions options)
        {
            try
            {
                Model = collection.Model;
                UpdateGroupName(collection);
                StoreData(collection);
                ReconfigureArray(surface, collection, deleteContainer);
                foreach (var item in collection)
                {
                    Config = item.Config;
                    Array = item.Model;
                    SetV20Mode();
                    SetCircuitMode();
                    SetCrossoversAndThrow(options);
                    UpdateCircuitInfo();
                    RestoreCircuitAssociations(item);
                    SetFilterDelayAndGain(options);
                    PushSettingsToArray();
                    StoreOriginalDataInArray();
                    UpdateDirtyOnStore();
                }
                RefreshCircuits(collection);
            }
            catch (System.Exception e)
            {
                TelnetLog.Assert(false, e.ToString());
                TeltaNexLog.Log(0, logType.EDWARD, logCategory.BUILD_ARRAY, logPriority.HIGH, System.DateTime.Now, "UpdateArrays", e.ToString());
            }
            
        }

        /// <summary>
        /// Only runs when the model name differs from the template name. It then renames the
        /// collection template, the child template whose ParentGuid is that template's GuidId, and,
        /// if that child exists, the array name in the first item's grid.
        /// </summary>
        private void UpdateGroupName(SGFUpdateCollection collection)
        {
            var modelName = collection.Model.Name;
            if (collection.Template.Name != modelName)
            {
                collection.Template.Name = modelName;
                var template = GroupingToolboxViewModel.AllTemplates.FirstOrDefault(t => t.ParentGuid == collection.Template.GuidId);
                if (template != null)
                {
                    template.Name = modelName;
                    collection.First().ViewModel.CircuitGridModel.UpdateArrayName(modelName);
                }
            }
        }

        /// <summary>
        /// Yields one entry: the speaker type name with Model.ArrayCount, so an ArrayCount of 4
        /// requests 4 boxes of that type.
        /// </summary>
        protected override IEnumerable<KeyValuePair<string, int>> GetSpeakerCombinationToAdd(IRepeatingArrayOptions repeatingArrayOptions = null)
        {
            //Assumption there is always only 1 speaker in the combination
            return new List<KeyValuePair<string, int>>() { new KeyValuePair<string, int>(Speaker.Type.ToString(), Model.ArrayCount) };
        }

        /// <summary>
        /// Mirroring is always left and right. A Symmetry of Sym chooses symmetrical speakers, and
        /// every other value chooses asymmetrical.
        /// </summary>
        protected override void SetCircuitMode()
        {
            Config.Model.MirroringSelected = Mirroring.L_AND_R;
            Config.TopBoxCircuitMode = Model.Symmetry == RATSymmetry.Sym ? BasicCircuitModes.LeftAndRightSymmetricalSpeakers : BasicCircuitModes.LeftAndRightAsymmetricalSpeakers;
        }

        /// <summary>
        /// Asym gives every array its own circuit, numbered from 1 to ArrayCount. Any other
        /// Symmetry value pairs mirrored positions, from the middle outward, into a shared circuit.
        /// </summary>
        protected override CircuitInfoCollection GetCircuitInfo()
        {
            var circuitInfo = new List<Tuple<SpeakerModel, List<int>>>();
            var type = Speaker.Type;
            if (Model.Symmetry == RATSymmetry.Asym)
            {
                for (int i = 1; i <= Model.ArrayCount; i++)
                {
                    circuitInfo.Add(new Tuple<SpeakerModel, List<int>>(type, new List<int>() { i }));
                }
            }
            else
            {
                var count = Model.ArrayCount;
                // Integer division starts at the middle position, rounded up. A count of 5 gives
                // {3}, {2,5-2+1=4} and {1,5}; a count of 4 gives {2,3} and {1,4}.
                for (int i = (count + 1) / 2; i > 0; i--)
                {
                    var other = count - i + 1;
                    // Only an odd count reaches i == other, and that middle array gets a circuit
                    // of its own.
                    var arrays = i == other ? new List<int>() { i } : new List<int>() { i, other };
                    circuitInfo.Add(new Tuple<SpeakerModel, List<int>>(type, arrays));
                }
            }
            return new CircuitInfoCollection(circuitInfo, false);
        }

        /// <summary>
        /// Circuit i takes its values from Model.Arrays[i], and the loop stops at the first null
        /// circuit. Values that their flag leaves unset are passed as null. The delay goes through
        /// ConvertDelay, and the enabled value passed is always false. The master delay and gain
        /// are reset to 0 only when asked.
        /// </summary>
        protected override void SetFilterDelayAndGain(bool setFilters, bool setGain, bool setDelay, bool setMasterDelay, bool setMasterGain)
        {
            var circuits = Config.GetCircuits();
            var arrayFilters = GetArrayFilters();
            for (int i = 0; i < circuits.Count; i++)
            {
                if (circuits[i] == null) break;

                var arrayModel = Model.Arrays[i];
                var element = circuits[i];
                var filters = setFilters ? GetFilters(arrayFilters, arrayModel.Filters) : null;
                var arrayModelType = arrayModel.Speakers.First().Type.Model;
                var gain = setGain ? (double?)arrayModel.Gain : null;
                var delay = setDelay ? (double?)ConvertDelay(arrayModel.Delay) : null;
                bool enabled = false;
                AddImportFilterData(element, filters, arrayModelType, gain, delay, enabled);
            }
            if (setMasterDelay)
            {
                Config.LACHelper.SetMasterDelay(0.0);
            }
            if (setMasterGain)
            {
                Config.LACHelper.SetMasterGain(0.0);
            }
        }

        /// <summary>
        /// The array-level sets (size compensation, then atmospheric absorption) come from the
        /// first array whose Filters is not null; the result is null when no array has filters.
        /// </summary>
        private List<FilterDataSet> GetArrayFilters()
        {
            List<FilterDataSet> result = null;
            foreach (var arrayModel in Model.Arrays)
            {
                if (arrayModel.Filters != null)
                {
                    result = new List<FilterDataSet>()
                    {
                        arrayModel.Filters.ArraySizeCompensation,
                        arrayModel.Filters.AtomosphericAbsorptionCompensation
                    };
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds five sets in a fixed order: array size compensation, user filters 0 and 1 of the
        /// first circuit filter entry, atmospheric absorption, and throw distance compensation.
        /// DefaultFilters is used when the array-level sets, the filters, or their circuit filters
        /// are missing or empty.
        /// </summary>
        private List<FilterDataSet> GetFilters(List<FilterDataSet> arrayFilters, SGFPMFilters filters)
        {
            List<FilterDataSet> result;
            if (arrayFilters != null && filters != null && filters.CircuitFilters != null && filters.CircuitFilters.Count > 0)
            {
                var circuitFilters = filters.CircuitFilters.First().Value;
                result = new List<FilterDataSet>()
                {
                    arrayFilters[0],
                    circuitFilters.UserFilters[0],
                    circuitFilters.UserFilters[1],
                    arrayFilters[1],
                    circuitFilters.ThrowDistanceCompensation
                };
            }
            else
            {
                result = DefaultFilters;
            }
            return result;
        }

        /// <summary>
        /// Items whose view model has no circuit grid are skipped by the null-conditional call.
        /// </summary>
        protected override void RefreshCircuits(SGFUpdateCollection collection)
        {
            foreach (var item in collection)
            {
                item.ViewModel.CircuitGridModel?.RefreshCircuit();
            }
        }

        #endregion Methods
    }
}
