/*
 * Wraps a state variable for binding. The constructor subscribes to its SvChanged event, each
 * change raises PropertyChanged for Value, and Dispose removes the handler.
 */
using System;
using System.ComponentModel;
using Foundation;

namespace TELTANEX.VALRIBEX.Storage.AVB
{
    /// <summary>
    /// Shows a sensor (meter) state variable: Value follows the state variable's changes.
    /// </summary>
    public class SensorViewModelBase<T> : INotifyPropertyChanged, IDisposable
    {
        private readonly StateVariable _sv;

        public SensorViewModelBase(StateVariable sv)
        {
            _sv = sv;
            if (_sv != null) _sv.SvChanged += OnSvChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public T Value
        {
            // Converts on each read rather than caching; a null variable or null value gives
            // default(T), e.g. 0 when T is int.
            get { return _sv == null || _sv.Value == null ? default(T) : (T)Convert.ChangeType(_sv.Value, typeof(T)); }
        }

        private void OnSvChanged(object sender, StateVariable sv, eSvChangeType type)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Value"));
        }

        public void Dispose()
        {
            if (_sv != null) _sv.SvChanged -= OnSvChanged;
        }
    }
}
