// This class provides the ability to set up multiple user sessions
// and also provide both an overall access control capability and
// an individual function control capability.  For the PerfectMatch
// system we will provide extra capability in that System Engineer
// access is separate from their normal access level.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using System.Xml;

using AccessControl;
using Caliburn.Micro;
using EventLog;
using Foundation;
using PMAccessControl;

namespace PMAccessControl
{

    [Serializable]
    public class PMAccessControlManager
    {
        /// <summary>
        /// The constructor is private, so instances come only from CreateInstance, which also
        /// clears every user slot right after construction.
        /// </summary>
        private PMAccessControlManager()
        {
        }

        // Standard singleton stuff.
        private static readonly object _syncRoot = new object();

        /// <summary>
        /// The instance is built only when none exists yet. It passes a null aggregator, so a
        /// manager made this way publishes no session change messages unless an aggregator was
        /// stored before.
        /// </summary>
        public static void CreateInstance()
        {
            if (_instance == null)
            {
                CreateInstance(null);
            }
        }

        /// <summary>
        /// An existing instance triggers TelnetLog.Fail but is still replaced here.
        /// CreateNewSession runs before the aggregator field is assigned, so the reset publishes
        /// through whatever aggregator an earlier call stored, if any.
        /// </summary>
        public static void CreateInstance(IEventAggregator eventAggregator)
        {
            if (_instance != null)
            {
                TelnetLog.Fail("Access Control Manager instance has already been set before.");
            }
            lock (_syncRoot)
            {
                // This is managed in .NET.  aparently, in .NET4 container assignment is atomic so we don't need a dual lock any more.
                _instance = new PMAccessControlManager();
                _instance.CreateNewSession();

                _eventAggregator = eventAggregator;
            }
        }

        /// <summary>
        /// The instance is created lazily on first access. While the DoAutoGenInstance action is
        /// suspended this can return null, which is why SerializeAccessControlData checks for null
        /// before using it.
        /// </summary>
        public static PMAccessControlManager Instance
        {
            get
            {
                if (_instance == null && !SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.DoAutoGenInstance))
                {
                    CreateInstance(null);
                }
                return _instance;
            }
        }

        /// <summary>
        /// Only the reference is dropped and the static aggregator stays set. The next Instance
        /// read builds a fresh, empty manager unless auto creation is suspended.
        /// </summary>
        public static void DestroyInstance()
        {
            TelnetLog.Assert(_instance != null);
            _instance = null;
        }

        private static PMAccessControlManager _instance;
        private static IEventAggregator _eventAggregator;

        /// <summary>
        /// Every login and logout entry written by the CurrentUser setter uses this name.
        /// </summary>
        private const string USER_CHANGE_LOG_NAME = "User Change";

        /// <summary>
        /// There is one slot for each role plus the user currently logged in. CurrentUser usually
        /// points at one of the role objects.
        /// </summary>
        private PMUser _systemEngineer;
        private PMUser _currentUser;
        private PMUser _foHEngineer;
        private PMUser _guest1;
        private PMUser _guest2;
        /// <summary>
        /// This string is written as the Version attribute, and FromXml accepts data only when the
        /// attribute matches it exactly.
        /// </summary>
        public static string _acmVersion = "1.0.0.1";

        public PMUser CurrentUser
        {
            get { return _currentUser; }
            set 
            { 
                // At design time the flags below treat a change of user as a system engineer
                // switch. Outside design time they produce ordinary logout and login entries.
                bool isDesignTime = SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.Designtime);
                if (_currentUser != value)
                {
                    // The flags decide the log entries. For example, outside design time, going
                    // from user A to user B sets currentUserLogout, which logs "A logged out" and
                    // then "B logged in". Going from null to a SystemEngineer logs only a login.
                    // Going from null to any other type logs nothing. Going from any user to null
                    // logs only a logout. At design time, going from A to B logs only B's login.
                    bool systemEngineerLogout = (isDesignTime && _currentUser != null && value != null);
                    bool currentUserLogout = (!isDesignTime && _currentUser != null && value != null);
                    bool systemEngineerLogin = (!isDesignTime && _currentUser == null && value != null && value.UserType == PMUserType.SystemEngineer);
                    bool guestUserLogout = (!isDesignTime && _currentUser != null && _currentUser.UserType == PMUserType.SystemEngineer && value == null);
                    bool specialUserLogout = (!isDesignTime && _currentUser != null && value == null);

                    if (specialUserLogout || currentUserLogout || guestUserLogout)
                    {
                        // Every flag tested here needs a non-null current user, so the description
                        // comes from the outgoing user before it is replaced.
                        string userTypeDescription = (_currentUser != null) ? PMUser.GetEnumerationDescription(_currentUser.UserType) : "Venue (System Engineer)";
                        TeltaNexLog.Log(new LogEntry(
                            (ushort)0,
                            logType.PMUser,
                            logCategory.UserChange,
                            logPriority.medium,
                            DateTime.Now,
                            USER_CHANGE_LOG_NAME,
                            string.Format("{0} logged out", userTypeDescription)));
                    }

                    // The assignment sits between the two logging blocks so that the log reads
                    // "logged out" before "logged in". The session message is published before the
                    // login entry is written.
                    _currentUser = value;
                    if (_eventAggregator != null)
                    {
                        _eventAggregator.Publish(new AccessControl.SessionChangedMessage(), null);
                    }

                    // All three flags need a non-null new value, so the description below comes
                    // from the incoming user.
                    if (currentUserLogout || systemEngineerLogin || systemEngineerLogout)
                    {
                        string userTypeDescription = (value != null) ? PMUser.GetEnumerationDescription(value.UserType) : "Venue (System Engineer)";
                        TeltaNexLog.Log(new LogEntry(
                            (ushort)0,
                            logType.PMUser,
                            logCategory.UserChange,
                            logPriority.medium,
                            DateTime.Now,
                            USER_CHANGE_LOG_NAME,
                            string.Format("{0} logged in", userTypeDescription)));
                    }
                }
                else
                {
                    // Assigning the same user again is silent, except at design time, where
                    // reassigning a SystemEngineer writes another login entry.
                    if (isDesignTime)
                    {
                        if (value != null && value.UserType == PMUserType.SystemEngineer)
                        {
                            string userTypeDescription = (value != null) ? PMUser.GetEnumerationDescription(value.UserType) : "Venue (System Engineer)";
                            TeltaNexLog.Log(new LogEntry(
                                (ushort)0,
                                logType.PMUser,
                                logCategory.UserChange,
                                logPriority.medium,
                                DateTime.Now,
                                USER_CHANGE_LOG_NAME,
                                string.Format("{0} logged in", userTypeDescription)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Access control counts as enabled when any of the four role slots is filled. CurrentUser
        /// is not considered.
        /// </summary>
        public bool IsAccessControlEnabled
        {
            get { return (SystemEngineer != null || FoHEngineer != null || Guest1 != null || Guest2 != null); }
        }

        public PMUser SystemEngineer 
        {
            get { return _systemEngineer; }
            // There is no equality check, so every assignment publishes, even one with the same
            // value. Setting null also clears the other three roles, and each of them publishes if
            // it changed. One null assignment can therefore publish up to four messages.
            set
            {
                _systemEngineer = value;
                if (_systemEngineer == null)
                {
                    // if we are turning off system engineer mode then also make sure to turn off
                    // foh and guest mode.
                    FoHEngineer = null;
                    Guest1 = null;
                    Guest2 = null;
                }
                if (_eventAggregator != null)
                {
                    _eventAggregator.Publish(new SessionChangedMessage(), null);
                }
            }
        }

        public PMUser FoHEngineer 
        {
            get { return _foHEngineer; }
            set
            {
                // Unlike SystemEngineer, this role publishes only when the != comparison reports a
                // change.
                if (_foHEngineer != value)
                {
                    _foHEngineer = value;
                    if (_eventAggregator != null)
                    {
                        _eventAggregator.Publish(new SessionChangedMessage(), null);
                    }
                }
            }
        }

        public PMUser Guest1 
        {
            get { return _guest1; }
            set
            {
                // This setter follows the same change-only publishing as FoHEngineer.
                if (_guest1 != value)
                {
                    _guest1 = value;
                    if (_eventAggregator != null)
                    {
                        _eventAggregator.Publish(new SessionChangedMessage(), null);
                    }
                }
            }
        }

        public PMUser Guest2 
        {
            get { return _guest2; }
            set
            {
                // This setter follows the same change-only publishing as FoHEngineer.
                if (_guest2 != value)
                {
                    _guest2 = value;
                    if (_eventAggregator != null)
                    {
                        _eventAggregator.Publish(new SessionChangedMessage(), null);
                    }
                }
            }
        }

        public string AccessControlStatus
        {
            get 
            {
                // The status looks only at SystemEngineer, while IsAccessControlEnabled also
                // counts the other three roles.
                if (SystemEngineer == null)
                {
                    return "Access Control (Disabled)";
                }
                return "Access Control (Enabled)";
            }
        }

        /// <summary>
        /// The output has the form PMAccessControl(Version) holding PMAccessControlData(Len = byte
        /// count) with the payload as Base64 text. Serialization happens before any element is
        /// written, so a serialization failure leaves the writer untouched. Any exception asserts
        /// and returns false.
        /// </summary>
        public static bool ToXml(System.Xml.XmlTextWriter xmlTextWriter)
        {
            try
            {
                byte[] data = SerializeAccessControlData();
                xmlTextWriter.WriteStartElement("PMAccessControl");
                xmlTextWriter.WriteAttributeString("Version", _acmVersion);
                xmlTextWriter.WriteStartElement("PMAccessControlData");
                xmlTextWriter.WriteAttributeString("Len", data.Length.ToString());
                xmlTextWriter.WriteBase64(data, 0, data.Length);
                xmlTextWriter.WriteEndElement();    // PMAccessControlData
                xmlTextWriter.WriteEndElement();    // PMAccessControl
                return true;
            }
            catch (Exception e)
            {
                TelnetLog.Assert(false, "Unable to write access control information to xml document.  Reason:  " + TeltaNexLog.dumpException(e));
            }
            return false;
        }

        public static bool FromXml(System.Xml.XmlTextReader xmlTextReader)
        {
            bool bRetVal = false;
            byte[] data = null;

            // The reader moves forward until a node named PMAccessControl is reached or the input
            // ends. The next check also needs an element, because an end tag has the same name.
            while (xmlTextReader.Name != "PMAccessControl")
            {
                if (!xmlTextReader.Read())
                {
                    break;
                }
            }

            if (xmlTextReader.NodeType == XmlNodeType.Element && xmlTextReader.Name == "PMAccessControl")
            {
                if (!xmlTextReader.IsEmptyElement)
                {
                    try
                    {
                        string versionAttributeString = xmlTextReader.GetAttribute("Version");
                        // If the version is missing or different, nothing is consumed and data
                        // stays null, so the method returns false with the reader still on the
                        // start element.
                        if (!string.IsNullOrEmpty(versionAttributeString) && versionAttributeString == _acmVersion)
                        {
                            // ReadStartElement moves the reader onto the PMAccessControlData
                            // element, so the Len attribute is read from that inner element. A
                            // missing Len leaves the length at zero.
                            xmlTextReader.ReadStartElement("PMAccessControl");
                            int dataLength = 0;
                            string lenAttributeString = xmlTextReader.GetAttribute("Len");
                            if (!string.IsNullOrEmpty(lenAttributeString))
                            {
                                dataLength = Convert.ToInt32(lenAttributeString);
                            }

                            xmlTextReader.ReadStartElement("PMAccessControlData");
                            data = new byte[dataLength];
                            // The decoded Base64 text replaces the array allocated above. The Len
                            // value is only checked through the assert.
                            data = Convert.FromBase64String(xmlTextReader.ReadString());
                            TelnetLog.Assert(data.Length == dataLength);
                            xmlTextReader.ReadEndElement(); // PMAccessControlData

                            xmlTextReader.ReadEndElement(); // PMAccessControl
                        }
                    }
                    catch (Exception e)
                    {
                        // If data was decoded before a later read failed, for example on an end
                        // tag, it is still deserialized below.
                        Console.WriteLine(e.ToString());
                        // eat it and move on...
                    }

                    // The method reports true once bytes were decoded, even if deserialization
                    // then fails, because DeserializeAccessControlData catches its own errors.
                    if (data != null)
                    {
                        DeserializeAccessControlData(data);
                        bRetVal = true;
                    }
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// The output is the binary-serialized list of users followed by a 20-byte HMAC-SHA1
        /// computed over those serialized bytes. DeserializeAccessControlData depends on the MAC
        /// being the last 20 bytes.
        /// </summary>
        public static byte[] SerializeAccessControlData()
        {
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            if (Instance == null)
            {
                CreateInstance();
            }
            // The order is fixed and nulls are kept, so the list always has five entries with the
            // current user last. Deserialization reads the current user from the last position.
            List<PMUser> users = new List<PMUser> { Instance.SystemEngineer, Instance.FoHEngineer, Instance.Guest1, Instance.Guest2, Instance.CurrentUser };
            bf.Serialize(ms, users);

            // Append a keyed hash
            byte[] key = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            HMACSHA1 sha = new HMACSHA1(key);
            byte[] sha1Hash = sha.ComputeHash(ms.ToArray());
            ms.Write(sha1Hash, 0, sha1Hash.Length);
            return ms.ToArray();
        }

        /// <summary>
        /// The formatter stops at the end of the list, which leaves the stream on the trailing MAC
        /// bytes. Each non-null user has its permissions reconciled and is placed by its UserType.
        /// Null entries are skipped, so those slots keep their previous values. Any exception,
        /// including one from the binder, is caught and asserted.
        /// </summary>
        private static void DeserializeAccessControlData(byte[] inputData)
        {
            try
            {
                if (inputData != null)
                {
                    MemoryStream ms = new MemoryStream(inputData);
                    ms.Seek(0, SeekOrigin.Begin);
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Binder = new AccessControlDataBinder();
                    List<PMUser> users = (List<PMUser>) bf.Deserialize(ms);
                    foreach (PMUser usr in users)
                    {
                        if (usr != null)
                        {
                            // BinaryFormatter keeps object identity within a graph, so a current
                            // user saved as the same object as a role entry comes back shared and
                            // is reconciled on that shared object.
                            ReconcileUserAccessPermissions(usr.UserPermissions);
                            switch(usr.UserType)
                            {
                                case PMUserType.SystemEngineer:
                                    Instance.SystemEngineer = usr;
                                    break;

                                case PMUserType.FoHEngineer:
                                    Instance.FoHEngineer = usr;
                                    break;

                                case PMUserType.Guest1:
                                    Instance.Guest1 = usr;
                                    break;

                                case PMUserType.Guest2:
                                    Instance.Guest2 = usr;
                                    break;
                            }
                        }
                    }
                    // The current user is taken from the last list position, five entries from
                    // SerializeAccessControlData. It may be null. An empty list throws here and
                    // ends up in the catch.
                    Instance.CurrentUser = users[users.Count - 1];

                    // Check the keyed hash
                    byte[] key = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                    // These are the 20 MAC bytes that SerializeAccessControlData appended after
                    // the list.
                    byte[] sha1Original = new byte[20];
                    ms.Read(sha1Original, 0, 20);

                    // The expected MAC is computed over a fresh serialization of the list as it
                    // stands after reconciliation, and compared with the stored one over 20 bytes.
                    ms = new MemoryStream();
                    bf.Serialize(ms, users);
                    HMACSHA1 sha = new HMACSHA1(key);
                    if(!MD5HashPassword.AreEqual(sha.ComputeHash(ms.ToArray()), sha1Original, 20))
                    {
                        TelnetLog.Assert(false, "Unable to read in access control information from xml document.  Document has been modified");
                    }
                }
            }
            catch (Exception e)
            {
                string msg = string.Format("Unable to read in access control information from xml document.  Error was:  {0}", TeltaNexLog.dumpException(e));
                TelnetLog.Assert(false, msg);
            }
        }

        // Lets the formatter build only the types the access control data holds.
        private sealed class AccessControlDataBinder : SerializationBinder
        {
            /// <summary>
            /// These are the only types the formatter may build from the stored data. Any other
            /// type makes BindToType throw.
            /// </summary>
            private static readonly Type[] _allowedTypes =
            {
                typeof(List<PMUser>), typeof(PMUser), typeof(PMUser[]), typeof(PMUserType), typeof(PMUserAccessPermissions),
                typeof(List<SelectPermissionsViewModel>), typeof(SelectPermissionsViewModel), typeof(SelectPermissionsViewModel[]), typeof(bool?), typeof(byte[])
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null for a name it cannot resolve, and null is not in the
                // list, so unknown types are rejected as well.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (Array.IndexOf(_allowedTypes, type) < 0)
                {
                    throw new SerializationException("Access control data holds an unexpected type: " + typeName);
                }
                return type;
            }
        }

        /// <summary>
        /// Each of the seven saved permission trees is rebuilt in place against a fresh set of
        /// defaults. The saved lists must be non-null.
        /// </summary>
        private static void ReconcileUserAccessPermissions(PMUserAccessPermissions userSavedPermissions)
        {
            var defaultPermissions = PMUserAccessPermissions.GetDefaultPermissions();
            RebasePermissions(userSavedPermissions.OnlineModes, defaultPermissions.OnlineModes);
            RebasePermissions(userSavedPermissions.DeviceAccessModes, defaultPermissions.DeviceAccessModes);
            RebasePermissions(userSavedPermissions.GoOnlineModes, defaultPermissions.GoOnlineModes);
            RebasePermissions(userSavedPermissions.OfflineModes, defaultPermissions.OfflineModes);
            RebasePermissions(userSavedPermissions.SubModes, defaultPermissions.SubModes);
            RebasePermissions(userSavedPermissions.ToolsTabModes, defaultPermissions.ToolsTabModes);
            RebasePermissions(userSavedPermissions.ApplicationModes, defaultPermissions.ApplicationModes);
        }

        /// <summary>
        /// Saved entries whose names are not in the defaults are removed. Then each default is
        /// visited by index, and a missing one is inserted at that index with the default IsChecked
        /// value. Existing entries keep their saved value and are not reordered. For example, saved
        /// [B(true), X] with defaults [A(false), B(false), C(true)] becomes [A(false), B(true),
        /// C(true)].
        /// </summary>
        private static void RebasePermissions(List<SelectPermissionsViewModel> userSavedAccessPermissions, List<SelectPermissionsViewModel> defaultAccessPermissions)
        {
            userSavedAccessPermissions.RemoveAll(usrPerm => !defaultAccessPermissions.Any(defPerm => defPerm.Name == usrPerm.Name));

            for (var i = 0; i < defaultAccessPermissions.Count; i++)
            {
                
                var defaultAccessPermission = defaultAccessPermissions[i];
                var userSavedAccessPermission = userSavedAccessPermissions.Find(x => x.Name == defaultAccessPermission.Name);
                if (userSavedAccessPermission == null)
                {
                    userSavedAccessPermission = new SelectPermissionsViewModel(defaultAccessPermission.Name,defaultAccessPermission.IsChecked);
                    // After step i, all defaults from 0 to i are present, so Count is at least i
                    // and Insert(i) stays in range. With duplicate names, Find matches the first
                    // entry.
                    userSavedAccessPermissions.Insert(i,userSavedAccessPermission);
                }
                // The recursion repeats the same removal and insertion for each entry's Children
                // against the matching default's Children.
                RebasePermissions(userSavedAccessPermission.Children, defaultAccessPermission.Children);
            }
        }

        public void CreateNewSession()
        {
            // CurrentUser is cleared first, so its logout entry is logged while the roles still
            // exist. Clearing SystemEngineer then clears the other roles, which makes the three
            // assignments after it no-ops. Together with the final publish, at least two messages
            // go out when an aggregator is set.
            CurrentUser = null;
            SystemEngineer = null;
            FoHEngineer = null;
            Guest1 = null;
            Guest2 = null;
            if (_eventAggregator != null)
            {
                _eventAggregator.Publish(new AccessControl.SessionChangedMessage(), null);
            }
        }
    }
}
