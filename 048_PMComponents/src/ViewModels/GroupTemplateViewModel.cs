/*
 * Tree node for a SpeakerTemplate in the grouping toolbox. It builds its child nodes in
 * LoadChildren and registers each one, with its bandpasses, in a GroupingMap that the whole tree
 * shares. The user-grouping template, matched by UserGroupingGuid, ignores selection, produces no
 * EQ filter and loads the user groups as its children. Other templates either nest child templates
 * recursively or, when they have array children keys, list their circuit and bandpass groups
 * sorted by TemplateIndex. Filter detection follows the pattern of CircuitBandpassGroupViewModel
 * but checks the array calibration bands ASC and AAC.
 */
namespace PMComponents.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using Foundation.Interfaces;
    using TELTANEX.VALRIBEX.Controls;
    using TELTANEX.VALRIBEX.Graphs;
    using TELTANEX.VALRIBEX.Storage;

    public class GroupTemplateViewModel : GroupingItemViewModel
    {
        private const int BAND_NUMBER_ASC = 1;
        private const int BAND_NUMBER_AAC = 2;
        private const int BAND_NUMBER_TDC = 3;
        private const int BAND_NUMBER_PEQ1 = 4;
        private const int BAND_NUMBER_PEQ2 = 5;

        public GroupTemplateViewModel(SpeakerTemplate template, GroupingItemViewModel parent, GroupingMap map)
            : base(parent, template.Color)
        {
            this.Model = template;
            this.GroupingMap = map;
        }

        public override bool CanshowRenameMenu
        {
            get
            {
                // The rename and change-colour menus need a selected node with a parent, so a root
                // node never shows them.
                return this.Parent != null && this.IsSelected;
            }
        }

        public override bool CanshowChangeColorMenu
        {
            get
            {
                return this.Parent != null && this.IsSelected;
            }
        }

        public override bool IsSelected
        {
            get
            {
                return base.IsSelected;
            }

            set
            {
                // The assignment is ignored when the model is not a SpeakerTemplate and also for
                // the user-grouping node, so that node cannot become selected through this setter.
                var thismodel = this.Model as SpeakerTemplate;
                if (thismodel == null)
                {
                    return;
                }

                if (thismodel.GuidId != GroupingToolboxViewModel.UserGroupingGuid)
                {
                    base.IsSelected = value;
                }
            }
        }

        public override bool IsExpanded
        {
            get
            {
                return base.IsExpanded;
            }

            set
            {
                // The base state is updated first, whatever the model type.
                base.IsExpanded = value;
                var thismodel = this.Model as SpeakerTemplate;
                if (thismodel == null)
                {
                    return;
                }

                if (thismodel.GuidId == GroupingToolboxViewModel.UserGroupingGuid)
                {
                    this.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Passed to every child created below, so the whole subtree registers its nodes in one
        /// map.
        /// </summary>
        private GroupingMap GroupingMap { get; }

        public override bool CanHaveEQFilter
        {
            get
            {
                var template = this.Model as SpeakerTemplate;
                if (template == null)
                {
                    return false;
                }

                if (template.GuidId == GroupingToolboxViewModel.UserGroupingGuid)
                {
                    return false; // don't produce filters for user groups
                }
                else
                {
                    return true;
                }
            }
        }

        public override bool CanHaveLACPArrayFilter
        {
            get
            {
                var template = this.Model as SpeakerTemplate;
                // Array filters need at least one array child key; a null key collection counts as
                // none.
                return template != null && template.ArrayChildrenKeys != null && template.ArrayChildrenKeys.Any();
            }
        }

        public override bool CanHaveLACPCircuitFilter
        {
            get
            {
                return false;
            }
        }

        public override void DetectFilters()
        {
            if (this.CanHaveEQFilter)
            {
                this.HasEQFilter = GroupEQMapIsActiveAndEnabled(this.Model.GuidId);
            }

            // As with EQ, HasLACPArrayFilter keeps its previous value when the template has no
            // array children.
            if (this.CanHaveLACPArrayFilter)
            {
                this.HasLACPArrayFilter = this.DetectArrayCalibrationFilters();
            }

            base.DetectFilters();
        }

        private bool DetectArrayCalibrationFilters()
        {
            try
            {
                // Reads the list that LoadChildren stores on the model; a null list yields false.
                List<IBandpass> bandpassesAtThisNode = this.Model.Bandpasses;
                if (bandpassesAtThisNode == null)
                {
                    return false;
                }

                var calibrationBands = new Dictionary<Storage.Band.BandGroupIndex, BandGroup>();
                // Unlike the circuit case, data is collected one bandpass at a time into the same
                // dictionary.
                foreach (IBandpass bandpass in bandpassesAtThisNode)
                {
                    // Use helper method to collect calibration band data for this bandpass
                    EQGraphSetupHelper.CollectCalibrationBandData(bandpass, calibrationBands);
                }

                // Check if any band has an active and enabled filter
                return calibrationBands.Values.Any(bg =>
                    bg.Any(band =>
                    {
                        // Only the ASC and AAC bands count here. A band reports a filter only if
                        // its PEQ parameters exist, are active from state variables and pass
                        // IsFilterEnabled.
                        if (band.BandNumber == BAND_NUMBER_ASC || band.BandNumber == BAND_NUMBER_AAC)
                        {
                            var pegQParams = band.PEQCurveParameters;
                            if (pegQParams != null && pegQParams.IsActiveFromStateVariables)
                            {
                                return IsFilterEnabled(pegQParams);
                            }
                        }

                        return false;
                    }));
            }
            catch
            {
                // Any failure while collecting or inspecting bands is reported as no array filter.
                return false;
            }
        }

        public override void LoadChildren()
        {
            var thismodel = this.Model as SpeakerTemplate;
            if (thismodel == null)
            {
                return;
            }

            var isUserGroup = thismodel.GuidId == GroupingToolboxViewModel.UserGroupingGuid;

            // The bandpasses are refreshed from the template before branching, so both the
            // user-group path and the venue path run with a current list.
            this.Model.Bandpasses = thismodel.GetBandpasses();

            if (isUserGroup)
            {
                this.LoadUserGroups();
                return;
            }

            this.LoadVenueChildren(thismodel);
        }

        private void LoadVenueChildren(SpeakerTemplate model)
        {
            // Templates without array children keys are intermediate nodes. Their child templates,
            // those whose ParentGuid equals this GuidId, are added in TemplateIndex order, each
            // mapped to its own bandpasses and loaded recursively, so the whole subtree is built
            // in one call.
            if (model.ArrayChildrenKeys.Any() == false)
            {
                List<SpeakerTemplate> childrenTemplates =
                    GroupingToolboxViewModel.AllTemplates.Where(t => t.ParentGuid == model.GuidId).ToList();
                foreach (SpeakerTemplate childModel in childrenTemplates.OrderBy(x => x.TemplateIndex))
                {
                    var childVm = new GroupTemplateViewModel(childModel, this, this.GroupingMap);
                    this.Children.Add(childVm);
                    this.GroupingMap.Map.Add(childVm, childModel.GetBandpasses());
                    childVm.LoadChildren();
                }

                return;
            }

            // circuits and bandpasses
            var circuitGroups = model.GetCircuitGroups();
            // Circuit groups are appended before bandpass groups, but the sort below reorders both
            // together.
            this.CheckForAddingCircuitBandpassesToMap(circuitGroups);

            var bpGroups = model.GetBandpassGroups();
            this.CheckForAddingCircuitBandpassesToMap(bpGroups);

            // Children are copied, sorted by model TemplateIndex and re-added. For example, a
            // circuit at index 2 and a bandpass group at index 1 end up with the bandpass group
            // first. The comparer expects every child to be a CircuitBandpassGroupViewModel, and
            // List.Sort is not stable, so equal indexes may swap.
            var newChildren = this.Children.ToList();
            newChildren.Sort((x, y) =>
            {
                IGroupingItemModel xModel = (x as CircuitBandpassGroupViewModel)?.Model;
                IGroupingItemModel yModel = (y as CircuitBandpassGroupViewModel)?.Model;
                return xModel.TemplateIndex.CompareTo(yModel.TemplateIndex);
            });
            this.Children.Clear();
            foreach (var newchild in newChildren)
            {
                this.Children.Add(newchild);
            }
        }

        private void CheckForAddingCircuitBandpassesToMap(IEnumerable<CircuitBandpassGroup> items)
        {
            // Adds every group without a condition: a new view model is appended to Children and
            // registered in the map with the group's own bandpass list.
            foreach (CircuitBandpassGroup item in items)
            {
                var cvm = new CircuitBandpassGroupViewModel(item, this);
                this.Children.Add(cvm);
                this.GroupingMap.Map.Add(cvm, item.Bandpasses);
            }
        }

        private void LoadUserGroups()
        {
            // Clearing Children and this node's user-group entries in the map first lets the load
            // run again without duplicate nodes or duplicate-key errors from Map.Add.
            this.Children.Clear();
            this.GroupingMap.ClearUserGroups();

            // Groups are taken in TemplateIndex order and flagged as user groups, which enables
            // their EQ filter and rename menu in CircuitBandpassGroupViewModel.
            foreach (CircuitBandpassGroup childModel in GroupingToolboxViewModel.UserGroups.OrderBy(x => x.TemplateIndex))
            {
                // foreach user group
                childModel.IsUserGroup = true;
                var childVm = new CircuitBandpassGroupViewModel(childModel, this);
                this.Children.Add(childVm);
                this.GroupingMap.Map.Add(childVm, childModel.Bandpasses);

                // check solo/mute and update bandpasses
                GroupingToolboxViewModel.DetermineAndUpdateMuteState(childVm);
                // Each group's mute state is set right after it is registered, and the toolbox's
                // bandpass mapping is refreshed once per group.
                GroupingToolboxViewModel.UpdateBandpassToGroupingMap();
            }
        }
    }
}
