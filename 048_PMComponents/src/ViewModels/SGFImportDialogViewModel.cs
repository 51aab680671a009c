/*
 * Backs a Caliburn.Micro dialog that either asks the user to confirm updating a System Group or
 * reports why the update cannot happen. The constructor picks the mode once from the message
 * argument, and that mode drives the text, the icon and what Enter does. Checkbox properties write
 * straight through to one update-options object, which the caller reads through SGFUpdateOptions
 * once the dialog closes. Yes closes with true; No and OK close with false.
 */
using System.Windows.Input;
using Caliburn.Micro;
using PMComponents.SystemGroupFormat;
using PMComponents.SystemGroupFormat.SGFUpdate;

namespace PMComponents.ViewModels
{
    internal class SGFImportDialogViewModel : Screen
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so SGFUpdateOptions returns the same
        /// object the checkboxes edited.
        /// </summary>
        private readonly ISGFUpdateOptions _sgfUpdateOptions;
        private readonly string _title = "Update System Group";
        private readonly string _confirmationMessage = "Update System Group with latest parameters? WARNING: This action cannot be undone";
        private readonly string _errorMessage = "Unable to update: {0} within System Group has changed. Delete outdated System Group from Workspace and then re-import.";

        /// <summary>
        /// A null, empty or whitespace msg selects confirmation mode. Any other text selects error
        /// mode, so "Preset" yields "Unable to update: Preset within System Group has changed…" and
        /// parameter updates are hidden whatever isParameterUpdateRequire says.
        /// </summary>
        public SGFImportDialogViewModel(string msg, bool isParameterUpdateRequire)
        {
            _sgfUpdateOptions = new SGFUpdateOptions();
            DisplayName = _title;
            if (string.IsNullOrWhiteSpace(msg))
            {
                MessageType = _confirmationMessage;
                IsErrorMessage = false;
                IsParameterUpdateAvailable = isParameterUpdateRequire;
            }
            else
            {
                MessageType = string.Format(_errorMessage, msg);
                IsErrorMessage = true;
                IsParameterUpdateAvailable = false;
            }
        }

        #region Override Properties
        /// <summary>
        /// Each option property passes its value through to _sgfUpdateOptions and raises change
        /// notification by a literal name, so renaming a property means changing its string too.
        /// </summary>
        public bool MasterGain
        {
            get { return _sgfUpdateOptions.MasterGain; }
            set
            {
                _sgfUpdateOptions.MasterGain = value;
                NotifyOfPropertyChange("MasterGain");
            }
        }

        public bool CircuitGain
        {
            get { return _sgfUpdateOptions.CircuitGain; }
            set
            {
                _sgfUpdateOptions.CircuitGain = value;
                NotifyOfPropertyChange("CircuitGain");
            }
        }

        public bool MasterDelay
        {
            get { return _sgfUpdateOptions.MasterDelay; }
            set
            {
                _sgfUpdateOptions.MasterDelay = value;
                NotifyOfPropertyChange("MasterDelay");
            }
        }

        public bool CircuitDelay
        {
            get { return _sgfUpdateOptions.CircuitDelay; }
            set
            {
                _sgfUpdateOptions.CircuitDelay = value;
                NotifyOfPropertyChange("CircuitDelay");
            }
        }

        public bool CalibrateFilter
        {
            get { return _sgfUpdateOptions.CalibrateFilter; }
            set
            {
                _sgfUpdateOptions.CalibrateFilter = value;
                NotifyOfPropertyChange("CalibrateFilter");
            }
        }

        public bool Preset
        {
            get { return _sgfUpdateOptions.Preset; }
            set
            {
                _sgfUpdateOptions.Preset = value;
                NotifyOfPropertyChange("Preset");
            }
        }
        #endregion Override Properties

        /// <summary>
        /// The caller reads this after a true result to learn which parameters to update.
        /// </summary>
        public ISGFUpdateOptions SGFUpdateOptions
        {
            get { return _sgfUpdateOptions; }
        }

        /// <summary>
        /// These are set only in the constructor and raise no change notification, so bindings see
        /// their first values.
        /// </summary>
        public string MessageType { get; private set; }
        public bool IsParameterUpdateAvailable { get; private set; }

        public bool IsErrorMessage { get; private set; }

        #region Resource Path
        /// <summary>
        /// The path to the status image to be displayed based on <see cref="IsErrorMessage"/>. This resource is 
        /// located in the PMComponents project.
        /// </summary>
        public string DisplayedImagePath
        {
            // In error mode this gives ".../Resources/Error.png", and otherwise "Warning.png".
            get { return "pack://application:,,,/PMComponents;component/Resources/" +
                        (IsErrorMessage ? "Error" : "Warning") + ".png"; }
        }
        #endregion Resource Path


        public void OnYes()
        {
            Close(true);
        }

        /// <summary>
        /// Enter means Yes, or OK when the dialog shows an error.
        /// </summary>
        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e == null)
                return;

            if (e.Key == Key.Return)
            {
                if (IsErrorMessage)
                    OnOK();
                else
                    OnYes();
                // Marking the key handled keeps Enter from reaching other handlers once the dialog
                // has acted on it.
                e.Handled = true;
            }
        }

        public void OnNo()
        {
            Close(false);
        }

        public void OnOK()
        {
            Close(false);
        }

        /// <summary>
        /// Only OnYes passes true, so a true dialog result always means the update was confirmed.
        /// </summary>
        private void Close(bool result)
        {
            TryClose(result);
        }
    }
}
