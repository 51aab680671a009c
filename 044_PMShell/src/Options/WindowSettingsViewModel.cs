#region Using statements
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Utilities;
#endregion
namespace PMShell.Options
{
    /// <summary>
    /// Model which backs the Window settings page of Options dialog, contains properties from the IPanelPreferences interfaces
    /// which are default values for the key application windows
    /// </summary>
    public class WindowSettingsViewModel : ViewAware, IOptionsPage
    {
        #region Member variables
        private readonly IPMSupportOptions _prefsContainer;
        private bool _deviceNormal;
        private bool _deviceBasic;
        /// <summary>
        /// Starts false and is read back from prefs in Initialize when the view loads.
        /// </summary>
        private bool _recycleDevicePanel = false;
        private bool _isControlsEnabled = true;
        
        #endregion
        #region Initialization
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="prefsContainer">Container which contains references to all processed Preferences file content</param>
        public WindowSettingsViewModel(IPMSupportOptions prefsContainer)
        {
            HLogger.Debug("WindowSettingsViewModel: Constructor - Creating Window Settings page", "ApplicationOptions");
            GuardClause.Confirm("WindowSettingsViewModel", prefsContainer);
            _prefsContainer = prefsContainer;
        }
        
        /// <summary>
        /// Values are loaded when the view loads, not in the constructor, so setting them raises
        /// change notifications for bound controls.
        /// </summary>
        protected override void OnViewLoaded(object view)
        {
            HLogger.Debug("WindowSettingsViewModel: OnViewLoaded - Entry", "ApplicationOptions");
            
            base.OnViewLoaded(view);
            Initialize();
            
            HLogger.Debug("WindowSettingsViewModel: OnViewLoaded - Exit", "ApplicationOptions");
        }
        #endregion

        #region Properties/Methods

        /// <summary>
        /// Do we load the device panel defaulted to basic or enhanced view
        /// </summary>
        public bool DeviceNormal
        {
            // Paired with DeviceBasic as radio-button state; only setting a flag to true writes
            // the mode, and false leaves the prefs as they are.
            get { return _deviceNormal; }

            set
            {
                if (_deviceNormal == value) return;
                _deviceNormal = value;

                if (_deviceNormal)
                {
                    // Both the saved preference and the live application setting are updated, so
                    // the new mode applies at once.
                    _prefsContainer.Prefs.DevicePanel_DefaultMode = FormTypes.Normal;
                    TeltaNexApplication.DeviceFormDisplayMode = FormTypes.Normal;
                }
                NotifyOfPropertyChange(() => DeviceNormal);
            }
        }

        /// <summary>
        /// Hardware interface panel view mode
        /// </summary>
        public bool DeviceBasic
        {
            get { return _deviceBasic; }

            set
            {
                if (_deviceBasic == value) return;
                _deviceBasic = value;

                // Only a true value changes the mode; clearing this flag when the other option is
                // chosen writes nothing.
                if (_deviceBasic)
                {
                    _prefsContainer.Prefs.DevicePanel_DefaultMode = FormTypes.Basic;
                    TeltaNexApplication.DeviceFormDisplayMode = FormTypes.Basic;
                }
                NotifyOfPropertyChange(() => DeviceBasic);
            }
        }

          /// <summary>
        /// On launching a new panel is an old one destroyed or just cleared for reuse
        /// </summary>
        public bool RecycleDevicePanel
        {
            get { return _recycleDevicePanel; }
            
            set
            {
                if (_recycleDevicePanel == value) return;
                _recycleDevicePanel = value;
                // Written straight to the prefs on each real change; setting the same value does
                // nothing.
                _prefsContainer.Prefs.RecycleDevicePanel = _recycleDevicePanel;
                NotifyOfPropertyChange(() => RecycleDevicePanel);
            }
        }

        /// <summary>
        /// When the number of Ethernet Interfaces is 0, disable the controls on the page
        /// </summary>
        public bool IsControlsEnabled
        {
            get { return _isControlsEnabled; }
            set
            {
                if (_isControlsEnabled == value) return;
                _isControlsEnabled = value;
                NotifyOfPropertyChange(() => IsControlsEnabled);
            }
        }
        #endregion


        #region Non-"Public" implementations

        private void Initialize()
        {
            HLogger.Information("WindowSettingsViewModel: Initialize - Loading window preferences", "ApplicationOptions");
            
            // Any mode other than Normal is shown as Basic.
            if (_prefsContainer.Prefs.DevicePanel_DefaultMode == FormTypes.Normal)
            {
                HLogger.Debug("WindowSettingsViewModel: Initialize - Device panel mode is Normal", "ApplicationOptions");
                DeviceNormal = true;
            }
            else
            {
                HLogger.Debug("WindowSettingsViewModel: Initialize - Device panel mode is Basic", "ApplicationOptions");
                DeviceBasic = true;
            }

            RecycleDevicePanel = _prefsContainer.Prefs.RecycleDevicePanel;
        }

        #endregion
    }
}
