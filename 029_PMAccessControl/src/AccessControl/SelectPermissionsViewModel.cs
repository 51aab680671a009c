using System;
using System.Collections.Generic;
using System.ComponentModel;
using PMAccessControl;

namespace AccessControl
{
    /// <summary>
    /// One check box of the permission tree a user is given: checked, unchecked, or null when only
    /// some of its children are checked. Checking a node checks its whole branch.
    /// </summary>
    [Serializable]
    public class SelectPermissionsViewModel : INotifyPropertyChanged
    {
        private bool? _isChecked;
        private List<SelectPermissionsViewModel> _children = new List<SelectPermissionsViewModel>();

        public SelectPermissionsViewModel(string name, bool? isChecked)
        {
            Name = name;
            _isChecked = isChecked;
        }

        /// <summary>
        /// The permissions being edited in the permissions dialog.
        /// </summary>
        public static PMUserAccessPermissions UserAccessPermissions { get; set; }

        /// <summary>
        /// Set when a check box changes, so the setup dialog knows to save.
        /// </summary>
        public static bool IsSelectPermissionsDirty { get; set; }

        public string Name { get; private set; }

        public List<SelectPermissionsViewModel> Children
        {
            get { return _children; }
            set { _children = value; }
        }

        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value)
                {
                    return;
                }
                _isChecked = value;
                IsSelectPermissionsDirty = true;
                if (value.HasValue)
                {
                    _children.ForEach(child => child.IsChecked = value);
                }
                OnPropertyChanged("IsChecked");
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
