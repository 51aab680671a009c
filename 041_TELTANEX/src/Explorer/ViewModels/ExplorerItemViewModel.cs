/*
 * Base for explorer tree nodes: it wraps one model object, keeps the parent given at construction
 * and a child collection the tree binds to, and raises Caliburn.Micro property-change
 * notifications for the flags the tree shows. Key and name come from the model through interface
 * casts, so any model type works. Subclasses override the virtual flags and the icon, sort and
 * filter hooks.
 */
using System.Collections.ObjectModel;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;

namespace Explorer.ViewModels
{
    /// <summary>
    /// An item of the explorer trees: its model, parent and children, and the selection,
    /// expansion, flashing and locked state the tree binds to.
    /// </summary>
    public abstract class ExplorerItemViewModel<TKey, TModel> : PropertyChangedBase, IVenueExplorerItem
    {
        protected readonly TModel _model;
        /// <summary>
        /// Children are added by callers or subclasses; this class only exposes the collection.
        /// </summary>
        private readonly ObservableCollection<ITreeViewItem> _children = new ObservableCollection<ITreeViewItem>();
        private string _displayName;
        /// <summary>
        /// Protected so a subclass can change the selection without raising IsSelected.
        /// </summary>
        protected bool _isSelected;
        private bool _isExpanded;
        private bool _isFlashing;
        private bool _isMatched;
        private bool _isLocked;

        protected ExplorerItemViewModel(TModel model, IVenueExplorerItem parent)
        {
            _model = model;
            Parent = parent;
        }

        public object Model { get { return _model; } }

        public ITreeViewItem Parent { get; private set; }

        public ObservableCollection<ITreeViewItem> Children { get { return _children; } }

        /// <summary>The model's key when it has one.</summary>
        public IVenueElementKey ID
        {
            get
            {
                IHaveKey<IVenueElementKey> keyed = _model as IHaveKey<IVenueElementKey>;
                // Null when the model is not keyed, including a null model.
                return keyed != null ? keyed.Key : null;
            }
        }

        /// <summary>The name shown; the model's name unless one was set.</summary>
        public virtual string DisplayName
        {
            get
            {
                // Setting DisplayName to null falls back to the model again: INameable.Name, then
                // ToString(), then an empty string for a null model.
                if (_displayName != null) return _displayName;
                INameable named = _model as INameable;
                return named != null ? named.Name : _model != null ? _model.ToString() : string.Empty;
            }
            set
            {
                // Unlike the flag setters there is no equality check, so every set raises a
                // notification.
                _displayName = value;
                NotifyOfPropertyChange(() => DisplayName);
            }
        }

        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // The guard skips the notification when nothing changes, so bindings that write
                // back the same value cause no extra events; the other flags do the same.
                if (_isSelected == value) return;
                _isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        public virtual bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded == value) return;
                _isExpanded = value;
                NotifyOfPropertyChange(() => IsExpanded);
            }
        }

        public virtual bool IsFlashing
        {
            get { return _isFlashing; }
            set
            {
                if (_isFlashing == value) return;
                _isFlashing = value;
                NotifyOfPropertyChange(() => IsFlashing);
            }
        }

        public virtual bool IsMatched
        {
            get { return _isMatched; }
            set
            {
                if (_isMatched == value) return;
                _isMatched = value;
                NotifyOfPropertyChange(() => IsMatched);
            }
        }

        public virtual bool IsSelectable { get { return true; } }

        public virtual bool AreChildrenSorted { get { return false; } }

        public virtual int IconIndex { get { return 0; } }

        /// <summary>True when the filter hides this item.</summary>
        public virtual bool IsFiltered(ExplorerFilter filter)
        {
            // Items are never filtered unless a subclass overrides this.
            return false;
        }

        /// <summary>True when the device's front panel is locked.</summary>
        public bool IsLocked
        {
            get { return _isLocked; }
            set
            {
                if (_isLocked == value) return;
                _isLocked = value;
                NotifyOfPropertyChange(() => IsLocked);
            }
        }
    }
}
