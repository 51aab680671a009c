/*
 * Bindable view-model for one device row in a firmware update list, with notifications raised
 * through Caliburn's PropertyChangedBase. The constructor fills the display fields, and
 * SetflashInfo then attaches a MyDeviceFlashRowInfo that holds the update state, bundles,
 * timestamps and lock object. Most members dereference that object without a null check, so
 * SetflashInfo must run first; only DeviceUpdateCompletion checks for null. The owner feeds device
 * events into UpdateflashInfo and SetStatusinFlashinfo, and hears back through BeginUpdateEvent,
 * UpdateLocate and RebootNowEvent.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;

using FirmwareUpdate;
using FirmwareUpdate.Models;
using FirmwareUpdateGUI.Enums;

using TELTANEX.VALRIBEX.Storage;
using Infragistics.Win.UltraWinProgressBar;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using Utilities;

namespace FirmwareUpdateGUI.Models
{
    public class FirmwareUpdateModel : PropertyChangedBase
    {
        private string _className;
        private string _deviceName;
        private string _softwareVersion;
        private ObservableCollection<string> _availableVersions;
        private bool _deviceUpdate;
        private bool _deviceReboot;
        private string _deviceStatus;
        private bool _hasAvailableVersions;
        private bool _canDeviceUpdate;
        private bool _canDeviceReboot;
        /// <summary>
        /// Null until SetflashInfo runs; each call to SetflashInfo replaces it and so resets the
        /// update state.
        /// </summary>
        private MyDeviceFlashRowInfo _deviceflashInfo;
        private string _locateText;
        /// <summary>
        /// Set from SetflashInfo's isbssDevice argument; when true, CheckifNewerVersionAvailable
        /// hides the version picker.
        /// </summary>
        private bool _isRALRAREXDevice;
        /// <summary>
        /// Gates CanDeviceUpdate, CanDeviceReboot and HasReleaseNotes; it is false until
        /// SetflashInfo sets it.
        /// </summary>
        private bool _isCrownDevice;
        /// <summary>
        /// Null means SelectedVersion falls back to the last entry of AvailableVersions.
        /// </summary>
        private string _selectedVersion = null;
        private ushort _progressValue;
        private bool _isProgressBarVisible;

        /// <summary>
        /// Per-row update state; the row's flags below are all derived from _tStatusState and
        /// _bundles.
        /// </summary>
        private class MyDeviceFlashRowInfo
        {
            //Unchanged Values
            private ushort _nodeAddress;

            //States
            public tStatusStates _tStatusState;
            public bool InProgress { get { return _tStatusState == tStatusStates.IN_PROGRESS; } }
            /// <summary>
            /// The flags nest: IN_PROGRESS is updating, updating or WAITING_FOR_REBOOT is busy. So
            /// WAITING_FOR_REBOOT counts as busy but not as updating, and IsAbortUpdateProcessReq
            /// ignores it.
            /// </summary>
            public bool CurrentlyUpdating { get { return InProgress || _tStatusState == tStatusStates.REBOOTING; } }
            public bool CurrentlyBusy { get { return CurrentlyUpdating || _tStatusState == tStatusStates.WAITING_FOR_REBOOT; } }
            /// <summary>
            /// Example: BLANK, COMPLETED or ERROR with at least one bundle gives true; LOCKED, any
            /// busy state, or an empty bundle list gives false.
            /// </summary>
            public bool AvailableForFWUpdate { get { return !CurrentlyBusy && _tStatusState != tStatusStates.LOCKED && BundleHasItems; } }
            /// <summary>
            /// Count() walks the whole sequence on each read; a null _bundles makes it throw.
            /// </summary>
            public bool BundleHasItems { get { return _bundles.Count() > 0; } }
            /// <summary>
            /// Read by DevicenotUpdated to decide whether a ticked row still has work left.
            /// </summary>
            public bool DoneUpdating { get { return (_tStatusState == tStatusStates.COMPLETED || _tStatusState == tStatusStates.ERROR); } }


            public IEnumerable<IBundleInfo> _bundles;

            public ushort NodeAddress { get { return _nodeAddress; } }
            public string RALRAREXSoftwareVersion { get; set; }
            public string Name { get; set; }
            public bool Irreversible { get; set; }

            private DateTime lastDeviceStatusGUIThread = DateTime.MinValue;
            public DateTime LastDeviceStatusGUIThread
            {
                get { return lastDeviceStatusGUIThread; }
                set { lastDeviceStatusGUIThread = value; }
            }
            /// <summary>
            /// Starts at MinValue, so a row that is updating before any status time is set gives
            /// MinValue plus abortTime, which is already past, and IsAbortUpdateProcessReq returns
            /// true at once.
            /// </summary>
            private DateTime lastDeviceStatusUpdateReceived = DateTime.MinValue;
            public DateTime LastDeviceStatusUpdateReceived
            {
                get { return lastDeviceStatusUpdateReceived; }
                set { lastDeviceStatusUpdateReceived = value; }
            }
            /// <summary>
            /// Handed out by GetLockObject; this class never locks on it itself.
            /// </summary>
            public object _lockObject = new object();
            public UltraProgressBar _progressBar;
            /// <summary>
            /// UpdateflashInfo reads its bundle's useFTP and useCRP flags while the row is
            /// IN_PROGRESS; nothing in this model assigns it.
            /// </summary>
            public NodeFirmwareUpdate _nfu;

            /// <summary>
            /// The state keeps its default, BLANK (the first enum member), unless the device is
            /// locked.
            /// </summary>
            public MyDeviceFlashRowInfo(
                ushort nodeAddress,
                IEnumerable<IBundleInfo> devBundles,
                bool isDeviceLocked)
            {
                _nodeAddress = nodeAddress;

                _bundles = devBundles;

                if (isDeviceLocked)
                    _tStatusState = tStatusStates.LOCKED;
            }
        }

        /// <summary>
        /// requiredUpdate seeds _canDeviceUpdate, but CanDeviceUpdate still reads false until
        /// SetflashInfo sets _isCrownDevice.
        /// </summary>
        public FirmwareUpdateModel(ushort nodeId, string deviceType,string deviceName, string currentVersion,bool requiredUpdate,string deviceStatus)
        {
            NodeID = nodeId;
            _className = deviceType;
            _deviceName = deviceName;
            _softwareVersion = currentVersion;
            _canDeviceUpdate = requiredUpdate;
            _deviceStatus = deviceStatus;
        }

        /// <summary>
        /// Plain auto-property: changing it raises no notification.
        /// </summary>
        public ushort NodeID { get; set; }

        public string DeviceType
        {
            // The string getters here and below turn null into an empty string, so bindings never
            // see null.
            get { return _className ?? string.Empty; }
            set
            {
                if (_className != value)
                {
                    _className = value;
                    NotifyOfPropertyChange(() => DeviceType);
                }
            }
        }

        public string DeviceName
        {
            get { return _deviceName ?? string.Empty; }
            set
            {
                if (_deviceName != value)
                {
                    _deviceName = value;
                    NotifyOfPropertyChange(() => DeviceName);
                }
            }
        }

        public string CurrentVersion
        {
            get { return _softwareVersion ?? string.Empty; }
            set
            {
                if (_softwareVersion != value)
                {
                    _softwareVersion = value;
                    NotifyOfPropertyChange(() => CurrentVersion);
                }
            }
        }

        public ObservableCollection<string> AvailableVersions
        {
            get { return _availableVersions; }
            set
            {
                if (_availableVersions != value)
                {
                    _availableVersions = value;
                    NotifyOfPropertyChange(() => AvailableVersions);
                }
            }
        }

        public string DeviceStatus
        {
            get { return _deviceStatus ?? string.Empty; }
            set
            {
                if (_deviceStatus != value)
                {
                    _deviceStatus = value;
                    NotifyOfPropertyChange(() => DeviceStatus);
                }
            }
        }

        /// <summary>
        /// When true, toggling DeviceUpdate does not raise BeginUpdateEvent.
        /// </summary>
        public bool UpdateHeaderClicked { get; set; }

        /// <summary>
        /// Setting update also sets reboot to the same value, so unticking update clears reboot
        /// too.
        /// </summary>
        public bool DeviceUpdate
        {
            get { return _deviceUpdate; }
            set
            {
                if (_deviceUpdate != value)
                {
                    _deviceUpdate = value;
                    // Writes the field directly, so DeviceReboot's own setter logic does not run
                    // again.
                    _deviceReboot = value;
                    NotifyOfPropertyChange(() => DeviceUpdate);
                    NotifyOfPropertyChange(() => DeviceReboot);
                    if (!UpdateHeaderClicked)
                    {
                        BeginUpdateEvent();
                    }
                }
            }
        }

        public bool DeviceReboot
        {
            get { return _deviceReboot; }
            set
            {
                if (_deviceReboot != value)
                {
                    _deviceReboot = value;
                    // Ticking reboot forces update on. For example, with both false, setting
                    // DeviceReboot true sets the field, then DeviceUpdate=true sets both, notifies
                    // both and raises BeginUpdateEvent. Unticking reboot leaves update as it is.
                    if (value == true && !DeviceUpdate)
                    {
                        DeviceUpdate = true;
                    }
                    NotifyOfPropertyChange(() => DeviceReboot);
                }
            }
        }

        /// <summary>
        /// Notifies even when the value is unchanged, and also notifies SelectedVersion, whose
        /// fallback depends on the freshly built list.
        /// </summary>
        public bool HasAvailableVersions
        {
            get { return _hasAvailableVersions; }
            set
            {
                _hasAvailableVersions = value;

                NotifyOfPropertyChange(() => HasAvailableVersions);
                NotifyOfPropertyChange(() => SelectedVersion);

            }
        }
        public string SelectedVersion
        {
            get
            {
                // Last() throws on a null or empty list. After SetflashInfo the list always holds
                // at least one entry: N/A, the RALRAREX version, or the sorted bundle versions.
                if (_selectedVersion == null)
                {
                    return AvailableVersions.Last();
                }
                return _selectedVersion;
            }
            set
            {
                _selectedVersion = value;
                NotifyOfPropertyChange(() => SelectedVersion);
            }
        }
        public bool CanDeviceReboot
        {
            // The setter stores the raw flag, but the getter ANDs it with _isCrownDevice, so on a
            // non-Crown device the property reads false even after being set to true.
            get { return _canDeviceReboot && _isCrownDevice; }
            set
            {
                _canDeviceReboot = value;
                NotifyOfPropertyChange(() => CanDeviceReboot);
            }
        }
        public bool CanDeviceUpdate
        {
            get { return _canDeviceUpdate && _isCrownDevice; }

            set
            {
                _canDeviceUpdate = value;
                NotifyOfPropertyChange(() => CanDeviceUpdate);
            }
        }
        public string LocateText
        {
            get { return _locateText; }
            set
            {
                _locateText = value;
                NotifyOfPropertyChange(() => LocateText);
            }
        }

        /// <summary>
        /// Computed, with no backing field: code that changes DeviceStatus or _isCrownDevice
        /// notifies it by hand.
        /// </summary>
        public bool HasReleaseNotes
        {
            get
            {
                return _isCrownDevice && DeviceStatus != FirmwareConstants.STRING_REBOOTING;
            }
        }
        /// <summary>
        /// These three getters throw a NullReferenceException before SetflashInfo has run.
        /// </summary>
        public tStatusStates GetTStatus
        {
            get { return _deviceflashInfo._tStatusState; }
        }
        public bool GetIrreversible
        {
            get { return _deviceflashInfo.Irreversible; }
        }
        public IEnumerable<IBundleInfo> FirmwareBundles
        {
            get { return _deviceflashInfo._bundles; }
        }

        #region Flash Info

        /// <summary>
        /// The device flags must be set before AddAvailableVersions, because
        /// CheckifNewerVersionAvailable reads _isRALRAREXDevice and the CanDevice* getters read
        /// _isCrownDevice.
        /// </summary>
        public void SetflashInfo(
            ushort nodeAddress,
            IEnumerable<IBundleInfo> bundleInfo,
            string ralrarexSoftwareVersion,
            bool irreversible,
            bool isDeviceLocked,
            bool isbssDevice,
            bool isCrownDevice)
        {
            _deviceflashInfo = new MyDeviceFlashRowInfo(nodeAddress, bundleInfo, isDeviceLocked);
            _deviceflashInfo.RALRAREXSoftwareVersion = ralrarexSoftwareVersion;
            _deviceflashInfo.Irreversible = irreversible;
            _isRALRAREXDevice = isbssDevice;
            _isCrownDevice = isCrownDevice;
            AddAvailableVersions();
        }

        /// <summary>
        /// Example: with the last status at 10:00:00 and an abortTime of 30, this returns true
        /// after 10:00:30, but only while IN_PROGRESS or REBOOTING.
        /// </summary>
        public bool IsAbortUpdateProcessReq(IBundleInfo bi)
        {
            if (_deviceflashInfo.CurrentlyUpdating)
            {
                if (DateTime.Now > _deviceflashInfo.LastDeviceStatusUpdateReceived.AddSeconds((double)bi.abortTime))
                {
                    return true;
                }
            }
            return false;
        }

        public void SetLastDeviceStatusTime(DateTime time)
        {
            _deviceflashInfo.LastDeviceStatusUpdateReceived = time;
        }

        public void SetLastGUIDeviceStatusTime(DateTime time)
        {
            _deviceflashInfo.LastDeviceStatusGUIThread = time;
        }

        public DateTime GetLastDeviceStatusTime()
        {
            return _deviceflashInfo.LastDeviceStatusUpdateReceived;
        }

        public DateTime GetLastGUIDeviceStatusTime()
        {
            return _deviceflashInfo.LastDeviceStatusGUIThread;
        }

        public object GetLockObject()
        {
            return _deviceflashInfo._lockObject;
        }


        /// <summary>
        /// Maps a device event string to a state change. The return value is not always the row's
        /// new state: unknown strings and every path that reaches the final line return LOCKED.
        /// </summary>
        public tStatusStates UpdateflashInfo(string devicestate)
        {
            switch (devicestate)
            {
                case "online":
                    // While uploading, FTP or CRP bundles only change the status text and fall
                    // through to LOCKED. Other bundles return WAITING_FOR_REBOOT without touching
                    // the stored state, leaving the transition to the caller.
                    if (_deviceflashInfo.InProgress)
                    {
                        if (_deviceflashInfo._nfu.bundle.useFTP || _deviceflashInfo._nfu.bundle.useCRP)
                        {
                            DeviceStatus = FirmwareConstants.STRING_WAITING_FOR_REBOOT;
                            IsProgressBarVisible = false;
                        }
                        else
                        {
                            return tStatusStates.WAITING_FOR_REBOOT;
                        }
                    }
                    else
                    {
                        // IN_PROGRESS is handled above, so busy here means REBOOTING or
                        // WAITING_FOR_REBOOT, and the device coming back online ends the update.
                        if (_deviceflashInfo.CurrentlyBusy)
                        {
                            // The state is set before AvailableForFWUpdate is read, so a completed
                            // row with bundles becomes selectable for update again.
                            _deviceflashInfo._tStatusState = tStatusStates.COMPLETED;
                            DeviceStatus = FirmwareConstants.STRING_COMPLETED;
                            NotifyOfPropertyChange(() => HasReleaseNotes);
                            CanDeviceUpdate = CanDeviceReboot = _deviceflashInfo.AvailableForFWUpdate;
                            IsProgressBarVisible = false;
                            return tStatusStates.COMPLETED;
                        }
                        else
                        {
                            // Idle device came online: refresh the flags, raise BeginUpdateEvent,
                            // then break out and return LOCKED.
                            NotifyOfPropertyChange(() => HasReleaseNotes);
                            CanDeviceReboot = CanDeviceUpdate = _deviceflashInfo.AvailableForFWUpdate;
                            BeginUpdateEvent();
                        }
                    }
                    break;
                case "offline":
                    // Going offline mid-upload on FTP or CRP only changes the text; the state
                    // stays IN_PROGRESS.
                    if (_deviceflashInfo._tStatusState == tStatusStates.IN_PROGRESS &&
                        (_deviceflashInfo._nfu.bundle.useFTP || _deviceflashInfo._nfu.bundle.useCRP))
                    {
                        DeviceStatus = FirmwareConstants.STRING_UPLOADING;
                        IsProgressBarVisible = false;
                    }

                    break;
                case "statechange":
                    // When idle, refresh and raise BeginUpdateEvent, returning LOCKED. When busy,
                    // return IN_PROGRESS without any change.
                    if (!_deviceflashInfo.CurrentlyBusy)
                    {
                        NotifyOfPropertyChange(() => HasReleaseNotes);
                        CanDeviceReboot = CanDeviceUpdate = _deviceflashInfo.AvailableForFWUpdate;
                        BeginUpdateEvent();
                        return tStatusStates.LOCKED;
                    }
                    else
                    {
                        return tStatusStates.IN_PROGRESS;
                    }
            }
            return tStatusStates.LOCKED;
        }

        /// <summary>
        /// Sets the raw state only: it raises no notifications and does not change the status text.
        /// </summary>
        public void SetStatusinFlashinfo(tStatusStates state)
        {
            _deviceflashInfo._tStatusState = state;
        }

        /// <summary>
        /// True for a ticked row whose state is neither COMPLETED nor ERROR, for example BLANK or
        /// WAITING_FOR_REBOOT.
        /// </summary>
        public bool DevicenotUpdated()
        {
            if (DeviceUpdate && !_deviceflashInfo.DoneUpdating)
            {
                return true;
            }
            return false;
        }

        internal void DeviceUpdateCompletion()
        {
            if (_deviceflashInfo == null)
            {
                return;
            }

            // Refreshes the timestamp, which restarts the abort timeout used by
            // IsAbortUpdateProcessReq.
            _deviceflashInfo.LastDeviceStatusUpdateReceived = DateTime.Now;

            // If no bundle matches the selected version, nothing changes.
            IBundleInfo bi = global::FirmwareUpdate.FirmwareUpdateBundle.FirmwareUpdate.FindVersionOfBundle(SelectedVersion, _deviceflashInfo._bundles);
            if (bi != null)
            {
                // ToUpper makes the check case-insensitive, so "true" and "True" both match; a
                // null requiresReboot would throw.
                if (bi.requiresReboot.ToUpper() == "TRUE" && DeviceReboot && DeviceUpdate)
                {
                    if (_deviceflashInfo._tStatusState != tStatusStates.ERROR)
                    {
                        DeviceStatus = FirmwareConstants.STRING_WAITING_FOR_REBOOT;
                        _deviceflashInfo._tStatusState = tStatusStates.WAITING_FOR_REBOOT;
                    }
                }
                else
                {
                    // An ERROR state is kept here too, so a failed update is not shown as completed.
                    if (_deviceflashInfo._tStatusState != tStatusStates.ERROR)
                    {
                        DeviceStatus = FirmwareConstants.STRING_COMPLETED;
                        _deviceflashInfo._tStatusState = tStatusStates.COMPLETED;
                    }
                }
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Rebuilds the list by writing the field directly, so AvailableVersions itself is not
        /// notified; the HasAvailableVersions setter reached later notifies SelectedVersion
        /// instead.
        /// </summary>
        private void AddAvailableVersions()
        {
            _availableVersions = new ObservableCollection<string>();

            // The order of the branches matters: no bundles gives only the N/A entry, and a RALRAREX
            // version wins over the bundle list.
            if (!_deviceflashInfo.BundleHasItems)
            {
                _availableVersions.Add(FirmwareConstants.STRING_NA);                
            }
            else if(!string.IsNullOrWhiteSpace(_deviceflashInfo.RALRAREXSoftwareVersion))
            {
                _availableVersions.Add(_deviceflashInfo.RALRAREXSoftwareVersion);
            }
            else
            {
                ArrayList versionArray = new ArrayList();
                // The foreach casts each IBundleInfo to BundleInfo, so an item of any other type
                // throws InvalidCastException.
                foreach (BundleInfo item in _deviceflashInfo._bundles)
                {
                    versionArray.Add(item.version);
                }
                // The order comes from VersionComparer, and that order decides which entry
                // SelectedVersion falls back to.
                versionArray.Sort(new VersionComparer());
                foreach (string item in versionArray)
                {
                    _availableVersions.Add(item);
                }
            }
            CheckifNewerVersionAvailable();
        }

        /// <summary>
        /// Sets the picker and update flags from AvailableForFWUpdate; no versions are compared
        /// here.
        /// </summary>
        private void CheckifNewerVersionAvailable()
        {
            HasAvailableVersions = _deviceflashInfo.AvailableForFWUpdate;
            CanDeviceUpdate = _deviceflashInfo.AvailableForFWUpdate;

            if (_deviceflashInfo.AvailableForFWUpdate)
            {
                // Uses SelectedVersion, which is the fallback last entry unless the user has
                // chosen one.
                IBundleInfo bi = global::FirmwareUpdate.FirmwareUpdateBundle.FirmwareUpdate.FindVersionOfBundle(SelectedVersion, _deviceflashInfo._bundles);
                if(bi != null)
                {
                    if (bi.requiresReboot.ToUpper() != "TRUE")
                    {
                        // Going through the setter notifies the change, but only when reboot was
                        // ticked before.
                        DeviceReboot = false;
                        CanDeviceReboot = false;
                    }
                }
            }

            // RALRAREX devices never show the version picker, whatever their availability.
            if (_isRALRAREXDevice)
            {
                HasAvailableVersions = false;
            }

        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Raised from the DeviceUpdate setter and from UpdateflashInfo, with no arguments;
        /// handlers read the model themselves.
        /// </summary>
        public delegate void BeginUpdateHandler();
        public event BeginUpdateHandler BeginUpdateEvent;

        public delegate void UpdateLocateHandler(object sender, bool locateOn);
        public event UpdateLocateHandler UpdateLocate;

        /// <summary>
        /// Each read builds a new RelayCommand. The action opens release notes only for the first
        /// bundle whose version equals SelectedVersion: STRING is loaded as RTF, FILE as plain
        /// text, and DOCUMENT by copying the matching file and opening it.
        /// </summary>
        public ICommand ReleaseNotesCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    foreach (BundleInfo bundle in _deviceflashInfo._bundles)
                    {
                        if (bundle.version == SelectedVersion)
                        {
                            FirmwareUpdateGUIReleaseNoteForm releaseForm = new FirmwareUpdateGUIReleaseNoteForm();
                            switch (bundle.releaseNotesType)
                            {
                                case ReleaseNoteType.STRING:
                                    releaseForm.richTextBox1.Rtf = (bundle.releaseNotes);
                                    releaseForm.Show();
                                    break;
                                case ReleaseNoteType.FILE:
                                    releaseForm.richTextBox1.Text = (bundle.releaseNotes);
                                    releaseForm.Show();
                                    break;
                                case ReleaseNoteType.DOCUMENT:
                                    foreach (string fileStr in bundle.fileNames)
                                    {
                                        // Example: for "ab$_Notes.PDF", loc is 2 and Substring(4)
                                        // is "Notes.PDF", which is compared without case against
                                        // releaseNotes. With no '$', loc is -1 and only the first
                                        // character is dropped.
                                        int loc = fileStr.IndexOf('$');
                                        if (fileStr.Substring(loc + 2).ToUpper() == bundle.releaseNotes.ToUpper())
                                        {
                                            try
                                            {
                                                StringBuilder path = new StringBuilder();
                                                path.Append(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
                                                path.Append("\\");
                                                path.Append(bundle.releaseNotes);
                                                // Overwrites any earlier copy in local application
                                                // data; Process.Start then opens it with the shell's
                                                // associated program. A failure at either step is
                                                // logged and reported to the user.
                                                System.IO.File.Copy(fileStr, path.ToString(), true);
                                                System.Diagnostics.Process.Start(path.ToString());
                                            }
                                            catch (Exception ex)
                                            {
                                                EventLog.TeltaNexLog.Log(0, EventLog.logType.HC_TYPE_APPLICATION, EventLog.logCategory.FIRMWARE_UPDATE, EventLog.logPriority.TELTANEX_PRI_HIGH, DateTime.Now, "Firmware Update", ex.ToString());
                                                ShowNoApplicationFor(fileStr);
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    // An unknown note type shows nothing and does not create the
                                    // form.
                                    return;
                            }
                            // Stops at the first matching bundle, so later bundles with the same
                            // version are ignored.
                            return;
                        }
                    }
                }
                    );
            }
        }

        /// <summary>
        /// A method of its own, so the command loads the WPF message box only when it shows it.
        /// The error dialog type depends on the host application.
        /// </summary>
        private static void ShowNoApplicationFor(string fileStr)
        {
            if (ApplicationState.IsPerformanceManager)
            {
                WPFMessageBox.Show("Firmware Update Wizard Error", "There is no application available to load the file: '" + fileStr + "'.", WPFMessageBoxButtons.Continue, WPFMessageBoxImage.Error);
            }
            else
            {
                new Dialog<Answer>(DialogType.Continue, "Firmware Update Wizard Error", "There is no application available to load the file: '" + fileStr + "'.", new Answer[] { Answer.Continue });
            }
        }

        /// <summary>
        /// Tells the owner to switch locate on when LocateText equals LOCATE_COL, and off
        /// otherwise.
        /// </summary>
        public ICommand LocateCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    UpdateLocate(this, LocateText == FirmwareConstants.LOCATE_COL);
                }
                    );
            }
        }

        public delegate void RebootHandler(object sender);

        public event RebootHandler RebootNowEvent;

        /// <summary>
        /// Does nothing while the row is busy. Because DeviceUpdate=false runs before the state
        /// changes, any BeginUpdateEvent it raises still sees the previous state.
        /// </summary>
        public ICommand RebootNowCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    if (!_deviceflashInfo.CurrentlyBusy)
                    {
                        // update device available for update & reboot
                        CanDeviceUpdate = false;
                        CanDeviceReboot = false;
                        DeviceUpdate = false;

                        // REBOOTING makes the row count as updating, so the abort timeout applies,
                        // and the next "online" event marks it COMPLETED.
                        _deviceflashInfo._tStatusState = tStatusStates.REBOOTING;
                        DeviceStatus = FirmwareConstants.STRING_REBOOTING;

                        RebootNowEvent(this);

                        // HasReleaseNotes now reads false, because DeviceStatus equals
                        // STRING_REBOOTING.
                        NotifyOfPropertyChange(() => HasReleaseNotes);
                    }
                }
                    );
            }
        }
        #endregion

        /// <summary>
        /// Also notifies PercentComplete, which is derived from this value.
        /// </summary>
        public ushort ProgressValue
        {
            get { return _progressValue; }
            set
            {
                _progressValue = value;
                NotifyOfPropertyChange(() => ProgressValue);
                NotifyOfPropertyChange(() => PercentComplete);
            }
        }

        public string PercentComplete
        {
            // Example: a value of 42 gives "42 %".
            get { return _progressValue + " %"; }
        }

        public bool IsProgressBarVisible
        {
            get { return _isProgressBarVisible; }
            set
            {
                _isProgressBarVisible = value;
                NotifyOfPropertyChange(() => IsProgressBarVisible);
            }
        }




    }
}
