/*
 * Drives a tree of venue groups and user-defined groups and keeps it in step with which speaker
 * bandpasses are selected, muted and EQ'd in the venue. Shared static state (the template list,
 * the user-group list, GroupingMap from tree nodes to bandpass lists, and its reverse index) is
 * read by static helpers, rebuilt by InitializeTree and saved or restored through the XML read and
 * write methods. Tree selection changes select the group's bandpasses in the venue. The Mode
 * property steers the New/Edit/Rename/Duplicate/Delete buttons, and each OnNew or OnEdit is ended
 * by OnOK or OnCancel. The Verify* methods ask the user before EQ, LAC, gain or delay data is
 * lost, and clear that data when the user agrees.
 */
using System;
using Caliburn.Micro;
using Foundation.Interfaces;
using Foundation.Interfaces.PMComponents;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using Infragistics.Windows.DockManager;
using PMComponents.Controls;
using PMComponents.Interfaces;
using PMComponents.Views;
using Storage;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using System.Xml;
using System.Xml.Linq;
using PMComponents.Events;
using Utilities;
using PMAccessControl;
using Foundation;
using Foundation.Events;
using Action = System.Action;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// Handles mode messages from the state machine and ribbon and filter events from the event
    /// aggregator. Most of its catalogs are static, so every instance and every static helper here
    /// reads and writes the same template, user-group and map collections.
    /// </summary>
    public sealed class GroupingToolboxViewModel : Screen, IGroupingToolboxViewModel, IGroupingSelector,
                                                   IHaveCustomVisibilityConditions, IWindowViewModel, IHaveDockingPrecedence,
                                                   IHandleModeChanged<IModeChangedMessage>,
                                                   IHandle<SelectionEvent>, IHandle<PMGroupNewEvent>,
                                                   IHandle<PMGroupEditEvent>, IHandle<PMGroupRenameEvent>,
                                                   IHandle<PMGroupDuplicateEvent>, IHandle<PMGroupDeleteEvent>,
                                                   IHandle<PMGroupOKEvent>, IHandle<PMGroupCancelEvent>,
                                                   IHandle<ISessionChangedMessage>,
                                                   IHandle<EQFilterChangedEvent>, IHandle<CalibrationFilterChangedEvent>,
                                                   IDisposable, IReapOnlyOnApplicationClose

    {
        /// <summary>
        /// Fixed ids of the two root templates built in the constructor. Reset keeps exactly the
        /// templates with these ids. Templates whose ParentGuid equals VenueGroupingGuid are the
        /// top-level venue groups, and AssociatedArraysForDelays and PurgeKey treat that id as the
        /// upward stopping point.
        /// </summary>
        public static readonly Guid VenueGroupingGuid = new Guid("00000000000000000000000000000001");
        public static readonly Guid UserGroupingGuid = new Guid("00000000000000000000000000000002");

        #region Events

        /// <summary>
        /// Backing delegate for the public SelectionChanged event. HandleTreeSelectionChange raises
        /// it only when the newly selected item is a GroupingItemViewModel.
        /// </summary>
        private event Action SelectionChangedEvent;
        /// <summary>
        /// Raised by ButtonPressed with the original sender and routed command arguments passed
        /// through unchanged.
        /// </summary>
        public event EventHandler ButtonPressedEvent;

        /// <summary>
        /// ObservableCollection whose change notification is delivered per subscriber. A handler
        /// whose target is a DispatcherObject owned by another thread gets a Reset notification
        /// posted to that thread's dispatcher. Every other handler, including static ones with a
        /// null Target, is called directly on the raising thread with the original arguments.
        /// </summary>
        public class MtObservableCollection<T> : ObservableCollection<T>
        {
            public override event NotifyCollectionChangedEventHandler CollectionChanged;
            protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
            {
                // Reading the event into a local once means a handler removed on another thread
                // cannot turn the delegate null between the check and the loop.
                NotifyCollectionChangedEventHandler CC = CollectionChanged;
                if (CC == null)
                    return;
                foreach (NotifyCollectionChangedEventHandler nh in CC.GetInvocationList())
                {
                    var dispObj = nh.Target as System.Windows.Threading.DispatcherObject;
                    if (dispObj != null)
                    {
                        System.Windows.Threading.Dispatcher dispatcher = dispObj.Dispatcher;
                        if (dispatcher != null && !dispatcher.CheckAccess())
                        {
                            // The post is asynchronous and the loop does not wait. The collection
                            // may change again before the dispatcher runs it, so the listener is
                            // sent Reset and re-reads the whole collection rather than applying
                            // item indices that may be stale.
                            dispatcher.BeginInvoke(
                                (Action)(() => nh(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset))),
                                System.Windows.Threading.DispatcherPriority.DataBind);
                            continue;
                        }
                    }
                    // Handlers on the current thread, or with no dispatcher affinity, receive the
                    // exact change arguments synchronously.
                    nh(this, e);
                }
            }
        }

        #endregion Events

        /// <summary>
        /// The two root tree nodes, made once in the constructor. InitializeTree clears and reloads
        /// their children but never replaces the nodes themselves, so identity comparisons against
        /// them stay valid.
        /// </summary>
        private readonly GroupTemplateViewModel _venueItem;
        private readonly GroupTemplateViewModel _userGroupsItem;
        /// <summary>
        /// The group under edit, set by OnEdit and read by ReconcileEditUserGroups and OnCancel.
        /// RemoveUserGroup sets it back to null.
        /// </summary>
        private CircuitBandpassGroupViewModel _beingEdited;
        /// <summary>
        /// Snapshot built by OnEdit from the edited group's name, bandpass list, parent id and
        /// user-group flag. OnCancel copies it back into the model. OK, Cancel and removal all set
        /// it to null.
        /// </summary>
        private CircuitBandpassGroup _beingEditedModelCopy;
        private const string USER_GROUPS = "User Groups";
        private readonly IStateMachine _stateMachine;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Static, yet assigned by every constructor call, so the most recently built instance's
        /// mediator is the one all instances use.
        /// </summary>
        private static IPMVenueItemMediator _pmVenueMediator;
        private SignalGeneratorViewModel _sigGenVM;
        private readonly IWindowRemote _remote;
        private GroupingToolboxView _view;
        private bool _newEnabled;
        private bool _editEnabled;
        private bool _delEnabled;
        private bool _dupEnabled;
        private bool _renameEnabled;
        private bool _okEnabled;
        private bool _cancelEnabled;
        /// <summary>
        /// Filled by ArrayConfigurationBackup and assigned back to UserGroups by
        /// ArrayConfigurationRestore. It stays null until a backup has run, so a restore must
        /// follow a backup.
        /// </summary>
        private List<CircuitBandpassGroup> _backupUserGroups;
        /// <summary>
        /// BandpassSelectionChanged sets this to false only while it clears the tree selection. The
        /// venue bandpasses the user has just picked then survive the HandleTreeSelectionChange
        /// that the clearing triggers.
        /// </summary>
        private bool _clearBandpassesInTreeSelectChange = true;

        /// <summary>
        /// Static map from each tree node (template, circuit group or user group view model) to the
        /// bandpass list it stands for. Mute and signal-generator state, group enabling,
        /// persistence and bandpass lookups all read it.
        /// </summary>
        public static GroupingMap GroupingMap = new GroupingMap();

        /// <summary>
        /// Reverse index from a bandpass to every node whose list holds it.
        /// UpdateBandpassToGroupingMap rebuilds it from GroupingMap, and BandpassMutingChanged uses
        /// it to refresh only the affected nodes.
        /// </summary>
        public static readonly Dictionary<IBandpass, List<GroupingItemViewModel>> BandpassToGroupingItemMap =
            new Dictionary<IBandpass, List<GroupingItemViewModel>>();

        /// <summary>
        /// Walks up the parent chain starting with the template whose id is groupId, so that
        /// template comes first. Example: C under B under the Venue root gives [C, B, Venue], then
        /// stops at the first id with no matching template (the root's parent is Guid.Empty). The
        /// parent chain must be acyclic for the loop to end.
        /// </summary>
        public static List<SpeakerTemplate> AllParentsOfGroup(Guid groupId)
        {
            var parents = new List<SpeakerTemplate>();
            while (true)
            {
                var parent = AllTemplates.FirstOrDefault(t => t.GuidId == groupId);
                if (parent == null)
                    break;
                parents.Add(parent);
                groupId = parent.ParentGuid;
            }

            return parents;
        }

        /// <summary>
        /// Checks one array for group EQ curves, LAC EQs or gain/delay settings. When none exist it
        /// returns true without a prompt. Otherwise it shows one warning whose wording depends on
        /// whether delay data can be kept, and clears EQ and calibration data with alias clearing
        /// off only if the user answers Yes. The return value tells the caller whether to go on
        /// with its change.
        /// </summary>
        public bool VerifyLACandGroupEqDataDeletion(CircuitableGriddedNodeCollection cgnc, bool needsInit = false, bool isDeletion = false, bool isArrayConfiguration = false)
        {
            if (!DoOnlineModesHaveSomeData(cgnc, out List<IGroupingItemModel> groupEQGroups, needsInit))
            {
                return true;
            }

            // When the array can keep its delay data, the prompt mentions only EQ and gains.
            // Otherwise it also lists delays.
            var preserveDelayData = cgnc.CanPreserveDelayData();

            bool continueChange = VerifyLacAndEqDeletions(isDeletion, isArrayConfiguration, preserveDelayData);
            if (continueChange)
            {
                ClearEQandCalibrationData(cgnc, groupEQGroups, false);
            }
            return continueChange;
        }

        /// <summary>
        /// Multi-array variant. Only arrays that actually hold data are recorded, with their EQ
        /// groups, and one prompt covers all of them. Delay data counts as keepable if any recorded
        /// array can keep it. On Yes, each recorded array is cleared with alias clearing on. A
        /// duplicate collection in cgncs would make Dictionary.Add throw.
        /// </summary>
        public bool VerifyLACandGroupEqDataDeletion(IEnumerable<CircuitableGriddedNodeCollection> cgncs, bool needsInit = false, bool isDeletion = false, bool isArrayConfiguration = false)
        {
            var checkedCgncToEqGroups = new Dictionary<CircuitableGriddedNodeCollection, List<IGroupingItemModel>>();
            var preserveDelayData = false;
            foreach (CircuitableGriddedNodeCollection cgnc in cgncs)
            {
                if (DoOnlineModesHaveSomeData(cgnc, out List<IGroupingItemModel> groupEQGroups, needsInit))
                {
                    preserveDelayData = preserveDelayData || cgnc.CanPreserveDelayData();
                    checkedCgncToEqGroups.Add(cgnc, groupEQGroups);
                }
            }

            // No array had anything to lose, so the change goes ahead silently.
            if (checkedCgncToEqGroups.Count == 0)
            {
                return true;
            }

            bool continueChange = VerifyLacAndEqDeletions(isDeletion, isArrayConfiguration, preserveDelayData);
            if (continueChange)
            {
                foreach (var cgnc in checkedCgncToEqGroups.Keys)
                {
                    ClearEQandCalibrationData(cgnc, checkedCgncToEqGroups[cgnc], true);
                }
            }
            return continueChange;
        }

        /// <summary>
        /// Like the multi-array check, but it only considers EQ (group EQ curves or LAC EQs) and
        /// ignores gain and delay. It always uses the fixed EQ-loss prompt. The clearing call
        /// passes the orientation flag, which skips extending the group list with the arrays'
        /// owning templates.
        /// </summary>
        public bool VerifyEqDataDeletion(IEnumerable<CircuitableGriddedNodeCollection> cgncs, bool needsInit = false)
        {
            var checkedCgncToEqGroups = new Dictionary<CircuitableGriddedNodeCollection, List<IGroupingItemModel>>();
            var preserveDelayData = false;
            foreach (CircuitableGriddedNodeCollection cgnc in cgncs)
            {
                if (DoOnlineModesHaveEQData(cgnc, out List<IGroupingItemModel> groupEQGroups, needsInit))
                {
                    preserveDelayData = preserveDelayData || cgnc.CanPreserveDelayData();
                    checkedCgncToEqGroups.Add(cgnc, groupEQGroups);
                }
            }

            if (checkedCgncToEqGroups.Count == 0)
            {
                return true;
            }
            bool continueChange = VerifyEqDeletions();
            if (continueChange)
            {
                foreach (var cgnc in checkedCgncToEqGroups.Keys)
                {
                    ClearEQandCalibrationData(cgnc, checkedCgncToEqGroups[cgnc], false, true);
                }
            }
            return continueChange;
        }


        /// <summary>
        /// Single-array prompt that warns about losing online-mode Gain, Delay, GroupEQ and
        /// calibration changes. When canRestoreLacData is true it adds a line saying the imported
        /// data will be restored. On Yes it clears with the default flags, so aliases are cleared
        /// and owning templates are added.
        /// </summary>
        public bool VerifyOnlineModesDataDeletion(CircuitableGriddedNodeCollection cgnc, bool canRestoreLacData, bool needsInit = false)
        {
            if (!DoOnlineModesHaveSomeData(cgnc, out List<IGroupingItemModel> groupEQGroups, needsInit))
            {
                return true;
            }

            var preserveDelayData = cgnc.CanPreserveDelayData();
            var message = String.Empty;
            if (preserveDelayData)
            {
                message =
                      "This change will result in loss of online mode changes of Gain, Delay, GroupEQs, Calibration Array settings.\n\n" +
                      (canRestoreLacData ? "But originally imported data will be restored" : string.Empty) +
                      "\n\nDo you wish to continue?";
            }
            else
            {
                message =
                      "This change will result in loss of online mode changes of Gain, Delay, GroupEQs, Calibration Array settings.\n\n" +
                      (canRestoreLacData ? "But originally imported data will be restored" : string.Empty) +
                      "\n\nDo you wish to continue?";
            }

            bool continueChange = WPFMessageBox.Show(TeltaNexStrings.APP_NAME, message, WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Warning) == WPFMessageBoxResult.Yes;
            if (continueChange)
            {
                ClearEQandCalibrationData(cgnc, groupEQGroups);
            }
            return continueChange;
        }

        /// <summary>
        /// Returns true when the array has any group EQ curves, any circuits with LAC EQs, or any
        /// gain or delay settings. It returns false only when all three are absent. groupEQGroups
        /// is always assigned, even when the result is false.
        /// </summary>
        private bool DoOnlineModesHaveSomeData(CircuitableGriddedNodeCollection cgnc, out List<IGroupingItemModel> groupEQGroups, bool needsInit = false)
        {
            // The optional rebuild refreshes GroupingMap and the templates' tree nodes before the
            // group search reads them.
            if (needsInit)
            {
                InitializeTree(); // force this here because it is too expensive to call it on backgroud thread everytime somebody changes grouping view.
            }

            groupEQGroups = FindGroupsOfArrayKeyWithEQCurves(cgnc);
            // LAC data is populated before CircuitsWithLacEQs is asked, so the LAC EQ query runs
            // against the freshly loaded data.
            cgnc.PopulateLacData();
            var lacEqs = cgnc.CircuitsWithLacEQs();
            var doesArrayContainAnyGainDelaySettings = cgnc.HasDelayOrGainSettings();
            if (groupEQGroups.Count == 0 && lacEqs.Count == 0 && !doesArrayContainAnyGainDelaySettings)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// EQ-only counterpart of DoOnlineModesHaveSomeData. Gain and delay settings do not count,
        /// so an array with only level or delay changes returns false.
        /// </summary>
        private bool DoOnlineModesHaveEQData(CircuitableGriddedNodeCollection cgnc, out List<IGroupingItemModel> groupEQGroups, bool needsInit = false)
        {
            if (needsInit)
            {
                InitializeTree(); // force this here because it is too expensive to call it on backgroud thread everytime somebody changes grouping view.
            }

            groupEQGroups = FindGroupsOfArrayKeyWithEQCurves(cgnc);
            cgnc.PopulateLacData();
            var lacEqs = cgnc.CircuitsWithLacEQs();
            return groupEQGroups.Count > 0 || lacEqs.Count > 0;
        }

        /// <summary>
        /// Clears data in two panels. If both the EQ tuning panel and the array's venue view model
        /// can be found, it clears the panel's EQ groups that touch the array's linked arrays, then
        /// clears each group's curve map, passing clearAlias through. The array tapering panel is
        /// cleared either way. Unless isOrienatationChanged is set, the caller's groups list is
        /// extended in place with the template owning each linked array.
        /// </summary>
        private void ClearEQandCalibrationData(CircuitableGriddedNodeCollection cgnc, List<IGroupingItemModel> groups, bool clearAlias = true, bool isOrienatationChanged = false)
        {
            ISpeakerCollectionBaseViewModel cvm = null;
            // The venue view model is resolved through the service locator on each access and may
            // be absent. The EQ part below is then skipped entirely.
            if (_pmVenueViewModel != null)
            {
                cvm = _pmVenueViewModel.Find(cgnc.Key) as ISpeakerCollectionBaseViewModel;
            }
            var eqVm = ServiceLocator.Instance.GetService<IEQTuningPanelViewModel>() as EQTuningPanelViewModel;
            if (eqVm != null && cvm != null)
            {
                var arrays = cgnc.GetLinkedArrays();
                var effQGroups = eqVm.GetAffectedEQGroups(arrays);
                eqVm.ClearData(cvm, effQGroups);

                if (!isOrienatationChanged)
                {
                    var hashSetGroups = new HashSet<IGroupingItemModel>(groups);
                    // Each array key is mapped to the first template in AllTemplates order that
                    // lists it. Later templates with the same key are ignored.
                    var keyToTemplateMap = new Dictionary<IVenueElementKey, SpeakerTemplate>();
                    foreach (var template in AllTemplates)
                    {
                        foreach (var item in template.ArrayChildrenKeys)
                        {
                            if (!keyToTemplateMap.ContainsKey(item))
                            {
                                keyToTemplateMap[item] = template;
                            }
                        }
                    }

                    // Only owning templates not already in the list are added. The hash set
                    // prevents a template being added twice when several linked arrays share one
                    // owner.
                    foreach (var array in arrays)
                    {
                        SpeakerTemplate groupTemplate;
                        if (keyToTemplateMap.TryGetValue(array.Key, out groupTemplate) && !hashSetGroups.Contains(groupTemplate))
                        {
                            groups.Add(groupTemplate);
                            hashSetGroups.Add(groupTemplate);
                        }
                    }
                }
                

                foreach (var egroup in groups)
                {
                    eqVm.ClearCurveMapOfGroup(egroup.GuidId, clearAlias, false);
                }
            }

            (ServiceLocator.Instance.GetService<IGroupArrayTaperingViewModel>() as GroupArrayTaperingViewModel)
                    ?.ClearData(cgnc);
        }

        /// <summary>
        /// Static prompt shared by the LAC/EQ checks. If delay data cannot be kept, the message
        /// names EQs, delays and gains, otherwise EQ and gains. isDeletion picks the word deletion
        /// or change, and isArrayConfiguration adds a hint that Cancel can still undo the change.
        /// The result is true only for Yes.
        /// </summary>
        public static bool VerifyLacAndEqDeletions(bool isDeletion = false, bool isArrayConfiguration = false, bool preserveDelayData = false)
        {
            var message = !preserveDelayData ? GetVerifyEQDelayLevelDeletionString(isDeletion, isArrayConfiguration)
                : GetVerifyEQLevelDeletionString(isDeletion, isArrayConfiguration);
            return WPFMessageBox.Show(TeltaNexStrings.APP_NAME, message, WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Warning) == WPFMessageBoxResult.Yes;
        }

        /// <summary>
        /// Fixed warning used when only EQ data is at stake. The result is true only when the user
        /// answers Yes.
        /// </summary>
        public static bool VerifyEqDeletions()
        {
            const string message =
                "There are some EQs set for this array already.\n" +
                "This change will result in their loss.\n\n" +
                "Do you wish to continue?";
            var dr = WPFMessageBox.Show(
                TeltaNexStrings.APP_NAME,
                message,
                WPFMessageBoxButtons.YesNo,
                WPFMessageBoxImage.Warning);
            return dr == WPFMessageBoxResult.Yes;
        }

        /// <summary>
        /// Example: isDeletion true and isArrayConfiguration false give the EQs/Delays/Gains
        /// sentence, then "This deletion will result in their loss.", a blank line, and "Do you
        /// wish to continue?".
        /// </summary>
        private static string GetVerifyEQDelayLevelDeletionString(bool isDeletion, bool isArrayConfiguration)
        {
            return
                "There are existing EQs, Delays and/or Gains that have been set for this array.\n" +
                      "This" + (isDeletion ? " deletion" : " change") + " will result in their loss.\n\n" +
                      (isArrayConfiguration ? "If you select YES you can still avoid losing these settings by pressing the Cancel button after this message closes.\n\n" : string.Empty) +
                      "Do you wish to continue?";
        }

        /// <summary>
        /// Same layout as the delay variant but without delays. With isArrayConfiguration true, the
        /// Cancel hint paragraph is placed before the closing question.
        /// </summary>
        private static string GetVerifyEQLevelDeletionString(bool isDeletion, bool isArrayConfiguration)
        {
            return
                "There are existing EQ and/or Gains that have been set for this array.\n" +
                      "This" + (isDeletion ? " deletion" : " change") + " will result in their loss.\n\n" +
                      (isArrayConfiguration ? "If you select YES you can still avoid losing these settings by pressing the Cancel button after this message closes.\n\n" : string.Empty) +
                      "Do you wish to continue?";
        }

        /// <summary>
        /// Find all groups that have array key and contains any EQCurves because of this array
        /// </summary>
        /// <param name="cgnc">Specified CircuitableGriddedNodeCollection</param>
        /// <returns>All groupids containing eq curves specified by the 'cgnc'</returns>
        public static List<IGroupingItemModel> FindAllEQRelatedGroupsOfArrayKey(CircuitableGriddedNodeCollection cgnc)
        {
            // Starts from the array's own template, that template's children and its ancestors,
            // then filters them down.
            var groups = GroupsRelatedToArrayKey(cgnc.Key);
            var channelsWithLacEQs = cgnc.CircuitsWithLacEQs();
            // Iterates over a copy because groups is edited inside the loop. A group is kept if it
            // has any entry in the group EQ mapping, even an empty one, or if it is a circuit
            // bandpass group containing every bandpass of at least one circuit that carries LAC
            // EQs.
            foreach (var group in groups.ToList())
            {
                var circuitGroup = group as CircuitBandpassGroup;
                if (circuitGroup == null || !channelsWithLacEQs.Any(c => c.Bandpasses.All(bp => circuitGroup.Bandpasses.Contains(bp))))
                {
                    if (!EQTuningPanelViewModel.GroupEQMapping.ContainsKey(@group.GuidId))
                    {
                        groups.Remove(@group);
                    }
                }
            }


            // The hash set removes duplicates. The order of the returned list follows the set's
            // enumeration, not the input order.
            return new List<IGroupingItemModel>(new HashSet<IGroupingItemModel>(groups));
        }

        /// <summary>
        /// Checks only user groups, not venue templates or circuit groups. A user group qualifies
        /// when it holds the bandpass and has any entry in the group EQ mapping, including an empty
        /// one.
        /// </summary>
        public static List<IGroupingItemModel> FindAllEQRelatedUserGroupsForBandpass(IBandpass bandpass)
        {
            var groupableItems = new List<IGroupingItemModel>();

            foreach (var usergrp in UserGroups)
            {
                if (usergrp.Bandpasses.Contains(bandpass))
                {
                    if (EQTuningPanelViewModel.GroupEQMapping.ContainsKey(usergrp.GuidId))
                    {
                        groupableItems.Add(usergrp);
                    }
                }
            }
            return groupableItems;
        }

        /// <summary>
        /// Find all groups that have array key and contains any EQCurves because of this array
        /// </summary>
        /// <param name="cgnc">Specified CircuitableGriddedNodeCollection</param>
        /// <returns>All groupids containing eq curves specified by the 'cgnc'</returns>
        public static List<IGroupingItemModel> FindGroupsOfArrayKeyWithEQCurves(CircuitableGriddedNodeCollection cgnc)
        {
            // Same candidate set as FindAllEQRelatedGroupsOfArrayKey, but LAC EQs play no part
            // here.
            var groups = GroupsRelatedToArrayKey(cgnc.Key);

            // A group is dropped when it has no mapping entry, or when its entry is a non-null
            // dictionary with zero curves. Example: entries {A: 2 curves, B: empty, C: null} keep
            // A and C, and a group D with no entry is dropped.
            groups.RemoveAll(group => !EQTuningPanelViewModel.GroupEQMapping.ContainsKey(group.GuidId)
                || ((EQTuningPanelViewModel.GroupEQMapping.TryGetValue(group.GuidId, out Dictionary<int, PEQ_Params[]> mapping)) && mapping != null && mapping.Count == 0));
            return new List<IGroupingItemModel>(new HashSet<IGroupingItemModel>(groups));
        }

        /// <summary>
        /// Find all Groups that a given array key belongs to
        /// </summary>
        /// <param name="key">Given array key</param>
        /// <returns>All Groups containing the 'key'</returns>
        public static List<IGroupingItemModel> GroupsRelatedToArrayKey(IVenueElementKey key)
        {
            // Result for an array key: the first template listing the key, that template's
            // children taken from GroupingMap, then each ancestor in turn. Example: key in
            // template A under P under the Venue root gives A, A's children, P, Venue. An unowned
            // key gives an empty list.
            var groupableItems = new List<IGroupingItemModel>();
            var templates = AllTemplates;
            // Ids are indexed once so the upward walk does dictionary lookups. If two templates
            // share an id, the later one wins.
            var templateDictionary = new Dictionary<Guid, SpeakerTemplate>();
            foreach (var item in templates)
            {
                templateDictionary[item.GuidId] = item;
            }

            var template = templates.FirstOrDefault(t => t.ArrayChildrenKeys.Contains(key));

            if (template == null)
                return groupableItems;
            groupableItems.Add(template);
            GroupingMap.FindChildrenOfGroup(template).ForEach(groupableItems.Add);
            // The walk stops when a parent id is Guid.Empty or when no template has that id. The
            // root templates have an empty parent, so they end the chain.
            while (template.ParentGuid != Guid.Empty)
            {
                SpeakerTemplate parentTemplate;
                if (!templateDictionary.TryGetValue(template.ParentGuid, out parentTemplate))
                {
                    break;
                }
                
                groupableItems.Add(parentTemplate);
                template = parentTemplate;
            }
            return new List<IGroupingItemModel>(new HashSet<IGroupingItemModel>(groupableItems));
        }

        /// <summary>
        /// Collects the arrays relevant to delay work for the array with this key: every speaker
        /// array of its owning template, plus the arrays of sibling templates with the same parent,
        /// except when the owner sits directly under the Venue root. An unowned key gives an empty
        /// list.
        /// </summary>
        public static List<ICircuitableContainerViewModel> AssociatedArraysForDelays(IVenueElementKey key)
        {
            List<ICircuitableContainerViewModel> arrays = new List<ICircuitableContainerViewModel>();

            var template = AllTemplates.FirstOrDefault(t => t.ArrayChildrenKeys.Contains(key));

            if (template == null)
                return arrays;

            // Stays null unless some array in the owning template is a repeating-alias array. A
            // null list means sibling arrays are added unfiltered.
            var allowedAlias = null as List<ICircuitableContainerViewModel>;
            // For repeating-alias arrays, the aliased view models are collected, minus the array
            // itself, as the only sibling arrays that may be added later.
            foreach (var nodeCollection in template.GetSpeakerArrays())
            {
                arrays.Add(nodeCollection);
                if (nodeCollection.CircuitGridModel.RepeatingArrayOptions != null &&
                    nodeCollection.CircuitGridModel.RepeatingArrayOptions.ArrayType == DroppedArrayType.RepeatingAlias)
                {
                    if (allowedAlias == null)
                    {
                        allowedAlias = new List<ICircuitableContainerViewModel>();
                    }
                    var allowedAliasArrays = nodeCollection.GetAliasedViewModels();
                    allowedAliasArrays.Remove(nodeCollection);
                    allowedAlias.AddRange(allowedAliasArrays);
                }
            }

            // Top-level venue groups have no siblings to share delays with, so only deeper
            // templates pull in arrays from templates under the same parent.
            if (template.ParentGuid != VenueGroupingGuid)
            {
                var siblingTemplates =
                    AllTemplates.Where(t => !ReferenceEquals(t, template) && t.ParentGuid == template.ParentGuid);
                foreach (var t in siblingTemplates)
                {
                    var siblingArrays = t.GetSpeakerArrays();
                    if (allowedAlias != null)
                    {
                        siblingArrays.RemoveAll(a => !allowedAlias.Contains(a));
                    }
                    arrays.AddRange(siblingArrays);
                }
            }
            return arrays;
        }

        /// <summary>
        /// Find all CircuitBandpassGroup Ids that a bandpass belongs to
        /// </summary>
        /// <returns>All Circuitgroups containing the 'bandpass'</returns>
        public static List<IGroupingItemModel> FindGroupsContainingBandpass(IBandpass bandpass,
                                                                            bool includeBandpassGroups = false)
        {
            // Scans every mapped node whose list holds the bandpass. With includeBandpassGroups
            // true, every such node's model is returned.
            var groupableItems = new List<IGroupingItemModel>();
            foreach (var pair in GroupingMap.Map)
            {
                if (pair.Value.Contains(bandpass))
                {
                    if (includeBandpassGroups)
                    {
                        groupableItems.Add(pair.Key.Model);
                    }
                    else
                    {
                        // Templates always pass this filter. Circuit bandpass groups pass only
                        // when their name contains "Circuit", so user groups and other named
                        // groups are left out.
                        if (!(pair.Key is CircuitBandpassGroupViewModel) || pair.Key.Model.Name.Contains("Circuit"))
                        {
                            groupableItems.Add(pair.Key.Model);
                        }
                    }
                }
            }
            return groupableItems;
        }

        /// <summary>
        /// Find the template with the given ID
        /// </summary>
        /// <returns>The template with the given ID, or null</returns>
        public static SpeakerTemplate GetTemplate(Guid guid)
        {
            var groupableItems = AllTemplates;

            // SingleOrDefault returns null when the id is absent, but throws if two templates
            // share the id.
            return groupableItems.SingleOrDefault(t => t.GuidId == guid);
        }

        /// <summary>
        /// Removes every template except the two roots, and empties GroupingMap and UserGroups. The
        /// root view models, their children and the reverse bandpass index are left as they are.
        /// </summary>
        public static void Reset()
        {
            AllTemplates.Where(x => !(x.GuidId == VenueGroupingGuid || x.GuidId == UserGroupingGuid)).ToList().ForEach(
                item => AllTemplates.Remove(item));
            GroupingMap.Map.Clear();
            UserGroups.Clear();
        }

        /// <summary>
        /// Appends a template under parent with the next free sibling index. Example: siblings at
        /// 1, 2 and 5 give 6, and no siblings give 1.
        /// </summary>
        public static SpeakerTemplate AddTemplate(string name, Guid parent)
        {
            var temp = new SpeakerTemplate(name, parent);
            var indexes = AllTemplates.Where(x => x.ParentGuid == parent).Select(t => t.TemplateIndex);
            var max = indexes.Any() ? indexes.Max() : 0;
            temp.TemplateIndex = max + 1;
            AllTemplates.Add(temp);
            return temp;
        }

        /// <summary>
        /// Inserts at sibling position index in TemplateIndex order and renumbers the later
        /// siblings consecutively. Example: siblings at 1, 2, 3 with index 1 give the new one 2 and
        /// move the others to 3 and 4. Index 0 gives the new one 0 and the siblings 1, 2, 3. An
        /// index past the sibling count makes ElementAt throw.
        /// </summary>
        public static SpeakerTemplate InsertTemplate(string name, Guid parent, int index)
        {
            var temp = new SpeakerTemplate(name, parent);
            var groups = AllTemplates.Where(x => x.ParentGuid == parent).OrderBy(t => t.TemplateIndex);
            var next = index <= 0 ? 0 : groups.ElementAt(index - 1).TemplateIndex + 1;
            temp.TemplateIndex = next;

            // The sibling query is deferred and is run again here. It does not see the new
            // template because AllTemplates.Add happens only after the renumbering.
            foreach (var t in groups.Skip(index))
            {
                t.TemplateIndex = ++next;
            }

            AllTemplates.Add(temp);
            return temp;
        }

        /// <summary>
        /// Adds a top-level template under the Venue root. When SGF items are given it builds an
        /// SGFSpeakerTemplate, otherwise a plain template.
        /// </summary>
        public static SpeakerTemplate AddMasterTemplate(string name, string color = null,
                                                        SGFSpeakerTemplateItems sgfSpeakerTemplateItems = null)
        {
            SpeakerTemplate temp;
            if (sgfSpeakerTemplateItems == null)
                temp = new SpeakerTemplate(name, VenueGroupingGuid, color);
            else
                temp = new SGFSpeakerTemplate(name, VenueGroupingGuid, sgfSpeakerTemplateItems, color);

            // The index is the count of existing top-level templates plus one, not the highest
            // index plus one. After deletions it can therefore repeat an index still in use.
            temp.TemplateIndex = AllTemplates.Count(x => x.ParentGuid == VenueGroupingGuid) + 1;

            AllTemplates.Add(temp);
            return temp;
        }

        /// <summary>
        /// Returns the first template whose SGF identity equals id. It returns null when none match
        /// or when the match is not an SGFSpeakerTemplate.
        /// </summary>
        public static SGFSpeakerTemplate GetSGFSpeakerTemplate(Guid id)
        {
            return AllTemplates.FirstOrDefault(t =>
                                               ((t is IHaveSGFIdentity) &&
                                                ((t as IHaveSGFIdentity).SGFIdentifier != null) &&
                                                ((t as IHaveSGFIdentity).SGFIdentifier.SGFIdentity == id))) as
                SGFSpeakerTemplate;
        }

        /// <summary>
        /// Static and shared. Each constructor call appends the two root templates again, and
        /// ReadVenueGroups replaces the whole contents.
        /// </summary>
        public static List<SpeakerTemplate> AllTemplates = new List<SpeakerTemplate>();

        /// <summary>
        /// Static list of user-defined groups. Replaced as a whole by ArrayConfigurationRestore,
        /// otherwise appended to and removed from in place.
        /// </summary>
        public static List<CircuitBandpassGroup> UserGroups = new List<CircuitBandpassGroup>();

        /// <summary>
        /// Wires the instance into the event aggregator and state machine and creates the two root
        /// templates and tree nodes. It hooks mute-mediator events when a mediator exists. Dispose
        /// undoes the mediator and view hooks but not the aggregator or state-machine
        /// subscriptions.
        /// </summary>
        public GroupingToolboxViewModel(IStateMachine stateMachine, ICommonRemoteFactory commonRemoteFactory, IEventAggregator events,
                                        IPMVenueItemMediator pmVenueMediator)
        {
            GuardClause.Confirm("Grouping Tool Box", stateMachine, events, pmVenueMediator);
            _remote = commonRemoteFactory.CreateRemote(() => this, WaysToDisappear.Remote);
            _stateMachine = stateMachine;
            _eventAggregator = events;
            _pmVenueMediator = pmVenueMediator;
            _eventAggregator.Subscribe(this);

            // Mode-change messages arrive through Handle(IModeChangedMessage) only for the modes
            // subscribed here, including both mute-protection states.
            _stateMachine.Subscribe(this, PMOnlineControl.Offline);
            _stateMachine.Subscribe(this, PMOnlineControl.IdentifyAndAssociation);
            _stateMachine.Subscribe(this, PMOnlineControl.BandPassGroupEdit);
            _stateMachine.Subscribe(this, PMOnlineControl.ArrayConfiguration);
            _stateMachine.Subscribe(this, PMModeFunctions.GroupArrayTapering);
            _stateMachine.Subscribe(this, PMModeFunctions.GroupEQ);
            _stateMachine.Subscribe(this, PMOnlineControl.Device);
            _stateMachine.Subscribe(this, PMOnlineControl.PresetControlOffline);
            _stateMachine.Subscribe(this, PMModeFunctions.RecordPlaybackMode);
            _stateMachine.Subscribe(this, PMModeFunctions.Aux);
            _stateMachine.Subscribe(this, PMModeFunctions.Solo);
            _stateMachine.Subscribe(this, PMModeFunctions.Measurement);
            _stateMachine.Subscribe(this, PMMeasurementShow.MeasurementShowRibbonTab);
            _stateMachine.Subscribe(this, PMModeFunctions.SignalGenerator);

            _stateMachine.Subscribe(this, PMMuteProtection.MuteProtectOff);
            _stateMachine.Subscribe(this, PMMuteProtection.MuteProtectOn);

            // _mode starts as MakeNew, so this is a real change and runs the AtRest branch:
            // single-select is published, only New is enabled, and instructions are cleared. No
            // view is attached yet, so the tree-clearing step returns at once.
            Mode = Modes.AtRest;
            DisplayName = "System Groups";
            // Add Venue Group
            var venue = new SpeakerTemplate("Venue", Guid.Empty) { GuidId = VenueGroupingGuid };
            _venueItem = new GroupTemplateViewModel(venue, null, GroupingMap);
            AllTemplates.Add(venue);

            // Add User groups group
            var user = new SpeakerTemplate(USER_GROUPS, Guid.Empty) { GuidId = UserGroupingGuid };
            _userGroupsItem = new GroupTemplateViewModel(user, null, GroupingMap);
            AllTemplates.Add(user);

            // Set the root treeview item(s).

            VenueGroups = new List<GroupTemplateViewModel>
            {
                _venueItem,
                _userGroupsItem
            };

            // Once the view arrives, the tree exists and signal-generator and mute states can be
            // shown.
            ViewAttached += ViewAttachedHandler;

            // when the muting or Signal Generator state changes, adjust the relevant buttons
            if (MuteMediator.Instance != null)
            {
                MuteMediator.Instance.MutingChanged += OnMutingChanged;
                MuteMediator.Instance.SoloMultipleOrMuteProtectionChanged += OnSoloMultipleOrMuteProtectionChanged;
                MuteMediator.Instance.SignalGeneratorStatusChanged += OnSignalGeneratorStatusChanged;
            }
        }

        /// <summary>
        /// Detaches the view, mediator and static EQ-filter handlers. The EQ-filter handler may
        /// have been attached by a BandPassGroupEdit mode message, and removing an unattached
        /// handler is harmless.
        /// </summary>
        public void Dispose()
        {
            ViewAttached -= ViewAttachedHandler;

            if (MuteMediator.Instance != null)
            {
                MuteMediator.Instance.MutingChanged -= OnMutingChanged;
                MuteMediator.Instance.SoloMultipleOrMuteProtectionChanged -= OnSoloMultipleOrMuteProtectionChanged;
                MuteMediator.Instance.SignalGeneratorStatusChanged -= OnSignalGeneratorStatusChanged;
            }

            EQTuningPanelViewModel.StaticEQFilterChanged -= OnStaticEQFilterChanged;
        }

        /// <summary>
        /// Ignores views of other types. Caching the view makes Tree and SelectedVM usable, after
        /// which every mapped node's mute state and, in signal-generator mode, its generator state
        /// are recomputed.
        /// </summary>
        private void ViewAttachedHandler(object sender, ViewAttachedEventArgs e)
        {
            var v = e.View as GroupingToolboxView;
            if (v == null)
                return;
            _view = v;

            DetermineAndUpdateSigGenState();
            foreach (var pair in GroupingMap.Map)
            {
                DetermineAndUpdateMuteState(pair.Key);
            }
        }

        /// <summary>
        /// Forwards the routed command to ButtonPressedEvent subscribers. Nothing happens when
        /// there are none.
        /// </summary>
        public void ButtonPressed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ButtonPressedEvent != null)
                ButtonPressedEvent(sender, e);
        }

        /// <summary>
        /// Public wrapper over the private SelectionChangedEvent, so outside code can subscribe but
        /// only this class raises it.
        /// </summary>
        public event Action SelectionChanged
        {
            add { SelectionChangedEvent += value; }
            remove { SelectionChangedEvent -= value; }
        }

        public GroupingToolboxView View
        {
            get { return _view; }
            set
            {
                _view = value; NotifyOfPropertyChange(() => View);
            }
        }

        /// <summary>
        /// Visible in any of PresetControlOffline, BandPassGroupEdit, IdentifyAndAssociation,
        /// ArrayConfiguration or BgEditOffline, and collapsed in every other mode.
        /// </summary>
        public Visibility ToogleProtectionVisibility
        {
            get
            {
                if (!_stateMachine.IsInMode(PMOnlineControl.PresetControlOffline) && !_stateMachine.IsInMode(PMOnlineControl.BandPassGroupEdit) && !_stateMachine.IsInMode(PMOnlineControl.IdentifyAndAssociation)
                    && !_stateMachine.IsInMode(PMOnlineControl.ArrayConfiguration) && !_stateMachine.IsInMode(PMOnlineControl.BgEditOffline))
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public bool CanToggleMuteProtection
        {
            get
            {
                return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.MuteProtection);
            }
        }

        /// <summary>
        /// Without access to the mute-protection function, the getter forces the mediator's
        /// protection flag on every time it is read and reports true. Otherwise it reports whether
        /// the state machine is in MuteProtectOn.
        /// </summary>
        public bool IsMuteProtectOn
        {
            get
            {
                if (!PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.MuteProtection))
                {
                    MuteMediator.Instance.IsMuteProtectionEnabled = true;
                    return true;
                }

                if (_stateMachine.IsInMode(PMMuteProtection.MuteProtectOn))
                {
                    return true;
                }
                return false;
            }
            // The assigned value is ignored. Each set flips between MuteProtectOn and
            // MuteProtectOff, so assigning true while protection is already on turns it off.
            set
            {
                _stateMachine.ChangeMode(_stateMachine.IsInMode(PMMuteProtection.MuteProtectOn)
                    ? PMMuteProtection.MuteProtectOff : PMMuteProtection.MuteProtectOn);
                NotifyPropertyChanged("IsMuteProtectOn");
            }
        }

        public ICommand ToggleMuteProtectionCommand { get; internal set; }

        /// <summary>
        /// Flips mute protection the same way as the property setter. A call with null mouse
        /// arguments does nothing.
        /// </summary>
        public void ToggleMuteProtection(object obj, MouseEventArgs e)
        {
            if (e == null)
                return;
            _stateMachine.ChangeMode(_stateMachine.IsInMode(PMMuteProtection.MuteProtectOn)
                    ? PMMuteProtection.MuteProtectOff : PMMuteProtection.MuteProtectOn);
        }

        public List<GroupTemplateViewModel> VenueGroups { get; set; }

        /// <summary>
        /// The group editing panel is shown only in Offline mode.
        /// </summary>
        public Visibility EditPanelVisibility
        {
            get
            {
                if (_stateMachine.IsInMode(PMOnlineControl.Offline))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The signal-generator controls are shown only in IdentifyAndAssociation mode.
        /// </summary>
        public Visibility SigGenVisibility
        {
            get
            {
                if (_stateMachine.IsInMode(PMOnlineControl.IdentifyAndAssociation))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Looked up through the service locator on every access, so it can be null if the service
        /// is not registered.
        /// </summary>
        private IPMVenueViewModel _pmVenueViewModel
        {
            get { return ServiceLocator.Instance.GetService<IPMVenueViewModel>(); }
        }

        /// <summary>
        /// Null until a view of the right type has been attached. Every tree-walking method checks
        /// this first.
        /// </summary>
        public TreeView Tree
        {
            get
            {
                if (View == null)
                {
                    return null;
                }

                return View.TreeView;
            }
        }

        public GroupingItemViewModel ParentVM { get; private set; }

        /// <summary>
        /// Resolved lazily. Change notification is raised only when the lookup runs, and a failed
        /// lookup is retried on the next read.
        /// </summary>
        public SignalGeneratorViewModel SigGenVM
        {
            get
            {
                if (_sigGenVM == null)
                {
                    _sigGenVM = ServiceLocator.Instance.GetService<ISignalGeneratorViewModel>() as SignalGeneratorViewModel;
                    NotifyPropertyChanged("SigGenVM");
                }
                return _sigGenVM;
            }
        }

        /// <summary>
        /// Determines whether or not we are in Group Array Tapering mode in an Online mode
        /// </summary>
        private bool IsInGroupArrayTaperingMode
        {
            get
            {
                // Online here means ArrayConfiguration or PresetControlOffline, and
                // GroupArrayTapering must also be active.
                var isInOnlineMode = _stateMachine.IsInMode(PMOnlineControl.ArrayConfiguration) || _stateMachine.IsInMode(PMOnlineControl.PresetControlOffline);
                var isInTaperingArrayMode = _stateMachine.IsInMode(PMModeFunctions.GroupArrayTapering);
                return isInTaperingArrayMode && isInOnlineMode;
            }
        }

        /// <summary>
        /// Determines whether or not we are in Group EQ mode in an Online mode
        /// </summary>
        private bool IsInGroupEQMode
        {
            get
            {
                // Online here means BandPassGroupEdit or PresetControlOffline, and GroupEQ must
                // also be active.
                var isInOnlineMode = _stateMachine.IsInMode(PMOnlineControl.BandPassGroupEdit) || _stateMachine.IsInMode(PMOnlineControl.PresetControlOffline);
                var isInGroupEQMode = _stateMachine.IsInMode(PMModeFunctions.GroupEQ);
                return isInGroupEQMode && isInOnlineMode;
            }
        }


        public bool IsNewMode
        {
            get { return Mode == Modes.MakeNew; }
        }

        /// <summary>
        /// Tells whether the tree selection belongs to the venue side. Nothing selected gives
        /// false. Any template other than the User Groups root, the Venue root included, gives
        /// true. The User Groups root gives false. A circuit group gives true unless its parent is
        /// the User Groups root.
        /// </summary>
        public bool IsVenueGroupItemSelected
        {
            get
            {
                if (SelectedVM == null)
                    return false;
                var vm = SelectedVM as CircuitBandpassGroupViewModel;
                var parentVm = vm != null ? vm.Parent as GroupTemplateViewModel : null;
                var gvm = SelectedVM as GroupTemplateViewModel;
                if (vm == null && SelectedVM != _userGroupsItem)
                    return true;
                return (vm != null && parentVm != _userGroupsItem) && (gvm != _userGroupsItem);
            }
        }

        /// <summary>
        /// Reads the tree control's current selection rather than a stored field. It is null when
        /// no view is attached, nothing is selected, or the selected item is not a
        /// GroupingItemViewModel.
        /// </summary>
        public GroupingItemViewModel SelectedVM
        {
            get
            {
                if (Tree == null)
                {
                    return null;
                }

                if (Tree.SelectedItem != null)
                {
                    return Tree.SelectedItem as GroupingItemViewModel;
                }

                return null;
            }
        }

        public IGroupingItemModel SelectedModel
        {
            get { return SelectedVM != null ? SelectedVM.Model : null; }
        }

        /// <summary>
        /// Only a template parent is reported. A selected node whose parent is not a
        /// GroupTemplateViewModel, or which has no parent, gives null.
        /// </summary>
        public IGroupingItemModel ParentModel
        {
            get
            {
                if (SelectedVM == null)
                {
                    return null;
                }

                SpeakerTemplate parent = null;

                // if the parent is a template, we want its model
                var vm = (SelectedVM.Parent as GroupTemplateViewModel);
                if (vm != null)
                {
                    parent = vm.Model as SpeakerTemplate;
                }

                return parent;
            }
        }


        /// <summary>
        /// EQ tuning is allowed for a node with children or a user group. All of the node's
        /// bandpasses must then be associated, which needs at least one, and each associated
        /// bandpass must resolve to a known device node.
        /// </summary>
        public bool IsValidEQTuningSelection
        {
            get
            {
                var vm = SelectedVM as CircuitBandpassGroupViewModel;
                if ((SelectedVM != null && SelectedVM.Children.Count > 0) ||
                    IsUserGroup(vm))
                {
                    if (GroupSelectionIsFullyAssociated())
                        return GroupSelectionHasValidEQSVs();
                }
                return false;
            }
        }

        /// <summary>
        /// Array tapering needs a venue-side selection whose bandpasses are all associated, each
        /// with a device node, and not all subwoofers. It must also be either a template that
        /// directly lists arrays or a circuit group whose name contains "Circuit".
        /// </summary>
        public bool IsValidArrayTaperingSelection
        {
            get
            {
                if (!IsVenueGroupItemSelected)
                    return false;

                if (GroupSelectionIsFullyAssociated() && GroupSelectionHasValidEQSVs() && !GroupContainsAllSubs())
                {
                    // Check if Array Group
                    var model = (SelectedVM as GroupTemplateViewModel)?.Model as SpeakerTemplate;
                    if (model != null && model.ArrayChildrenKeys.Any())
                        return true;

                    // Check if Circuit Group
                    if (SelectedVM is CircuitBandpassGroupViewModel viewModel &&
                        viewModel.Name.Contains("Circuit"))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True only when the selection has at least one bandpass and every one is a subwoofer
        /// type. An empty group gives false.
        /// </summary>
        private bool GroupContainsAllSubs()
        {
            if (SelectedVM == null)
                return false;
            var groupModel = SelectedVM.Model;
            var retVal = false;
            if (groupModel.Bandpasses.Count > 0)
            {
                retVal = groupModel.Bandpasses.All((x => x.IsSubwooferType));
            }

            return retVal;
        }

        /// <summary>
        /// True only for a template sitting directly under the Venue root, the top-level venue
        /// groups.
        /// </summary>
        public bool IsVenueSelection
        {
            get
            {
                var vm = SelectedVM as GroupTemplateViewModel;
                return vm != null && vm.Model != null && vm.Model.ParentGuid == VenueGroupingGuid;
            }
        }

        /// <summary>
        /// Each button flag setter raises change notification even when the value does not change.
        /// The ribbon reads these flags through the Can* properties refreshed by
        /// UpdateRibbonButtons.
        /// </summary>
        public bool NewEnabled
        {
            get { return _newEnabled; }
            set
            {
                _newEnabled = value;
                NotifyPropertyChanged("NewEnabled");
            }
        }

        public bool EditEnabled
        {
            get { return _editEnabled; }
            set
            {
                _editEnabled = value;
                NotifyPropertyChanged("EditEnabled");
            }
        }

        public bool DelEnabled
        {
            get { return _delEnabled; }
            set
            {
                _delEnabled = value;
                NotifyPropertyChanged("DelEnabled");
            }
        }

        public bool DupEnabled
        {
            get { return _dupEnabled; }
            set
            {
                _dupEnabled = value;
                NotifyPropertyChanged("DupEnabled");
            }
        }

        public bool RenameEnabled
        {
            get { return _renameEnabled; }
            set
            {
                _renameEnabled = value;
                NotifyPropertyChanged("RenameEnabled");
            }
        }

        public bool OkEnabled
        {
            get { return _okEnabled; }
            set
            {
                _okEnabled = value;
                NotifyPropertyChanged("OkEnabled");
            }
        }

        public bool CancelEnabled
        {
            get { return _cancelEnabled; }
            set
            {
                _cancelEnabled = value;
                NotifyPropertyChanged("CancelEnabled");
            }
        }

        /// <summary>
        /// Plain property without change notification. The Mode setter writes it for the AtRest and
        /// MakeNew modes.
        /// </summary>
        public string Instructions { get; set; }

        /// <summary>
        /// A session change may alter the user's access rights, so the mute-protection permission
        /// is re-read.
        /// </summary>
        public void Handle(ISessionChangedMessage message)
        {
            NotifyOfPropertyChange(() => CanToggleMuteProtection);
        }

        /// <summary>
        /// Venue selection changes can end an idle edit state or change whether OK is allowed.
        /// </summary>
        public void Handle(SelectionEvent events)
        {
            CheckOkEnablingAfterCheckReset();
        }

        /// <summary>
        /// Main mode-change reaction. It attaches or detaches the static EQ-filter handler around
        /// BandPassGroupEdit, updates group enabling, and rebuilds the tree on entering Device. It
        /// clears selections that do not fit the new mode, resets editing when leaving Offline, and
        /// refreshes every mode-dependent bound property.
        /// </summary>
        public void Handle(IModeChangedMessage message)
        {
            // The static EQ-filter handler is attached only while BandPassGroupEdit is active. On
            // entering, removing before adding keeps it from being attached twice, and both roots
            // then re-detect their filters.
            var leavingMsg = message as IModeLeavingMessage;
            if (leavingMsg != null && leavingMsg.CallingMode.Equals(PMOnlineControl.BandPassGroupEdit))
            {
                EQTuningPanelViewModel.StaticEQFilterChanged -= OnStaticEQFilterChanged;
            }
            else
            {
                var enteredMsg = message as IModeEnteredMessage;
                if (enteredMsg != null && enteredMsg.CallingMode.Equals(PMOnlineControl.BandPassGroupEdit))
                {
                    EQTuningPanelViewModel.StaticEQFilterChanged -= OnStaticEQFilterChanged;
                    EQTuningPanelViewModel.StaticEQFilterChanged += OnStaticEQFilterChanged;
                    _venueItem?.DetectFiltersInSubTree();
                    _userGroupsItem?.DetectFiltersInSubTree();
                }
            }


            // On any entered message, group enabling is refreshed. Entering Device also rebuilds
            // the whole tree.
            if (message is IModeEnteredMessage)
            {
                UpdateGroupEnabling();
                if (((IModeEnteredMessage)message).CallingMode.Equals(PMOnlineControl.Device))
                    InitializeTree();

                UpdateToggleButtonVisibility();
            }
            else
            {
                // For the other message kinds, only while PresetControlOffline is active, leaving
                // GroupEQ or GroupArrayTapering refreshes enabling so groups disabled by those
                // modes become usable again.
                if (_stateMachine.IsInMode(PMOnlineControl.PresetControlOffline))
                {
                    var gmsg = message as IModeLeftMessage;
                    if (gmsg != null)
                    {
                        var eqLeaving = gmsg.CallingMode.Equals(PMModeFunctions.GroupEQ);
                        var gaLeaving = gmsg.CallingMode.Equals(PMModeFunctions.GroupArrayTapering);
                        if (eqLeaving || gaLeaving)
                            UpdateGroupEnabling();
                    }
                }
            }

            // The flag starts true for every message kind. It turns false when the
            // measurement-show tab is being entered or when RunShowMode is active, which keeps the
            // current selection in those cases.
            var isEntering = true;
            var msg = message as IModeEnteringMessage;
            if (msg != null)
            {
                if (msg.CallingMode.Equals(PMMeasurementShow.MeasurementShowRibbonTab))
                    isEntering = false;

                if (msg.CallingMode.Equals((PMModeFunctions.SignalGenerator)))
                    DetermineAndUpdateSigGenState();


            }

            var leavingModeMessage = message as IModeLeavingMessage;
            if (leavingModeMessage != null)
            {
                if (leavingModeMessage.ModesEntering.Contains(PMMeasurementShow.MeasurementShowRibbonTab))
                    isEntering = false;
            }


            if (_stateMachine.IsInMode(PMOnlineControl.RunShowMode))
                isEntering = false;

            // A selection is cleared unless the calling mode is ArrayConfiguration or
            // BandPassGroupEdit, or the current selection is still valid for EQ tuning or array
            // tapering.
            if (isEntering)
            {
                var modeType = message.CallingMode;
                if (!modeType.Equals(PMOnlineControl.ArrayConfiguration) &&
                    !modeType.Equals(PMOnlineControl.BandPassGroupEdit) &&
                    !IsValidEQTuningSelection && !IsValidArrayTaperingSelection)
                {
                    ClearVenueSelectionAndHighlight();
                    ClearTreeViewSelections();
                }
            }

            // Outside group EQ mode, the selected group's bandpasses are selected again so the
            // venue highlight keeps matching the tree.
            if (!IsInGroupEQMode && SelectedVM != null && SelectedVM.Model != null && SelectedVM.Model.Bandpasses != null && SelectedVM.Model.Bandpasses.Count > 0)
            {
                SelectedVM.Model.Bandpasses.ForEach(bp => bp.Select());
            }

            // Leaving Offline drops any half-finished group edit: back to AtRest, with the
            // top-level tree items enabled again.
            if (message is IModeLeavingMessage && message.CallingMode.Equals(PMOnlineControl.Offline))
            {
                ResetEditGroupsMode();
            }

            // These go through this class's own PropertyChanged event, not the base Screen
            // notification.
            NotifyPropertyChanged("CanToggleMuteProtection");
            NotifyPropertyChanged("EditPanelVisibility");
            NotifyPropertyChanged("SigGenVisibility");
            NotifyPropertyChanged("ToogleProtectionVisibility");
            NotifyPropertyChanged("IsMuteProtectOn");
        }

        /// <summary>
        /// Rebuilds the tree and maps from scratch: clear the reverse index, back up and clear
        /// GroupingMap, and clear and reload both roots' children. It then adds the Venue root to
        /// the map, rebuilds the reverse index, recomputes mute states and filter markers, and
        /// re-hooks bandpass muting events. Callers use it on entering Device mode or before data
        /// checks that pass needsInit.
        /// </summary>
        public void InitializeTree()
        {
            BandpassToGroupingItemMap.Clear();

            // The current map is backed up inside GroupingMap before it is cleared.
            GroupingMap.BackupMap();
            GroupingMap.Map.Clear();

            _venueItem.Children.Clear();
            _userGroupsItem.Children.Clear();

            _venueItem.ExpandSubTree();
            _venueItem.LoadChildren();
            // Only the Venue root is placed in the map, with all its bandpasses. The User Groups
            // root is not, so DetermineAndUpdateMuteState skips it.
            GroupingMap.Map.Add(_venueItem, _venueItem.Model.Bandpasses);

            _userGroupsItem.ExpandSubTree();
            _userGroupsItem.LoadChildren();

            UpdateBandpassToGroupingMap();

            foreach (var pair in GroupingMap.Map)
            {
                DetermineAndUpdateMuteState(pair.Key);
            }

            _venueItem.DetectFiltersInSubTree();
            _userGroupsItem.DetectFiltersInSubTree();

            // Removing before adding keeps each bandpass's handler attached once, however often
            // the tree is rebuilt.
            foreach (var bandpass in BandpassToGroupingItemMap.Keys.ToList())
            {
                bandpass.BandpassMutingChanged -= BandpassMutingChanged;
                bandpass.BandpassMutingChanged += BandpassMutingChanged;
            }
        }

        /// <summary>
        /// Muting changes can change the mute-protection permission, so it is re-read.
        /// </summary>
        private void OnMutingChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(new PropertyChangedEventArgs("CanToggleMuteProtection"));
        }

        private void OnSoloMultipleOrMuteProtectionChanged(object sender, EventArgs e)
        {
            NotifyOfPropertyChange(() => CanToggleMuteProtection);
        }

        /// <summary>
        /// Generator state is recomputed unless the signal-generator mute action is suspended.
        /// </summary>
        private void OnSignalGeneratorStatusChanged(object sender, EventArgs e)
        {
            if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.SignalGeneratorMute))
                DetermineAndUpdateSigGenState();
        }

        /// <summary>
        /// Inverts GroupingMap. Example: map {A: [b1, b2], B: [b2]} gives b1: [A] and b2: [A, B]. A
        /// bandpass listed twice under one node adds that node twice.
        /// </summary>
        public static void UpdateBandpassToGroupingMap()
        {
            BandpassToGroupingItemMap.Clear();
            foreach (var pair in GroupingMap.Map)
            {
                foreach (var bandpass in pair.Value)
                {
                    if (!BandpassToGroupingItemMap.ContainsKey(bandpass))
                    {
                        BandpassToGroupingItemMap.Add(bandpass, new List<GroupingItemViewModel>());
                    }
                    BandpassToGroupingItemMap[bandpass].Add(pair.Key);
                }
            }
        }

        /// <summary>
        /// Removes an array key from every template that lists it. A template left with no keys is
        /// removed from AllTemplates and GroupingMap, and so is each ancestor left with no child
        /// templates. The upward walk stops at the Venue root, at an ancestor that still has child
        /// templates, or at an unknown id.
        /// </summary>
        public void PurgeKey(IVenueElementKey key)
        {
            foreach (var template in AllTemplates.Where(t => t.ArrayChildrenKeys.Contains(key)).ToList())
            {
                template.ArrayChildrenKeys.Remove(key);
                if (template.ArrayChildrenKeys.Count == 0)
                {
                    //remove template and all its parents;
                    var parentGuid = template.ParentGuid;
                    GroupingMap.Map.Where(x => x.Key.Model.GuidId == template.GuidId).ToList().ForEach(
                        item => GroupingMap.Map.Remove(item.Key));
                    AllTemplates.Remove(template);

                    SpeakerTemplate parentTemplate = null;
                    // Example: key K only in T, under P, under the Venue root. Once T is gone no
                    // template has parent P, so P is removed, and the walk stops at the Venue
                    // root. A second child of P would have stopped it at P.
                    while (parentGuid != VenueGroupingGuid)
                    {
                        if (AllTemplates.Any(x => x.ParentGuid == parentGuid))
                        {
                            break;
                        }

                        parentTemplate = GetTemplate(parentGuid);
                        if (parentTemplate == null)
                        {
                            break;
                        }

                        GroupingMap.Map.Where(x => x.Key.Model.GuidId == parentTemplate.GuidId).ToList().ForEach(
                            item => GroupingMap.Map.Remove(item.Key));

                        parentGuid = parentTemplate.ParentGuid;
                        AllTemplates.Remove(parentTemplate);
                    }
                }
            }
        }

        /// <summary>
        /// Only the top-level tree items are visited. Each updates its own visibility.
        /// </summary>
        private void UpdateToggleButtonVisibility()
        {
            if (Tree == null)
                return;

            foreach (var treeViewItem in Tree.Items.OfType<GroupingItemViewModel>())
            {
                treeViewItem.UpdateVisibility();
            }
        }

        /// <summary>
        /// A muting change refreshes the mute state of every node containing the bandpass, but only
        /// when the bandpass is associated and appears in the reverse index.
        /// </summary>
        private void BandpassMutingChanged(IBandpass bandpass)
        {
            var gmvms = BandpassToGroupingItemMap.GetValueOrDefault(bandpass);
            if (gmvms == null || !gmvms.Any())
                return;

            if (bandpass.IsAssociated)
            {
                gmvms.ForEach(DetermineAndUpdateMuteState);
            }
        }

        /// <summary>
        /// Tree-control event entry point. It uses the new selected value.
        /// </summary>
        public void TreeSelectionChange(RoutedPropertyChangedEventArgs<object> e)
        {
            HandleTreeSelectionChange(e.NewValue);
        }

        /// <summary>
        /// Entry point for selection made from code, sharing the same handling as the tree event.
        /// </summary>
        public void ManualTreeSelectionChange(object selectedItem)
        {
            HandleTreeSelectionChange(selectedItem);
        }

        /// <summary>
        /// Reacts to a new tree selection under a wait cursor. It resets the buttons, enables
        /// actions by node kind, selects the node's bandpasses in the venue, raises
        /// SelectionChanged, and refreshes the Can* properties of the shell, run-show ribbon and
        /// venue view model.
        /// </summary>
        private void HandleTreeSelectionChange(object selectedItem)
        {
            using (new WaitCursor())
            {
                var shellVm = ServiceLocator.Instance.GetService<IPMShell>();
                // Every selection starts with only New enabled. The branches below enable more
                // according to what was picked.
                DelEnabled = EditEnabled = OkEnabled = CancelEnabled = RenameEnabled = DupEnabled = false;
                NewEnabled = true;
                UpdateRibbonButtons();

                // With nothing selected or no view, the shell still re-reads whether Group EQ and
                // Array Tapering can be shown.
                if (selectedItem == null || Tree == null)
                {
                    shellVm.NotifyOfPropertyChange("CanShowGroupEQ");
                    shellVm.NotifyOfPropertyChange("CanShowGroupArrayTapering");
                    return;
                }

                // Selecting the User Groups root detaches the EQ graph and disables the tapering
                // panel, and returns without touching venue selection.
                var venue = selectedItem as GroupTemplateViewModel;
                if (venue != null && venue == _userGroupsItem)
                {
                    NewEnabled = true;
                    shellVm.NotifyOfPropertyChange("CanShowGroupEQ");
                    shellVm.NotifyOfPropertyChange("CanShowGroupArrayTapering");
                    var eqViewModel = ServiceLocator.Instance.GetService<IEQTuningPanelViewModel>() as EQTuningPanelViewModel;
                    eqViewModel.DetachEqGraph();

                    var arrayTaperingViewModel = ServiceLocator.Instance.GetService<IGroupArrayTaperingViewModel>() as GroupArrayTaperingViewModel;
                    arrayTaperingViewModel.DisableandDetach();

                    return;
                }

                var user = selectedItem as CircuitBandpassGroupViewModel;

                // The Venue root is recognised by its display name, not by identity with the root
                // node.
                var isVenueItem = venue != null && venue.Name == "Venue";
                var isUserGroup = IsUserGroup(user);
                var canOperateOnGroupBandpasses = user != null && !(isUserGroup);

                // Only user groups get Rename, Duplicate, Edit and Delete.
                if (isUserGroup)
                {
                    RenameEnabled = DupEnabled = true;
                    EditEnabled = DelEnabled = true;
                }

                // IsVenueGroupItemSelected reads the tree's current selection, not the argument.
                // This enables Rename for venue-side templates other than the Venue root, but not
                // for non-user circuit groups.
                if (!isVenueItem && IsVenueGroupItemSelected && !canOperateOnGroupBandpasses)
                {
                    RenameEnabled = true;
                }

                // Unless BandpassSelectionChanged has suppressed it, any previous venue bandpass
                // selection is dropped before the new group's bandpasses are selected.
                if (_clearBandpassesInTreeSelectChange)
                    _pmVenueViewModel.UnselectAllBandpasses(false);

                if (venue != null)
                {
                    Foundation.HLogger.Information("User selected System Group: " + (venue.Name ?? "Unknown"),
                        "SystemGroup");
                    // In group EQ mode a template only gets the tree highlight, with venue
                    // bandpasses cleared. Otherwise all its bandpasses are selected in the venue.
                    if (IsInGroupEQMode)
                    {
                        _pmVenueViewModel.UnselectAllBandpasses(true);
                        venue.IsSelected = true;
                    }
                    else
                    {
                        venue.Model.Bandpasses.ForEach(bp => bp.Select());
                    }
                }
                else if (user != null)
                {
                    // A circuit or user group always selects its bandpasses in the venue.
                    Foundation.HLogger.Information("User selected System Group: " + (user.Name ?? "Unknown"),
                        "SystemGroup");
                    user.Bandpasses.ForEach(bp => bp.Select());
                }

                if (SelectionChangedEvent != null)
                {
                    if (selectedItem is GroupingItemViewModel)
                        SelectionChangedEvent();
                }

                // The shell, run-show ribbon and venue view model re-read their Can* properties,
                // then the ribbon buttons are refreshed again because the button flags changed
                // above.
                shellVm.NotifyOfPropertyChange("CanShowGroupEQ");
                shellVm.NotifyOfPropertyChange("CanShowGroupArrayTapering");

                ServiceLocator.Instance.GetService<IPMRunShowRibbonViewModel>().NotifyOfPropertyChange("CanShowGroupEQ");
                _pmVenueViewModel.NotifyOfPropertyChange("CanOpenMeasurementMode");
                UpdateRibbonButtons();
            }
        }

        /// <summary>
        /// Accepts only GroupingItemViewModel items.
        /// </summary>
        public bool IsSelectedItemValid(object item)
        {
            return item is GroupingItemViewModel ? true : false;
        }

        /// <summary>
        /// A user group is a circuit group whose parent node is the User Groups root itself. Null
        /// or unparented nodes give false.
        /// </summary>
        private bool IsUserGroup(CircuitBandpassGroupViewModel vm)
        {
            if (vm == null) return false;
            var parentTemplate = vm.Parent as GroupTemplateViewModel;
            if (parentTemplate == null) return false;
            return (parentTemplate == _userGroupsItem);
        }

        /// <summary>
        /// Duplicates a group as a new user group. The user is offered a default name, and an empty
        /// or cancelled name aborts. The copy gets the source model's bandpass list, is added to
        /// UserGroups, GroupingMap and the root's children, and the root reloads its children.
        /// </summary>
        private void CreateNewUserGroup(CircuitBandpassGroupViewModel usergrp)
        {
            var name = ModifyGroupName(GetDefaultGroupName(usergrp.Bandpasses));

            if (string.IsNullOrEmpty(name))
                return;
            var newGroup = new CircuitBandpassGroup(name, usergrp.Model.Bandpasses, UserGroupingGuid)
                {
                    IsUserGroup = true
                };

            var vm = new CircuitBandpassGroupViewModel(newGroup, usergrp.Parent as GroupTemplateViewModel);
            UserGroups.Add(newGroup);
            GroupingMap.Map.Add(vm, _userGroupsItem.Model.Bandpasses);
            _userGroupsItem.Children.Add(vm);
            _userGroupsItem.LoadChildren();
        }

        /// <summary>
        /// Programmatic creation without a prompt. The new group's TemplateIndex is one above the
        /// highest existing user-group index, or 1 for the first, so existing indexes 1 and 4 give
        /// 5. The root reloads its children from UserGroups, and the new id is returned.
        /// </summary>
        public Guid CreateNewUserGroup(string name, List<IBandpass> groupableItems)
        {
            var newGroup = new CircuitBandpassGroup(name, groupableItems, UserGroupingGuid)
                           {
                               IsUserGroup = true,
                               TemplateIndex = (UserGroups.Any() ? UserGroups.Max(t => t.TemplateIndex) : 0) + 1
                           };
            UserGroups.Add(newGroup);
            _userGroupsItem.LoadChildren();
            return newGroup.GuidId;
        }

        /// <summary>
        /// Removes every user group sharing any bandpass with the list, resetting its EQ parameters
        /// but keeping its EQ mapping entry. For each such group, every GroupingMap entry of any
        /// kind whose list overlaps the bandpasses is removed too.
        /// </summary>
        public void ClearAffectedUserGroups(List<IBandpass> bandpasses)
        {
            foreach (var userGroup in UserGroups.ToList())
            {
                if (userGroup.Bandpasses.Any(bandpasses.Contains))
                {
                    RemoveFromUserGroupCollection(userGroup);
                    foreach (var pair in GroupingMap.Map.ToList().Where(pair => pair.Value.Any(bandpasses.Contains)))
                    {
                        GroupingMap.Map.Remove(pair.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Removes every user group holding a bandpass that is not a SpeakerBandpass or has been
        /// disposed, resetting its EQ parameters. Each time, GroupingMap entries containing a null
        /// bandpass are removed as well.
        /// </summary>
        public void ValidateUserGroups()
        {
            foreach (var userGroup in UserGroups.ToList())
            {
                var bps = userGroup.Bandpasses.Select(bandpass => bandpass as SpeakerBandpass);
                if (bps.Any(sbp => sbp == null || sbp.Disposed))
                {
                    RemoveFromUserGroupCollection(userGroup);
                    foreach (var pair in GroupingMap.Map
                                                    .ToList()
                                                    .Where(pair => pair.Value.Any(bp => bp == null)))
                    {
                        GroupingMap.Map.Remove(pair.Key);
                    }
                }
            }
        }

        /// <summary>
        /// The venue shows exactly the given bandpasses as selected.
        /// </summary>
        private void SelectInVenueView(List<IBandpass> bandpasses)
        {
            _pmVenueViewModel.UnselectAllBandpasses(true);
            bandpasses.ForEach(bp => bp.Select());
        }

        /// <summary>
        /// Sets which non-template nodes can be used in the current mode. In group EQ mode only
        /// user groups are enabled, in array tapering only nodes whose name contains "Circuit", and
        /// otherwise all. Template nodes are never changed here.
        /// </summary>
        public void UpdateGroupEnabling()
        {
            if (GroupingMap == null)
                return;

            var isArrayTaperingMode = IsInGroupArrayTaperingMode;
            var isGroupEQingMode = IsInGroupEQMode;
            foreach (var pair in GroupingMap.Map.Where(pair => !(pair.Key is GroupTemplateViewModel)))
            {
                if (isGroupEQingMode)
                    pair.Key.IsEnabled = pair.Key.Model.IsUserGroup;
                else if (isArrayTaperingMode)
                    pair.Key.IsEnabled = pair.Key.Name.Contains("Circuit");
                else
                    pair.Key.IsEnabled = true;
            }

        }

        /// <summary>
        /// Finds the first non-user group named with "Circuit" that holds the bandpass and returns
        /// the name without the "Circuit" prefix and the one character after it. Example: "Circuit
        /// 12" gives "12". No match gives an empty string.
        /// </summary>
        public string FindCircuitGroupId(SpeakerBandpass bandpass)
        {
            if (GroupingMap == null)
                return String.Empty;

            foreach (var pair in GroupingMap.Map.Where(pair => pair.Key.Name.Contains("Circuit"))
                        .Where(pair => !pair.Key.Model.IsUserGroup)
                        .Where(pair => pair.Value.Contains(bandpass)))
            {
                return pair.Key.Name.Remove(0, "Circuit".Length + 1);
            }

            return String.Empty;
        }

        /// <summary>
        /// An empty group counts as not associated, so this returns true only for a non-empty group
        /// whose bandpasses are all associated.
        /// </summary>
        public bool GroupSelectionIsFullyAssociated()
        {
            if (SelectedVM == null)
                return false;

            var bandpassList = SelectedVM.Model.Bandpasses;

            if (bandpassList.Count > 0)
            {
                return (bandpassList.All((bp => (bp.IsAssociated))));
            }
            return false;
        }

        /// <summary>
        /// Unlike the association check, an empty group passes here, because All over no items is
        /// true.
        /// </summary>
        public bool GroupSelectionHasValidEQSVs()
        {
            if (SelectedVM == null)
                return false;
            return SelectedVM.Model.Bandpasses.All(bp => bp.IsAssociated && BandpassHasValidEQSVs(bp));
        }

        /// <summary>
        /// A bandpass is valid when its associated bandpass carries channel data whose device key
        /// resolves to a node in the node collection manager.
        /// </summary>
        private bool BandpassHasValidEQSVs(IBandpass bandpass)
        {
            var speakerBandpass = bandpass.AssociatedBandpass as IChannelData;
            if (speakerBandpass == null)
                return false;
            var node = NodeCollectionManager.Instance.GetNodeByKey(speakerBandpass.DeviceKey);
            return node != null;
        }

        /// <summary>
        /// Starts as MakeNew so the constructor's switch to AtRest is treated as a change.
        /// </summary>
        private Modes _mode = Modes.MakeNew;

        /// <summary>
        /// Setting the current value again does nothing. AtRest, Selecting and MakeNew each set the
        /// selection mode and the button flags. Editing and other values only store the mode, and
        /// OnEdit sets its own buttons.
        /// </summary>
        public Modes Mode
        {
            get { return _mode; }
            set
            {
                if (_mode == value) return;

                _mode = value;

                switch (_mode)
                {
                    // Idle state: single-select, only New enabled, instructions cleared, tree
                    // selection cleared.
                    case Modes.AtRest:
                        SetBandpassSelectionMode(SelectionMode.Single);
                        NewEnabled = true;
                        DelEnabled = OkEnabled = CancelEnabled = EditEnabled = DupEnabled = RenameEnabled = false;
                        Instructions = string.Empty;
                        ClearTreeViewSelections();
                        break;
                    // Transient state used while a rename or duplicate prompt is open.
                    case Modes.Selecting:
                        SetBandpassSelectionMode(SelectionMode.Single);
                        NewEnabled = DelEnabled = EditEnabled = DupEnabled = RenameEnabled = true;
                        OkEnabled = CancelEnabled = false;
                        break;
                    // Starting a new group: multi-select, all tree and venue selections cleared,
                    // only Cancel enabled until CheckOkEnablingAfterCheckReset finds a selection.
                    case Modes.MakeNew:
                        SetBandpassSelectionMode(SelectionMode.Multiple);
                        ClearSelections();
                        Instructions = "Select Items For New User Group";
                        NewEnabled = DelEnabled = OkEnabled = EditEnabled = DupEnabled = RenameEnabled = false;
                        CancelEnabled = true;
                        _pmVenueViewModel.UnselectAll();
                        EnableVenueItemSelection(false);
                        ClearVenueSelectionAndHighlight();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns to idle and enables the top-level tree items that edit and new modes disabled.
        /// </summary>
        public void ResetEditGroupsMode()
        {
            Mode = Modes.AtRest;
            EnableVenueItemSelection(true);
            UpdateRibbonButtons();
        }

        /// <summary>
        /// Separate map used only by the array-configuration backup and restore. It is not the same
        /// as the backup GroupingMap keeps for itself.
        /// </summary>
        private readonly GroupingMap _backupMap = new GroupingMap();

        /// <summary>
        /// The ribbon's group buttons are bound to Can* properties on the venue view model, so each
        /// one is told to re-read the flags here.
        /// </summary>
        public void UpdateRibbonButtons()
        {
            var viewModel = ServiceLocator.Instance.GetService<IPMVenueViewModel>();
            if (viewModel != null)
            {
                viewModel.NotifyOfPropertyChange("CanDeleteEditGroups");
                viewModel.NotifyOfPropertyChange("CanDuplicateEditGroups");
                viewModel.NotifyOfPropertyChange("CanRenameEditGroups");
                viewModel.NotifyOfPropertyChange("CanNewEditGroups");
                viewModel.NotifyOfPropertyChange("CanOKNewEditGroups");
                viewModel.NotifyOfPropertyChange("CanEditGroups");
                viewModel.NotifyOfPropertyChange("CanCancelNewEditGroups");
            }
        }

        /// <summary>
        /// After the venue selection changes, OK enabling is re-evaluated. Outside Editing, when
        /// the selected group's bandpasses no longer equal the venue selection by count or
        /// membership, the tree selection is cleared but the venue selection is kept. Example:
        /// group [b1, b2] with only b1 selected has different counts, so the tree is cleared.
        /// </summary>
        public void BandpassSelectionChanged()
        {
            CheckOkEnablingAfterCheckReset();
            if (SelectedVM == null)
                return;
            // Venue bandpasses that are not SpeakerBandpass become null entries in the list below.
            var groupBandpasses = SelectedVM.Model.Bandpasses;
            List<SpeakerBandpass> venueBandpasses = _pmVenueMediator.GetSpeakerBandpasses()
                                                                    .Where(bp => bp.IsSelected)
                                                                    .Select(bp => bp as SpeakerBandpass)
                                                                    .ToList();

            //If in edit mode user needs to press ok
            if (Mode == Modes.Editing) return;

            if (groupBandpasses.Count != venueBandpasses.Count ||
                groupBandpasses.Any(bp => !venueBandpasses.Contains<IBandpass>(bp)))
            {
                // Clearing the tree fires a selection change. The flag stops that handler from
                // unselecting the bandpasses the user just chose.
                _clearBandpassesInTreeSelectChange = false;
                ClearTreeViewSelections();
                _clearBandpassesInTreeSelectChange = true;
            }

        }

        /// <summary>
        /// Outside MakeNew and Editing, CheckForReset may drop to idle. Inside those modes, OK is
        /// enabled only when at least one bandpass is selected and no amplifiers are selected.
        /// </summary>
        private void CheckOkEnablingAfterCheckReset()
        {
            if (!CheckForReset())
            {
                if (Mode == Modes.MakeNew || Mode == Modes.Editing)
                {
                    OkEnabled = _pmVenueMediator.GetAllBandpasses().Any(bp => bp.IsSelected) &&
                                _pmVenueMediator.SelectedAmps.Count == 0;
                }
            }
            UpdateRibbonButtons();
        }

        /// <summary>
        /// In Offline mode with no group being built or edited, the mode is forced back to AtRest
        /// and true is returned. Otherwise nothing changes and false is returned.
        /// </summary>
        private bool CheckForReset()
        {
            if (!_stateMachine.IsInMode(PMOnlineControl.Offline)
                || Mode == Modes.MakeNew || Mode == Modes.Editing)
                return false;
            Mode = Modes.AtRest;
            return true;
        }

        /// <summary>
        /// Clears the tree selection and then the venue selection and highlight.
        /// </summary>
        private void ClearSelections()
        {
            ClearTreeViewSelections();
            ClearVenueSelectionAndHighlight();
        }

        /// <summary>
        /// Unselects the venue bandpasses and all venue items, then refreshes the ribbon buttons.
        /// </summary>
        private void ClearVenueSelectionAndHighlight()
        {
            _pmVenueViewModel.UnselectAllBandpasses(true);
            _pmVenueViewModel.UnselectAll();
            UpdateRibbonButtons();
        }

        /// <summary>
        /// Deselects every tree item that has a generated container. Items with no container, such
        /// as those inside collapsed branches, return null and are skipped along with their
        /// subtrees.
        /// </summary>
        private void ClearTreeViewSelections()
        {
            if (Tree == null)
                return;

            foreach (var treeViewItem in Tree.Items)
            {
                var item = Tree.ItemContainerGenerator.ContainerFromItem(treeViewItem) as TreeViewItem;
                PerformActionOnTreeviewItemAndChildren(item, o => o.IsSelected = false);
            }
            NewEnabled = true;
            UpdateRibbonButtons();
        }

        /// <summary>
        /// Enables or disables only the top-level tree items, through their view models. Deeper
        /// nodes keep their own IsEnabled.
        /// </summary>
        private void EnableVenueItemSelection(bool enableItems)
        {
            if (Tree == null)
                return;

            foreach (var treeViewItem in Tree.Items)
            {
                var item = Tree.ItemContainerGenerator.ContainerFromItem(treeViewItem) as TreeViewItem;
                if (item == null)
                    continue;

                // The container's DataContext is the view model, so the flag is set on the data
                // and the binding disables the item.
                var gm = item.DataContext as GroupingItemViewModel;
                if (gm != null)
                    gm.IsEnabled = enableItems;
            }
        }

        /// <summary>
        /// Example: three bandpasses give "Group of 3 item(s)".
        /// </summary>
        private static string GetDefaultGroupName(List<IBandpass> groupableItems)
        {
            return "Group of " + groupableItems.Count + " item(s)";
        }

        /// <summary>
        /// Shows the on-screen keypad prefilled with name. It returns the edited text only when the
        /// dialog result is true, and an empty string on cancel, which callers treat as abort.
        /// </summary>
        private string ModifyGroupName(string name)
        {
            OnScreenKeypad edit = new OnScreenKeypad(name, true);
            var result = edit.ShowDialog();
            if (result != null && (bool)result)
            {
                return edit.Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Applies the action to the item first, then recursively to each child that has a
        /// generated container.
        /// </summary>
        private void PerformActionOnTreeviewItemAndChildren(TreeViewItem item, Action<TreeViewItem> action)
        {
            if (item == null)
                return;

            action(item);

            if (!item.HasItems)
                return;

            foreach (var treeViewItem in item.Items)
            {
                var subItem = item.ItemContainerGenerator.ContainerFromItem(treeViewItem) as TreeViewItem;
                PerformActionOnTreeviewItemAndChildren(subItem, action);
            }
        }

        /// <summary>
        /// Published as an aggregator event. Multi-select is turned on only for
        /// SelectionMode.Multiple.
        /// </summary>
        private void SetBandpassSelectionMode(SelectionMode selectMode)
        {
            if (_eventAggregator != null)
                _eventAggregator.Publish(new PMEnableBandpassMultiSelect()
                {
                    enable = selectMode == SelectionMode.Multiple
                });
        }

        /// <summary>
        /// Collects every selected bandpass from all circuits of every circuitable container, in
        /// container, circuit and bandpass order.
        /// </summary>
        private List<IBandpass> GetSelectedBandpasses()
        {
            var bandpasses = new List<IBandpass>();
            foreach (var box in _pmVenueMediator.CircuitableContainers)
            {
                bandpasses.AddRange(
                                    box.CircuitGridModel.GetCircuits()
                                       .SelectMany(circuit => circuit.Bandpasses,
                                                   (circuit, bandpass) => new { circuit, bandpass })
                                       .Where(a => a.bandpass.IsSelected)
                                       .Select(a => a.bandpass));
            }
            return bandpasses;
        }

        /// <summary>
        /// Snapshots GroupingMap and its PrevMap into the private backup map, copying each bandpass
        /// list into a new list so later edits of the live lists do not change the backup. The node
        /// keys and the user-group objects are shared, not copied.
        /// </summary>
        public void ArrayConfigurationBackup()
        {
            _backupMap.Map.Clear();
            _backupMap.PrevMap.Clear();
            foreach (var item in GroupingMap.Map)
            {
                var bps = new List<IBandpass>();
                bps.AddRange(item.Value);
                _backupMap.Map.Add(item.Key, bps);
            }

            foreach (var item in GroupingMap.PrevMap)
            {
                var bps = new List<IBandpass>();
                bps.AddRange(item.Value);
                _backupMap.PrevMap.Add(item.Key, bps);
            }

            // Only the list is copied. Changes inside a user-group object still show through after
            // restore.
            _backupUserGroups = new List<CircuitBandpassGroup>(UserGroups);
        }

        /// <summary>
        /// Replaces GroupingMap's Map and PrevMap with fresh copies of the backup lists, so the
        /// backup stays reusable. ArrayConfigurationBackup must have run first.
        /// </summary>
        public void ArrayConfigurationRestore()
        {
            GroupingMap.Map.Clear();
            GroupingMap.PrevMap.Clear();
            foreach (var item in _backupMap.Map)
            {
                var bps = new List<IBandpass>();
                bps.AddRange(item.Value);
                GroupingMap.Map.Add(item.Key, bps);
            }

            foreach (var item in _backupMap.PrevMap)
            {
                var bps = new List<IBandpass>();
                bps.AddRange(item.Value);
                GroupingMap.PrevMap.Add(item.Key, bps);
            }

            // The backup list itself becomes UserGroups, so later additions or removals also
            // change the stored backup.
            UserGroups = _backupUserGroups;
        }

        /// <summary>
        /// Confirms the current action. MakeNew builds a user group from the venue's selected
        /// bandpasses after a name prompt, and an empty name creates nothing. Editing applies the
        /// membership changes to the edited group. Both end at AtRest with the tree items enabled
        /// and the venue selection cleared.
        /// </summary>
        public void OnOK()
        {
            switch (Mode)
            {
                case Modes.MakeNew:
                    {
                        var bandpasses = GetSelectedBandpasses();
                        // Add the selected bandpasses
                        var name = ModifyGroupName(GetDefaultGroupName(bandpasses));
                        if (!string.IsNullOrEmpty(name))
                        {
                            var userGroup = new CircuitBandpassGroup(name, bandpasses, UserGroupingGuid);
                            UserGroups.Add(userGroup);
                            _userGroupsItem.LoadChildren();
                            TeltaNexStorage.IsDirty = true;
                        }
                    }
                    break;
                case Modes.Editing:
                    {
                        ReconcileEditUserGroups();
                    }
                    break;
            }
            Mode = Modes.AtRest;
            EnableVenueItemSelection(true);
            ClearVenueSelectionAndHighlight();
        }

        /// <summary>
        /// Applies the venue selection to the group under edit. _beingEdited must be set, as it is
        /// by OnEdit. When the group has an EQ mapping, removed bandpasses lose their EQ parameters
        /// and added ones get curves. The group is deleted when nothing is left selected, and
        /// otherwise its bandpass list becomes the new selection.
        /// </summary>
        private void ReconcileEditUserGroups()
        {
            var oldBandpasses = _beingEdited.Model.Bandpasses;
            var newBandpasses = GetSelectedBandpasses();

            // Except works on sets, so duplicates collapse. Example: old [b1, b2], new [b2, b3]
            // gives removed [b1] and added [b3].
            var removedBandpass = oldBandpasses.Except(newBandpasses).ToList();
            var addedBandpass = newBandpasses.Except(oldBandpasses).ToList();

            var guid = _beingEdited.Model.GuidId;

            // Without an EQ mapping entry the whole EQ branch, including deletion of an empty
            // group, is skipped, and only the bandpass list is replaced.
            EQTuningPanelViewModel.GroupEQMapping.TryGetValue(guid, out Dictionary<int, PEQ_Params[]> mapping);
            var groupToEdited = UserGroups.Find(gg => gg.GuidId == guid);
            if (mapping != null)
            {
                // remove the bandpasses and their eq params
                var newMapping = new Dictionary<int, PEQ_Params[]>();
                // Each mapping entry's parameter array is copied and rebuilt without the
                // parameters that belong to removed bandpasses.
                foreach (var item in mapping)
                {
                    var newParams = item.Value.ToList();
                    foreach (var removeBp in removedBandpass)
                    {
                        // This runs for each mapping entry, but removing a bandpass already
                        // removed does nothing.
                        groupToEdited?.Bandpasses.Remove(removeBp);
                        var speakerBandpass = removeBp.AssociatedBandpass as IChannelData;
                        if (speakerBandpass == null)
                            continue;

                        var node = NodeCollectionManager.Instance.GetNodeByKey(speakerBandpass.DeviceKey);
                        var bandGroup = PMAmplifierSVTable.GetBandsForChannel(node, speakerBandpass.ChannelNumber);
                        var gainSvi = bandGroup.First().PEQCurveParameters.GainSVI;

                        // A parameter belongs to the removed bandpass when its gain state variable
                        // has the same node address and object address as the gain of the
                        // channel's first band. Those parameters are reset and dropped.
                        var pargams = item.Value.Where(x => x._GainSVI.NodeAddr == node.Address && x._GainSVI.ObjectAddrStr == gainSvi.ObjectAddrStr).ToList();
                        foreach (var a in pargams)
                        {
                            a.ResetStateVariables();
                            newParams.Remove(a);
                        }
                    }
                    newMapping.Add(item.Key, newParams.ToArray());
                }
                // The filtered mapping replaces the old one, and it is read back so the additions
                // below work on the swapped dictionary.
                EQTuningPanelViewModel.SwapEQMapping(guid, newMapping);
                EQTuningPanelViewModel.GroupEQMapping.TryGetValue(guid, out mapping);

                // add the bandpasses and their eq params
                if (addedBandpass.Any() && mapping != null)
                {
                    foreach (var newBp in addedBandpass)
                    {
                        groupToEdited?.Bandpasses.Add(newBp);
                        var speakerBandpass = newBp.AssociatedBandpass as IChannelData;
                        if (speakerBandpass == null)
                            continue;
                        var bandGroup = PMAmplifierSVTable.GetBandsForChannel(
                            NodeCollectionManager.Instance.GetNodeByKey(speakerBandpass.DeviceKey),
                            speakerBandpass.ChannelNumber);

                        var eqVm = ServiceLocator.Instance.GetService<IEQTuningPanelViewModel>() as EQTuningPanelViewModel;
                        eqVm?.AddCurvestoBandpass(bandGroup, guid);
                    }
                }

                if (!newBandpasses.Any())
                {
                    // If the user deletes all of its bp's, we delete the user group.
                    var model = SelectedVM?.Model as CircuitBandpassGroup;
                    RemoveUserGroup(model);
                }
            }
            // RemoveUserGroup sets _beingEdited to null when the group was deleted, so the list is
            // only written back for a surviving group.
            if (_beingEdited != null)
                _beingEdited.Model.Bandpasses = newBandpasses;
            _beingEditedModelCopy = null;
            TeltaNexStorage.IsDirty = true;
        }

        /// <summary>
        /// Restores the snapshot taken by OnEdit, if any, then returns to idle with tree items
        /// enabled and the venue selection cleared.
        /// </summary>
        public void OnCancel()
        {
            EnableVenueItemSelection(true);
            if (_beingEditedModelCopy != null)
            {
                _beingEdited.Model.CopyModel(_beingEditedModelCopy);
            }
            _beingEditedModelCopy = null;
            ResetEditGroupsMode();
            ClearVenueSelectionAndHighlight();
        }

        /// <summary>
        /// Enters MakeNew, which clears selections and sets the buttons, then disables the
        /// top-level tree items until OK or Cancel.
        /// </summary>
        public void OnNew()
        {
            Mode = Modes.MakeNew;
            EnableVenueItemSelection(false);
            ClearVenueSelectionAndHighlight();
            UpdateRibbonButtons();
        }

        /// <summary>
        /// Renames the selected node through the keypad. It needs a view, a selected model and
        /// RenameEnabled. The mode is Selecting while the prompt is open and AtRest afterwards.
        /// </summary>
        public void OnRename()
        {
            if (Tree == null)
                return;

            if (SelectedModel == null)
            {
                return;
            }
            if (!RenameEnabled)
            {
                return;
            }
            Mode = Modes.Selecting;

            var name = ModifyGroupName(SelectedModel.Name);
            if (!string.IsNullOrWhiteSpace(name))
            {
                // A name containing a backslash is refused with a notification. An empty,
                // whitespace-only or unchanged name leaves everything untouched.
                if (name.Contains(@"\"))
                {
                    new Dialog<Answer>
                        (
                        DialogType.Notification,
                        TeltaNexStrings.APP_NAME,
                        "This folder name is invalid and cannot be applied.",
                        Answer.OK);
                }
                else if (!String.Equals(name, SelectedModel.Name, StringComparison.InvariantCulture))
                {
                    // The rename goes through the view model, and the project is marked as
                    // changed.
                    SelectedVM.Name = name;
                    TeltaNexStorage.IsDirty = true;
                }
            }
            Mode = Modes.AtRest;
            ClearVenueSelectionAndHighlight();
        }

        /// <summary>
        /// Deletes the selected node if its model is a circuit bandpass group. The deleted event is
        /// published, the mode goes idle and the project is marked changed whether or not anything
        /// was removed.
        /// </summary>
        public void OnDelete()
        {
            if (Tree == null)
                return;
            if (SelectedVM?.Model is CircuitBandpassGroup model)
            {
                RemoveUserGroup(model);
            }

            _eventAggregator.Publish(new UserGroupEvent() { Mode = Modes.Deleted });
            Mode = Modes.AtRest;
            ClearVenueSelectionAndHighlight();
            TeltaNexStorage.IsDirty = true;
        }

        /// <summary>
        /// Removes the tree's current selection from GroupingMap and the User Groups root, removes
        /// the model from UserGroups along with its EQ mapping, clears the edit state, and rebuilds
        /// the reverse index.
        /// </summary>
        private void RemoveUserGroup(CircuitBandpassGroup model)
        {
            GroupingMap.Map.Remove(SelectedVM);
            RemoveFromUserGroupCollection(model, true);
            _userGroupsItem.Children.Remove(SelectedVM);
            _beingEditedModelCopy = null;
            _beingEdited = null;
            UpdateBandpassToGroupingMap();
        }

        /// <summary>
        /// EQ state variables are always reset. The mapping entry itself is removed only when
        /// removeFromEQTuning is true.
        /// </summary>
        private void RemoveFromUserGroupCollection(CircuitBandpassGroup model, bool removeFromEQTuning = false)
        {
            ResetPeqParams(model, removeFromEQTuning);
            UserGroups.Remove(model);
        }

        /// <summary>
        /// Resets every parameter of every curve in the group's mapping. Groups without a mapping
        /// entry are ignored.
        /// </summary>
        private void ResetPeqParams(CircuitBandpassGroup model, bool removeFromEQTuning)
        {
            if (EQTuningPanelViewModel.GroupEQMapping.ContainsKey(model.GuidId))
            {
                foreach (var pArray in EQTuningPanelViewModel.GroupEQMapping[model.GuidId].Values)
                    foreach (var p in pArray)
                        p.ResetStateVariables();
                if (removeFromEQTuning)
                    EQTuningPanelViewModel.GroupEQMapping.Remove(model.GuidId);
            }
        }

        /// <summary>
        /// Duplicates the selected circuit or user group through CreateNewUserGroup. Other node
        /// types do nothing apart from the mode going to Selecting and back to AtRest.
        /// </summary>
        public void OnDuplicate()
        {
            if (Tree == null)
                return;

            Mode = Modes.Selecting;
            CircuitBandpassGroupViewModel vm = null;

            if (Tree.SelectedItem != null)
            {
                vm = Tree.SelectedItem as CircuitBandpassGroupViewModel;
            }
            if (vm != null)
            {
                CreateNewUserGroup(vm);
                ClearVenueSelectionAndHighlight();
                TeltaNexStorage.IsDirty = true;
            }
            Mode = Modes.AtRest;
        }

        /// <summary>
        /// Starts editing the selected circuit or user group, and does nothing for other nodes. It
        /// snapshots the model for Cancel, selects its bandpasses in the venue, turns on
        /// multi-select, disables the other actions and locks the top-level tree items.
        /// </summary>
        public void OnEdit()
        {
            if (Tree == null)
                return;

            _beingEdited = SelectedVM as CircuitBandpassGroupViewModel;
            if (_beingEdited == null)
            {
                return;
            }

            Mode = Modes.Editing;
            _beingEditedModelCopy = new CircuitBandpassGroup(_beingEdited.Model.Name, _beingEdited.Model.Bandpasses,
                                                             _beingEdited.Model.ParentGuid)
                                    { IsUserGroup = _beingEdited.Model.IsUserGroup };
            SelectInVenueView(_beingEdited.Model.Bandpasses);
            SetBandpassSelectionMode(SelectionMode.Multiple);
            DelEnabled = EditEnabled = DupEnabled = RenameEnabled = false;
            UpdateRibbonButtons();
            EnableVenueItemSelection(false);
        }

        public IWindowRemote Remote
        {
            get { return _remote; }
        }

        // This is based on the XamDockManager.PaneLocation enum
        public DockManagerSettings DefaultDisplaySettings =>
            new DockManagerSettings(true, PaneLocation.DockedLeft, true, true, false, false, false, false, null);

        // Property controlling the dock order of this view
        public DocumentOrderOptions DockOrder
        {
            get { return DocumentOrderOptions.NotApplicable; }
        }

        // Location of the Object (if applicable, eg jukebox would return null)
        public IVenueElementKey AssociatedElementKey
        {
            get { return null; }
        }

        public bool ReplacesViewsOfSameOrder
        {
            get { return false; }
        }

        // This is implemented to support IHaveCustomVisibilityConditions
        public bool CustomVisibilityCondition
        {
            get { return true; }
        }

        /// <summary>
        /// Compares muted bandpasses with the list size: all muted gives Muted, none gives UnMuted,
        /// otherwise Mixed. An empty list gives Muted, because 0 equals 0 is tested first. Null
        /// entries count toward the size but never as muted, so [null, muted] gives Mixed. Nodes
        /// not in GroupingMap are left as they are.
        /// </summary>
        public static void DetermineAndUpdateMuteState(GroupingItemViewModel vm)
        {
            if (!GroupingMap.Map.ContainsKey(vm))
                return;

            var bandpassList = GroupingMap.Map[vm];
            var numMuted = bandpassList.Count(bp => (bp != null) && bp.IsMuted);

            if (numMuted == bandpassList.Count)
            {
                vm.MuteState = MuteStates.Muted;
            }
            else if (numMuted == 0)
            {
                vm.MuteState = MuteStates.UnMuted;
            }
            else
            {
                vm.MuteState = MuteStates.Mixed;
            }
        }

        /// <summary>
        /// Does nothing unless the mediator is in signal-generator mode. For each mapped node only
        /// associated bandpasses are counted: all off gives Muted, none off gives UnMuted,
        /// otherwise Mixed. A node with no associated bandpasses therefore shows Muted.
        /// </summary>
        public static void DetermineAndUpdateSigGenState()
        {
            if (!MuteMediator.Instance.IsInSignalGeneratorMode)
                return;
            foreach (var keyValuePair in GroupingMap.Map)
            {
                var mg = keyValuePair.Key;
                if (!GroupingMap.Map.ContainsKey(mg))
                    return;

                var bandpassList = GroupingMap.Map[mg].Where(b => b.IsAssociated).ToList();
                var numOff = bandpassList.Count(bp => !bp.IsSignalGenerationOn);

                if (numOff == bandpassList.Count)
                {
                    mg.SigGenState = MuteStates.Muted;
                }
                else if (numOff == 0)
                {
                    mg.SigGenState = MuteStates.UnMuted;
                }
                else
                {
                    mg.SigGenState = MuteStates.Mixed;
                }
            }

        }

        /// <summary>
        /// Event used by NotifyPropertyChanged. NotifyOfPropertyChange, used elsewhere in this
        /// class, is the base Screen's own notification path.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #region Outside Call Fixers

        // Only app state files to these
        public static void WriteVenueGroups(XmlTextWriter writer)
        {
            // Writes a VenueGroups element. Each template, the two roots included, gets its name,
            // ids, index and color, plus SGF identity, creation template and hash code when
            // present, and one ArrayKey child per array key. Non-user circuit groups whose name
            // contains "Circuit" follow, each with its parent id and SpeakerBandpass ids.
            writer.WriteStartElement("VenueGroups");
            foreach (var template in AllTemplates)
            {
                writer.WriteStartElement("SpeakerTemplate");
                writer.WriteAttributeString("Name", template.Name);
                writer.WriteAttributeString("GuidId", template.GuidId.ToString());
                writer.WriteAttributeString("ParentGuid", template.ParentGuid.ToString());
                writer.WriteAttributeString("TemplateIndex", template.TemplateIndex.ToString());
                writer.WriteAttributeString("Color", template.Color ?? string.Empty);
                var sGFSpeakerTemplate = template as SGFSpeakerTemplate;
                if (sGFSpeakerTemplate != null && sGFSpeakerTemplate.SGFIdentifier != null)
                {
                    writer.WriteAttributeString("SGFIdentity",
                                                sGFSpeakerTemplate.SGFIdentifier.SGFIdentity.ToString());
                    writer.WriteAttributeString("SGFCreationTemplate",
                                                sGFSpeakerTemplate.CreationTemplate.ToString());
                    writer.WriteAttributeString("SGFHashCode", sGFSpeakerTemplate.HashCode);
                }

                foreach (var arrayChild in template.ArrayChildrenKeys)
                {
                    writer.WriteStartElement("ArrayKey");

                    writer.WriteAttributeString("Key", arrayChild.ToXmlAttributeString());

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            foreach (var pair in GroupingMap.Map)
            {
                var cbgvm = pair.Key as CircuitBandpassGroupViewModel;
                if (cbgvm == null || cbgvm.Model.IsUserGroup)
                    continue;
                {
                    // Only circuit groups named with "Circuit" are saved here. User groups are
                    // saved by WriteUserGroups, and any other circuit groups are not written.
                    if (!(cbgvm.Name.Contains("Circuit")))
                        continue;
                    writer.WriteStartElement("CircuitGroup");
                    writer.WriteAttributeString("Name", cbgvm.Name);
                    writer.WriteAttributeString("GuidId", cbgvm.Model.GuidId.ToString());
                    var tvm = cbgvm.Parent as GroupTemplateViewModel;
                    if (tvm != null)
                    {
                        writer.WriteAttributeString("ParentGuid", tvm.Model.GuidId.ToString());
                    }
                    foreach (var bandpass in cbgvm.Model.Bandpasses)
                    {
                        var sp = bandpass as SpeakerBandpass;
                        if (sp == null)
                            continue;
                        writer.WriteStartElement("Bandpass");
                        writer.WriteAttributeString("GuidId", sp.GuidId.ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        // Only app state file calls this.
        // Restore Templates/Groups last so all state file items can use these for context
        // as needed.
        public static void ReadVenueGroups(XElement groupingTreeElement)
        {
            // Rebuilds AllTemplates from the saved elements and creates a view model for each
            // template. It then fills every template's bandpasses, adds it to GroupingMap,
            // re-links array models to their sibling or alias arrays, and finally rebuilds the
            // saved circuit groups. It relies on the arrays having been loaded before it runs.
            AllTemplates.Clear();
            var templateElements = groupingTreeElement.Elements("SpeakerTemplate");
            var groupTemplates = new List<GroupTemplateViewModel>();
            var factory = ServiceLocator.Instance.GetService<IVenueElementKeyFactory>();
            foreach (var templateElement in templateElements)
            {
                string color = string.Empty;
                var colorAttr = templateElement.Attribute("Color");
                if (colorAttr != null)
                    color = colorAttr.Value;
                var sgfSpeakerTemplateElement = templateElement.Attribute("SGFIdentity");
                var sgfReferenceItemElement = templateElement.Attribute("SGFCreationTemplate");
                SGFCreationTemplate? t = null;
                SGFCreationTemplate temp;
                // An SGF template is created only when both the identity and a parsable creation
                // template are present. Otherwise a plain template is used.
                if ((sgfReferenceItemElement != null) && Enum.TryParse(sgfReferenceItemElement.Value, out temp))
                    t = temp;
                var sgfHashCodeElement = templateElement.Attribute("SGFHashCode");
                var sgfHashCode = sgfHashCodeElement != null ? sgfHashCodeElement.Value : String.Empty;
                SpeakerTemplate newTemplate;
                if ((sgfSpeakerTemplateElement != null) && (t != null))
                    newTemplate = new SGFSpeakerTemplate(string.Empty, Guid.Empty,
                                                         new SGFSpeakerTemplateItems(
                                                                                     new Guid(
                                                                                              sgfSpeakerTemplateElement
                                                                                                  .Value), (SGFCreationTemplate)t,
                                                                                     sgfHashCode), color);
                else
                    newTemplate = new SpeakerTemplate(string.Empty, Guid.Empty, color);

                var nameAttr = templateElement.Attribute("Name");
                if (nameAttr != null)
                    newTemplate.Name = nameAttr.Value;
                var guidAttr = templateElement.Attribute("GuidId");
                if (guidAttr != null)
                {
                    newTemplate.GuidId = new Guid(guidAttr.Value);
                    // Template ids are expected to be unique within the file, which this asserts.
                    Foundation.TelnetLog.Assert(AllTemplates.All((tt) => tt.GuidId != newTemplate.GuidId));
                }

                var indexattr = templateElement.Attribute("TemplateIndex");
                if (indexattr != null)
                    newTemplate.TemplateIndex = Convert.ToInt16(indexattr.Value);

                var parentGuidAttr = templateElement.Attribute("ParentGuid");
                var parentGuid = Guid.Empty;
                if (parentGuidAttr != null)
                {
                    newTemplate.ParentGuid = new Guid(parentGuidAttr.Value);
                }

                foreach (var arrayElement in templateElement.Elements("ArrayKey"))
                {
                    var child = arrayElement.Attribute("Key");
                    if (child != null)
                    {
                        // Keys are rebuilt through the key factory from their XML attribute form,
                        // typed as bandpass keys.
                        newTemplate.ArrayChildrenKeys.Add(factory.MakeKeyFromString(child.Value, VenueElementKeyType.Bandpass));
                    }
                }

                AllTemplates.Add(newTemplate);

                GroupTemplateViewModel parent = null;
                if (parentGuid != VenueGroupingGuid)
                {
                    var found = groupTemplates.Find(t1 => t1.Model.GuidId == parentGuid);
                    if (found != null)
                    {
                        parent = found;
                    }
                }

                var tm = new GroupTemplateViewModel(newTemplate, parent, GroupingMap);

                groupTemplates.Add(tm);
            }

            // Second pass, run once every template exists, so each template can gather its
            // bandpasses from its arrays before being added to GroupingMap.
            foreach (var groupTemplate in groupTemplates)
            {
                var template = groupTemplate.Model as SpeakerTemplate;
                Foundation.TelnetLog.Assert(template != null); // Should NEVER be null
                groupTemplate.Model.Bandpasses = template.GetBandpasses();
                GroupingMap.Map.Add(groupTemplate, groupTemplate.Model.Bandpasses);
            }

            // Here's what could go wrong.  We clear the venues while importing an older project
            // that doesn't have arrays.
            // ReadArrays is called BEFORE readVenueGroups, so this is a problem here.
            // We need to account for this very likely case FINALLY
            // Apparently, FINALLY has arrived!

            var arrays = new Dictionary<Guid, PMRATArrayModel[]>();
            // For every circuitable container, RAT array models receive the array group of their
            // parent template. Other gridded collections have their alias list rebuilt from their
            // saved keys, and keys that no longer resolve are skipped.
            var pmVenueMediator = ServiceLocator.Instance.GetService<IPMVenueItemMediator>();
            foreach (var container in pmVenueMediator.CircuitableContainers)
            {
                var ccgnc = container.Model as CircuitableGriddedNodeCollection;
                if (ccgnc == null)
                    continue;

                var pmRatModel = container.Model as PMRATArrayModel;
                if (pmRatModel != null)
                {
                    // First throws if no template lists the model's key, so every RAT array must
                    // belong to a template.
                    var parentGuid = AllTemplates.First(t => t.ArrayChildrenKeys.Contains(pmRatModel.Key)).ParentGuid;
                    PMRATArrayModel[] arrayGroup = null;
                    if (arrays.ContainsKey(parentGuid))
                    {
                        arrayGroup = arrays[parentGuid];
                    }
                    else
                    {
                        // The group array is sized to the total key count of all templates under
                        // that parent. Template i's first key goes to slot i and, when it has two
                        // keys, its second key goes to the mirrored slot size-i-1. Example: three
                        // templates with two keys each give size 6, filling slots 0 and 5, 1 and
                        // 4, then 2 and 3.
                        var keys = AllTemplates.Where(t => t.ParentGuid == parentGuid).Select(t => t.ArrayChildrenKeys);
                        var size = keys.Sum(c => c.Count);
                        arrayGroup = new PMRATArrayModel[size];

                        for (var i = 0; i < keys.Count(); i++)
                        {
                            var lists = keys.ElementAt(i);
                            var nodeCollection = pmVenueMediator.GetModelWithKey(lists[0]);
                            if (nodeCollection != null)
                            {
                                arrayGroup[i] = nodeCollection as PMRATArrayModel;
                            }

                            if (lists.Count == 2)
                            {
                                nodeCollection = pmVenueMediator.GetModelWithKey(lists[1]);
                                if (nodeCollection != null)
                                {
                                    arrayGroup[size - i - 1] = nodeCollection as PMRATArrayModel;
                                }
                            }
                        }
                        // The array is cached per parent id, so every RAT model under the same
                        // parent is given the same array instance.
                        arrays.Add(parentGuid, arrayGroup);

                    }
                    pmRatModel.InitializeAssociatedArrays(arrayGroup);
                    continue;
                }

                ccgnc.ClearAliasedArrays();
                foreach (var key in ccgnc.AliasedArrayKeys)
                {
                    var node = pmVenueMediator.GetModelWithKey(key);
                    if (node != null)
                    {
                        ccgnc.AddAliasedArray(node);
                    }
                }
            }

            // let's go find our CircuitBandpassGroups
            foreach (var circuitGroupElement in groupingTreeElement.Elements("CircuitGroup"))
            {
                // Circuit groups are rebuilt with their TemplateIndex set to one more than the
                // count of templates sharing their parent, not taken from the file.
                var cbg = new List<IBandpass>();
                var newGroup = new CircuitBandpassGroup(string.Empty, cbg, Guid.Empty);
                var nameAttr = circuitGroupElement.Attribute("Name");
                if (nameAttr != null)
                    newGroup.Name = nameAttr.Value;
                var guidAttr = circuitGroupElement.Attribute("GuidId");
                if (guidAttr != null)
                    newGroup.GuidId = new Guid(guidAttr.Value);
                var parentGuidAttr = circuitGroupElement.Attribute("ParentGuid");
                var parentGuid = Guid.Empty;
                if (parentGuidAttr != null)
                {
                    parentGuid = new Guid(parentGuidAttr.Value);
                }
                newGroup.ParentGuid = parentGuid;
                newGroup.TemplateIndex = AllTemplates.Count(x => x.ParentGuid == newGroup.ParentGuid) + 1;
                foreach (var bandpassElement in circuitGroupElement.Elements("Bandpass"))
                {
                    var bpGuid = bandpassElement.Attribute("GuidId");
                    // Bandpass ids are resolved through the venue mediator. The element is skipped
                    // when the id attribute is missing or the mediator is not a
                    // PMVenueItemMediator.
                    var venueService = ServiceLocator.Instance.GetService<IPMVenueItemMediator>() as PMVenueItemMediator;
                    if (bpGuid != null && venueService != null)
                    {
                        var bp = venueService.GetSpeakerBandpass(new Guid(bpGuid.Value));
                        newGroup.Bandpasses.Add(bp);
                    }
                }
                // The parent node is matched by id among the template view models just built. If
                // none matches, the group view model is created with a null parent.
                var groupParent = groupTemplates.Find(t => t.Model.GuidId == parentGuid);
                var groupVM = new CircuitBandpassGroupViewModel(newGroup, groupParent);
                GroupingMap.Map.Add(groupVM, groupVM.Model.Bandpasses);
            }
        }

        // Only app state files to these
        public static void WriteUserGroups(XmlTextWriter writer)
        {
            // Writes a UserGroups element with each user group found in GroupingMap: name, id,
            // index and its SpeakerBandpass ids. User groups present only in UserGroups and not
            // mapped are not written.
            writer.WriteStartElement("UserGroups");

            foreach (var pair in GroupingMap.Map)
            {
                var cbg = pair.Key.Model as CircuitBandpassGroup;
                if (cbg == null || !cbg.IsUserGroup)
                    continue;
                {
                    writer.WriteStartElement("UserGroup");
                    writer.WriteAttributeString("Name", cbg.Name);
                    writer.WriteAttributeString("GuidId", cbg.GuidId.ToString());
                    writer.WriteAttributeString("TemplateIndex", cbg.TemplateIndex.ToString());
                    foreach (var bandpass in cbg.Bandpasses)
                    {
                        var sp = bandpass as SpeakerBandpass;
                        if (sp == null)
                            continue;
                        writer.WriteStartElement("Bandpass");
                        writer.WriteAttributeString("GuidId", sp.GuidId.ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        // Only app state file calls this.
        // Restore User Groups after Template/Groups, this way anything from the app file
        // has the right context.
        public static void ReadUserGroups(XElement groupingTreeElement)
        {
            // Appends each saved user group to UserGroups without clearing the list first. Groups
            // get the Venue root id as parent, and their saved index when present. Tree nodes for
            // them are created later when the User Groups root loads its children.
            foreach (var groupElement in groupingTreeElement.Elements("UserGroup"))
            {
                var cbg = new List<IBandpass>();
                var newGroup = new CircuitBandpassGroup(string.Empty, cbg, VenueGroupingGuid);
                var nameAttr = groupElement.Attribute("Name");
                if (nameAttr != null)
                    newGroup.Name = nameAttr.Value;
                var guidAttr = groupElement.Attribute("GuidId");
                if (guidAttr != null)
                    newGroup.GuidId = new Guid(guidAttr.Value);

                var templateAttr = groupElement.Attribute("TemplateIndex");
                if (templateAttr != null)
                    newGroup.TemplateIndex = Convert.ToInt16(templateAttr.Value);

                foreach (var bandpassElement in groupElement.Elements("Bandpass"))
                {
                    var bpGuid = bandpassElement.Attribute("GuidId");
                    var venueService = ServiceLocator.Instance.GetService<IPMVenueItemMediator>() as PMVenueItemMediator;
                    if (bpGuid != null && venueService != null)
                    {
                        var bp = venueService.GetSpeakerBandpass((new Guid(bpGuid.Value)));
                        newGroup.Bandpasses.Add(bp);
                    }
                }
                UserGroups.Add(newGroup);
            }
        }

        #endregion Outside Call Fixers

        /// <summary>
        /// Ribbon commands arrive as aggregator events, and each of these handlers calls the
        /// matching On* method directly.
        /// </summary>
        public void Handle(PMGroupNewEvent message)
        {
            OnNew();
        }

        public void Handle(PMGroupEditEvent message)
        {
            OnEdit();
        }

        public void Handle(PMGroupRenameEvent message)
        {
            OnRename();
        }

        public void Handle(PMGroupDuplicateEvent message)
        {
            OnDuplicate();
        }

        public void Handle(PMGroupDeleteEvent message)
        {
            OnDelete();
        }

        public void Handle(PMGroupOKEvent message)
        {
            OnOK();
        }

        public void Handle(PMGroupCancelEvent message)
        {
            OnCancel();
        }
         
        /// <summary>
        /// Events without a group id are ignored. Otherwise only the matching node's filter cache
        /// is invalidated.
        /// </summary>
        public void Handle(EQFilterChangedEvent message)
        {
            if (message.GroupGuid == Guid.Empty)
                return;
            FindNodeByGuid(message.GroupGuid)?.InvalidateFilterCache();
        }

        /// <summary>
        /// The matching node re-detects filters across its subtree. For a circuit or user group,
        /// its parent template re-detects its own filters as well.
        /// </summary>
        public void Handle(CalibrationFilterChangedEvent message)
        {
            if (message.GroupGuid == Guid.Empty)
                return;
            var node = FindNodeByGuid(message.GroupGuid);
            if (node == null)
                return;
            node.DetectFiltersInSubTree();
            if (node is CircuitBandpassGroupViewModel childNode)
                (childNode.Parent as GroupTemplateViewModel)?.DetectFilters();
        }

        /// <summary>
        /// Static EQ-filter notification, received only while BandPassGroupEdit is active. It is
        /// handled the same way as EQFilterChangedEvent.
        /// </summary>
        private void OnStaticEQFilterChanged(Guid groupGuid)
        {
            if (groupGuid == Guid.Empty)
                return;
            FindNodeByGuid(groupGuid)?.InvalidateFilterCache();
        }

        /// <summary>
        /// Depth-first search that tries the Venue root's subtree before the User Groups root's and
        /// returns the first node whose model id matches, or null.
        /// </summary>
        private GroupingItemViewModel FindNodeByGuid(Guid guid)
        {
            foreach (var rootItem in VenueGroups)
            {
                var found = FindNodeByGuidRecursive(rootItem, guid);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Checks the node itself before its children. Children that are not GroupingItemViewModel
        /// are skipped.
        /// </summary>
        private static GroupingItemViewModel FindNodeByGuidRecursive(GroupingItemViewModel node, Guid guid)
        {
            if (node.Model != null && node.Model.GuidId == guid)
                return node;
            foreach (var child in node.Children.OfType<GroupingItemViewModel>())
            {
                var found = FindNodeByGuidRecursive(child, guid);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
