/*
 * Binds an options page to the event-log email settings held in the shared IPMSupportOptions
 * preferences. Each property setter updates its backing field and writes the new value straight
 * into Prefs.LogPrefs, so edits reach the preferences at once rather than on a later save. When
 * the view loads, Initialize copies every stored preference back through those setters, and
 * turning SendEmail on can raise warning dialogs about the server and address fields.
 * CheckEmailSettings checks a given preference set separately, asks the user Yes/No for each
 * problem, and switches email off when the final answer is No. The PreviewMouseUp handlers open an
 * on-screen keyboard or keypad for the touched input control.
 */
using System;

using Caliburn.Micro;

using Foundation;
using Foundation.Interfaces;

using Utilities;

namespace PMShell.Options
{
    /// <summary>
    /// Options page view model; state lives both in the private fields below and in the shared
    /// LogPrefs object, which every setter keeps in step.
    /// </summary>
    public class EventLogMessagingViewModel : ViewAware, IOptionsPage
    {
        #region Constructor, Private Fields, and OnViewLoaded

        /// <summary>
        /// Shared preferences object; every property setter and Initialize read or write its
        /// Prefs.LogPrefs, so it must be set before any property is used.
        /// </summary>
        private readonly IPMSupportOptions _prefsContainer;

        /// <summary>
        /// Backing fields start at their defaults (false, null, 0) until Initialize loads the
        /// stored preferences.
        /// </summary>
        private bool _sendEmail;
        private bool _errorType, _warningType, _informationType;
        private bool _highPriority, _mediumPriority, _lowPriority;
        private bool _deviceCategory, _protocolCategory, _applicationCategory;
        private bool _advancedOptions;
        private bool _useSSL;

        private string _smtpServer, _emailAddress, _fromEmail;
        private string _subject;
        private string _userName;
        private string _password;
        private ushort _serverPort;

        /// <summary>
        /// Local half of the enabled state; the public getter also folds in LogPrefs.Disable.
        /// </summary>
        private bool _isControlsEnabled = true;

        /// <summary>
        /// Checks the container with GuardClause before keeping it, because every setter
        /// dereferences it.
        /// </summary>
        public EventLogMessagingViewModel(IPMSupportOptions prefsContainer)
        {
            HLogger.Debug($"EventLogMessagingViewModel: Constructor - Creating Event Log Messaging page");
            GuardClause.Confirm("EventLogMessagingViewModel", prefsContainer);
            _prefsContainer = prefsContainer;
        }

        protected override void OnViewLoaded(object view)
        {
            HLogger.Debug($"EventLogMessagingViewModel: OnViewLoaded - Entry");
            base.OnViewLoaded(view);
            // Loading happens on each view load rather than in the constructor, so the page shows
            // whatever LogPrefs holds when the view appears.
            Initialize();
            HLogger.Debug($"EventLogMessagingViewModel: OnViewLoaded - Exit");
        }

        #endregion

        #region UI Methods and Properties

        public bool SendEmail
        {
            get => _sendEmail;
            set
            {
                // The equality guard skips the write-through, notification and warning when the
                // value is unchanged.
                if (_sendEmail == value) { return; }

                _sendEmail = value;
                _prefsContainer.Prefs.LogPrefs.SendEmail = _sendEmail;
                NotifyOfPropertyChange(() => SendEmail);

                // Warnings are shown only on a false-to-true change while event logging itself is
                // not disabled.
                if (_sendEmail && !(_prefsContainer.Prefs.LogPrefs.Disable))
                {
                    DisplayWarning();
                }
            }
        }

        /// <summary>
        /// Same pattern as every setter here: ignore an unchanged value, store it, copy it into
        /// LogPrefs immediately, then notify the view; nothing in this class rolls an edit back.
        /// </summary>
        public string SMTPServer
        {
            get => _smtpServer;
            set
            {
                if (_smtpServer == value) { return; }

                _smtpServer = value;
                _prefsContainer.Prefs.LogPrefs.SMTPserver = _smtpServer;
                NotifyOfPropertyChange(() => SMTPServer);
            }
        }

        public string EmailAddress
        {
            get => _emailAddress;
            set
            {
                if (_emailAddress == value) { return; }

                _emailAddress=value;
                _prefsContainer.Prefs.LogPrefs.EmailAddress = _emailAddress;
                NotifyOfPropertyChange(() => EmailAddress);
            }
        }

        public string FromEmail
        {
            get => _fromEmail;
            set
            {
                if (_fromEmail == value) { return; }

                _fromEmail = value;
                _prefsContainer.Prefs.LogPrefs.EmailFrom = _fromEmail;
                NotifyOfPropertyChange(() => FromEmail);
            }
        }

        public string Subject
        {
            get => _subject;
            set
            {
                if (_subject == value) { return; }

                _subject = value;
                _prefsContainer.Prefs.LogPrefs.EmailSubject = _subject;
                NotifyOfPropertyChange(() => Subject);
            }
        }

        public bool ErrorType
        {
            get => _errorType;
            set
            {
                if (_errorType == value) { return; }

                _errorType = value;
                _prefsContainer.Prefs.LogPrefs.EmailSendTypeError = _errorType;
                NotifyOfPropertyChange(() => ErrorType);
            }
        }

        public bool WarningType
        {
            get => _warningType;
            set
            {
                if (_warningType == value) { return; }

                _warningType = value;
                _prefsContainer.Prefs.LogPrefs.EmailSendTypeWarning = _warningType;
                NotifyOfPropertyChange(() => WarningType);
            }
        }

        public bool InformationType
        {
            get => _informationType;
            set
            {
                if (_informationType == value) { return; }

                _informationType = value;
                _prefsContainer.Prefs.LogPrefs.EmailSendTypeInfo = _informationType;
                NotifyOfPropertyChange(() => InformationType);
            }
        }

        public bool HighPriority
        {
            get => _highPriority;
            set
            {
                if (_highPriority == value) { return; }

                _highPriority = value;
                _prefsContainer.Prefs.LogPrefs.EmailSendPriorityHigh = _highPriority;
                NotifyOfPropertyChange(() => HighPriority);
            }
        }

        public bool MediumPriority
        {
            get => _mediumPriority;
            set
            {
                if (_mediumPriority == value) { return; }

                _mediumPriority = value;
                _prefsContainer.Prefs.LogPrefs.EmailSendPriorityMedium = _mediumPriority;
                NotifyOfPropertyChange(() => MediumPriority);
            }
        }

        public bool LowPriority
        {
            get => _lowPriority;
            set
            {
                if (_lowPriority == value) { return; }

                _lowPriority = value;
                _prefsContainer.Prefs.LogPrefs.EmailSendPriorityLow = _lowPriority;
                NotifyOfPropertyChange(() => LowPriority);
            }
        }

        public bool DeviceCategory
        {
            get => _deviceCategory;
            set
            {
                if (_deviceCategory == value) { return; }

                _deviceCategory = value;
                _prefsContainer.Prefs.LogPrefs.EmailSendCategoryDevice = _deviceCategory;
                NotifyOfPropertyChange(() => DeviceCategory);
            }
        }

        public bool ProtocolCategory
        {
            get => _protocolCategory;
            set
            {
                if (_protocolCategory == value) { return; }

                _protocolCategory = value;
                _prefsContainer.Prefs.LogPrefs.EmailSendCategoryProtocol = _protocolCategory;
                NotifyOfPropertyChange(() => ProtocolCategory);
            }
        }

        public bool ApplicationCategory
        {
            get => _applicationCategory;
            set
            {
                if (_applicationCategory == value) { return; }

                _applicationCategory = value;
                _prefsContainer.Prefs.LogPrefs.EmailSendCategoryApplication = _applicationCategory;
                NotifyOfPropertyChange(() => ApplicationCategory);
            }
        }

        public bool AdvancedOptions
        {
            get => _advancedOptions;
            set
            {
                if (_advancedOptions == value) { return; }

                _advancedOptions = value;
                _prefsContainer.Prefs.LogPrefs.UseAdvancedOptions = _advancedOptions;
                NotifyOfPropertyChange(() => AdvancedOptions);
            }
        }

        public string UserName
        {
            get => _userName;
            set
            {
                if (_userName == value) { return; }

                _userName = value;
                _prefsContainer.Prefs.LogPrefs.UserName = _userName;
                NotifyOfPropertyChange(() => UserName);
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                if (_password == value) { return; }

                _password = value;
                _prefsContainer.Prefs.LogPrefs.Password = _password;
                NotifyOfPropertyChange(() => Password);
            }
        }

        /// <summary>
        /// The ushort type limits the port to 0–65535 before it reaches LogPrefs.
        /// </summary>
        public ushort ServerPort
        {
            get => _serverPort;
            set
            {
                if (_serverPort == value) { return; }

                _serverPort = value;
                _prefsContainer.Prefs.LogPrefs.ServerPort = _serverPort;
                NotifyOfPropertyChange(() => ServerPort);
            }
        }

        public bool UseSSL
        {
            get => _useSSL;
            set
            {
                if (_useSSL == value) { return; }

                _useSSL = value;
                _prefsContainer.Prefs.LogPrefs.Ssl = _useSSL;
                NotifyOfPropertyChange(() => UseSSL);
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification; the shown code only ever sets it to
        /// true, from DisplayWarning.
        /// </summary>
        public bool IsInvalidEntry { get; set; }

        public bool IsControlsEnabled
        {
            // Reports disabled whenever logging is disabled in LogPrefs, whatever the local flag
            // says; this view model raises the change notification only from its own setter, not
            // when Disable changes.
            get => (_isControlsEnabled && !_prefsContainer.Prefs.LogPrefs.Disable);
            set
            {
                if (_isControlsEnabled == value) return;

                _isControlsEnabled = value;

                NotifyOfPropertyChange(() => IsControlsEnabled);
            }
        }

        #region CheckEmailSettings Method

        /// <summary>
        /// Works on the passed-in container, not on the field. Returns No at once if email sending
        /// is off; otherwise Yes unless a warning dialog was shown, in which case the answer to the
        /// last dialog shown decides the result.
        /// </summary>
        public WPFMessageBoxResult CheckEmailSettings(IPMSupportOptions prefsContainer)
        {
            HLogger.Debug($"EventLogMessagingViewModel: CheckEmailSettings - Validating email configuration");

            var result = WPFMessageBoxResult.Yes;

            // Early exit: with email off, no checks run and SendEmail is left as it is.
            if (prefsContainer.Prefs.LogPrefs.SendEmail == true)
            {
                // Missing-field check; an empty EmailAddress also fails the pattern check below,
                // so the user sees two dialogs in a row.
                if ((prefsContainer.Prefs.LogPrefs.SMTPserver.Length == 0)
                    || (prefsContainer.Prefs.LogPrefs.EmailAddress.Length == 0)
                    || (prefsContainer.Prefs.LogPrefs.EmailFrom.Length == 0))
                {
                    HLogger.Warning($"EventLogMessagingViewModel: CheckEmailSettings - Missing required email fields");
                    result = WPFMessageBox.Show("Email Configuration Warning", "Must fill in the SMTP Server, Address and From fields before any emails will be sent.\nDo you really want to save these settings? ",
                                                WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Warning);
                }

                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\\.[a-zA-Z]{2,4}$");

                if (!regex.IsMatch(prefsContainer.Prefs.LogPrefs.EmailAddress))
                {
                    HLogger.Warning($"EventLogMessagingViewModel: CheckEmailSettings - Invalid email address format");
                    string message = string.Format("The Address field must contain a valid email address before any emails will be sent.\r\n\r\n" +
                                                  "Do you really want to save these settings? ");

                    result = WPFMessageBox.Show("Email Configuration Warning", message, WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Warning);
                }

                // IndexOfAny returns -1 when none of these characters occurs, so any value above
                // -1 means at least one field holds one; the space entry means a value like "mail
                // server" fails.
                char[] illegalCharacters = { '\\', ' ', '\"', '$', '#', '%', ';', '|', '`' };
                var smtpIllegalChars = prefsContainer.Prefs.LogPrefs.SMTPserver.IndexOfAny(illegalCharacters);
                var emailIllegalChars = prefsContainer.Prefs.LogPrefs.EmailAddress.IndexOfAny(illegalCharacters);
                var emailFromIllegalChars = prefsContainer.Prefs.LogPrefs.EmailFrom.IndexOfAny(illegalCharacters);

                if ((smtpIllegalChars > -1) || (emailIllegalChars > -1) || (emailFromIllegalChars > -1))
                {
                    HLogger.Warning($"EventLogMessagingViewModel: CheckEmailSettings - Illegal characters in email fields");
                    string message = string.Format("The SMTP Server, Address and From fields must not contain any of the following characters before any emails will be sent: \"{0}\"\r\n\r\n" +
                                                    "Do you really want to save these settings? ", new string(illegalCharacters));

                    // Each dialog overwrites result, so answering No to an earlier warning and Yes
                    // to this one ends with Yes and email stays enabled.
                    result = WPFMessageBox.Show("Email Configuration Warning", message, WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Warning);
                }
            }
            else
            {
                result = WPFMessageBoxResult.No;
                return result;
            }

            // Reached only when email was on, so No here means the user declined to keep the
            // settings as they are.
            if (result == WPFMessageBoxResult.No)
            {
                HLogger.Information($"EventLogMessagingViewModel: CheckEmailSettings - User chose to keep invalid settings, disabling email");
                // Writes the preference directly rather than through the SendEmail property, so no
                // change notification is raised from here.
                prefsContainer.Prefs.LogPrefs.SendEmail = false;
            }
            else if (result == WPFMessageBoxResult.Yes)
            {
                result = WPFMessageBoxResult.Yes;
            }

            HLogger.Debug($"EventLogMessagingViewModel: CheckEmailSettings - Exit, userChoice={result}");
            return result;
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Each text field's handler passes its own control to the on-screen alphabetic keyboard so
        /// input goes to that control.
        /// </summary>
        public void SMTPServer_PreviewMouseUp(object source, System.Windows.Input.MouseButtonEventArgs eventArgs)
        {
            PMComponents.Controls.OnScreenKeypad.AlphaKeyboard(source);
        }

        public void EmailAddr_PreviewMouseUp(object source, System.Windows.Input.MouseButtonEventArgs eventArgs)
        {
            PMComponents.Controls.OnScreenKeypad.AlphaKeyboard(source);
        }

        public void FromEmail_PreviewMouseUp(object source, System.Windows.Input.MouseButtonEventArgs eventArgs)
        {
            PMComponents.Controls.OnScreenKeypad.AlphaKeyboard(source);
        }

        public void Subject_PreviewMouseUp(object source, System.Windows.Input.MouseButtonEventArgs eventArgs)
        {
            PMComponents.Controls.OnScreenKeypad.AlphaKeyboard(source);
        }

        public void Username_PreviewMouseUp(object source, System.Windows.Input.MouseButtonEventArgs eventArgs)
        {
            PMComponents.Controls.OnScreenKeypad.AlphaKeyboard(source);
        }

        public void Password_PreviewMouseUp(object source, System.Windows.Input.MouseButtonEventArgs eventArgs)
        {
            PMComponents.Controls.OnScreenKeypad.AlphaKeyboard(source);
        }

        /// <summary>
        /// The port field uses the integer keypad instead, matching its numeric ushort property.
        /// </summary>
        public void ServerPort_PreviewMouseUp(object source, System.Windows.Input.MouseButtonEventArgs eventArgs)
        {
            PMComponents.Controls.OnScreenKeypad.IntegerKeypad(source, false);
        }
        #endregion

        #endregion

        #region Private Methods
        /// <summary>
        /// Displays a warning message to the user if some of the required Email fields 
        /// are missing or contain spaces.
        /// </summary>
        private void DisplayWarning()
        {
            // Reads the properties, which are still null until Initialize has loaded them; both
            // checks run independently, so a blank field and a field with a space can each raise a
            // dialog.
            if ((SMTPServer.Contains(" ")) || (EmailAddress.Contains(" ")) || (FromEmail.Contains(" ")))
            {
                var result = WPFMessageBox.Show("Email Configuration Warning", "The SMTP Server, Address and From fields must not contain any spaces before any emails will be sent. ",
                                                WPFMessageBoxButtons.OK, WPFMessageBoxImage.Warning);

                IsInvalidEntry = true;
            }

            // The OK answers from these dialogs are not used; the only lasting effect is
            // IsInvalidEntry becoming true.
            if ((SMTPServer.Length == 0) || (EmailAddress.Length == 0) || (FromEmail.Length == 0))
            {
                var result = WPFMessageBox.Show("Email Configuration Warning", "Must fill in the SMTP Server, Address and From fields before any emails will be sent. ",
                                                WPFMessageBoxButtons.OK, WPFMessageBoxImage.Warning);

                IsInvalidEntry = true;
            }
        }

        /// <summary>
        /// Routes each stored preference through its property setter, which refreshes the bindings
        /// and writes the same value back to LogPrefs; properties whose stored value equals the
        /// field default return early and raise no notification.
        /// </summary>
        private void Initialize()
        {
            HLogger.Information($"EventLogMessagingViewModel: Initialize - Loading email messaging preferences");

            SMTPServer = _prefsContainer.Prefs.LogPrefs.SMTPserver;
            EmailAddress = _prefsContainer.Prefs.LogPrefs.EmailAddress;
            FromEmail = _prefsContainer.Prefs.LogPrefs.EmailFrom;
            // SendEmail must come after SMTPServer, EmailAddress and FromEmail, since turning it
            // on calls DisplayWarning, which reads those three values and would find them null if
            // they were not loaded yet.
            SendEmail = _prefsContainer.Prefs.LogPrefs.SendEmail;
            Subject = _prefsContainer.Prefs.LogPrefs.EmailSubject;
            ErrorType = _prefsContainer.Prefs.LogPrefs.EmailSendTypeError;
            WarningType = _prefsContainer.Prefs.LogPrefs.EmailSendTypeWarning;
            InformationType = _prefsContainer.Prefs.LogPrefs.EmailSendTypeInfo;
            HighPriority = _prefsContainer.Prefs.LogPrefs.EmailSendPriorityHigh;
            MediumPriority = _prefsContainer.Prefs.LogPrefs.EmailSendPriorityMedium;
            LowPriority = _prefsContainer.Prefs.LogPrefs.EmailSendPriorityLow;
            DeviceCategory = _prefsContainer.Prefs.LogPrefs.EmailSendCategoryDevice;
            ProtocolCategory = _prefsContainer.Prefs.LogPrefs.EmailSendCategoryProtocol;
            ApplicationCategory = _prefsContainer.Prefs.LogPrefs.EmailSendCategoryApplication;
            AdvancedOptions = _prefsContainer.Prefs.LogPrefs.UseAdvancedOptions;
            UserName = _prefsContainer.Prefs.LogPrefs.UserName;
            Password = _prefsContainer.Prefs.LogPrefs.Password;
            ServerPort = _prefsContainer.Prefs.LogPrefs.ServerPort;
            UseSSL = _prefsContainer.Prefs.LogPrefs.Ssl;
            
            // Logs only SendEmail and the server name, not the credential fields.
            HLogger.Debug($"EventLogMessagingViewModel: Initialize - Loaded: SendEmail={SendEmail}, SMTPServer={SMTPServer}");
        }

        #endregion
    }
}
