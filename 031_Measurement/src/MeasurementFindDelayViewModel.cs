/*
 * Runs a delay measurement for one named channel inside a dialog. Initialize stores the channel
 * and zeroes the result. Loading the view calls FindDelay, which resets progress to 0 and asks the
 * message manager to measure. A MeasurementFindDelayReply for the same channel then sets the delay
 * and moves progress straight to 100. Insert and cancel both close the dialog with a result and
 * record the choice in IsInsertDelay.
 */
using System;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Utilities;

namespace Measurement
{
    public class MeasurementFindDelayViewModel : Screen, IMeasurementFindDelayViewModel, IDisposable, IHandle<MeasurementFindDelayReply>
    {

        #region fields
        private float _measuredDelay;
        private int _progressStatusValue;

        private string _channelName;
        private readonly IMeasurementMessageManager _msrmtManager;
        private readonly IEventAggregator _events;
        #endregion

        #region CTOR
        public MeasurementFindDelayViewModel(IMeasurementMessageManager msrmtManager, IEventAggregator events)
        {
            GuardClause.Confirm("MeasurementFindDelayViewModel C'tor", msrmtManager, events);
            _msrmtManager = msrmtManager;
            _events = events;
            // The subscription lasts until Dispose unsubscribes, so replies are still handled
            // after the dialog closes if Dispose is not called.
            _events.Subscribe(this);
            DisplayName = "Delay Finder";

            InsertCommand = new RelayCommand(a => InsertDelay());
        }
        #endregion

        #region Properties
        public bool IsInsertDelay
        {
            get;
            set;
        }

        public ICommand InsertCommand { get; set; }

        public float MeasuredDelay
        {
            get
            {
                return _measuredDelay;
            }
            set
            {
                if (_measuredDelay != value)
                {
                    _measuredDelay = value;
                    NotifyOfPropertyChange(() => MeasuredDelay);
                }
            }
        }

        public int ProgressStatusValue
        {
            get
            {
                return _progressStatusValue;
            }
            set
            {
                if (_progressStatusValue != value)
                {
                    _progressStatusValue = value;
                    NotifyOfPropertyChange(() => ProgressStatusValue);
                }
            }
        }

        public short MinProgressValue
        {
            get
            {
                return 0;
            }
        }

        public short MaxProgressValue
        {
            get
            {
                return 100;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Must run before the view loads, because OnViewLoaded immediately sends _channelName.
        /// Without it, FindDelay passes a null channel name.
        /// </summary>
        public void Initialize(string channnelName)
        {
            MeasuredDelay = 0;
            _channelName = channnelName;
        }

        /// <summary>
        /// TryClose(true) gives the dialog a positive result; OnCancel closes it with false and
        /// clears the flag.
        /// </summary>
        public void InsertDelay()
        {
            IsInsertDelay = true;
            TryClose(true);
        }

        public void FindDelay()
        {
            // Progress has no intermediate steps: it sits at 0 until the matching reply sets it to
            // 100.
            ProgressStatusValue = MinProgressValue;
            _msrmtManager.FindDelay(_channelName);
        }

        public void OnCancel()
        {
            IsInsertDelay = false;
            TryClose(false);
        }
        #endregion

        #region IHandle<MeasurementFindDelayReply> implementation
        public void Handle(MeasurementFindDelayReply message)
        {
            if (message != null)
            {
                // Replies for any other channel are ignored, so several dialogs can wait on the
                // same aggregator without taking each other's results.
                if (message.ChannelName == _channelName)
                {
                    MeasuredDelay = message.DelayOutput;
                    ProgressStatusValue = MaxProgressValue;
                }
            }
        }
        #endregion

        #region IDisposable Implementation
        public void Dispose()
        {
            if (_events != null)
            {
                _events.Unsubscribe(this);
            }
        }
        #endregion

        #region Override methods
        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            FindDelay();
        }
        #endregion


    }
}
