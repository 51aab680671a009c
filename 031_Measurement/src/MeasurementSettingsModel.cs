/*
 * Holds the measurement connection and display settings, shared by whoever is given this model.
 * The constructor sets the defaults and registers the instance with the event aggregator, so a
 * published FileClearEvent reaches Handle. Handle then resets the connection endpoints. Each
 * setter stores a value only when it differs from the current one and raises no change
 * notification, so anything showing these values must read them again itself.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Foundation.Events;
using System;
using System.Net;
using System.Windows;

namespace Measurement
{
    public class MeasurementSettingsModel : IMeasurementSettingModel, IHandle<FileClearEvent>
    {
        IEventAggregator _events;

        #region privateData Members
        System.Net.IPEndPoint _appEndPoint;
        System.Net.IPEndPoint _storedAppEndPoint;

        MeasurementPlatform _platformSelected;

        bool _autoScanSmaartApp;

        bool _isCohEnabled;
        bool _isCohBlankingEnabled;
        int _coherenceBlanking;
        float _delayChange;
        #endregion

        #region C'tor
        public MeasurementSettingsModel(IEventAggregator events)
        {
            GuardClause.Confirm("MeasurementSettingsModel c'tor", events);
            _events = events;
            _events.Subscribe(this);
            _appEndPoint = new IPEndPoint(0, 0);
            _platformSelected = MeasurementPlatform.SAPI_TCP;
            _autoScanSmaartApp = true;
            _isCohEnabled = true;
            _isCohBlankingEnabled = true;
            // Starting values include coherence blanking on at 70 and a delay step of 0.02.
            _coherenceBlanking = 70;
            _delayChange = 0.02f;
            StoredTraces = new System.Collections.Generic.List<ITrace>();
        }
        #endregion

        #region Public Properties
        public IPEndPoint StoredAppEndPoint
        {
            get { return _storedAppEndPoint; }
            set
            {
                // IPEndPoint has no == overload, so this compares references: a new endpoint with
                // equal address and port is still stored. Unlike AppEndPoint, null is accepted
                // here.
                if (value != _storedAppEndPoint)
                {
                    _storedAppEndPoint = value;
                }
            }
        }

        public System.Collections.Generic.List<ITrace> StoredTraces { get; set; }

        public IPEndPoint AppEndPoint
        {
            get { return _appEndPoint; }
            set
            {
                // A null value is ignored, and the constructor and Handle both set a non-null
                // endpoint, so AppEndPoint is never null.
                if (value != null && value != _appEndPoint)
                {
                    _appEndPoint = value;
                }
            }
        }
        public MeasurementPlatform PlatformSelected
        {
            get { return _platformSelected; }
            set
            {
                if (!value.Equals(_platformSelected))
                {
                    _platformSelected = value;
                }
            }
        }

        public bool AutoScanSmartApp
        {
            get { return _autoScanSmaartApp; }
            set
            {
                if (!value.Equals(_autoScanSmaartApp))
                {
                    _autoScanSmaartApp = value;
                }
            }
        }

        public bool IsConnectionClosed { get; set; }

        public bool IsCohEnabled
        {
            get { return _isCohEnabled; }
            set
            {
                if (value != _isCohEnabled)
                {
                    _isCohEnabled = value;
                }
            }
        }
        

        public bool IsCohBlankingEnabled
        {
            get { return _isCohBlankingEnabled; }
            set
            {
                if (value != _isCohBlankingEnabled)
                {
                    _isCohBlankingEnabled = value;
                }
            }
        }

        public int CoherenceBlanking
        {
            get { return _coherenceBlanking; }
            set
            {
                if (value != _coherenceBlanking)
                {
                    _coherenceBlanking = value;
                }
            }
        }

        public float DelayChange
        {
            get { return _delayChange; }
            set
            {
                if (value != _delayChange)
                {
                    _delayChange = value;
                }
            }
        }
        #endregion

        #region IHandle
        public void Handle(FileClearEvent message)
        {
            this.AppEndPoint = new IPEndPoint(0, 0); // Any App Adress 
            this.StoredAppEndPoint = null;
        }
        #endregion
    }
}
