/*
 * Collects a new password twice and, when the current-password box is shown, checks the typed
 * current password against ExistingPassword. The typed password goes through MD5HashPassword and
 * the result is compared with the stored bytes. The constructor's Visibility argument sets
 * IsCtrlVisible, which the view binds to because the window is its own DataContext. A caller that
 * shows the box must set ExistingPassword before OK is pressed. Clicking a password box opens an
 * on-screen keypad at the click point, and _isOkBtnPressed tells the click handler whether that
 * keypad was confirmed. A failed check clears all three boxes and keeps the dialog open; success
 * closes it with DialogResult true.
 */
using PMComponents.Controls;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.ComponentModel;
using Utilities;
using AccessControl;

namespace PMComponents
{
    /// <summary>
    /// code for the SetPasswordDialog dialog
    /// </summary>
    public partial class SetPasswordDialog : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Set by PopUpKeyPad when the keypad is confirmed and reset by the click handler after
        /// copying the value, so each keypad use starts as false.
        /// </summary>
        bool _isOkBtnPressed = false;
        #region private Fields
        private Visibility _isCtrlVisible = Visibility.Hidden;
        #endregion

        #region Constructor(s)
        public SetPasswordDialog(Visibility showOldPassword)
        {
            // The field is set directly, without PropertyChanged, and the view picks it up when
            // DataContext is assigned below.
            this._isCtrlVisible = showOldPassword;
            InitializeComponent();
            if (Application.Current != null)
            {
                Owner = Application.Current.MainWindow;
            }
            this.DataContext = this;
        }
        #endregion

        #region Event Hanlders
        /// <summary>
        /// Event Hanlder for OK button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKBtnClk(object sender, RoutedEventArgs e)
        {
            // Only checked when the current-password box is visible. The typed current password is
            // hashed and compared with ExistingPassword, with that array's length passed as the
            // count, before any rule for the new password runs.
            if (IsCtrlVisible.Equals(Visibility.Visible) && !MD5HashPassword.AreEqual(MD5HashPassword.hashPassword(currentPassword.Password), this.ExistingPassword, this.ExistingPassword.Length))
            {
                ClearAll();
                WPFMessageBox.Show("Password", "Existing and Current passwords doesn't match");
                return;
            }
            if (!ValidatePassword())
            {
                ClearAll();
                return;
            }
            DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Event Handler for Cancel Btn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBtnClk(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Valiadates the Password
        /// </summary>
        /// <returns></returns>
        private bool ValidatePassword()
        {
            bool returnType = true;
            // Rules are checked in order and only the first failure is reported. Both boxes must
            // be non-empty, the new password must not be only whitespace ("   " passes the first
            // rule but fails here), and the two entries must match exactly, so "abc" and "abd"
            // fail.
            if (string.IsNullOrEmpty(password.Password) || string.IsNullOrEmpty(retypePassword.Password))
            {
                returnType = false;
                WPFMessageBox.Show("Password", "Password cannot be empty.");
            }
            else if (string.IsNullOrEmpty(password.Password.Trim()))
            {
                returnType = false;
                WPFMessageBox.Show("Password", "Password cannot be empty spaces.");
            }
            else if (!password.Password.Equals(retypePassword.Password))
            {
                returnType = false;
                WPFMessageBox.Show("Password", "Either the Verify password field has been left blank or the New and the Verify passwords do not match.");
            }
            return returnType;
        }

        /// <summary>
        /// Clear all the password fields if the password doesn't match.
        /// </summary>
        private void ClearAll()
        {
            currentPassword.Clear();
            password.Clear();
            retypePassword.Clear();
        }
        #endregion

        #region public Properties
        /// <summary>
        /// Show/Hide the current password Pwd Box
        /// </summary>
        public Visibility IsCtrlVisible
        {
            get { return this._isCtrlVisible; }
            set
            {
                _isCtrlVisible = value;
                NotifyPropertyChanged("IsCtrlVisible");
            }
        }

        /// <summary>
        /// Password which is stored in the DB.
        /// </summary>
        public byte[] ExistingPassword { get; set; }
        #endregion

        #region Notify Property Changed
        private void NotifyPropertyChanged(string data)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(data));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Event Handlers

        private void CurrentPasswordPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The keypad opens at the click position converted to screen coordinates. The box
            // changes only if the keypad was confirmed; a cancelled keypad returns an empty string
            // that is discarded.
            string cpass = PopUpKeyPad(this.PointToScreen(e.GetPosition(this)), currentPassword.Password);
            if (_isOkBtnPressed)
            {
                currentPassword.Password = cpass;
                _isOkBtnPressed = false;
            }
        }

        private void PasswordPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
           string cpass = PopUpKeyPad(this.PointToScreen(e.GetPosition(this)), password.Password);
            if (_isOkBtnPressed)
            {
                password.Password = cpass;
                _isOkBtnPressed = false;
            }
        }

        private void RePasswordPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string cpass = PopUpKeyPad(this.PointToScreen(e.GetPosition(this)), retypePassword.Password);
            if (_isOkBtnPressed)
            {
                retypePassword.Password = cpass;
                _isOkBtnPressed = false;
            }
        }

        #endregion

        #region  Helper Method
        /// <summary>
        /// Pop up on screen keyPad
        /// </summary>
        /// <param name="location"></param>
        /// <param name="existingPassword"></param>
        /// <returns></returns>
        private string PopUpKeyPad(Point location, string existingPassword)
        {
            string cpass = string.Empty;
            // Opens in password mode with the sign key disabled. The int casts drop any fractional
            // screen coordinate.
            var dialog = new OnScreenKeypad(existingPassword, true) { Left = (int)location.X, Top = (int)location.Y, IsPosNegEnabled = false, IsPasswordEnabled = true };
            // On confirm the flag is raised for the caller and the keypad's Password is returned;
            // otherwise the empty string is returned and the flag stays false.
            if ((bool)dialog.ShowDialog())
            {
                _isOkBtnPressed = true;
                cpass = dialog.Password;
            }
            return cpass;
        }
        #endregion
    }
}
