/*
 * Root node of the system group tree. Initialize clears earlier state, builds one
 * SGFGroupTreeviewItem per converted group, indexes the items by group id in _cache, computes the
 * venue refresh state and then subscribes to events; Clear undoes all of this. An
 * SGFConfigurationChangedEvent that names cached groups makes those groups re-evaluate, and the
 * venue state is then recomputed from all groups. HandleRefresh gets update options once and
 * refreshes each group that needs it.
 */
using Caliburn.Micro;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.Interfaces;
using PMComponents.SystemGroupFormat.Interfaces;
using PMComponents.SystemGroupFormat.SGFPMModels;
using PMComponents.SystemGroupFormat.SGFUpdate;
using PMComponents.ViewModels;
using Storage.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Utilities;

namespace PMComponents.SystemGroupFormat.SGFTreeviewItems
{
    public class SGFVenueTreeviewItem : SGFBaseTreeviewItem, ISGFRefresh, IHandle<SGFConfigurationChangedEvent>
    {
        #region Variables

        private readonly ISGFSelectionMediator _mediator;
        private readonly IEnumDescConverterCache _converter;
        private readonly IDeleteContainer _deleteContainer;
        private readonly IPMVenueViewModel _venueViewModel;
        private readonly IEventAggregator _events;
        private readonly ISGFUpdateMessages _sgfUpdateMessages;

        private bool _refreshVisible;
        /// <summary>
        /// Aggregate of the group states: Changed outranks Identical, and Identical outranks None.
        /// </summary>
        private SGFRefreshState _refreshState;

        #endregion

        #region Properties

        public string Name
        {
            get { return "Venue"; }
        }

        public ObservableCollection<SGFGroupTreeviewItem> Groups { get { return _groups; } }
        private ObservableCollection<SGFGroupTreeviewItem> _groups = new ObservableCollection<SGFGroupTreeviewItem>();

        #endregion

        /// <summary>
        /// Maps group Id to tree item; Add throws ArgumentException if the model holds two groups
        /// with the same Id.
        /// </summary>
        private readonly Dictionary<Guid, SGFGroupTreeviewItem> _cache = new Dictionary<Guid, SGFGroupTreeviewItem>();

        public SGFVenueTreeviewItem(ISGFSelectionMediator mediator, IEnumDescConverterCache converter,
            IDeleteContainer deleteContainer, IPMVenueViewModel venueViewModel, IEventAggregator events)
            : base(string.Empty, null, mediator, converter)
        {
            _mediator = mediator;
            _converter = converter;
            _deleteContainer = deleteContainer;
            _venueViewModel = venueViewModel;
            _events = events;
            // This one SGFUpdateMessages instance is shared by the venue and every group item it
            // creates.
            _sgfUpdateMessages = new SGFUpdateMessages();

            // The root cannot be dragged or collapsed and stays disabled, but it starts expanded
            // so its groups show.
            IsDragSource = false;
            IsExpanded = true;
            CanExpand = false;
            IsEnabled = false;
        }

        #region Public methods

        public void Clear()
        {
            RefreshState = SGFRefreshState.None;

            _groups.Clear();
            _cache.Clear();

            // Unsubscribing stops configuration change events from reaching a cleared tree.
            _mediator.UnRegister(null);
            _events.Unsubscribe(this);
        }

        public void Initialize(SGFPMModel model)
        {
            // Clear runs first, so a second Initialize does not duplicate items or subscriptions;
            // a null model leaves the venue cleared and unsubscribed.
            Clear();

            if (model != null)
            {
                foreach (SGFPMGroupModel group in model.Groups)
                {
                    // SetGroupColor runs before the item is built, so the group's Color is already
                    // set, and the template, possibly null, is handed to the item.
                    var item = new SGFGroupTreeviewItem(this, _mediator, _converter, group, SetGroupColor(group), _sgfUpdateMessages,
                        _deleteContainer, _venueViewModel, _events);

                    Groups.Add(item);
                    _cache.Add(group.Id, item);
                }

                SetRefreshState();

                // Subscribing last means change events arrive only after _cache is filled.
                _events.Subscribe(this);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Its main effect is on model.Color: a saved template with a non-blank color wins, and
        /// otherwise PMGroupColorHelper supplies one.
        /// </summary>
        private SGFSpeakerTemplate SetGroupColor(SGFPMGroupModel model)
        {
            var template = GroupingToolboxViewModel.GetSGFSpeakerTemplate(model.Id);
            if (template != null && !string.IsNullOrWhiteSpace(template.Color))
            {
                model.Color = template.Color;
            }
            else
            {
                model.Color = PMGroupColorHelper.Instance.Color;
            }

            return template;
        }

        #endregion

        #region ISGFRefresh

        public bool RefreshVisible
        {
            get { return _refreshVisible; }
            set
            {
                _refreshVisible = value;
                OnPropertyChanged("RefreshVisible");
            }
        }

        public SGFRefreshState RefreshState
        {
            get { return _refreshState; }
            set
            {
                _refreshState = value;
                OnPropertyChanged("RefreshState");
            }
        }

        public void HandleRefresh()
        {
            // Does nothing while no group needs refreshing; a null result from
            // ShowConfirmationMessage skips the refresh entirely.
            if (RefreshState != SGFRefreshState.None)
            {
                ISGFUpdateOptions options = _sgfUpdateMessages.ShowConfirmationMessage(false);
                if (options != null)
                {
                    // Only groups whose state is not None are refreshed, all with the same
                    // options; afterwards they all re-evaluate and the venue state is recomputed.
                    var items = _cache.Values;
                    foreach (SGFGroupTreeviewItem item in items.Where(i => i.RefreshState != SGFRefreshState.None))
                    {
                        item.RefreshGroup(options, false);
                    }

                    EvaluateRefreshState(items);
                }
            }
        }

        public void Handle(SGFConfigurationChangedEvent message)
        {
            var items = new List<SGFGroupTreeviewItem>();
            // Identities that do not belong to groups of this venue are ignored, and if none
            // match, nothing is re-evaluated.
            foreach (ISGFIdentifier id in message.Identities)
            {
                if (_cache.ContainsKey(id.SGFIdentity))
                {
                    items.Add(_cache[id.SGFIdentity]);
                }
            }

            if (items.Any())
            {
                EvaluateRefreshState(items);
            }
        }

        /// <summary>
        /// Re-evaluates only the given items, but recomputes the venue state from every cached
        /// group.
        /// </summary>
        private void EvaluateRefreshState(IEnumerable<SGFGroupTreeviewItem> items)
        {
            foreach (SGFGroupTreeviewItem item in items)
            {
                item.EvaluateRefreshState();
            }

            SetRefreshState();
        }

        /// <summary>
        /// Example: group states Identical, None and Changed give Changed; Identical and None give
        /// Identical; all None, or no groups, give None and set RefreshVisible to false.
        /// </summary>
        private void SetRefreshState()
        {
            var items = _cache.Values;
            if (items.Any(g => g.RefreshState == SGFRefreshState.Changed))
            {
                RefreshState = SGFRefreshState.Changed;
            }
            else if (items.Any(g => g.RefreshState == SGFRefreshState.Identical))
            {
                RefreshState = SGFRefreshState.Identical;
            }
            else
            {
                RefreshState = SGFRefreshState.None;
            }

            RefreshVisible = RefreshState != SGFRefreshState.None;
        }

        #endregion
    }
}
