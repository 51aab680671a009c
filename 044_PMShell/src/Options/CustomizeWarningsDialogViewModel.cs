/*
 * Loads the stored warning preferences into ten bool properties for the dialog's view, then turns
 * the user's choices back into one WarningOptions value. When the view attaches, UserOptions is
 * set from the event log preferences, and its setter calls UpdateGUI, which splits the flags into
 * the properties through EvalBits. AcceptCustomizedWarnings ORs the checked properties back into
 * the stored flags and closes the dialog. CancelCustomizedWarnings only closes it, so the flags
 * stay as they were loaded.
 */
using Infragistics.Controls.Primitives;
using Caliburn.Micro;
using Foundation;
using Utilities;

namespace PMShell.Options
{
    public class CustomizeWarningsDialogViewModel : Caliburn.Micro.Screen, ICustomizeWarningsDialog
    {
        /// <summary>
        /// Nothing happens unless the view is a CustomizeWarningsDialogView. The options are set
        /// before ShowDialog so the bindings start from the stored preferences.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            var w = view as CustomizeWarningsDialogView;
            if (w != null)
            {
                UserOptions = EventLog.TeltaNexLog.Preferences.WarningPrefs;
                w.ShowDialog();
            }
        }

        /// <summary>
        /// The combined flags. Setting them through UserOptions refreshes all ten bools, but
        /// AcceptCustomizedWarnings writes this field directly.
        /// </summary>
        WarningOptions _userOptions;
        public WarningOptions UserOptions
        {
            get { return _userOptions; }
            set
            {
                _userOptions = value;
                UpdateGUI();
            }
        }

        /// <summary>
        /// True only when every bit of mask is also set in value. Example: value 0101 and mask 0100
        /// give 0100, which equals the mask, so true; mask 0110 gives 0100, which does not, so
        /// false. A mask with no bits always gives true.
        /// </summary>
        public static bool EvalBits(WarningOptions value, WarningOptions mask)
        {
            uint setBits = (uint)(value & mask);
            uint maskBits = (uint)mask;
            return setBits == maskBits;
        }

        #region Radio Buttons

        /// <summary>
        /// Every property in this region returns early when the value is unchanged, so a change
        /// notification is raised only on a real change.
        /// </summary>
        bool _errorType;
        public bool ErrorType
        {
            get { return _errorType; }
            set
            {
                if (_errorType == value)
                    return;
                _errorType = value;
                NotifyOfPropertyChange(() => ErrorType);
            }
        }

        bool _warningType;
        public bool WarningType
        {
            get { return _warningType; }
            set
            {
                if (_warningType == value)
                    return;
                _warningType = value;
                NotifyOfPropertyChange(() => WarningType);
            }
        }

        bool _informationType;
        public bool InformationType
        {
            get { return _informationType; }
            set
            {
                if (_informationType == value)
                    return;
                _informationType = value;
                NotifyOfPropertyChange(() => InformationType);
            }
        }

        bool _highPriority;
        public bool HighPriority
        {
            get { return _highPriority; }
            set
            {
                if (_highPriority == value)
                    return;
                _highPriority = value;
                NotifyOfPropertyChange(() => HighPriority);
            }
        }

        bool _mediumPriority;
        public bool MediumPriority
        {
            get { return _mediumPriority; }
            set
            {
                if (_mediumPriority == value)
                    return;
                _mediumPriority = value;
                NotifyOfPropertyChange(() => MediumPriority);
            }
        }

        bool _lowPriority;
        public bool LowPriority
        {
            get { return _lowPriority; }
            set
            {
                if (_lowPriority == value)
                    return;
                _lowPriority = value;
                NotifyOfPropertyChange(() => LowPriority);
            }
        }

        bool _deviceCategory;
        public bool DeviceCategory
        {
            get { return _deviceCategory; }
            set
            {
                if (_deviceCategory == value)
                    return;
                _deviceCategory = value;
                NotifyOfPropertyChange(() => DeviceCategory);
            }
        }

        bool _protocolCategory;
        public bool ProtocolCategory
        {
            get { return _protocolCategory; }
            set
            {
                if (_protocolCategory == value)
                    return;
                _protocolCategory = value;
                NotifyOfPropertyChange(() => ProtocolCategory);
            }
        }

        bool _applicationCategory;
        public bool ApplicationCategory
        {
            get { return _applicationCategory; }
            set
            {
                if (_applicationCategory == value)
                    return;
                _applicationCategory = value;
                NotifyOfPropertyChange(() => ApplicationCategory);
            }
        }

        bool _noPriority;
        public bool NoPriority
        {
            get { return _noPriority; }
            set
            {
                if (_noPriority == value)
                    return;
                _noPriority = value;
                NotifyOfPropertyChange(() => NoPriority);
            }
        }
        #endregion Radio Buttons
        
        /// <summary>
        /// Starts from NoOptionSelected and adds each checked type and category. Priorities are
        /// exclusive: only the first checked one, in the order High, Medium, Low, No, is added.
        /// Example: with Medium and Low both checked, only MediumPriority is added. With none
        /// checked, no priority flag is set.
        /// </summary>
        public void AcceptCustomizedWarnings()
        {
            // Writing the field rather than UserOptions skips UpdateGUI, so the properties keep
            // the user's choices while the flags are rebuilt.
            _userOptions = WarningOptions.NoOptionSelected;
            if (ErrorType)
            {
                _userOptions |= WarningOptions.ErrorType;
            }
            if (WarningType)
            {
                _userOptions |= WarningOptions.WarningType;
            }
            if (InformationType)
            {
                _userOptions |= WarningOptions.InformationType;
            }
            if (ApplicationCategory)
            {
                _userOptions |= WarningOptions.ApplicationCategory;
            }
            if (DeviceCategory)
            {
                _userOptions |= WarningOptions.DeviceCategory;
            }
            if (ProtocolCategory)
            {
                _userOptions |= WarningOptions.ProtocolCategory;
            }
            if (HighPriority)
            {
                _userOptions |= WarningOptions.HighPriority;
            }
            else if (MediumPriority)
            {
                _userOptions |= WarningOptions.MediumPriority;
            }
            else if (LowPriority)
            {
                _userOptions |= WarningOptions.LowPriority;
            }
            else if(NoPriority)
            {
                _userOptions |= WarningOptions.NoPriority;
            }
            // Close the dialog
            TryClose();
        }

        /// <summary>
        /// Leaves _userOptions as it was loaded when the view attached.
        /// </summary>
        public void CancelCustomizedWarnings()
        {
            TryClose();
        }

        /// <summary>
        /// The type, category and priority flags are all overwritten from the current options.
        /// </summary>
        private void UpdateGUI()
        {
            // Each assignment goes through its property's setter, so only values that differ from
            // the current ones notify the view.
            WarningOptions option = _userOptions;
            ErrorType = EvalBits(option, WarningOptions.ErrorType);
            WarningType = EvalBits(option, WarningOptions.WarningType);
            InformationType = EvalBits(option, WarningOptions.InformationType);
            ApplicationCategory = EvalBits(option, WarningOptions.ApplicationCategory);
            DeviceCategory = EvalBits(option, WarningOptions.DeviceCategory);
            ProtocolCategory = EvalBits(option, WarningOptions.ProtocolCategory);
            // The priorities are read independently here, so stored flags with several priority
            // bits check several priorities, even though accepting keeps only one.
            HighPriority = EvalBits(option, WarningOptions.HighPriority);
            MediumPriority = EvalBits(option, WarningOptions.MediumPriority);
            LowPriority = EvalBits(option, WarningOptions.LowPriority);
            NoPriority = EvalBits(option, WarningOptions.NoPriority);
        }
    }
}
