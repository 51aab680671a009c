/*
 * Edits network-related preferences: the application's HiQnet address, the meter subscription
 * rate, and two venue-versus-online choices used when matching devices. Each setter writes
 * straight through to the preferences container. Outside initial loading, the rate and matching
 * setters report a network configuration change, while the address setter marks a restart notice
 * and disables networking. When the view loads, Initialize copies the stored values into the
 * properties with the _initializing flag raised, so those side effects are held back. Mouse-up
 * handlers open an integer on-screen keypad for the two numeric boxes.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using PMComponents.Controls;
using System.Windows.Input;
using PMShell;
using Utilities;

namespace PMShell.Options
{
    public class NetworkSettingsViewModel : ViewAware, IOptionsPage
    {
		private readonly IPMSupportOptions _prefsContainer;

		private ushort _hiQnetAddress;
        private int _meterRateTracker;
        /// <summary>
        /// Each venue/online pair below is kept as complements: setting one side writes the
        /// opposite value into its partner's field.
        /// </summary>
        private bool _matchingPreservesVenueHiQnetAddress; 
        private bool _matchingPreservesOnlineHiQnetAddress;
        private bool _matchingPreservesVenueRackNames;
        private bool _matchingPreservesOnlineRackNames;
        /// <summary>
        /// True only while Initialize assigns stored values, so the setters update fields and
        /// notify without writing back or reporting changes.
        /// </summary>
        private bool _initializing;

        private bool _changeNotice;
        private bool _isControlsEnabled = true;

        public NetworkSettingsViewModel(IPMSupportOptions prefsContainer)
        {
			HLogger.Debug("NetworkSettingsViewModel: Constructor - Creating Network Settings page", "ApplicationOptions");
			// The container is checked before it is stored; every setter and Initialize
			// dereference it.
			GuardClause.Confirm(nameof(NetworkSettingsViewModel), prefsContainer);
			_prefsContainer = prefsContainer;
		}

        protected override void OnViewLoaded(object view)
        {
            HLogger.Debug("NetworkSettingsViewModel: OnViewLoaded - Entry", "ApplicationOptions");
            
            base.OnViewLoaded(view);
            this.Initialize();
            
            HLogger.Debug("NetworkSettingsViewModel: OnViewLoaded - Exit", "ApplicationOptions");
        }

        public ushort HiQnetAddress
        {
            get => _hiQnetAddress;
            set
            {
                if (_hiQnetAddress == value) 
                    return;

                // A ushort can hold 65535, so this rejects only that value; a message box is then
                // shown and the stored address stays unchanged.
                if (value <= 65534)
                {
                    _hiQnetAddress = value;
                    // While loading, the value has just come from the preferences, so it is not
                    // written back and networking is left alone; a user edit marks the restart
                    // notice, disables networking and then stores the new address.
                    if (!_initializing)
                    {
                        ChangeOnRestart = true;
                        DisableNetworking();
                        _prefsContainer.Prefs.AppIQNetAddrInfo = _hiQnetAddress;
                    }

                    NotifyOfPropertyChange(() => HiQnetAddress);
                }
                else
                {
                    WPFMessageBoxResult result = WPFMessageBox.Show(TeltaNexStrings.APP_NAME, "The value " + value + " is invalid.  Must be between 0-65534.",
                        WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
                }
            }
        }

        public int MeterRateTracker
        {
            get => _meterRateTracker;
            set
            {
                if (_meterRateTracker == value) 
                    return;
                // Only values from 50 to 500 are kept and written to the preferences; a value such
                // as 20 leaves the field, the preference and the binding unchanged.
                if (value >= 50 && value <= 500)
                {
                    _meterRateTracker = value;
                    _prefsContainer.Prefs.MeterSubscriptionRate = _meterRateTracker;
                    NotifyOfPropertyChange(() => MeterRateTracker);
                }
                // Reported whenever the value differs and loading is over, whether or not it was
                // in range.
                if (!_initializing) _prefsContainer.NetworkConfigChanged(this);
            }
        }

        public bool MatchingPreservesVenueHiQnetAddress
        {
            get => _matchingPreservesVenueHiQnetAddress;
            set
            {
                if (_matchingPreservesVenueHiQnetAddress == value) 
                    return;

                _matchingPreservesVenueHiQnetAddress = value;
                // The partner field is assigned directly rather than through its setter, so the
                // preference is written once and one change is reported.
                _matchingPreservesOnlineHiQnetAddress = !value;

                // The preference stores only the venue choice; the online setter writes the
                // negation of its own value to this same flag.
                _prefsContainer.PMPrefs.MatchDevicesUsesVenueNodeAddresses = value;
                NotifyOfPropertyChange(() => MatchingPreservesVenueHiQnetAddress);
                if (!_initializing) _prefsContainer.NetworkConfigChanged(this);
            }
        }

        public bool MatchingPreservesOnlineHiQnetAddress
        {
            get => _matchingPreservesOnlineHiQnetAddress;
            set
            {
                if (_matchingPreservesOnlineHiQnetAddress == value) 
                    return;

                _matchingPreservesOnlineHiQnetAddress = value;
                _matchingPreservesVenueHiQnetAddress = !value;

                _prefsContainer.PMPrefs.MatchDevicesUsesVenueNodeAddresses = !value;
                NotifyOfPropertyChange(() => MatchingPreservesOnlineHiQnetAddress);
                if (!_initializing) _prefsContainer.NetworkConfigChanged(this);
            }
        }

        public bool MatchingPreservesVenueRackNames
        {
            get => _matchingPreservesVenueRackNames;
            set
            {
                if (_matchingPreservesVenueRackNames == value) 
                    return;

                _matchingPreservesVenueRackNames = value;
                _matchingPreservesOnlineRackNames = !value;

                _prefsContainer.PMPrefs.MatchDevicesUsesVenueRackNames = value;
                NotifyOfPropertyChange(() => MatchingPreservesVenueRackNames);
                if (!_initializing) _prefsContainer.NetworkConfigChanged(this);
            }
        }

        public bool MatchingPreservesOnlineRackNames
        {
            get => _matchingPreservesOnlineRackNames;
            set
            {
                if (_matchingPreservesOnlineRackNames == value) 
                    return;
                _matchingPreservesOnlineRackNames = value;
                _matchingPreservesVenueRackNames = !value;

                _prefsContainer.PMPrefs.MatchDevicesUsesVenueRackNames = !value;
                NotifyOfPropertyChange(() => MatchingPreservesOnlineRackNames);
                if (!_initializing) _prefsContainer.NetworkConfigChanged(this);
            }
        }

        /// <summary>
        /// Unlike the other setters, this one has no equality check, so every assignment raises a
        /// change notification.
        /// </summary>
        public bool ChangeOnRestart
        {
            get => _changeNotice;
            set
            {
                _changeNotice = value;
                NotifyOfPropertyChange(() => ChangeOnRestart);
            }
        }
        
        /// <summary>
        /// Also called by the HiQnet address setter; the preferences container does the actual
        /// work.
        /// </summary>
        public void DisableNetworking()
        {
            HLogger.Information("NetworkSettingsViewModel: DisableNetworking - Disabling networking due to settings change", "ApplicationOptions");
			_prefsContainer.DisableNetworking();
        }

        #region Methods

        private void Initialize()
        {
            HLogger.Information("NetworkSettingsViewModel: Initialize - Loading network preferences", "ApplicationOptions");
            
            // The flag is cleared in finally, so an exception from a preference read cannot leave
            // later edits unsaved and unreported.
            _initializing = true;
            try
            {
                this.HiQnetAddress = _prefsContainer.Prefs.AppIQNetAddrInfo;
                // A stored rate outside 50 to 500 is ignored, so the property keeps its previous
                // value, which is 0 on the first load.
                this.MeterRateTracker = _prefsContainer.Prefs.MeterSubscriptionRate;
                // Both sides of each pair are assigned because the first assignment can return
                // early. Example: with both fields false and the stored flag false, setting the
                // venue side to false does nothing, and only the online assignment to true sets
                // the online field and writes false to the preference.
                this.MatchingPreservesVenueHiQnetAddress = _prefsContainer.PMPrefs.MatchDevicesUsesVenueNodeAddresses;
                this.MatchingPreservesOnlineHiQnetAddress = !_prefsContainer.PMPrefs.MatchDevicesUsesVenueNodeAddresses;
                this.MatchingPreservesVenueRackNames = _prefsContainer.PMPrefs.MatchDevicesUsesVenueRackNames;
                this.MatchingPreservesOnlineRackNames = !_prefsContainer.PMPrefs.MatchDevicesUsesVenueRackNames;
                
                HLogger.Debug($"NetworkSettingsViewModel: Initialize - Loaded: HiQnetAddress={HiQnetAddress}, MeterRateTracker={MeterRateTracker}, MatchingPreservesVenueHiQnetAddress={MatchingPreservesVenueHiQnetAddress}", "ApplicationOptions");
            }
            finally
            {
                _initializing = false;
            }
        }

        /// <summary>
        /// Property to enable / disable controls during server startup
        /// </summary>
        public bool IsControlsEnabled
        {
            get => _isControlsEnabled;
            set
            {
                if (_isControlsEnabled == value) return;
                _isControlsEnabled = value;
                NotifyOfPropertyChange(() => IsControlsEnabled);
            }
        } 
        #endregion Methods

        #region IPreview Events

		// Uses the onscreenkeypad controls, but only handles integers
		/// <summary>
		/// Handles the integer preview
		/// </summary>
		/// <param name="source">integer textbox main text control</param>
		/// <param name="eventArgs">Mouse Button Event Arguments</param>
		public void HiQnetAddress_PreviewMouseUp(object source, MouseButtonEventArgs eventArgs)
        {
            // Opens the integer on-screen keypad on the text box that was clicked.
            OnScreenKeypad.IntegerKeypad(source, false);
        }

        /// <summary>
        /// Handles the integer preview
        /// </summary>
        /// <param name="source">integer textbox main text control</param>
        /// <param name="eventArgs">Mouse Button Event Arguments</param>
        public void MeterRateTracker_PreviewMouseUp(object source, MouseButtonEventArgs eventArgs)
        {
            // Opens the same keypad; the 50 to 500 range is enforced by the MeterRateTracker
            // setter when the value is bound.
            OnScreenKeypad.IntegerKeypad(source, false);
        }

		#endregion IPreview Events
	}
}
