/*
 * Keeps an ordered chain of mode handlers for a venue workflow and steps through it on request.
 * The constructor registers twelve handlers, offline design steps first and online control steps
 * after, each pairing an enum mode with a readiness check and an action, a ribbon tab, or both. It
 * then links every handler to its neighbours in list order. Handle passes a transition type into
 * one end of that chain, and TryExecuteFirstValid walks the list in order, stopping at the first
 * handler that executes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Interfaces;
using Venue.ViewModels;

namespace Venue.ModeTransition
{
    internal class ModeTransition : IModeTransition
    {
        private readonly IStateMachine _stateMachine;
        private readonly PMVenueViewModel _pmVenueViewModel;
        private readonly IRibbonComposer _composer;

        /// <summary>
        /// List order is the workflow order; both the neighbour links and the scan in
        /// TryExecuteFirstValid depend on it.
        /// </summary>
        private List<ModeHandler> _collection = new List<ModeHandler>();

        public ModeTransition(IStateMachine stateMachine, IRibbonComposer composer, PMVenueViewModel pmVenueViewModel)
        {
            _stateMachine = stateMachine;
            _pmVenueViewModel = pmVenueViewModel;
            _composer = composer;
            // Must run last in the constructor, after the fields are set, because every handler
            // receives the state machine and composer when it is created.
            BuildModes();
        }

        public void Handle(ModeTransitionType type)
        {
            GetHandler(
                type)?.Handle(
                    type);
        }

        /// <summary>
        /// The filter receives each mode as a plain Enum, so a caller can select a whole group, for
        /// example every PMOnlineControl value. Handlers the filter accepts are tried in list
        /// order; the first whose TryExecute returns true ends the scan with true. False is
        /// returned when nothing matches or the list is empty.
        /// </summary>
        public bool TryExecuteFirstValid(Predicate<Enum> modeFilter)
        {
            foreach (var modeHandler in _collection)
            {
                if (modeFilter(
                        modeHandler.Mode))
                {
                    if (modeHandler.TryExecute())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void BuildModes()
        {
            AddModes();
            // Links are set only after all handlers exist, so a handler added after this call
            // would have no neighbours.
            AddAssociation();
        }

        private void AddModes()
        {
            // The first four modes carry only an action, SetArrayTuningAngles carries an action
            // and a tab, and the last seven carry only a tab with a null action.
            Add(PMOfflineDesign.ImportDesignRoom, () => _pmVenueViewModel.CanOpenImportDesign, () => _pmVenueViewModel.OpenImportDesign())
                .Add(PMOfflineDesign.SelectArrayLocationAndCount, () => _pmVenueViewModel.CanShowAddArrayTemplates, () => _pmVenueViewModel.ShowAddArrayTemplates())
                .Add(PMOfflineDesign.AddOrRemoveSpeakers, () => _pmVenueViewModel.CanOpenAddSpeakers, () => _pmVenueViewModel.OpenAddSpeakers())
                .Add(PMOfflineDesign.AddOrRemoveAmplifiers, () => _pmVenueViewModel.CanOpenAddAmplifiers, () => _pmVenueViewModel.OpenAddAmplifiers())
                .Add(PMOfflineDesign.SetArrayTuningAngles, () => _pmVenueViewModel.CanSetSpeakerTunings, () => _pmVenueViewModel.SetSpeakerTunings(), RibbonTabs.VenueOfflineDesignDesignTab)
                .Add(PMOnlineControl.GoOnline, () => _pmVenueViewModel.CanGoOnline, RibbonTabs.VenueOfflineDesignFinishTab)
                .Add(PMOnlineControl.EditGroups, () => _pmVenueViewModel.CanOpenEditGroups, RibbonTabs.VenueOnlineEditTab)
                .Add(PMOnlineControl.SelectInputSources, () => _pmVenueViewModel.CanOpenSelectInputSources, RibbonTabs.VenueOnlineInputSourceTab)
                .Add(PMOnlineControl.TestSystem, () => _pmVenueViewModel.CanOpenTestSystem, RibbonTabs.VenueOnlineTestTab)
                .Add(PMOnlineControl.TuneSystem, () => _pmVenueViewModel.CanOpenTuneSystem, RibbonTabs.VenueOnlineTuneTab)
                .Add(PMOnlineControl.MeasureSystem, () => _pmVenueViewModel.CanOpenMeasurementMode, RibbonTabs.VenueOnlineMeasureTab)
                .Add(PMOnlineControl.RunShow, () => _pmVenueViewModel.CanOpenRunShow, RibbonTabs.VenueOnlineRunShowTab);
        }

        private ModeTransition Add(Enum mode, Func<bool> condition, Action action)
        {
            return Add(
                mode,
                condition,
                action,
                null);
        }

        private ModeTransition Add(Enum mode, Func<bool> condition, RibbonTabs tab)
        {
            return Add(
                mode,
                condition,
                null,
                tab);
        }

        /// <summary>
        /// The tab is nullable so that action-only handlers can carry no tab. Returning this lets
        /// AddModes chain the calls.
        /// </summary>
        private ModeTransition Add(Enum mode, Func<bool> condition, Action action, RibbonTabs? tab)
        {
            _collection.Add(
                new ModeHandler(
                    _stateMachine,
                    _composer,
                    mode,
                    condition,
                    action,
                    tab));
            return this;
        }

        private void AddAssociation()
        {
            // With twelve handlers, index 0 gets a null previous and index 1 as next, and index 11
            // gets index 10 as previous and a null next. A lone handler would get null for both.
            for (var i = 0; i < _collection.Count; ++i)
            {
                ModeHandler previous = null;
                ModeHandler next = null;

                if (i - 1 >= 0)
                {
                    previous = _collection[i - 1];
                }

                if (i + 1 < _collection.Count)
                {
                    next = _collection[i + 1];
                }

                _collection[i]
                    .AddAssociation(
                        previous,
                        next);
            }
        }

        /// <summary>
        /// Handle starts at the last handler for Previous and the first for anything else, and
        /// forwards the same type. The step actually taken is then chosen inside ModeHandler by
        /// walking the links that AddAssociation sets. An empty list yields null, which makes
        /// Handle do nothing.
        /// </summary>
        private ModeHandler GetHandler(ModeTransitionType type)
        {
            return type == ModeTransitionType.Previous
                ? _collection.LastOrDefault()
                : _collection.FirstOrDefault();
        }
    }
}
