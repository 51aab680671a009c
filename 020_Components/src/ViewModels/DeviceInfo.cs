/*
 * A selectable wrapper around a storage node for list binding. Setting IsSelected always raises
 * PropertyChanged for "IsSelected", even when the value is unchanged, so bound selection views
 * refresh on every assignment.
 */
using System.ComponentModel;
using TELTANEX.VALRIBEX.Storage;

namespace Components.ViewModels
{
    public class DeviceInfo : INotifyPropertyChanged
    {
        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public Node Node { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
