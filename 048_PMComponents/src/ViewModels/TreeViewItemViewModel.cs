/*
 * Serves as a base tree node that tracks its own expanded, selected, enabled, visibility and color
 * state and loads its children lazily. A lazily loaded node starts with one shared placeholder
 * child, and the first assignment to IsExpanded removes it and calls the overridable LoadChildren.
 * Expanding a node also expands each ancestor up to the root. A node's color is fixed at
 * construction from its own argument, then its parent's color, then empty.
 */
using System.Windows;
using Foundation;

namespace PMComponents.ViewModels
{
    public class TreeViewItemViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// One placeholder instance is shared by all nodes and found by reference. Because it is
        /// built with the private constructor, its Children is null and its parent is null.
        /// </summary>
        static readonly TreeViewItemViewModel DummyChild = new TreeViewItemViewModel();

         public virtual bool CanExpand { get; set; } = true;

        protected TreeViewItemViewModel(TreeViewItemViewModel parent, bool lazyLoadChildren, string itemColor = null)
        {
            _parent = parent;

            // Blank or whitespace colors count as absent. The parent's color is copied once, so
            // later changes to the parent's ItemColor do not reach this node.
            if (!string.IsNullOrWhiteSpace(itemColor))
            {
                _itemColor = itemColor;
            }
            else if (parent != null && !string.IsNullOrWhiteSpace(parent.ItemColor))
            {
                _itemColor = parent.ItemColor;
            }
            else
            {
                _itemColor = string.Empty;
            }

            _children = new System.Collections.ObjectModel.ObservableCollection<TreeViewItemViewModel>();

            if (lazyLoadChildren)
                _children.Add(DummyChild);
        }

        private TreeViewItemViewModel() { }

        private readonly System.Collections.ObjectModel.ObservableCollection<TreeViewItemViewModel> _children;

        public System.Collections.ObjectModel.ObservableCollection<TreeViewItemViewModel> Children { get { return _children; } }

        public bool HasDummyChild
        {
            get
            {
                return this.Children.Count == 1 && this.Children[0] == DummyChild;
            }
        }

        private bool _isExpanded;
        public virtual bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (value != _isExpanded)
                {
                    _isExpanded = value;
                    this.OnPropertyChanged("IsExpanded");
                }

                // These steps run on every assignment, even when the value is unchanged. Setting
                // true walks up and expands each ancestor in turn. The placeholder is swapped for
                // real children on any assignment while it remains, including an assignment of
                // false.
                if (_isExpanded && _parent != null)
                    _parent.IsExpanded = true;

                if (this.HasDummyChild)
                {
                    this.Children.Remove(DummyChild);
                    this.LoadChildren();
                }
            }
        }

        public void ExpandSubTree()
        {
            this.IsExpanded = true;
            // Expansion happens before the children are walked, so the placeholder is already
            // replaced by loaded children when recursion starts.
            this.Children.ForEach(c => c.ExpandSubTree());
        }

        public void CollapseSubTree()
        {
            this.IsExpanded = false;
            this.Children.ForEach(c => c.CollapseSubTree());
        }

        private bool _isSelected;
        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if(value == _isSelected)
                {
                    return;
                }

                _isSelected = value;
                this.OnPropertyChanged("IsSelected");
                // Selection also refreshes CanshowRenameMenu, so overrides that depend on
                // selection update their menus.
                this.OnPropertyChanged("CanshowRenameMenu");
            }
        }

        private bool _isEnabled = true;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if(value == _isEnabled)
                {
                    return;
                }

                _isEnabled = value;
                this.OnPropertyChanged("IsEnabled");
            }
        }

        private bool _isColorMenuOpen = false;
        public bool IsColorMenuOpen
        {
            get { return _isColorMenuOpen; }
            set
            {
                if (_isColorMenuOpen == value)
                {
                    return;
                }

                _isColorMenuOpen = value;
                this.OnPropertyChanged("IsColorMenuOpen");
            }
        }
        public void EnableSubTree(bool enable)
        {
            this.IsEnabled = enable;
            // Only direct children are changed here, not deeper descendants, unlike the recursive
            // expand and collapse.
            this.Children.ForEach(c => c.IsEnabled = enable);
        }

        private Visibility _visibility;
        /// <summary>
        /// The field starts at Visibility's default value, Visible.
        /// </summary>
        public Visibility Visibility
        {
            get { return _visibility; }
            set
            {
                if(value == _visibility)
                {
                    return;
                }

                _visibility = value;
                this.OnPropertyChanged("Visibility");
            }
        }

        string _itemColor = string.Empty;
        public string ItemColor
        {
            get { return _itemColor; }
            set
            {
                if (_itemColor == value) return;
                _itemColor = value;
                OnPropertyChanged("ItemColor");
            }
        }

        /// <summary>
        /// Derived nodes fill Children here. It is called once, when expansion first removes the
        /// placeholder.
        /// </summary>
        public virtual void LoadChildren() { }

        readonly TreeViewItemViewModel _parent;

        public TreeViewItemViewModel Parent { get { return _parent; } }

        public virtual bool CanshowRenameMenu {get {return false;}}
        public virtual bool CanshowChangeColorMenu { get { return false; } }


        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged Members
    }
}
