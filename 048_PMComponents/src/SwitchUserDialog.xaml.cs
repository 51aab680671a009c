/*
 * Lets the operator pick one of the configured users and become that user after entering its
 * password. The constructor lists the filled slots of PMAccessControlManager in a fixed order and
 * preselects the first. Clicking the password box opens an on-screen keypad whose confirmed text
 * replaces the password. OK hashes the entered password with MD5HashPassword and compares it with
 * the selected user's stored hash; only a match sets CurrentUser and returns DialogResult true.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PMAccessControl;
using PMComponents.Controls;
using AccessControl;
using Utilities;


namespace PMComponents
{
    /// <summary>
    /// Interaction logic for SwitchUserDialog.xaml
    /// </summary>
    public partial class SwitchUserDialog : Window
    {
        /// <summary>
        /// Set by PopUpKeyPad when the keypad is confirmed and cleared once the result is copied. A
        /// cancelled keypad therefore leaves the password box untouched instead of blanking it with
        /// the empty string returned.
        /// </summary>
        private bool _isOkBtnPressed = false;

        ObservableCollection<PMUser> _pmUsersCollection = new ObservableCollection<PMUser>();

        public SwitchUserDialog()
        {
            InitializeComponent();

            if (Application.Current != null)
            {
                this.Owner = Application.Current.MainWindow;
            }

            FillupExistingUsers();
        }

        #region Properties

        public ObservableCollection<PMUser> PMUsersCollection
        {
            get { return _pmUsersCollection; }
            set { _pmUsersCollection = value; }
        }

        #endregion

        /// <summary>
        /// Adds users in the order system engineer, FoH engineer, Guest1, Guest2, skipping empty
        /// slots. For example, with only FoH and Guest2 filled, FoH is index 0 and gets
        /// preselected. With no users nothing is selected and OK does nothing.
        /// </summary>
        private void FillupExistingUsers()
        {
            if (PMAccessControlManager.Instance.SystemEngineer != null)
            {
                PMUsersCollection.Add(PMAccessControlManager.Instance.SystemEngineer);
            }
            if (PMAccessControlManager.Instance.FoHEngineer != null)
            {
                PMUsersCollection.Add(PMAccessControlManager.Instance.FoHEngineer);
            }
            if (PMAccessControlManager.Instance.Guest1 != null)
            {
                PMUsersCollection.Add(PMAccessControlManager.Instance.Guest1);
            }
            if (PMAccessControlManager.Instance.Guest2 != null)
            {
                PMUsersCollection.Add(PMAccessControlManager.Instance.Guest2);
            }

            if (_pmUsersCollection.Count > 0)
            {
                _switchUserCombobox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Opens the keypad at the click point converted to screen coordinates, seeded with the
        /// current password.
        /// </summary>
        private void PasswordPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string newPassword = PopUpKeyPad(this.PointToScreen(e.GetPosition(this)), userPassword.Password);

            if (_isOkBtnPressed)
            {
                userPassword.Password = newPassword;
                _isOkBtnPressed = false;
            }
        }

        private void OkBtnClick(object sender, RoutedEventArgs e)
        {
            PMUser seleUser = _switchUserCombobox.SelectedItem as PMUser;
            if (seleUser != null)
            {
                //hash password typed in dialog
                String pwd = userPassword.Password;
                // Stored passwords are hashes, so the typed password is hashed the same way before
                // the two are compared.
                Byte[] encryptedPwd = MD5HashPassword.hashPassword(pwd);

                Byte[] existingPwd = GetPasswordOnUserType(seleUser.UserType);
                if (MD5HashPassword.AreEqual(encryptedPwd, existingPwd, existingPwd.Length) == false)
                {
                    // On a mismatch the box is cleared and the dialog stays open for another try.
                    userPassword.Clear();
                    WPFMessageBox.Show("Invalid password");
                    return;
                }

                // CurrentUser changes only after the password matches.
                PMAccessControlManager.Instance.CurrentUser = seleUser;
                DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// Same lookup as in SetupAccessControl, plus a null check on the manager. The chosen slot
        /// must be filled, which holds because the list was built only from slots filled when the
        /// dialog opened.
        /// </summary>
        private Byte[] GetPasswordOnUserType(PMUserType userType)
        {
            Byte[] password = null;

            PMAccessControlManager accessControlMgr = PMAccessControlManager.Instance;

            if (accessControlMgr != null)
            {
                switch (userType)
                {
                    case PMUserType.SystemEngineer:
                        {
                            password = accessControlMgr.SystemEngineer.Password;
                            break;
                        }
                    case PMUserType.FoHEngineer:
                        {
                            password = accessControlMgr.FoHEngineer.Password;
                            break;
                        }
                    case PMUserType.Guest1:
                        {
                            password = accessControlMgr.Guest1.Password;
                            break;
                        }
                    case PMUserType.Guest2:
                        {
                            password = accessControlMgr.Guest2.Password;
                            break;
                        }
                    default:
                        break;
                }
            }

            return password;
        }

        private void CancelBtnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns the keypad's password when confirmed, or an empty string otherwise; the caller
        /// tells the two apart through _isOkBtnPressed, not through the return value.
        /// </summary>
        private string PopUpKeyPad(Point location, String existingPassword)
        {
            string retStr = string.Empty;

            string[] str = { };
            OnScreenKeypad keypadDlg = new OnScreenKeypad(existingPassword, true, str);
            keypadDlg.Left = (int)location.X;
            keypadDlg.Top = (int)location.Y;

            keypadDlg.IsPosNegEnabled = false;  // shouldn't be negative, only uses unsigned number
            keypadDlg.IsPasswordEnabled = true;  // possible to use on screen keyboard to enter password
            if (keypadDlg.ShowDialog().Value == true)
            {
                _isOkBtnPressed = true;

                retStr = keypadDlg.Password;

            }

            return retStr;
        }
    }
}
