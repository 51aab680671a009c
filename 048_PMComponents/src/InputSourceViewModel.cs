using Components.ViewModels;
using Foundation;
using Foundation.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace PMComponents
{
    public class InputSourceViewModel : IBlockMouseCapture, IHaveMouseDownCallbackOnSelectionCanvas
    {
        // Static dictionary to track logging across all instances with timestamp
        private static readonly Dictionary<string, DateTime> _globalLogHistory = new Dictionary<string, DateTime>();
        private static readonly object _logLock = new object();
        
        // Track last logged value for immediate feedback
        private string _lastLoggedValue = null;
        private DateTime _lastLoggedTime = DateTime.MinValue;
        
        public QComboViewModel ViewModel { get; private set; }
        public string AmpTypeLabel { get; set; }
        public Visibility AmpTypeVisibility { get; set; }
        public string Label { get; private set; }
        public ushort AmpClassId { get; private set; }
        public int ParamIndex { get; private set; }
        public Visibility SeparatorVisibility { get; set; }

        // Track if this ViewModel is for logging user selections (only enable for actual user-selectable inputs)
        private bool _loggingEnabled = false;
        private string _arrayName;
        private string _level;
        private string _circuitIdentifier;

        public InputSourceViewModel(QComboViewModel viewModel, string label, ushort ampClassId, int paramIdx)
        {
            ViewModel = viewModel;
            AmpClassId = ampClassId;
            ParamIndex = paramIdx;
            Label = label;
            SeparatorVisibility = Visibility.Visible;
            AmpTypeVisibility = Visibility.Collapsed;
            
            // By default, don't log - only log when explicitly enabled for user-selectable inputs
            _loggingEnabled = false;
            
            // Subscribe to selection change events; they are only logged once logging is enabled
            ViewModel.UserSelectionChanged += OnUserSelectionChanged;
        }

        // Method to enable logging for this ViewModel (only call for actual user-selectable inputs)
        public void EnableLogging(string arrayName, string level, string circuitIdentifier)
        {
            _arrayName = arrayName;
            _level = level;
            _circuitIdentifier = circuitIdentifier;
            _loggingEnabled = true;
            
            // Reset the logged value to ensure we catch the current selection
            if (ViewModel?.SelectedItem != null)
            {
                // Seeds the last value with the current selection. A re-selection of the same item
                // within 100 ms after enabling is therefore not logged. Display must be a string
                // or the cast throws.
                _lastLoggedValue = (string)ViewModel.SelectedItem.Display;
                _lastLoggedTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Does nothing until EnableLogging has run, and ignores a null item.
        /// </summary>
        internal void OnUserSelectionChanged(DiscreteItem item)
        {
            if (!_loggingEnabled || item == null)
                return;

            string currentValue = (string)item.Display;
            // The message is built before filtering, so it is discarded when the selection is
            // suppressed.
            string logMessage = $"'{_arrayName}' {_level}{_circuitIdentifier} - {Label} selected: {currentValue}";
            DateTime now = DateTime.Now;
            
            // Simple selection-based logging with small spam prevention
            bool shouldLog = false;
            
            // Log if this is a different value than last time
            if (_lastLoggedValue == null || _lastLoggedValue != currentValue)
            {
                shouldLog = true;
            }
            // Or if it's been more than 0.1 seconds since last log (minimal delay for spam prevention)
            else if ((now - _lastLoggedTime).TotalMilliseconds > 100)
            {
                // The same value as last time is logged again only after 100 ms. A repeat inside
                // that window is dropped before the global check runs.
                shouldLog = true;
            }
            
            if (shouldLog)
            {
                // Global spam prevention
                string logKey = $"{_arrayName}|{Label}|{currentValue}";
                
                // The dictionary is static and shared by every instance, so reads, writes and the
                // purge must all happen under this one lock.
                lock (_logLock)
                {
                    if (_globalLogHistory.TryGetValue(logKey, out DateTime lastLogged))
                    {
                        // Another instance, or this one, logged the same array, label and value
                        // within 200 ms, so this one is skipped. The local state is still updated
                        // so that the per-instance 100 ms check measures from this moment.
                        if ((now - lastLogged).TotalMilliseconds < 200) // Minimal spam guard
                        {
                            _lastLoggedValue = currentValue;
                            _lastLoggedTime = now;
                            return;
                        }
                    }
                    
                    _lastLoggedValue = currentValue;
                    _lastLoggedTime = now;
                    // Entries older than one second are purged below. Only the 200 ms window is
                    // ever consulted, so this keeps the shared dictionary small without changing
                    // any outcome.
                    _globalLogHistory[logKey] = now;
                    
                    // Minimal cleanup
                    var oldKeys = _globalLogHistory.Where(kvp => (now - kvp.Value).TotalSeconds > 1).Select(kvp => kvp.Key).ToList();
                    foreach (var key in oldKeys)
                    {
                        _globalLogHistory.Remove(key);
                    }
                }

                // Log the user selection
                HLogger.Information(logMessage, "Inputs");
            }
        }

        public bool HandleSelectionCanvasMouseDown(MouseButtonEventArgs e)
        {
            // Always returns true, for every mouse-down on the selection canvas.
            return true;
        }
    }
}
