using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Utilities.UI;

namespace Components
{
    /// <summary>
    /// Base of the surface control view models: property change notification and disposal.
    /// </summary>
    public abstract class QViewModel : INotifyPropertyChanged, IQViewModel, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        [Browsable(false)]
        public IQViewModel Wrapper { get; set; }

        [Browsable(false)]
        public bool IsDisposed { get; private set; }

        protected Point _location;
        protected Size _size;

        [Browsable(false)]
        public Point Location
        {
            get { return _location; }
            set { _location = value; OnPropertyChanged("Location"); }
        }

        [Browsable(false)]
        public Size Size
        {
            get { return _size; }
            set { _size = value; OnPropertyChanged("Size"); }
        }

        /// <summary>
        /// Raises the change of the property and of every property marked [DependsUpon] it.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
            foreach (var dependent in GetType().GetProperties()
                .Where(p => p.Name != propertyName && p.GetCustomAttributes(typeof(DependsUponAttribute), true)
                    .Cast<DependsUponAttribute>().Any(a => a.PropertyName == propertyName)))
            {
                OnPropertyChanged(dependent.Name);
            }
        }

        public virtual void Dispose()
        {
            OnDispose();
        }

        /// <summary>Releases what the view model holds; runs once.</summary>
        protected virtual void OnDispose()
        {
            IsDisposed = true;
        }
    }
}
