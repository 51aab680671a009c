using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Interfaces;
using PMComponents.ViewModels;

namespace PMComponents.RepeatingArrayTemplateHelper
{
    /// <summary>
    /// Repeating array helper for distributed-subwoofer layouts: adds or removes arrays on count,
    /// hardware-link and symmetry changes while carrying circuit associations across the rebuild.
    /// </summary>
    internal class RATDSWHelper : RATBaseHelper
    {
        /// <summary>
        /// Mapping when array delete occures.
        /// We have srcsink key for arrays deleted, and we need to update a listener key.
        /// this mapping will be referenced all the arrays after delete, and update listener key
        /// if require.
        /// Key: Old srcsink key
        /// Value: contains updated listener key.
        /// </summary>
        private Dictionary<IVenueElementKey, IVenueElementKey> associationMapping = new Dictionary<IVenueElementKey, IVenueElementKey>();



        public RATDSWHelper(IPMVenueViewModel surface) : base(surface)
        {
            associationMapping.Clear();
        }

        /// <summary>
        /// Branches are checked in order and only the first match runs; the orientation update at
        /// the end applies after any of them.
        /// </summary>
        protected override List<ICircuitableContainerViewModel> EvaluateRepeatingoptions(RATSettingsComparer settingComparer, IRepeatingArrayOptions repeatingArrayOptions, IEnumerable<ICircuitableContainerViewModel> existingCollection, bool areArraysDifferent)
        {
            List<ICircuitableContainerViewModel> collection = null;
            // Linking hardware on differing arrays rebuilds the set: all but one array are
            // removed, then arrays are added back up to RepeatingArrayCount.
            if (settingComparer.HasLinkHardwareConfigurationChanged && repeatingArrayOptions.LinkHardwareConfiguration && areArraysDifferent)
            {
                // Associations must be cached before any array is removed, since removal drops the
                // keys they are stored under.
                StoreCircuitAssociation(existingCollection, repeatingArrayOptions);
                RemoveAssociation(settingComparer, existingCollection);

                int totalArrays = existingCollection.Count();

                // totalArrays - 1 keeps exactly one array as the template for the re-added copies.
                collection = RemoveRepeatingArrays(repeatingArrayOptions,
                                                    existingCollection, areArraysDifferent, totalArrays - 1, DSWCountChangedOption.IgnoreSymmetry);

                collection = AddRepeatingArrays(repeatingArrayOptions, collection, areArraysDifferent, repeatingArrayOptions.RepeatingArrayCount - 1);

                // Runs after the rebuild so the mapping to old keys exists before UpdateSettings
                // restores associations.
                EvaluateArraysForAssociation(existingCollection, collection);

                UpdateSettings(collection, repeatingArrayOptions);

                AdjustZoom();
            }
            else if (settingComparer.HasSymmetryChanged && repeatingArrayOptions.HasInsideOutSymmetry &&
                    areArraysDifferent && !CanApplySymmetry(settingComparer, existingCollection))
            {
                StoreCircuitAssociation(existingCollection, repeatingArrayOptions);

                RemoveAssociation(settingComparer, existingCollection);

                int totalArrays = existingCollection.Count();
                int arraysForSymmetry = repeatingArrayOptions.RepeatingArrayCount;
                // Rounds up: 5 arrays gives 3, 4 gives 2; the arrays beyond this half are removed
                // and re-created as mirrors.
                int halFOfArrays = arraysForSymmetry / 2 + arraysForSymmetry % 2;

                int decrementCount = totalArrays - halFOfArrays;

                // When there are already no more than half the arrays, nothing is removed and a
                // copy of the list is worked on.
                if (decrementCount > 0)
                {
                    collection = RemoveRepeatingArrays(repeatingArrayOptions
                                                      , existingCollection, areArraysDifferent, decrementCount, DSWCountChangedOption.ConfiguringSymmetry);
                    totalArrays = collection.Count;
                }
                else
                {
                    collection = new List<ICircuitableContainerViewModel>(existingCollection);
                }

                if (arraysForSymmetry > totalArrays)
                {
                    int currentTotal = totalArrays;
                    int toBeIncremented = 0;

                    // Adds one array per pass; the source index shrinks with each pass so mirrors
                    // are taken from the kept half in reverse order.
                    for (int i = currentTotal; i < arraysForSymmetry; i++)
                    {
                        // since we will be added an element above what we have, so that will be the decremented 
                        // value for further calculation
                        int arraysToBeIncremented = arraysForSymmetry - totalArrays - toBeIncremented - 1;

                        // Clamped to the last index of the kept arrays so the index never runs
                        // past the original half.
                        if (arraysToBeIncremented >= totalArrays)
                        {
                            // while adding multiple, the exisitng array will increase with incremented value
                            // if the incremented arrays are half of total array, we will come to a stage 
                            // where we need to add all repeating array from the list. 
                            arraysToBeIncremented = totalArrays - 1; // -1 since collection index will start from Zero
                        }

                        collection = AddRepeatingArrays(
                            new DSWIncrementArrayDetails(collection, arraysToBeIncremented, DSWCountChangedOption.ConfiguringSymmetry)
                            , repeatingArrayOptions, collection, 1);

                        toBeIncremented++;
                    }
                }

                EvaluateArraysForAssociation(existingCollection, collection);
                UpdateSettings(collection, repeatingArrayOptions);

                AdjustZoom();
            }
            else if (settingComparer.HasCountChanged)
            {
                // Cache first, since RemoveAssociation and the count change can both discard
                // circuit links.
                StoreCircuitAssociation(existingCollection, repeatingArrayOptions);

                RemoveAssociation(settingComparer, existingCollection);

                // Only one of IncrementCount and DecrementCount is expected to be positive; if
                // neither is, collection stays null.
                if (settingComparer.IncrementCount > 0)
                {
                    collection = AddRepeatingArrays(repeatingArrayOptions,
                                                    existingCollection, areArraysDifferent, settingComparer.IncrementCount);
                }
                else if (settingComparer.DecrementCount > 0)
                {
                    collection = RemoveRepeatingArrays(repeatingArrayOptions,
                                                        existingCollection, areArraysDifferent, settingComparer.DecrementCount);
                }

                UpdateSettings(collection, repeatingArrayOptions);

                AdjustZoom();
            }
            else if (settingComparer.HasLinkHardwareConfigurationChanged)
            {
                // A hardware-link change that needs no rebuild only drops and re-applies
                // associations on the unchanged arrays.
                RemoveAssociation(settingComparer, existingCollection);
                collection = existingCollection.ToList();
                UpdateAssociation(collection, settingComparer.NewRepeatingArrayOptions);
            }
            else
            {
                collection = existingCollection.ToList();
                UpdateAssociation(collection, settingComparer.NewRepeatingArrayOptions);
            }

            if (settingComparer.HasOrientationChanged)
            {
                UpdateOrientation(collection, repeatingArrayOptions.DistributedSubwooferOrientation);
            }
            return collection;
        }

        /// <summary>
        /// Pairs old and new arrays by position; only when the counts match is each replaced array
        /// mapped back to the key of the array it stands in for.
        /// </summary>
        private void EvaluateArraysForAssociation(IEnumerable<ICircuitableContainerViewModel> existingCollection,
            List<ICircuitableContainerViewModel> newCollection)
        {
            // if we didnt assign new array as destination, means array kept on getting deleted.. and associated delete 
            // does not considder the existing old referenece. 

            if (existingCollection.Count() == newCollection.Count())
            {
                for (int i = 0; i < newCollection.Count; i++)
                {
                    ICircuitableContainerViewModel newVM = newCollection[i];
                    ICircuitableContainerViewModel oldVm = existingCollection.ElementAt(i);

                    // A differing key means this slot now holds a new array, so it takes the old
                    // name and inherits the old circuits through the mapping.
                    if (newVM.CircuitGridModel.Key != oldVm.CircuitGridModel.Key)
                    {
                        if (newVM.Name != oldVm.Name)
                        {
                            if (newVM is IPMSpeakerRATArrayViewModel multiArrayModel)
                            {
                                multiArrayModel.UpdateArrayName(oldVm.Name, true);
                            }
                        }

                        // Add throws on a duplicate key; the mapping is only cleared in the
                        // constructor, so a repeated key across calls on one helper would fail
                        // here.
                        associationMapping.Add(newVM.CircuitGridModel.Key, oldVm.CircuitGridModel.Key);
                    }
                }
            }
        }

        /// <summary>
        /// True only when array i and array n-1-i hold the same device names and rear-firing flags
        /// in the same order, so mirrored layouts need no rebuild.
        /// </summary>
        private bool CanApplySymmetry(RATSettingsComparer settingComparer, IEnumerable<ICircuitableContainerViewModel> arrays)
        {
            bool canApply = false;

            // Throws if any array is not a SpeakerCollectionBaseViewModel.
            IEnumerable<SpeakerCollectionBaseViewModel> vms = arrays.Cast<SpeakerCollectionBaseViewModel>();

            List<List<IPMDeviceBaseViewModel>> deviceVms = vms.Select(a => a.ContainedDeviceVMs.Where(d => d != null).Cast<IPMDeviceBaseViewModel>().ToList())
                                                              .ToList();

            // we are intrested on the count changed on not on other settings hence 
            // this method will never get called for count changed

            if (!settingComparer.HasCountChanged)
            {
                // we only need to evaluate the other setting change for non count changed
                if (deviceVms.Count > 1)
                {
                    if (deviceVms.Any(d => d.Count != 0))
                    {
                        canApply = true;

                        int count = deviceVms.Count;

                        for (int i = 0, n = count; canApply && i < n; i++)
                        {
                            List<IPMDeviceBaseViewModel> fromFront = deviceVms[i];

                            List<IPMDeviceBaseViewModel> fromBack = deviceVms[count - i - 1];

                            canApply = fromFront.Count == fromBack.Count;

                            for (int m = 0; canApply && m < fromFront.Count; m++)
                            {
                                // need to match on count. size shapes, rear firing settings etc
                                canApply = fromFront[m].Name == fromBack[m].Name &&
                                            fromFront[m].IsRearFiring == fromBack[m].IsRearFiring;
                            }
                        }
                    }
                }
            }

            return canApply;
        }

        protected override bool DoCircuitRefresh(RATSettingsComparer settingComparer)
        {
            // Count changes refresh circuits only for row DSW with inside-out symmetry.
            return settingComparer.HasLinkHardwareConfigurationChanged ||
                    settingComparer.HasOrientationChanged ||
                    (settingComparer.HasCountChanged && RefreshCircuiting(settingComparer.NewRepeatingArrayOptions));
        }


        protected override void UpdateSettings(List<ICircuitableContainerViewModel> collection, IRepeatingArrayOptions repeatingArrayOptions)
        {
            base.UpdateSettings(collection, repeatingArrayOptions);
            // House orientation depends on the final position of each array, so it is set after
            // the base settings and before circuits are restored.
            UpdateHouseOrientation(collection, repeatingArrayOptions);
            // Restoring last lets cached associations land on the new keys via associationMapping.
            RestoreCircuitAssociation(collection, repeatingArrayOptions);
        }

        private void UpdateOrientation(List<ICircuitableContainerViewModel> collection, DistributedSubwooferOrientation orientation)
        {
            IEnumerable<IPMSpeakerRATArrayViewModel> targets = Cast(collection);

            foreach (IPMSpeakerRATArrayViewModel t in targets)
            {
                t.SetDistributedSubwooferOrientation(orientation);
            }

            AdjustZoom();
        }

        // set up the house orientation for the array. We have top, middle and bottom
        // based on the array we set up the house orientation 
        private void UpdateHouseOrientation(List<ICircuitableContainerViewModel> collection,
                                      IRepeatingArrayOptions repeatingArrayOptions)
        {
            List<IPMSpeakerRATArrayViewModel> targets = Cast(collection);

            int total = collection.Count;

            for (int idx = 0; idx < total; idx++)
            {
                HouseOrientation orientation = FindHouseOrientation(idx, total);
                targets[idx].SetUpdateHouseOrientation(orientation, RefreshCircuiting(repeatingArrayOptions));
            }
        }

        /// <summary>
        /// Odd counts get one Middle array; the first half is Bottom and the rest Top. With 5
        /// arrays: Bottom, Bottom, Middle, Top, Top; with 4: Bottom, Bottom, Top, Top.
        /// </summary>
        private HouseOrientation FindHouseOrientation(int idx, int total)
        {
            HouseOrientation orientation;

            if (IsCenter(idx, total))
            {
                orientation = HouseOrientation.Center;
            }
            else if (IsLeft(idx, total))
            {
                orientation = HouseOrientation.Bottom;
            }
            else
            {
                orientation = HouseOrientation.Top;
            }

            return orientation;
        }

        private static bool IsCenter(int idx, int total)
        {
            return total % 2 == 1 && idx == total / 2;
        }

        private static bool IsLeft(int idx, int total)
        {
            return idx < total / 2;
        }

        /// <summary>
        /// Throws if any element is not an IPMSpeakerRATArrayViewModel.
        /// </summary>
        private List<IPMSpeakerRATArrayViewModel> Cast(List<ICircuitableContainerViewModel> collection)
        {
            return collection.Cast<IPMSpeakerRATArrayViewModel>().ToList();
        }

        private List<ICircuitableContainerViewModel> AddRepeatingArrays(IRepeatingArrayOptions repeatingArrayOptions,
           IEnumerable<ICircuitableContainerViewModel> existingCollection, bool areArraysDifferent,
           int count, DSWCountChangedOption? option = null)
        {
            IIncrementArrayDetails data = new DSWIncrementArrayDetails(existingCollection, count,
                                                                        CountChangedOption(existingCollection, repeatingArrayOptions, areArraysDifferent, option));

            return AddRepeatingArrays(data, repeatingArrayOptions, existingCollection, count);
        }

        private List<ICircuitableContainerViewModel> RemoveRepeatingArrays(IRepeatingArrayOptions repeatingArrayOptions,
            IEnumerable<ICircuitableContainerViewModel> existingCollection, bool areArraysDifferent,
            int count, DSWCountChangedOption? option = null)
        {
            IDecrementArrayDetails data = new DSWDecrementArrayDetails(existingCollection, count,
                                                                        CountChangedOption(existingCollection, repeatingArrayOptions, areArraysDifferent, option));

            return RemoveRepeatingArrays(data);
        }

        /// <summary>
        /// we are setting option to ignore if condition, but doing null check.
        /// for condition when request is from Ratdlg to increment/decrement etc. 
        /// 
        /// we use it in inc/dec operation, to tell what we want to do. that will be decided
        /// by the calling function itself. 
        /// </summary>
        private DSWCountChangedOption CountChangedOption(IEnumerable<ICircuitableContainerViewModel> arrays,
                IRepeatingArrayOptions repeatingArrayOptions, bool areArraysDifferent, DSWCountChangedOption? option = null)
        {
            // do not consider symmetry if option is not specified.

            DSWCountChangedOption considerSymmetry = DSWCountChangedOption.IgnoreSymmetry;

            if (option.HasValue)
            {
                considerSymmetry = option.Value;
            }
            // we check the configuration options only. we wont check subsequent changes that can be
            // done for facilitation of inside outside symmetry. We want to check the symmetry for
            // the original user input, subsequent symmety changes do not corelate
            else if (repeatingArrayOptions.HasInsideOutSymmetry)
            {
                considerSymmetry = DSWCountChangedOption.ConsiderSymmetry;
            }

            return considerSymmetry;
        }

        private void StoreCircuitAssociation(IEnumerable<ICircuitableContainerViewModel> vms, IRepeatingArrayOptions option)
        {
            // The cache is cleared so each operation restores only what it stored itself.
            CircuitAssociationsCacheHelper.Clear();
            CircuitAssociationsCacheHelper.Store(GetCircuitAssociationsCacheData(vms, option));
        }

        private void RestoreCircuitAssociation(IEnumerable<ICircuitableContainerViewModel> vms, IRepeatingArrayOptions option)
        {
            CircuitAssociationsCacheHelper.Restore(GetCircuitAssociationsCacheData(vms, option));
        }

        private CircuitAssociationsCacheData[] GetCircuitAssociationsCacheData(IEnumerable<ICircuitableContainerViewModel> vms, IRepeatingArrayOptions option)
        {
            // In row DSW, CombinedMulti arrays are left out of caching and restoring, as
            // CanCircuitAssociation also excludes them.
            return GetAssociatedModels(vms).Where(m => option.IsRowDSW ? m.TopBoxCircuitMode != BasicCircuitModes.CombinedMulti : true).Select(m =>
            {
                // A replaced array is keyed by the old array it stands in for, so stored circuits
                // are found again after the rebuild.
                return new CircuitAssociationsCacheData(associationMapping.ContainsKey(m.Key) ? associationMapping[m.Key] : m.Key
                                                         , m.GetCircuits(), false);
            }).ToArray();          
        }

        private bool RefreshCircuiting(IRepeatingArrayOptions option)
        {
            return option.IsRowDSW && option.HasInsideOutSymmetry;
        }

        private bool CanCircuitAssociation(IRepeatingArrayOptions option, ICircuitableContainerViewModel vm)
        {
            // array circuit set, where we have associated multiple circuit per arrays. And should not do either of them
            bool circuitAssociate = true;

            // DSW Specific configuration
            if (option.IsRowDSW)
            {
                // dont add association to the array that circuits with two channels
                if (vm.CircuitGridModel.TopBoxCircuitMode == BasicCircuitModes.CombinedMulti)
                {
                    circuitAssociate = false;
                }
            }

            return circuitAssociate;
        }
    }
}
