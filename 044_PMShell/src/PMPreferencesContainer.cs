/*
 * Owns the application's single preferences object and keeps it in step with disk. Preferences are
 * stored as XML in the common application-data folder, and proxy connections as a plain-text list;
 * each file is guarded by its own system-wide named mutex. Construction checks for another running
 * instance. A first instance negotiates a HiQnet node address before loading. The constructor then
 * loads preferences, and if that fails it saves the in-memory defaults and reloads with network
 * defaults. Networking can be switched off and back on, and the state to restore is remembered in
 * fields. Stop writes everything back.
 */
using System.Collections;
using System.Collections.Generic;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using System;
using System.Threading;
using System.Diagnostics;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;
using Utilities;
using EventLog;
using EQGraphControl;
using System.Linq;

namespace PMShell
{
    internal class PMPreferencesContainer : IPMSupportOptions
    {
        #region Members

        /// <summary>
        /// The one preferences instance. Loading copies file contents into it rather than replacing
        /// it, so Prefs, PMPrefs and _networkPrefs all keep pointing at this same object.
        /// </summary>
        private readonly IPMPreferences _preferences;
        /// <summary>
        /// Assigned only from _preferences, in LoadPreferences and InitNetworkPreferences. The
        /// proxy methods read ProxyInfo through it.
        /// </summary>
        private INetworkPreferences _networkPrefs;
        /// <summary>
        /// Gate for GetAppHiQnetAddress. It is set to true only in the constructor for the first
        /// instance, and GetAppHiQnetAddress clears it as soon as it acts on it.
        /// </summary>
        private bool _negotiateNodeAddress;
        private bool _okToStartNetworking;
        /// <summary>
        /// Records that the network was running when DisableNetworking or NetworkConfigChanged
        /// stopped it, so that EnableNetworking knows to start it again.
        /// </summary>
        private bool _saveNWActiveState;
        /// <summary>
        /// Value of _okToStartNetworking saved by DisableNetworking and restored by
        /// EnableNetworking.
        /// </summary>
        private bool _saveOkToStartNetworking;
        private bool _networkDisabled;
        private Mutex _firstPM;
        /// <summary>
        /// Both names identify system-wide named mutexes, so every process using the same name
        /// serializes its access to the preferences file and to the proxy file.
        /// </summary>
        private const string TELTANEX_PREF_ACCESS = "TELTANEX_PreferencesAccess";
        private const string TELTANEX_PROXY_ACCESS = "TELTANEX_ProxyConnectionsAccess";

        #endregion

        public PMPreferencesContainer(IPMPreferences preferences, bool okToStartNetworking)
        {
            GuardClause.Confirm("PMPreferencesContainer", preferences);

            _preferences = preferences;
            _okToStartNetworking = okToStartNetworking;

            // Returns a mutex and reports through isFirstInstance whether no other instance of
            // this application name holds it.
            _firstPM = StartupPreamble.IsOtherAppRunning(out var isFirstInstance, TeltaNexApplication.AppName);

            // Only the first instance forces a fresh address negotiation. A later instance leaves
            // NegotiateNodeAddress false, so GetAppHiQnetAddress negotiates only if the loaded
            // address is zero and networking is allowed.
            if (isFirstInstance)
            {
                _firstPM.Dispose();
                NegotiateNodeAddress = true;
                // Runs before LoadPreferences. The address negotiated here is already in
                // _preferences when LoadPreferences captures it, and it survives the copy from
                // disk.
                GetAppHiQnetAddress();
            }
            // Fallback path: a failed load (for example, no file found anywhere) saves the current
            // in-memory values as a new file. It then reloads with true, which also applies the
            // network defaults in InitNetworkPreferences.
            var success = LoadPreferences(false);

            if (!success)
                if (SavePreferences())
                    success = LoadPreferences(true);

            // Publishes the same preferences object on the application class.
            TeltaNexApplication.PMPreferences = preferences;
        }
        #region Startable members
        public void Start()
        {
            
        }
        public void Stop()
        {
            SavePreferences();
        }
        #endregion
        #region IPreferencesContainer members

        public IPreferences Prefs
        {
            get { return _preferences; }
        }

        public IPMPreferences PMPrefs
        {
            get { return _preferences; }
        }

        public INetworkPreferences NetworkPrefs
        {
            get { return _networkPrefs; }
        }

        public bool OkToStartNetworking
        {
            get { return _okToStartNetworking; }
        }

        public bool NetworkDisabled
        {
            get { return _networkDisabled; }
            set { _networkDisabled = value; }
        }

        public bool NegotiateNodeAddress
        {
            get { return _negotiateNodeAddress; }
            set { _negotiateNodeAddress = value; }
        }

        #endregion

        #region IPreferenceHandler members

        /// <summary>
        /// Returns true only when the XML file was deserialized and applied. Any exception,
        /// including a failure to create or wait on the mutex in the outer try, gives false.
        /// </summary>
        public bool LoadPreferences(bool initNetworkPrefDefaults)
        {
            FileStream fs = null;

            try
            {
                // Same mutex name as SavePreferences, so a load and a save in different processes
                // never overlap. WaitOne has no timeout and blocks until the mutex is free.
                var accessMutex = new Mutex(false, TELTANEX_PREF_ACCESS);

                accessMutex.WaitOne();

                try
                {
                    // The current node address is captured before Copy overwrites it with the
                    // value stored in the file.
                    var iqNetAddr = _preferences.AppIQNetAddrInfo;

                    var filePath = Path.Combine(Application.CommonAppDataPath, TeltaNexApplication.GetAppPreferencesFileName);

                    // With no file in the current data folder, the code creates the folder if
                    // needed and then looks for a preferences file in sibling folders to copy in.
                    if(!File.Exists(filePath))
                    {
                        //copy from the last known working version... that is not the same one
                        TeltaNexLog.Log(0, logType.Success, logCategory.UserAction, logPriority.Medium, DateTime.Now, "New data directory", "Creating " + Application.CommonAppDataPath);
                        //Do we need to create a new folder?
                        if (!Directory.Exists(Application.CommonAppDataPath))
                        {
                            Directory.CreateDirectory(Application.CommonAppDataPath);

                            if (!FileHelper.GrantFullAccess(Application.CommonAppDataPath, FileOrDirectory.Directory))
                            {
                                TeltaNexLog.Log(0, logType.Success, logCategory.UserAction, logPriority.Low, DateTime.Now, "Permissions", "Failed to grant all access to " + Application.CommonAppDataPath);
                            }
                        }

                        // Lists every subdirectory of the data folder's parent, including the
                        // current folder itself.
                        var subDirTemp = Directory.GetDirectories(Application.CommonAppDataPath + "\\..\\");

                        var subDirList = new ArrayList();

                        foreach (var subDir in subDirTemp)
                        {
                            subDirList.Add(subDir);
                        }

                        // Directories are ordered by VersionComparer. Each later match overwrites
                        // filePathTemp, so the last folder in that order that holds the file is
                        // the one copied.
                        subDirList.Sort(new VersionComparer());

                        var filePathTemp = string.Empty;

                        foreach (string dir in subDirList)
                        {
                            var checkFile = Path.Combine(dir, TeltaNexApplication.GetAppPreferencesFileName);
                            if (File.Exists(checkFile))
                            {
                                filePathTemp = checkFile;
                            }
                        }

                        if (!string.IsNullOrEmpty(filePathTemp))
                        {
                            FileHelper.CopyFileFromPreviousVersion(filePathTemp, filePath, true);
                        }

                    }


                    var s = new XmlSerializer(typeof (PMPreferences));

                    // If no earlier file was found to copy, FileMode.Open throws
                    // FileNotFoundException. The catch below logs that a new file will be created
                    // and returns false, which triggers the constructor's save-and-reload.
                    fs = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite); //let it throw if it is used...

                    IPMPreferences prefs = (IPMPreferences)s.Deserialize(fs);
                    // Copies the deserialized values into the existing instance, so references
                    // already handed out see the loaded values.
                    _preferences.Copy(prefs);

                    // Zero means no address assigned. Example: if the constructor negotiated a
                    // nonzero address and the file holds a different one, the negotiated value is
                    // put back. If the captured value is zero, the file's address stands.
                    if (iqNetAddr != 0) //In case this just got modified!
                        _preferences.AppIQNetAddrInfo = iqNetAddr;

                    // Message-box logging is on only for diagnostics level 4 and above.
                    TeltaNexLog.MsgBoxOut = _preferences.LogPrefs.DiagnosticsLevel > 3;
                    InitNetworkPreferences(initNetworkPrefDefaults);

                    _networkPrefs = _preferences;

                    // These three lines push loaded settings into process-wide helpers: the
                    // Q/bandwidth conversion mode, the theme and the sleep prevention.
                    QBandwidthConversion.ConvertQtoBandwidth = Prefs.ConvertQtoBandwidth;
                    SystemThemeHelper.GetInstance.SetTheme(PMPrefs.PMTheme);
                    SystemSleepHelper.Instance.Set(PMPrefs.PreventComputerFromSleep);

                    return true;
                }
                catch (FileNotFoundException e)
                {
                    TeltaNexLog.Log(0, logType.Success, logCategory.UserAction, logPriority.Medium, DateTime.Now, "LoadPreferences", "Creating new preferences file.");
                    return false; //file doesn't exist... Probably first time loaded
                }
                catch (Exception ex)
                {
                    ExceptionTracker.Send(ex);
                    TeltaNexLog.Log(0, logType.Error, logCategory.UserAction, logPriority.Critical, DateTime.Now, "Loading Preference File", ex.Message);
                    return false;
                }
                finally
                {
                    // Runs on success and on every caught failure, so the stream is closed and the
                    // named mutex is released before it is disposed.
                    if (fs != null)
                        fs.Close();

                    accessMutex.ReleaseMutex();
                    accessMutex.Dispose();
                }

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Proxy connections and static routes are written to their own files first; the proxy
        /// write takes its own mutex, and the preferences mutex is taken only after that. The XML
        /// is then written under the preferences mutex. Returns false on any exception, including a
        /// mutex failure in the outer try.
        /// </summary>
        public bool SavePreferences()
        {
            try
            {
                // Copies the logger's current warning settings into the preferences so that they
                // are serialized with them.
                _preferences.LogPrefs.WarningPrefs = TeltaNexLog.Preferences.WarningPrefs;

                if (_preferences.ProxyInfo != null)
                    WriteProxyConnectionsToDisk();

                if (_preferences.StaticRoutes != null)
                    StaticRouteCollection.GetInstance().WriteStaticRoutesToDisk(_preferences.StaticRoutes.ToList(), null);

                TextWriter textWriter = null;

                var accessMutex = new Mutex(false, TELTANEX_PREF_ACCESS);

                accessMutex.WaitOne();

                try
                {
                    var s = new XmlSerializer(typeof(PMPreferences));

                    //use the local app data version
                    var filePath = Path.Combine(Application.CommonAppDataPath, TeltaNexApplication.GetAppPreferencesFileName);

                    // StreamWriter creates the file or truncates an existing one, so the whole
                    // file is replaced with the serialized object.
                    textWriter = new StreamWriter(filePath);
                    s.Serialize(textWriter, _preferences);
                    // The writer is closed before permissions are granted, so the grant applies to
                    // the finished file. The second Close in finally covers the exception path.
                    textWriter.Close();

                    //still grant access... just incase someone copied from an uninstalled version and its still locked 
                    if (!FileHelper.GrantFullAccess(filePath, FileOrDirectory.File))
                    {
                        TeltaNexLog.Log(0, logType.Success, logCategory.UserAction, logPriority.Low, DateTime.Now, "Permissions", "Failed to grant all access to " + filePath);
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    ExceptionTracker.Send(ex);
                    TeltaNexLog.Log(0, logType.Warning, logCategory.UserAction, logPriority.Low, DateTime.Now, "Error Saving Preferences", ex.ToString());
                    return false;
                }
                finally
                {
                    if (textWriter != null)
                        textWriter.Close();

                    accessMutex.ReleaseMutex();
                    accessMutex.Dispose();
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Parses the proxy file under the proxy mutex and returns the list without storing it.
        /// Each non-comment line is an address and a flag separated by whitespace, and only a flag
        /// of "1" marks the entry active. Duplicate addresses keep their first line. Example: lines
        /// "A 1" then "A 0" give one active entry for A and a logged count of 1. A missing file or
        /// a read failure gives the entries parsed so far, or an empty list.
        /// </summary>
        public List<IProxyInfo> ReadProxiesFromDisk()
        {
            int numberActiveProxiesInDataFile = 0;

            var path = TeltaNexApplication.ProxyConnectionsFilePath;
            var collection = new List<IProxyInfo>();

            if (File.Exists(path))
            {
                try
                {
                    var accessMutex = new Mutex(false, TELTANEX_PROXY_ACCESS);
                    accessMutex.WaitOne();
                    try
                    {
                        using (var reader = new StreamReader(path))
                        {
                            string s;
                            while ((s = reader.ReadLine()) != null)
                            {
                                s = s.Trim();
                                if (s.StartsWith(";"))
                                {
                                    /* this is a comment line - we use semicolons to make a comment*/
                                    continue;
                                }
                                // A null separator splits on whitespace. An empty line yields one
                                // empty field and is skipped by the length check. Two spaces
                                // between the fields leave an empty second field, which reads as
                                // inactive.
                                var fields = s.Split((char[])null);
                                if (fields.Length >= 2)
                                {
                                    var ipAddress = fields[0];
                                    var active = (fields[1] == "1");
                                    //check that the proxy info doesn't already exist in the collection
                                    if (!collection.Any(x => x.IPAddressWithPort.Equals(ipAddress)))
                                    {
                                        collection.Add(new ProxyInfo(fields[0], active));
                                        if (active == true)
                                        {
                                            numberActiveProxiesInDataFile++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionTracker.Send(e);
                        TeltaNexLog.Log(0, logType.Warning, logCategory.UserAction, logPriority.Medium, DateTime.Now, "ProxyConnections", e.ToString());
                    }
                    finally
                    {
                        accessMutex.ReleaseMutex();
                        accessMutex.Dispose();
                    }
                    // Logged only after the mutex has been released. The outer catch silently
                    // swallows a failure to create or wait on the mutex.
                    TeltaNexLog.Log(0, logType.Success, logCategory.UserAction, logPriority.Medium, DateTime.Now, "ProxyConnections", "Active rows read from file: " + numberActiveProxiesInDataFile + Environment.NewLine + "Filename: " + path);
                }
                catch
                {
                    //do nothing
                }
            }


            return collection;
        }

        /// <summary>
        /// Same parsing as ReadProxiesFromDisk, but without taking the proxy mutex, and the result
        /// is always stored in _networkPrefs.ProxyInfo. A missing file stores an empty list. A
        /// failure part-way through stores the lines parsed before it.
        /// </summary>
        public void LoadProxiesFromDisk()
        {
            int numberActiveProxiesInDataFile = 0;

            var path = TeltaNexApplication.ProxyConnectionsFilePath;
            var collection = new List<IProxyInfo>();

            try
            {
                if (File.Exists(path))
                {
                    using (var reader = new StreamReader(path))
                    {
                        string s;
                        while ((s = reader.ReadLine()) != null)
                        {
                            s = s.Trim();
                            if (s.StartsWith(";"))
                            {
                                /* this is a comment line - we use semicolons to make a comment*/
                                continue;
                            }
                            var fields = s.Split((char[])null);
                            if (fields.Length >= 2)
                            {
                                var ipAddress = fields[0];
                                var active = (fields[1] == "1");
                                //check that the proxy info doesn't already exist in the collection
                                if (!collection.Any(x => x.IPAddressWithPort.Equals(ipAddress)))
                                {
                                    collection.Add(new ProxyInfo(fields[0], active));
                                    if (active == true)
                                    {
                                        numberActiveProxiesInDataFile++;
                                    }
                                } 
                            }
                        }
                    }
                }
            }
            catch (FileNotFoundException e)
            {
                //do nothing…
            }
            catch (Exception e)
            {
                //if the file is corrupted, just log the error
                ExceptionTracker.Send(e);
                TeltaNexLog.Log(0, logType.Warning, logCategory.UserAction, logPriority.Medium, DateTime.Now, "ProxyConnections", e.ToString());
            }
            TeltaNexLog.Log(0, logType.Success, logCategory.UserAction, logPriority.Medium, DateTime.Now, "ProxyConnections", "Active rows read from file: " + numberActiveProxiesInDataFile + Environment.NewLine + "Filename: " + path);
            _networkPrefs.ProxyInfo = collection;
        }

        /// <summary>
        /// Under the proxy mutex, ensures the networking folder exists and grants access to it,
        /// then deletes the old file. The delete is attempted only when the access grant succeeded,
        /// and a failed delete is ignored. The list is then written as one "address flag" line per
        /// proxy. An empty list writes nothing, so after a successful delete no file remains.
        /// </summary>
        public void WriteProxyConnectionsToDisk()
        {
            try
            {
                var accessMutex = new Mutex(false, TELTANEX_PROXY_ACCESS);

                accessMutex.WaitOne();

                try
                {
                    if (!Directory.Exists(TeltaNexApplication.NetworkingFolderPath))
                    {
                        Directory.CreateDirectory(TeltaNexApplication.NetworkingFolderPath);
                    }

                    if (!FileHelper.GrantFullAccess(TeltaNexApplication.NetworkingFolderPath, FileOrDirectory.Directory))
                    {
                        TeltaNexLog.Log(0, logType.Success, logCategory.UserAction, logPriority.Low, DateTime.Now, "Permissions", "Failed to grant all access to " + TeltaNexApplication.NetworkingFolderPath);
                    }

                    if (File.Exists(TeltaNexApplication.ProxyConnectionsFilePath))
                    {
                        if (!FileHelper.GrantFullAccess(TeltaNexApplication.ProxyConnectionsFilePath, FileOrDirectory.File))
                        {
                            TeltaNexLog.Log(0, logType.Success, logCategory.UserAction, logPriority.Low, DateTime.Now, "Permissions", "Failed to grant all access to " + TeltaNexApplication.ProxyConnectionsFilePath);
                        }
                        else
                        {
                            try
                            {
                                File.Delete(TeltaNexApplication.ProxyConnectionsFilePath);
                            }
                            catch
                            {
                                //do nothing... its probably locked
                            }
                        }
                    }

                    if (_networkPrefs.ProxyInfo.Count > 0)
                    {

                        StringBuilder sb = new StringBuilder();
                        foreach (var proxy in _networkPrefs.ProxyInfo)
                        {
                            // Convert.ToUInt16 turns IsActive into 1 or 0, matching the "1" test
                            // used when the file is read back.
                            sb.AppendFormat("{0} {1}", proxy.IPAddressWithPort, Convert.ToUInt16(proxy.IsActive).ToString());
                            sb.AppendLine();
                        }

                        // Trim removes the final line break that AppendLine added after the last
                        // entry.
                        File.WriteAllText(TeltaNexApplication.ProxyConnectionsFilePath, sb.ToString().Trim());

                        FileHelper.GrantFullAccess(TeltaNexApplication.ProxyConnectionsFilePath, FileOrDirectory.File);
                    }

                }
                catch (Exception ex)
                {
                    ExceptionTracker.Send(ex);
                    TeltaNexLog.Log(0, logType.Success, logCategory.UserAction, logPriority.Critical, DateTime.Now, "ProxyConnections", "Could not save proxy connections to file on disk " + Environment.NewLine + ex.ToString());
                }
                finally
                {
                    accessMutex.ReleaseMutex();
                    accessMutex.Dispose();
                }

            }
            catch
            {
                //really should just ignore this issue but never save
            }

        }

        #endregion

        #region IPMSupportOptions Members
        /// <summary>
        /// Stops a running network and sets _saveNWActiveState, so that a later EnableNetworking
        /// call restarts it.
        /// </summary>
        public void NetworkConfigChanged(object sender)
        {
            var mgr = NodeCollectionManager.Instance;
            if (mgr.IsNetworkActive())
            {
                mgr.StopNetwork();
                _saveNWActiveState = true;
            }
        }
        /// <summary>
        /// Repeat calls do nothing while networking is already disabled. Clearing
        /// _okToStartNetworking makes GetAppHiQnetAddress return without negotiating, unless a
        /// negotiation has been forced.
        /// </summary>
        public void DisableNetworking()
        {
            if (!_networkDisabled)
            {
                _networkDisabled = true;
                _saveNWActiveState = NodeCollectionManager.Instance.IsNetworkActive();
                if (_saveNWActiveState)
                {
                    NodeCollectionManager.Instance.StopNetwork();
                }

                _saveOkToStartNetworking = _okToStartNetworking;
                _okToStartNetworking = false;
            }
        }
        /// <summary>
        /// The ok-to-start flag is restored only if networking was disabled. The restart check runs
        /// on every call and starts the network when it was running before and is not running now.
        /// </summary>
        public void EnableNetworking()
        {
            if (_networkDisabled)
            {
                _networkDisabled = false;
                _okToStartNetworking = _saveOkToStartNetworking;
            }

            if (_saveNWActiveState && !NodeCollectionManager.Instance.IsNetworkActive())
                NodeCollectionManager.Instance.StartNetwork();
        }

        public bool NetworkingCurrentlyDisabled
        {
            get { return NetworkDisabled; }
        }

        #endregion

        #region Local members

        /// <summary>
        /// Called from each successful LoadPreferences. initNetworkPrefDefaults is true only on the
        /// constructor's reload after a first-time save.
        /// </summary>
        private void InitNetworkPreferences(bool initNetworkPrefDefaults)
        {
            //If one app isn't running, but the listener is, stick with the listener
            if (!_preferences.UseHiQnetListener && IsHiQnetListenerRunning())
            {
                _preferences.UseHiQnetListener = true;
                TeltaNexLog.Log(0, logType.Success, logCategory.UserAction, logPriority.Medium, DateTime.Now, "InitNetworkPreferences", "HiQnetListener is running. Changing preferences to use it.");
            }

            GetAppHiQnetAddress(); //verify that we have an address, also assign a GUID if we don't already have one

            if(initNetworkPrefDefaults)
            {
                _preferences.GoOnlineCheckedInfo = true;
                _preferences.EthernetInfo.Add("All Adapters");
            }

            _networkPrefs = _preferences;
        }

        private bool IsHiQnetListenerRunning()
        {
            try
            {
                // Any process with that name counts, whichever user or session it belongs to.
                var p = Process.GetProcessesByName("HiQnetListener");
                return p != null && p.Length != 0;
            }
            catch(Exception ex)
            {
                TeltaNexLog.Log(0, logType.Warning, logCategory.UserAction, logPriority.Low, DateTime.Now, "IsHiQnetListenerRunning", "GetProcessByName() threw " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns false without negotiating when no negotiation was forced and either an address
        /// is already set or networking is not allowed. Otherwise it runs up to three negotiation
        /// attempts and returns true, whether it ends with a negotiated or a random address.
        /// Example: one failure other than NotInitialized or ListenerUnavailable shows "Attempt 1
        /// of 3", a second shows "Attempt 2 of 3", and a third picks a random address.
        /// </summary>
        public bool GetAppHiQnetAddress()
        {
            if (NegotiateNodeAddress) //OK to do it.
            {
                NegotiateNodeAddress = false;
                // Resetting to zero makes the loop below run even if an address was already held.
                _preferences.AppIQNetAddrInfo = 0; 
                
                //assign a GUID for this run
                _preferences.AppGuid = System.Guid.NewGuid();

                TeltaNexLog.Log(0, logType.Success, logCategory.UserAction, logPriority.Medium, DateTime.Now, "Sharing Networking", "Only Ethernet Devices will show up in this " + TeltaNexStrings.APP_NAME + " instance.");
            }
            else if (_preferences.AppIQNetAddrInfo != 0 || !_okToStartNetworking) 
                return false;   //We already have an address, or we are not to negotiate one now.

            var negotiator = new AddressNegotiator(_preferences.UseHiQnetListener);

            int attempts = 0;

            // The loop runs only while the address is zero, so a successful negotiation that sets
            // a nonzero address ends it before three attempts.
            while (_preferences.AppIQNetAddrInfo == 0 && attempts < 3)
            {
                attempts++;

                var status = negotiator.NegotiateNodeAddress();
                if (status != AddressNegotiator.AddressNegotiatorStatus.Success)
                {

                    // NotInitialized and ListenerUnavailable skip the remaining retries and go
                    // straight to a random address.
                    if (attempts >= 3 ||
                        status == AddressNegotiator.AddressNegotiatorStatus.NotInitialized ||
                        status == AddressNegotiator.AddressNegotiatorStatus.ListenerUnavailable)
                    {

                        var ran = new Random();
                        // Random.Next excludes its upper bound, so the address lies between 1 and
                        // 0xfffd and is never zero; the break leaves the loop at once.
                        _preferences.AppIQNetAddrInfo = (ushort)ran.Next(1, 0xfffe);

                        var sb = new StringBuilder("Unable to negotiate a device address.  Using ");
                        sb.Append(_preferences.AppIQNetAddrInfo);
                        sb.Append(".\r\nStatus=");
                        sb.Append(status);

                        TeltaNexLog.Log(_preferences.AppIQNetAddrInfo, logType.Warning, logCategory.UserAction, logPriority.Medium, DateTime.Now, "AddressNegotiator", "Unable to negotiate a device address.  Using " + _preferences.AppIQNetAddrInfo + ".\r\nStatus=" + status);

                        break;
                    }
                    else
                    {
                        var sb = new StringBuilder("Having trouble negotiating a device address.  Attempt ");
                        sb.Append(attempts);
                        sb.Append(" of 3.\r\nStatus=");
                        sb.Append(status);
                        // The dialog result is not read. The loop retries regardless of whether
                        // Retry or Cancel is chosen.
                        // (A local function, so this method's code names no WPF window: Mono has none.)
                        WPFMessageBoxResult Ask() => WPFMessageBox.Show("Address Negotiation", sb.ToString(),
                            WPFMessageBoxButtons.RetryCancel, WPFMessageBoxImage.Question);
                        WPFMessageBoxResult result = Ask();
                    }

                }
                else
                {
                    // The address is taken from the negotiator only when the status is Success.
                    _preferences.AppIQNetAddrInfo = negotiator.NodeAddress;

                    TeltaNexLog.Log(_preferences.AppIQNetAddrInfo, logType.Success, logCategory.UserAction, logPriority.Medium, DateTime.Now, "AddressNegotiator", "Successfully negotiated device address " + _preferences.AppIQNetAddrInfo + ".");
                }
            }
            return (true);
        }

        #endregion

    }


}
