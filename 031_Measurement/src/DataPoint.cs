/*
 * Holds one X/Y sample as floats plus a blanked flag, and raises PropertyChanged with the
 * property's name whenever X or Y is assigned.
 */
using Foundation.Interfaces;
using System.ComponentModel;

namespace Measurement
{
    public class DataPoint : IDataPoint, INotifyPropertyChanged
    {
        private float _yValue;
        private float _xValue;

        public DataPoint()
        {
            this.IsBlanked = false;
            _yValue = 0;
            _xValue = 0;
        }

        /// <summary>
        /// The X and Y setters raise PropertyChanged on every assignment, even when the new value
        /// equals the old one.
        /// </summary>
        public float Y
        {
            get { return _yValue; }
            set
            {
                _yValue = value;
                this.OnPropertyChanged("Y");
            }
        }

        public float X
        {
            get { return _xValue; }
            set
            {
                _xValue = value;
                this.OnPropertyChanged("X");
            }
        }

        /// <summary>
        /// IsBlanked is an auto-property, so changing it raises no PropertyChanged, unlike X and Y.
        /// </summary>
        public bool IsBlanked { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
