using System;
using System.Linq;
using System.ComponentModel;
using Foundation;
using Foundation.Interfaces;
using Caliburn.Micro;
using Foundation.Events;

namespace Measurement
{
    /// <summary>
    /// Implementation of the trace parameters model
    /// </summary>
    public class MeasurementParam : IMeasurementParam, IDisposable, INotifyPropertyChanged
    {
        #region Private members

        private string _displayName;
        private bool _isPlaying;

        private string _groupName;
        private SAPI_GROUP_TYPE _groupType;
        private float _delay;
        private bool _delayTrackState;

        private IEventAggregator _events;

        private int _sampleRate;

        #endregion

        #region Constructor
        /// <summary>
        /// OverLoaded Constructor for MeasurementParams class
        /// </summary>
        public MeasurementParam(string name, IEventAggregator events)
        {
            this._displayName = name;
            _isPlaying = false;
            _events = events;
            // Goes through the setter, so a property change for Delay is raised during
            // construction before any handler is attached.
            Delay = 0;
        }
        #endregion
        #region IDisposable users

        public void Dispose()
        {

        }
        #endregion

        #region Public Members

        /// <summary>
        /// Name of the chnnel / measurement tool assigned by user in SMAART.
        /// </summary>
        public string DisplayName
        {
            get { return this._displayName; }
            set { this._displayName = value; }
        }

        /// <summary>
        /// Value of the delay in mSec.
        /// </summary>
        public float Delay
        {
            get { return this._delay; }
            set
            {
                this._delay = value;
                OnPropertyChanged("Delay");
            }
        }
        /// <summary>
        /// Whether delay tracking is turned on for this channel.
        /// </summary>
        public bool DelayTrackState
        {
            get { return _delayTrackState; }
            set
            {
                // Publishes only on a real change, carrying the group name, group type and channel
                // name the engine needs.
                if (!_delayTrackState.Equals(value))
                {
                    _delayTrackState = value;
                    this._events.Publish(new DelayTrackStateChanged() { GroupName = GroupName, ChannelName = DisplayName, GroupType = GroupType });
                }
            }

        }

        /// <summary>
        /// Measurement's status - whether it is playing or not.
        /// </summary>
        public bool IsPlaying
        {
            get { return _isPlaying; }
            set { _isPlaying = value; }

        }

        /// <summary>
        /// Name of the group in which this channel is availble.
        /// </summary>
        public string GroupName
        {
            get { return this._groupName; }
            set
            {
                // Blank values are ignored, so the channel keeps its previous group name.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    this._groupName = value;
                }
            }
        }

        /// <summary>
        /// Sample Rate of this measurement parameter
        /// </summary>
        public int SampleRate
        {
            get { return _sampleRate; }
            set
            {
                _sampleRate = value;
                
            }
        }

        /// <summary>
        /// FFT calculated for this measurement parameter
        /// </summary>
        public SAPI_FFT FFT
        {
            get;
            set;
        }

        /// <summary>
        /// Type of the group in which this channel has been created.
        /// </summary>
        public SAPI_GROUP_TYPE GroupType
        {
            get { return this._groupType; }
            set
            {
                // Converts the enum to text and back; an undefined numeric value still parses, so
                // the field always takes the given value.
                string strVal = value.ToString();
                if (!string.IsNullOrWhiteSpace(strVal))
                    Enum.TryParse(strVal,out this._groupType);
            }
        }

        /// <summary>
        /// Type of the measurment item: mesg.MeasurementType;
        /// </summary>
        public SAPI_MEAS_TYPE MeasurementType
        {
            get;
            set;
        }
        #endregion

        #region Member Functions
        /// <summary>
        /// Request starts the playback of the measurement.
        /// </summary>
        public bool Play()
        {
            return true;
        }

        /// <summary>
        /// Request stops the measurement from playing.
        /// </summary>
        public bool Stop()
        {
            return true;
        }

        public void SetRunningStatus(bool newValue)
        {
            this._isPlaying = newValue;

            // The name and type in the event let listeners locate the channel without holding a
            // reference to it.
            this._events.Publish(new MsrmtRunningStatusChangedEvent() { ChannelName = DisplayName, GroupType = GroupType, IsPlaying = newValue});
        }
        #endregion
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
