/*
 * Edits the four access-control user slots held by the shared PMAccessControlManager: system
 * engineer, FoH engineer, Guest1 and Guest2. Each routed command handler finds the slot from the
 * name of the clicked button. It then creates a user with a hashed password and default
 * permissions, changes that user's password, clears the slot, or opens the permissions dialog
 * through SelectPermissionsViewModel. Edits are written straight into the manager, so they take
 * effect before the window closes; _isAccessControlDirty only records that something changed.
 * After a slot is filled or cleared, RefreshBindingProperties re-raises the computed properties so
 * bindings follow, and the OK button reports the change to Caretaker.
 */
using System;
using System.Windows;
using PMAccessControl;
using Utilities;
using Foundation;
using System.Windows.Input;
using System.Windows.Controls;
using System.Security.Cryptography;
using AccessControl;
using System.ComponentModel;


namespace PMComponents
{
    /// <summary>
    /// Interaction logic for SetupAccessControl.xaml
    /// </summary>
    public partial class SetupAccessControl : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Singleton taken in the constructor; every property and handler reads and writes users
        /// through it.
        /// </summary>
        private readonly PMAccessControlManager _pmAccessControlManager;
        /// <summary>
        /// Set once any user is created, changed, disabled or given changed permissions; OkBtnClick
        /// is the only reader, so closing the window any other way doesn't pass the change on.
        /// </summary>
        private bool _isAccessControlDirty;

        // Create custom routed commands
        public static RoutedCommand CreateUserCommand = new RoutedCommand();
        /// <summary>
        /// Like CreateUserCommand, each command serves all four slots; its handler picks the slot
        /// from the name of the button that raised it.
        /// </summary>
        public static RoutedCommand ChangeUserCommand = new RoutedCommand();
        public static RoutedCommand DisableUserCommand = new RoutedCommand();
        public static RoutedCommand AssignPermissionsCommand = new RoutedCommand();
        public static RoutedCommand HelpCommand = new RoutedCommand();

        /// <summary>
        /// Takes the manager instance and makes the main window the owner when an application is
        /// running, before InitializeComponent loads the XAML.
        /// </summary>
        public SetupAccessControl()
        {
            if (_pmAccessControlManager == null)
            {
                _pmAccessControlManager = PMAccessControlManager.Instance;
            }

            PMUserAccessPermissions permis = new PMUserAccessPermissions();

            if (Application.Current != null)
            {
                this.Owner = Application.Current.MainWindow;
            }

            InitializeComponent();
        }


        #region Properties

        /// <summary>
        /// True only while no system engineer is set.
        /// </summary>
        public bool IsSystemEngineerExists
        {
            get
            {
                return (_pmAccessControlManager.SystemEngineer == null) ? true : false;
            }
        }

        /// <summary>
        /// True only when a system engineer is set and the FoH slot is empty; the guest properties
        /// below follow the same rule, so all three stay false until a system engineer exists.
        /// </summary>
        public bool IsFoHEngineerExists
        {
            get
            {
                return (_pmAccessControlManager.SystemEngineer != null && _pmAccessControlManager.FoHEngineer == null) ? true : false;
            }
        }

        public bool IsGuest1Exists
        {
            get
            {
                return (_pmAccessControlManager.SystemEngineer != null && _pmAccessControlManager.Guest1 == null) ? true : false;
            }
        }

        public bool IsGuest2Exists
        {
            get
            {
                return (_pmAccessControlManager.SystemEngineer != null && _pmAccessControlManager.Guest2 == null) ? true : false;
            }
        }

        /// <summary>
        /// Passed through from the manager; it raises no change of its own, which is why
        /// RefreshBindingProperties names it.
        /// </summary>
        public string AccessControlStatus
        {
            get
            {
                return _pmAccessControlManager.AccessControlStatus;
            }
        }

        #endregion Properties


        #region Command handlers

        private void HelpCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Opens the Access_Control topic in the help file named by
            // PerformanceManagerHelpNamespace.
            System.Windows.Forms.Help.ShowHelp(null, Utilities.TeltaNexApplication.PerformanceManagerHelpNamespace, "/Tools/Access_Control.htm");
        }

        private void CreateUserCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CreateUser(GetUserType(e));
        }

        private void ChangeUserCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ChangeUser(GetUserType(e));
        }

        private void DisableUserCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DisableUser(GetUserType(e));
        }

        private void AssignPermissionsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Points the permissions view model at the chosen user's own permission object. A None
            // slot leaves whatever the view model held before. Each case dereferences the slot, so
            // the user must already exist.
            switch (GetUserType(e))
            {
                case PMUserType.SystemEngineer:
                    {
                        SelectPermissionsViewModel.UserAccessPermissions = _pmAccessControlManager.SystemEngineer.UserPermissions;
                        break;
                    }
                case PMUserType.FoHEngineer:
                    {
                        SelectPermissionsViewModel.UserAccessPermissions = _pmAccessControlManager.FoHEngineer.UserPermissions;
                        break;
                    }
                case PMUserType.Guest1:
                    {
                        SelectPermissionsViewModel.UserAccessPermissions = _pmAccessControlManager.Guest1.UserPermissions;
                        break;
                    }
                case PMUserType.Guest2:
                    {
                        SelectPermissionsViewModel.UserAccessPermissions = _pmAccessControlManager.Guest2.UserPermissions;
                        break;
                    }
                default:
                    break;
            }

            // Cleared before the dialog opens so that only edits made in this session count toward
            // _isAccessControlDirty.
            SelectPermissionsViewModel.IsSelectPermissionsDirty = false;
            SelectPermissionsDialog selPermissionDlg = new SelectPermissionsDialog();

            bool? dialogResult = selPermissionDlg.ShowDialog();
            // A cancelled dialog changes neither the dirty flag nor the bindings.
            if (dialogResult == true)
            {
                // The flag is never cleared here, so a later permissions session with no edits
                // can't undo an earlier change.
                if (_isAccessControlDirty == false && SelectPermissionsViewModel.IsSelectPermissionsDirty == true)
                {
                    _isAccessControlDirty = true;
                }

                RefreshBindingProperties();
            }
        }

        #endregion Command handlers

        /// <summary>
        /// Asks for a new password, then fills the slot with a fresh PMUser that holds the MD5 hash
        /// of that password and default permissions. The Collapsed argument differs from
        /// ChangeUser, which passes Visible together with the stored hash.
        /// </summary>
        private void CreateUser(PMUserType userType)
        {
            SetPasswordDialog setPasswordDlg = new SetPasswordDialog(Visibility.Collapsed);

            bool? dialogResult = setPasswordDlg.ShowDialog();
            if (dialogResult == true)
            {
                switch (userType)
                {
                    case PMUserType.SystemEngineer:
                    {
                        // Creating the system engineer also makes it the current user; no other
                        // slot changes CurrentUser on creation.
                        _pmAccessControlManager.SystemEngineer = new PMUser(userType, MD5HashPassword.hashPassword(setPasswordDlg.password.Password));


                        _pmAccessControlManager.CurrentUser = _pmAccessControlManager.SystemEngineer;
                        // Each new user starts from the default permission set, which is also
                        // handed to SelectPermissionsViewModel.
                        _pmAccessControlManager.SystemEngineer.UserPermissions = PMUserAccessPermissions.GetDefaultPermissions();
                        SelectPermissionsViewModel.UserAccessPermissions = _pmAccessControlManager.SystemEngineer.UserPermissions;
                        break;
                    }
                    case PMUserType.FoHEngineer:
                    {
                        _pmAccessControlManager.FoHEngineer = new PMUser(userType, MD5HashPassword.hashPassword(setPasswordDlg.password.Password));

                        _pmAccessControlManager.FoHEngineer.UserPermissions = PMUserAccessPermissions.GetDefaultPermissions();
                        SelectPermissionsViewModel.UserAccessPermissions = _pmAccessControlManager.FoHEngineer.UserPermissions;
                        break;
                    }
                    case PMUserType.Guest1:
                    {
                        _pmAccessControlManager.Guest1 = new PMUser(userType, MD5HashPassword.hashPassword(setPasswordDlg.password.Password));

                        _pmAccessControlManager.Guest1.UserPermissions = PMUserAccessPermissions.GetDefaultPermissions();
                        SelectPermissionsViewModel.UserAccessPermissions = _pmAccessControlManager.Guest1.UserPermissions;
                        break;
                    }
                    case PMUserType.Guest2:
                    {
                        _pmAccessControlManager.Guest2 = new PMUser(userType, MD5HashPassword.hashPassword(setPasswordDlg.password.Password));

                        _pmAccessControlManager.Guest2.UserPermissions = PMUserAccessPermissions.GetDefaultPermissions();
                        SelectPermissionsViewModel.UserAccessPermissions = _pmAccessControlManager.Guest2.UserPermissions;
                        break;
                    }
                    default:
                        break;
                }


                // Any confirmed creation marks the window dirty.
                if (_isAccessControlDirty == false)
                {
                    _isAccessControlDirty = true;
                }

                // Raised after the slot is set so that the Is...Exists bindings see the new user.
                RefreshBindingProperties();

                setPasswordDlg.Close();
            }
        }

        /// <summary>
        /// Clears a slot after an OK/Cancel confirmation; Cancel changes nothing.
        /// </summary>
        private void DisableUser(PMUserType userType)
        {
            if (WPFMessageBox.Show("Confirm Disabling User", "Are you sure you want to disable this user?", WPFMessageBoxButtons.OKCancel, WPFMessageBoxImage.Question) == WPFMessageBoxResult.OK)
            {
                switch (userType)
                {
                    case PMUserType.SystemEngineer:
                        {
                            _pmAccessControlManager.SystemEngineer = null;
                            // Removing the system engineer also drops the current user even while
                            // other slots stay filled. With it gone, IsFoHEngineerExists and both
                            // guest properties read false.
                            _pmAccessControlManager.CurrentUser = null;
                            break;
                        }
                    case PMUserType.FoHEngineer:
                        {
                            _pmAccessControlManager.FoHEngineer = null;
                            break;
                        }
                    case PMUserType.Guest1:
                        {
                            _pmAccessControlManager.Guest1 = null;
                            break;
                        }
                    case PMUserType.Guest2:
                        {
                            _pmAccessControlManager.Guest2 = null;
                            break;
                        }
                    default:
                        break;
                }


                // When all four slots end up empty, no user can remain current, for example after
                // the last remaining guest is disabled.
                if (_pmAccessControlManager.SystemEngineer == null && _pmAccessControlManager.FoHEngineer == null
                    && _pmAccessControlManager.Guest1 == null && _pmAccessControlManager.Guest2 == null)
                {
                    _pmAccessControlManager.CurrentUser = null;
                }

                if (_isAccessControlDirty == false)
                {
                    _isAccessControlDirty = true;
                }

                RefreshBindingProperties();
            }
        }

        /// <summary>
        /// Replaces the password hash of an existing user. The slot must be filled, because
        /// GetPasswordOnUserType reads its Password first and hands it to the dialog as
        /// ExistingPassword.
        /// </summary>
        private void ChangeUser(PMUserType userType)
        {
            Byte[] existingPassword = GetPasswordOnUserType(userType);

            SetPasswordDialog setPasswordDlg = new SetPasswordDialog(Visibility.Visible)
            {
                ExistingPassword = existingPassword
            };

            bool? dialogResult = setPasswordDlg.ShowDialog();
            if (dialogResult == true)
            {
                if (_pmAccessControlManager != null)
                {
                    switch (userType)
                    {
                        case PMUserType.SystemEngineer:
                            _pmAccessControlManager.SystemEngineer.Password = MD5HashPassword.hashPassword(setPasswordDlg.password.Password);
                            break;
                        case PMUserType.FoHEngineer:
                            _pmAccessControlManager.FoHEngineer.Password = MD5HashPassword.hashPassword(setPasswordDlg.password.Password);
                            break;
                        case PMUserType.Guest1:
                            _pmAccessControlManager.Guest1.Password = MD5HashPassword.hashPassword(setPasswordDlg.password.Password);
                            break;
                        case PMUserType.Guest2:
                            _pmAccessControlManager.Guest2.Password = MD5HashPassword.hashPassword(setPasswordDlg.password.Password);
                            break;
                        default:
                            break;
                    }


                    // No RefreshBindingProperties call follows, since a password change leaves
                    // every slot as filled or empty as it was.
                    if (_isAccessControlDirty == false)
                    {
                        _isAccessControlDirty = true;
                    }
                }
            }
        }
        /// <summary>
        /// Maps a button name from the XAML to its slot. Each slot has Enable, Change, Permission
        /// and Disable buttons, so "guest1ChangeBtn" gives Guest1. Any other name, including a
        /// renamed button, yields PMUserType.None, which every switch in this class sends to its
        /// default case.
        /// </summary>
        private PMUserType GetUserType(string userName)
        {
            switch (userName)
            {
                case "sysEngEnableBtn":
                case "sysEngChangeBtn":
                case "sysEngPermissionBtn":
                case "sysEngDisableBtn":
                    {
                        return PMUserType.SystemEngineer;
                    }
                case "fohEngEnableBtn":
                case "fohEngChangeBtn":
                case "fohEngPermissionBtn":
                case "fohEngDisableBtn":
                    {
                        return PMUserType.FoHEngineer;
                    }
                case "guest1EnableBtn":
                case "guest1ChangeBtn":
                case "guest1PermissionBtn":
                case "guest1DisableBtn":
                    {
                        return PMUserType.Guest1;
                    }
                case "guest2EnableBtn":
                case "guest2ChangeBtn":
                case "guest2PermissionBtn":
                case "guest2DisableBtn":
                    {
                        return PMUserType.Guest2;
                    }
                default:
                    break;
            }

            return PMUserType.None;
        }

        /// <summary>
        /// Returns the stored hash for the slot, or null for None; the named slot must be filled or
        /// the lookup dereferences null.
        /// </summary>
        private Byte[] GetPasswordOnUserType(PMUserType userType)
        {
            Byte[] password = null;

            switch (userType)
            {
                case PMUserType.SystemEngineer:
                    {
                        password = _pmAccessControlManager.SystemEngineer.Password;
                        break;
                    }
                case PMUserType.FoHEngineer:
                    {
                        password = _pmAccessControlManager.FoHEngineer.Password;
                        break;
                    }
                case PMUserType.Guest1:
                    {
                        password = _pmAccessControlManager.Guest1.Password;
                        break;
                    }
                case PMUserType.Guest2:
                    {
                        password = _pmAccessControlManager.Guest2.Password;
                        break;
                    }
                default:
                    break;
            }

            return password;
        }

        /// <summary>
        /// A command raised from anything other than a Button gives None, because the slot is read
        /// only from Button.Name.
        /// </summary>
        private PMUserType GetUserType(ExecutedRoutedEventArgs e)
        {
            Button b = e.OriginalSource as Button;
            if (b != null)
            {
                string name = b.Name;
                return GetUserType(name);
            }

            return PMUserType.None;
        }

        /// <summary>
        /// The five bound properties are computed from the manager and have no setters, so their
        /// change is announced here after each slot or permission edit.
        /// </summary>
        private void RefreshBindingProperties()
        {
            this.NotifyPropertyChanged("IsSystemEngineerExists");
            this.NotifyPropertyChanged("IsFoHEngineerExists");
            this.NotifyPropertyChanged("IsGuest1Exists");
            this.NotifyPropertyChanged("IsGuest2Exists");
            this.NotifyPropertyChanged("AccessControlStatus");
        }

        #region Notify property changed implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing while no binding has subscribed.
        /// </summary>
        private void NotifyPropertyChanged(String data)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(data));
            }
        }
        #endregion Notify property changed implementation

        /// <summary>
        /// Reports a pending change to Caretaker with the AccessControl reason before closing; the
        /// user edits were already written to the manager.
        /// </summary>
        private void OkBtnClick(object sender, RoutedEventArgs e)
        {
            if (_isAccessControlDirty)
            {
                Caretaker.Instance.SetIsDirtyManually(ManualSetDirtyReason.AccessControl);
            }

            Close();
        }
    }
}
