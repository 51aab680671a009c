/*
 * Drives the colour of the event log button from event log notifications. When the log viewer is
 * not active and the current warning preferences accept an event, each priority handler raises
 * _state and starts a 166 ms timer. The timer's callback alternates neutral with yellow or red for
 * twelve ticks, then settles on red for high priority or returns to neutral otherwise. Because the
 * timer fires off the UI thread, every colour change goes through SetButtonState, which marshals
 * onto the synchronizer's thread. Opening the event log returns the button to neutral, and Dispose
 * detaches from the static log events.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Timers;
using Foundation;
using Foundation.Interfaces;
using Caliburn.Micro;
using Controls;
using EventLog;
using Utilities;
using System.Windows.Threading;

namespace PMShell
{
    public class PMEventLogButtonUpdater: IDisposable
    {
        ISynchronizeInvoke _synchronizer;
        private Button _eventLogButton;
        private EventLogButtonState _state = EventLogButtonState.Neutral;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why TimerElapsed
        /// locks and SetButtonState marshals.
        /// </summary>
        private Timer _timer = new Timer(166.0);
        /// <summary>
        /// Counts ticks since the last StopTimer. Even values paint neutral and odd values paint
        /// the alert colour.
        /// </summary>
        private int _timesFlashed = 0;

        /// <summary>
        /// Twelve ticks give six neutral/colour pairs. The thirteenth tick, about 2.2 s after start
        /// at 166 ms per tick, settles the final state.
        /// </summary>
        private const int NUM_TIMES_TO_FLASH = 12;

        private SolidColorBrush neutraldarkBrush = new SolidColorBrush(Color.FromRgb(30, 29, 30));
        private SolidColorBrush neutralBrush = new SolidColorBrush(Color.FromRgb(226, 227, 226));
        private SolidColorBrush redBrush = new SolidColorBrush(Colors.Red);
        private SolidColorBrush yellowBrush = new SolidColorBrush(Colors.Yellow);

        private DropShadowEffect _redEffect;
        private DropShadowEffect _yellowEffect;

        private WarningOptions _logEntryOptions;

        public PMEventLogButtonUpdater(Button eventLogButton)
        {
            _synchronizer = Caliburn.Micro.IoC.Get<ISynchronizeInvoke>();

            // These are static events, so the updater stays reachable from them until Dispose
            // removes the handlers.
            EventLogReader.HighPriorityEvent += HandleHighPriorityEvent;
            EventLogReader.MediumPriorityEvent += HandleMediumPriorityEvent;
            EventLogReader.LowPriorityEvent += HandleLowPriorityEvent;

            TeltaNexEventLogViewer.Instance.EventLogActivated += HandleEventLogActivated;
            _logEntryOptions = TeltaNexLog.Preferences.WarningPrefs;
            _timer.Elapsed += TimerElapsed;
            _eventLogButton = eventLogButton;
            PMThemeSetupHelper.BindHpropAppEffectTo(eventLogButton);
            _redEffect = CreateDropShadowEffect(Colors.Red);
            _yellowEffect = CreateDropShadowEffect(Colors.Yellow);
            // Both _synchronizer and _eventLogButton must already be assigned here, because
            // SetButtonState uses them to choose the thread and the target.
            SetButtonState(neutralBrush);
        }

        public void Dispose()
        {
            EventLogReader.HighPriorityEvent -= HandleHighPriorityEvent;
            EventLogReader.MediumPriorityEvent -= HandleMediumPriorityEvent;
            EventLogReader.LowPriorityEvent -= HandleLowPriorityEvent;

            TeltaNexEventLogViewer.Instance.EventLogActivated -= HandleEventLogActivated;

            if (_timer != null)
            {
                // The timer is stopped before it is detached and disposed, and TimerElapsed
                // returns early once the timer is no longer enabled.
                StopTimer();
                _timer.Elapsed -= TimerElapsed;
                _timer.Dispose();
                _timer = null;
            }
        }

        private void HandleEventLogActivated()
        {
            if (_state != EventLogButtonState.Neutral)
            {
                // Locks the same object as TimerElapsed, so a tick in progress cannot repaint the
                // alert colour between the stop and the neutral repaint.
                lock (this)
                {
                    StopTimer();
                    _state = EventLogButtonState.Neutral;
                    SetButtonState(neutralBrush);
                    _timesFlashed = NUM_TIMES_TO_FLASH;
                    // With state Neutral, the cycle this starts only repaints neutral on even
                    // ticks and leaves the button neutral when it stops.
                    StartFlashing();
                }
            }
        }

        private void HandleLowPriorityEvent(logPriority priority, logType type, logCategory category, ulong errID)
        {
            // Events that arrive while the log viewer is active are dropped, not queued.
            if (!EventLog.TeltaNexEventLogViewer.Instance.IsActive)
            {
                if (AcceptEvent(priority, type, category))
                {
                    // Low priority gets the same yellow flashing as medium priority.
                    FlashMedium();
                }
            }
        }

        private void HandleMediumPriorityEvent(logPriority priority, logType type, logCategory category, ulong errID)
        {
            if (!EventLog.TeltaNexEventLogViewer.Instance.IsActive)
            {
                if (AcceptEvent(priority, type, category))
                {
                    FlashMedium();
                }
            }
        }

        private void FlashMedium()
        {
            // Only escalates from Neutral. An ongoing medium or high flash, or a button already
            // settled red, is left as it is and its tick count is not restarted.
            if (_state < EventLogButtonState.FlashingMedium)
            {
                _state = EventLogButtonState.FlashingMedium;
                StartFlashing();
            }
        }

        private void HandleHighPriorityEvent(logPriority priority, logType type, logCategory category, ulong errID)
        {
            if (!EventLog.TeltaNexEventLogViewer.Instance.IsActive)
            {
                if (AcceptEvent(priority, type, category))
                {
                    // FlashingHigh and High both compare at or above High. So a high event starts
                    // red flashing from Neutral or FlashingMedium, upgrading yellow to red, but it
                    // neither restarts a red flash in progress nor re-flashes a button already
                    // settled red.
                    if (_state < EventLogButtonState.High)
                    {
                        _state = EventLogButtonState.FlashingHigh;
                        StartFlashing();
                    }
                }
            }
        }

        private bool AcceptEvent(logPriority priority, logType type, logCategory category)
        {
            // Preferences are re-read on every event, so a change in the warnings dialog applies
            // to the next event. The Accept helpers below read this field, so it must be refreshed
            // before they run.
            _logEntryOptions = TeltaNexLog.Preferences.WarningPrefs;

            if (AcceptPriority(priority) && AcceptType(type) && AcceptCategory(category))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Flags are tested from strictest to loosest and the first one set decides. For example,
        /// with both High and Low set, only high priority events pass; with none of the four set,
        /// nothing passes.
        /// </summary>
        private bool AcceptPriority(logPriority priority)
        {
            // Ignore all event messages.
            if (PMShell.Options.CustomizeWarningsDialogViewModel.EvalBits(_logEntryOptions, WarningOptions.Highest))
            {
                return false;
            }

            // Only accept high priority messages.
            else if (PMShell.Options.CustomizeWarningsDialogViewModel.EvalBits(_logEntryOptions, WarningOptions.High))
            {
                if (priority == logPriority.High)
                {
                    return true;
                }
                return false;
            }

            // Accept medium and high priority messages.
            else if (PMShell.Options.CustomizeWarningsDialogViewModel.EvalBits(_logEntryOptions, WarningOptions.Medium))
            {
                if (priority == logPriority.Medium || priority == logPriority.High)
                {
                    return true;
                }
                return false;
            }

            // Accept low, medium and high priority messages.
            else if (PMShell.Options.CustomizeWarningsDialogViewModel.EvalBits(_logEntryOptions, WarningOptions.Low))
            {
                if (priority == logPriority.Low || priority == logPriority.Medium || priority == logPriority.High)
                {
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A type is rejected only if it is Information, Success or Warning and its matching Type
        /// flag is clear. Any other type passes this check.
        /// </summary>
        private bool AcceptType(logType type)
        {
            // Check if the log entry's type is anything other than an error.
            switch (type)
            {
                case logType.Information:
                    {
                        if (!PMShell.Options.CustomizeWarningsDialogViewModel.EvalBits(_logEntryOptions, WarningOptions.TypeInformation))
                        {
                            return false;
                        }
                        break;
                    }

                case logType.Success:
                    {
                        if (!PMShell.Options.CustomizeWarningsDialogViewModel.EvalBits(_logEntryOptions, WarningOptions.TypeSuccess))
                        {
                            return false;
                        }
                        break;
                    }

                case logType.Warning:
                    {
                        if (!PMShell.Options.CustomizeWarningsDialogViewModel.EvalBits(_logEntryOptions, WarningOptions.TypeWarning))
                        {
                            return false;
                        }
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Only Device, Application and Communication can be filtered out here, and any other
        /// category passes. An event must pass all three checks to flash the button.
        /// </summary>
        private bool AcceptCategory(logCategory category)
        {
            switch (category)
            {
                // Filter device messages.
                case logCategory.Device:
                    {
                        if (!PMShell.Options.CustomizeWarningsDialogViewModel.EvalBits(_logEntryOptions, WarningOptions.CategoryDevice))
                        {
                            return false;
                        }
                        break;
                    }

                // Filter application messages.
                case logCategory.Application:
                    {
                        if (!PMShell.Options.CustomizeWarningsDialogViewModel.EvalBits(_logEntryOptions, WarningOptions.CategoryApplication))
                        {
                            return false;
                        }
                        break;
                    }

                // Filter device communication messages.
                case logCategory.Communication:
                    {
                        if (!PMShell.Options.CustomizeWarningsDialogViewModel.EvalBits(_logEntryOptions, WarningOptions.CategoryCommunication))
                        {
                            return false;
                        }
                        break;
                    }
            }
            return true;
        }

        private void StopTimer()
        {
            _timer.Stop();
            // Resetting the count here means every StartFlashing begins a full twelve-tick cycle.
            _timesFlashed = 0;
        }

        private void StartFlashing()
        {
            StopTimer();
            _timer.Start();
        }

        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            // We might be here after timer has been disposed.
            lock (this)
            {
                // A Stop can race with an Elapsed already queued on the pool, and checking Enabled
                // under the lock drops such a late tick.
                if (!_timer.Enabled)
                    return;

                // On the thirteenth tick a high flash settles to steady red and a medium flash
                // returns to neutral. A Neutral state matches neither branch and only stops the
                // timer.
                if (_timesFlashed == NUM_TIMES_TO_FLASH)
                {
                    if (_state == EventLogButtonState.FlashingHigh)
                    {
                        _state = EventLogButtonState.High;
                        SetButtonState(redBrush, _redEffect);
                    }
                    else if (_state == EventLogButtonState.FlashingMedium)
                    {
                        _state = EventLogButtonState.Neutral;
                        SetButtonState(neutralBrush);
                    }

                    StopTimer();
                    return;
                }

                // Example: ticks with _timesFlashed 0, 2, … 10 paint neutral and 1, 3, … 11 paint
                // yellow or red, so the last pulse shows the alert colour just before the settle
                // tick.
                if (_timesFlashed % 2 == 0)
                {
                    SetButtonState(neutralBrush);
                }
                else
                {
                    if (_state == EventLogButtonState.FlashingHigh)
                    {
                        SetButtonState(redBrush, _redEffect);
                    }
                    else if (_state == EventLogButtonState.FlashingMedium)
                    {
                        SetButtonState(yellowBrush, _yellowEffect);
                    }
                }
                _timesFlashed++;
            }
        }

        private void SetButtonState(SolidColorBrush color, Effect effect = null)
        {
            effect = null;

            // Callers ask for neutral by passing the neutralBrush field itself. It is swapped for
            // the dark brush when AppInDaylight is set, so the theme decides the actual neutral
            // colour.
            if (object.Equals(color, neutralBrush))
            {
                color = (TeltaNexApplication.AppInDaylight ? neutraldarkBrush : neutralBrush);
            }

            // Timer ticks arrive on a pool thread, so the WPF button owned by the UI thread is
            // updated through BeginInvoke, which returns without waiting for the paint.
            if (_synchronizer.InvokeRequired)
            {
                _synchronizer.BeginInvoke(new Action<SolidColorBrush, Effect>(MarshalledSetButtonState), new object[] { color, effect});
            }
            else
            {
                MarshalledSetButtonState(color, effect);
            }
        }

        private void MarshalledSetButtonState(SolidColorBrush color, Effect effect)
        {
            EventLogState.SetLogState(_eventLogButton, color);
            _eventLogButton.Effect = effect;
        }

        private System.Windows.Controls.Image MakeImage(string path)
        {
            Uri uri = new Uri(path, UriKind.RelativeOrAbsolute);
            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
            image.Width = image.Height = 16;
            image.Source = new BitmapImage(uri);
            return image;
        }

        private DropShadowEffect CreateDropShadowEffect(Color color)
        {
            // Zero shadow depth centres the shadow under the button, so with blur 12 and full
            // opacity it shows as a glow in that colour.
            DropShadowEffect effect = new DropShadowEffect();
            effect.Color = color;
            effect.Opacity = 1.0;
            effect.ShadowDepth = 0.0;
            effect.BlurRadius = 12;

            return effect;
        }

        /// <summary>
        /// Reapplies neutral so the theme's brush choice takes effect; any flashing still in
        /// progress is overwritten only until the next tick, and a settled red state stays red.
        /// </summary>
        public void UpdateonThemeChange()
        {
            if (_state == EventLogButtonState.High)
                SetButtonState(redBrush, _redEffect);
            else
                SetButtonState(neutralBrush);
        }


        /// <summary>
        /// Declaration order matters: the handlers compare states with &lt;, so Neutral &lt;
        /// FlashingMedium &lt; High &lt; FlashingHigh.
        /// </summary>
        private enum EventLogButtonState
        {
            Neutral,
            FlashingMedium,
            High,
            FlashingHigh
        }
    }
}
