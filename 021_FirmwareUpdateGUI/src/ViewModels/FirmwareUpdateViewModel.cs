/*
 * Runs a firmware update window. At construction it lists each online node whose class name is not
 * excluded, together with its available firmware bundles, and then keeps those rows current from
 * discovery events. Beginning an update does four things: it locks the GUI, creates a per-run
 * FWController and a reboot watcher thread, parses the selected bundles' S19 files into a shared
 * command cache, and registers one NodeFirmwareUpdate per selected row with the controller.
 * Progress, completion and abort callbacks update the rows, and the watcher thread times out
 * stalled rows and sends resets once no row is in progress. When CheckIfAllDone reports the run
 * finished, EnableGui tears the run down and completed rows are reset.
 */
using Caliburn.Micro;
using Foundation;
using FirmwareUpdate;
using Foundation.Interfaces;
using FirmwareUpdateGUI.Enums;
using FirmwareUpdateGUI.Models;
using TELTANEX.VALRIBEX.Storage;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using Utilities;
using EventLog;

namespace FirmwareUpdateGUI.ViewModels
{
    /// <summary>
    /// Implements IBundleHelper so GetCommandsForFile can poll CurrentlyUpdating between lines and
    /// stop parsing once a run has been cancelled. PropertyChangedBase supplies
    /// NotifyOfPropertyChange and Refresh.
    /// </summary>
    public class FirmwareUpdateViewModel : PropertyChangedBase, IBundleHelper
    {
        public delegate void CloseHandler();
        /// <summary>
        /// Raised directly by CloseCommand when no run is active, after the discovery subscriptions
        /// are removed, so a handler must be attached before that happens.
        /// </summary>
        public event CloseHandler CloseWindow;

        #region Private Properties

        /// <summary>
        /// Process-wide singleton taken in the constructor; used for node lookups, lock state,
        /// GUIDs and the discovery manager.
        /// </summary>
        private NodeCollectionManager _nodeMgr;
        private DiscoveryManager _discoveryManager;
        private IPreferences _prefs;
        /// <summary>
        /// Reboot watcher for the current run. SyncRebootProc keeps looping only while this field
        /// still refers to its own thread, so EnableGui setting it to null also ends the loop.
        /// </summary>
        private Thread _syncRebootThread;
        /// <summary>
        /// Set by AtleastOneWallControllerUpdateFromVerson1Checked to the selected version that
        /// triggered the warning, and read only to build that warning's text.
        /// </summary>
        private string _wallcontrollerAvailableVersion = string.Empty;
        /// <summary>
        /// Log shown to the user. Each step appends a line that starts with a newline, so the text
        /// keeps growing for the life of the window.
        /// </summary>
        private string _infoText = "This utility is used to update firmware on your products. Select the products to update and then click the \"Begin Update\" button.";
        /// <summary>
        /// Created fresh in DisableGui for each run, then terminated and cleared in EnableGui. It
        /// is null between runs, which AbortUpdateProcess checks before calling it.
        /// </summary>
        private FWController _fwController;
        private string _closeButtonText = "Close";
        private bool _enableGrid = true;
        /// <summary>
        /// True only while GetHashOfFiles is parsing; during that time CheckIfAllDone reports the
        /// run as done.
        /// </summary>
        private bool _hashingFiles;
        /// <summary>
        /// Set by DisableGui and cleared by EnableGui. It decides whether Close closes the window
        /// or asks to cancel, and through IBundleHelper.CurrentlyUpdating it stops file parsing
        /// after a cancel.
        /// </summary>
        private bool _currentlyUpdating;
        private bool _cancelFW;
        private readonly IWindowGovernor _windowGovernor;
        /// <summary>
        /// Keyed by the bundle file's full path, with the parsed command ArrayList as the value. It
        /// lives as long as the view model, so a file is parsed once across all rows and runs.
        /// </summary>
        private Hashtable _parsedFiles = new Hashtable();// store commands files in case contrio is in multiple Bundles
        private IFirmwareUpdateBundle _fwupdt;
        /// <summary>
        /// Header toggle states shared by UpdateCommand and RebootCommand. Both start false, so the
        /// first click on either header selects rows rather than clearing them.
        /// </summary>
        private bool _toogleUpdate;
        private bool _toogleReboot;
        private bool _canBeginUpdateCommand;

        private const uint PURGE_TXABORT = 1u;
        private const uint PURGE_RXABORT = 2u;
        private const uint PURGE_TXCLEAR = 4u;
        private const uint PURGE_RXCLEAR = 8u;
        private const uint FILE_FLAG_OVERLAPPED = 0x40000000u;
        private const uint OPEN_EXISTING = 3u;
        private const uint GENERIC_READ = 0x80000000u;
        private const uint GENERIC_WRITE = 0x40000000u;
        private const uint FILE_ATTRIBUTE_NORMAL = 128u;
        private const uint DTR_CONTROL_ENABLE = 1u;
        private const uint RTS_CONTROL_ENABLE = 1u;
        private const uint ERROR_IO_PENDING = 997u;

        #endregion

        #region Properties

        public string AdditionalText { get; set; }

        public enum Parity
        {
            None = 0,
            Odd = 1,
            Even = 2,
            Mark = 3,
            Space = 4,
        }
        public enum StopBits {
            One = 0,
            OneAndHalf = 1,
            Two = 2,
        };

        /// <summary>
        /// Gets and Sets the data in the Devices Grid
        /// </summary>
        public ObservableCollection<FirmwareUpdateModel> FirmwareupdateList { get; set; }

        /// <summary>
        /// Gets or sets whether the grid is enabled.
        /// </summary>
        public bool EnableGrid
        {
            get
            {
                return _enableGrid;
            }
            set
            {
                _enableGrid = value;
                NotifyOfPropertyChange(() => EnableGrid);
            }
        }

        /// <summary>
        /// Gets or sets the close button.
        /// </summary>
        public string CloseButtonText
        {
            get
            {
                return _closeButtonText;
            }
            set
            {
                _closeButtonText = value;
                NotifyOfPropertyChange(() => CloseButtonText);
            }
        }

        /// <summary>
        /// Gets or sets whether the update can begin
        /// </summary>
        public bool CanBeginUpdateCommand
        {
            get
            {
                return _canBeginUpdateCommand;
            }
            set
            {
                _canBeginUpdateCommand = value;
                NotifyOfPropertyChange(() => CanBeginUpdateCommand);
            }
        }

        /// <summary>
        /// Gets or sets the cancel firmware update request
        /// </summary>
        public bool CancelFW
        {
            get
            {
                return _cancelFW;
            }
            set
            {
                // Setting true aborts every selected row that has not completed. EnableGui writes
                // false, which only resets the flag. While the flag is true, progress and
                // completion callbacks are dropped.
                _cancelFW = value;
                if (_cancelFW)
                {
                    AbortEverything();
                }
            }
        }

        #endregion

        #region Command
        /// <summary>
        /// Gets when the Update button is clicked
        /// </summary>
        public ICommand UpdateCommand
        {
            get
            {
                // Toggles the Update column for every row whose CanDeviceUpdate is true. From the
                // start state (_toogleUpdate false), each such row gets DeviceUpdate and
                // DeviceReboot set true; the next click sets both false. Rows that cannot update
                // are left unchanged.
                return new RelayCommand(o =>
                {
                    // Prepares the Update list to be updated
                    foreach (FirmwareUpdateModel item in FirmwareupdateList)
                    {
                        if (item.CanDeviceUpdate)
                        {
                            // UpdateHeaderClicked is held true while the column values change, and
                            // is cleared in a second pass once every row has been changed.
                            item.UpdateHeaderClicked = true;
                            item.DeviceUpdate = !_toogleUpdate;
                            item.DeviceReboot = !_toogleUpdate;
                        }
                    }
                    _toogleUpdate = !_toogleUpdate;
                    // The reboot toggle follows the update toggle. After a select-all, the next
                    // Reboot click therefore clears reboot on each row but keeps the update
                    // selection.
                    _toogleReboot = _toogleUpdate;

                    // Allows the Update again
                    foreach (FirmwareUpdateModel item in FirmwareupdateList)
                    {
                        if (item.CanDeviceUpdate)
                        {
                            item.UpdateHeaderClicked = false;
                        }
                    }

                    // Recomputes CanBeginUpdateCommand from the new selection.
                    Fwmodel_BeginUpdateEvent();
                });
            }
        }

        /// <summary>
        /// Gets when the Reboot button is clicked
        /// </summary>
        public ICommand RebootCommand
        {
            get
            {
                // Turning reboot on (_toogleReboot false) also forces _toogleUpdate true, so each
                // updatable row gets both DeviceReboot and DeviceUpdate set. Turning reboot off
                // clears DeviceReboot and sets DeviceUpdate to the current _toogleUpdate. The
                // forcing assignment sits inside the loop, so with an empty list _toogleUpdate is
                // not changed. Example from the start state: one click selects update and reboot
                // on all updatable rows and leaves both toggles true.
                return new RelayCommand(o =>
                {
                    foreach (FirmwareUpdateModel item in FirmwareupdateList)
                    {
                        if (_toogleReboot == false)
                        {
                            _toogleUpdate = true;
                        }

                        if (item.CanDeviceUpdate)
                        {
                            item.UpdateHeaderClicked = true;
                            item.DeviceReboot = !_toogleReboot;
                            item.DeviceUpdate = _toogleUpdate;
                        }
                    }

                    // Allows the reboot again
                    foreach (FirmwareUpdateModel item in FirmwareupdateList)
                    {
                        if (item.CanDeviceUpdate)
                        {
                            item.UpdateHeaderClicked = false;
                        }
                    }

                    _toogleReboot = !_toogleReboot;
                    Fwmodel_BeginUpdateEvent();
                });
            }
        }

        /// <summary>
        /// Gets when the Close button is clicked
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    // With no run active, the five discovery subscriptions made in
                    // FirmwareUpdateGUI_Loaded are removed before closing, so the singleton
                    // discovery manager stops calling into this view model. During a run the user
                    // is asked to confirm instead; a Yes sets CancelFW, which aborts the
                    // unfinished rows, and this command does not close the window.
                    if (_currentlyUpdating == false)
                    {
                        _discoveryManager.NodeOnline -= new NodeOnlineOfflineHandler(DiscoveryManagerNodeOnline);
                        _discoveryManager.NodeOffline -= new NodeOnlineOfflineHandler(DiscoveryManager_NodeOffline);
                        _discoveryManager.DeviceStateChanged -= new DeviceStateChangedHandler(DiscoveryManagerDeviceStateChanged);
                        _discoveryManager.NameChanged -= new NameChangedHandler(DiscoveryManagerNameChanged);
                        _discoveryManager.AdminPasswordChanged -= new AdminPassordChangedHandler(DiscoveryManagerAdminPasswordChanged);
                        CloseWindow();
                    }
                    else
                    {
                        // Cancel / Close May be pressed after a FW update has begun.
                        CancelFW = CanClose();
                    }
                });
            }
        }

        /// <summary>
        /// Gets Help Command
        /// </summary>
        public ICommand HelpCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    // When ApplicationState.IsPerformanceManager is set, a different help
                    // namespace is used. The topic page is opened first, then the contents pane of
                    // the same file.
                    string chm = (ApplicationState.IsPerformanceManager) ? TeltaNexApplication.PerformanceManagerHelpNamespace : TeltaNexApplication.HelpNameSpace;
                    System.Windows.Forms.Help.ShowHelp(null, chm, "/Tools/Firmware_Update.htm");
                    System.Windows.Forms.Help.ShowHelp(null, chm, System.Windows.Forms.HelpNavigator.TableOfContents);
                });
            }
        }

        /// <summary>
        /// Gets Update command
        /// </summary>
        public ICommand BeginUpdateCommand
        {
            get
            {
                // Starts a run in this order: require at least one selected row, warn about the
                // wall controller major-version jump, lock the GUI, parse bundle files, confirm
                // irreversible rows, register one NodeFirmwareUpdate per selected row, then start
                // the controller. The command can execute only while CanBeginUpdateCommand is
                // true.
                return new RelayCommand(param =>
                {
                    if (FirmwareupdateList != null && FirmwareupdateList.Count > 0)
                    {
                        FirmwareUpdateModel found = FirmwareupdateList.FirstOrDefault(x => x.DeviceUpdate == true);
                        if (found == null)
                        {
                            ShowSelectADevice();
                            return;
                        }
                    }

                    // Asked before DisableGui, so a Cancel here leaves the GUI untouched and needs
                    // no EnableGui.
                    if (AtleastOneWallControllerUpdateFromVerson1Checked() &&
                        new Dialog<Answer>(DialogType.WARNING_QUERY, "Firmware Update",
                        "Caution: Contrio wall controller firmware v" + _wallcontrollerAvailableVersion + " is a substantial upgrade that includes critical improvements in performance and reliability.\r\nEarlier firmware cannot be installed after the wall controller has been updated to v" + _wallcontrollerAvailableVersion + " .\r\nDo you want to continue?",
                        Answer.OK, Answer.CANCEL).GivenResponse == Answer.CANCEL)
                        return;

                    InfoText += "\nBeginning Firmware Updates . . .";
                    NotifyOfPropertyChange(() => InfoText);
                    EventLog.TeltaNexLog.Log(0, logType.INFO, logCategory.NETWORK, logPriority.LOW, DateTime.Now, "Firmware Update", "Beginning Firmware Updates . . .");
                    // DisableGui must come before GetHashOfFiles, because parsing checks
                    // IBundleHelper.CurrentlyUpdating between lines and gives up as soon as it is
                    // false.
                    DisableGui();
                    // A false result (a cancel or an exception while parsing) reverts through
                    // EnableGui, which also stops the watcher thread and terminates the controller
                    // just created.
                    if (!GetHashOfFiles())
                    {
                        EnableGui();
                        return;
                    }

                    foreach (FirmwareUpdateModel deviceitem in FirmwareupdateList)
                    {
                        if (deviceitem.DeviceUpdate)
                        {
                            // The irreversible confirmation is asked per row inside the
                            // registration loop. A No returns at once: BeginFirmwareUpdate is
                            // never called, and EnableGui terminates the controller along with any
                            // rows already added to it.
                            if (deviceitem.GetIrreversible)
                            {
                                // Confirm irreversible update request for this device.
                                string Message = string.Format("*** Device {0}: Upgrade of the AVB card firmware from current version will not be reversible! ***.\n\nAre you sure that you want to continue?", deviceitem.DeviceName);
                                if (new Dialog<Answer>(DialogType.WARNING_QUERY, TeltaNexApplication.AppName, Message, Answer.YES, Answer.NO).GivenResponse == Answer.NO)
                                {
                                    EnableGui();
                                    return;
                                }
                            }

                            deviceitem.DeviceStatus = FirmwareConstants.STRING_BLANK;
                            deviceitem.SetStatusinFlashinfo(tStatusStates.BLANK);

                            // The bundle is found from the row's selected version among that row's
                            // own bundles; GetHashOfFiles and SyncRebootProc repeat the same
                            // lookup.
                            IBundleInfo _Bundle = FirmwareUpdate.FirmwareUpdateBundle.FirmwareUpdate.FindVersionOfBundle(deviceitem.SelectedVersion, deviceitem.FirmwareBundles);
                            if (_Bundle == null)
                            {
                                InfoText += "\nThere was an error while updating the firmware. \nThe specified version of the bundle does not exist.";
                                NotifyOfPropertyChange(() => InfoText);
                                EventLog.TeltaNexLog.Log(0, logType.ERROR, logCategory.NETWORK, logPriority.CRITICAL, DateTime.Now, "Firmware Update", "There was an error while updating the firmware. The specified version of the bundle does not exist.");
                                EnableGui();
                                return;
                            }

                            // The three callbacks tie this row back to the view model: progress
                            // goes to UpdateDeviceStatus, failure to AbortUpdateProcess and
                            // success to DeviceUpdateCompleted. The controller events subscribed
                            // in DisableGui reach the same three methods.
                            NodeFirmwareUpdate addNode = new NodeFirmwareUpdate(deviceitem.NodeID, UpdateDeviceStatus, AbortUpdateProcess, DeviceUpdateCompleted, _Bundle);
                            _fwController.AddFirmwareUpdateObject(deviceitem.NodeID, addNode);
                        }
                    }
                    // The controller starts only after every selected row has been registered.
                    _fwController.BeginFirmwareUpdate();
                }, param => this.CanBeginUpdateCommand);
            }
        }

        /// <summary>
        /// A method of its own, so the command loads the WPF message box only when it shows it.
        /// </summary>
        private static void ShowSelectADevice()
        {
            // When ApplicationState.IsPerformanceManager is set, the WPF message box is used;
            // otherwise the application's Dialog type is shown with a single OK answer.
            if (ApplicationState.IsPerformanceManager)
            {
                WPFMessageBox.Show("Firmware Update", "Please select at least one available device\r\nbefore the update process can begin.", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);
            }
            else
            {
                new Dialog<Answer>(DialogType.ERROR_WARNING, "Firmware Update", "Please select at least one available device\r\nbefore the update process can begin.", Answer.OK);
            }
        }

        /// <summary>
        /// Gets or sets the information text.
        /// </summary>
        public string InfoText
        {
            get
            {
                return _infoText;
            }
            set
            {
                _infoText = value;
                NotifyOfPropertyChange(() => InfoText);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the FirmwareUpdateViewModel class
        /// </summary>
        /// <param name="prefs">Network preferences</param>
        /// <param name="windowGovernor">Model service to find window location</param>
        public FirmwareUpdateViewModel(IPreferences prefs, IWindowGovernor windowGovernor)
        {
            // Either null argument throws before any field is set.
            if (null == prefs || null == windowGovernor)
            {
                throw new ArgumentNullException("FWGUI constructor");
            }

            _prefs = prefs;
            _windowGovernor = windowGovernor;
            _fwupdt = FirmwareUpdate.FirmwareUpdateBundle.FirmwareUpdate;

            // The discovery manager taken from the singleton is the one whose events are
            // subscribed in FirmwareUpdateGUI_Loaded and removed by CloseCommand.
            _nodeMgr = NodeCollectionManager.Instance;
            _discoveryManager = _nodeMgr.DiscoveryManager;

            // Builds the device list and subscribes to discovery events, so the view model is
            // populated as soon as it is constructed.
            FirmwareUpdateGUI_Loaded();
        }

        #endregion

        /// <summary>
        /// Show if the user wants to cancel.
        /// </summary>
        /// <returns></returns>
        private bool CanClose()
        {
            StringBuilder message = new StringBuilder("Cancelling the firmware updates may cause devices to be inaccessible. ");
            message.Append("Are you sure you want to cancel the firmware updates?");
            // A No returns false without touching any subscription, so the run continues
            // unchanged.
            if (ApplicationState.IsPerformanceManager)
            {
                if (WPFMessageBox.Show("Confirm Cancel Firmware Updates", message.ToString(), WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Question)
                    == WPFMessageBoxResult.No)
                {
                    return false;
                }
            }
            // Notify Observer to show an alert.
            else if (new Dialog<Answer>(DialogType.WARNING_QUERY, Answer.NO, "Confirm Cancel Firmware Updates", message.ToString(),
                    Answer.YES, Answer.NO).GivenResponse != Answer.YES)
            {
                return false;
            }

            // Remove notfications before closing the GUI so that the update remains running in the background.
            foreach (FirmwareUpdateModel item in FirmwareupdateList)
            {
                // These are the three row events subscribed in FirmwareUpdateGUI_Loaded. The
                // discovery manager subscriptions stay in place here.
                item.UpdateLocate -= new FirmwareUpdateModel.UpdateLocateHandler(Fwmodel_UpdateLocate);
                item.RebootNowEvent -= new FirmwareUpdateModel.RebootHandler(Fwmodel_RebootNowEvent);
                item.BeginUpdateEvent -= new FirmwareUpdateModel.BeginUpdateHandler(Fwmodel_BeginUpdateEvent);
            }

            return true;
        }

        private static bool IsLocating(uint deviceState)
        {
            // Tests only the Locating bit of a raw state value; all other bits are ignored.
            return (deviceState & (uint)enDeviceState.Locating) == (uint)enDeviceState.Locating;
        }

        private void FirmwareUpdateGUI_Loaded()
        {
            try
            {
                // Cleanup driven by the preferences, done before any bundle lookup.
                if (_prefs.DeleteFirmwareUpdatesDirectory)
                {
                    _fwupdt.DeleteFirmwareUpdatesDirectory();
                }
                // create the FirmwareupdateList object.
                FirmwareupdateList = new ObservableCollection<FirmwareUpdateModel>();

                // go through the list of devices on the fn.
                foreach (OnlineNode node in _discoveryManager.OnlineNodeList)
                {
                    if (IsFWUpdateable(node))
                    {
                        // The same Locating-bit test as IsLocating, applied to the typed enum
                        // value.
                        bool locate = (node.DeviceState & enDeviceState.Locating) == enDeviceState.Locating;
                        FirmwareStatus stat = NodeCollectionManager.Instance.CheckFirmwareVersion(node.NodeAddress);
                        bool needsUpdating = false;
                        // Only a DEVICEOLD result marks the row as needing an update; every other
                        // status leaves it false.
                        if (stat == FirmwareStatus.DEVICEOLD)
                        {
                            needsUpdating = true;
                        }
                        bool isLocked = false;
                        // isLocked comes back through the ref argument and is passed on to
                        // SetflashInfo below.
                        string statusText = this.StatusColumnText(node, ref isLocked);

                        FirmwareUpdateModel firmwareModel = new FirmwareUpdateModel(node.NodeAddress, node.ClassName, node.Name, node.SoftwareVersion, needsUpdating, statusText);
                        firmwareModel.LocateText = (locate == true ? FirmwareConstants.STRING_LOCATING : FirmwareConstants.LOCATE_COL);

                        //get the bundle from fw update
                        string deviceType = string.Empty;
                        bool noFlashDirectory = false;
                        IEnumerable<IBundleInfo> Versions;
                        // Nodes recognised by RALRAREXNodeIDHelpers get a node-specific bundle
                        // search that also reports a device type and whether a flash directory is
                        // missing. Other nodes are matched by class name alone, leaving deviceType
                        // empty and noFlashDirectory false.
                        if (RALRAREXNodeIDHelpers.IsRALRAREXDevice(node.ClassID))
                        {
                            Versions = _fwupdt.FindDevicesBundles(node, _nodeMgr.GetByHiQnetAddress(node.NodeAddress) as ISoundwebLondonNode, out deviceType, out noFlashDirectory);
                        }
                        else
                        {
                            Versions = _fwupdt.FindDevicesBundles(node.ClassName);
                        }

                        //set the flashinfo
                        firmwareModel.SetflashInfo(node.NodeAddress, Versions, deviceType, noFlashDirectory, isLocked, RALRAREXNodeIDHelpers.IsRALRAREXDevice(node.ClassID), TeltaNexCommon.IsVRackDevice(node.ClassID));

                        // These row events drive locate, immediate reboot and the Begin button
                        // state; CanClose removes the same three handlers.
                        firmwareModel.UpdateLocate += new FirmwareUpdateModel.UpdateLocateHandler(Fwmodel_UpdateLocate);
                        firmwareModel.RebootNowEvent += new FirmwareUpdateModel.RebootHandler(Fwmodel_RebootNowEvent);
                        firmwareModel.BeginUpdateEvent += new FirmwareUpdateModel.BeginUpdateHandler(Fwmodel_BeginUpdateEvent);
                        FirmwareupdateList.Add(firmwareModel);
                    }
                }
                // Sorted by node address before the row count is reported.
                FirmwareupdateList.Sort(x => x.NodeID, false);
                InfoText += "\nThere are " + FirmwareupdateList.Count + " Devices in the above table.";
                // Event registration
                _discoveryManager.NodeOnline += new NodeOnlineOfflineHandler(DiscoveryManagerNodeOnline);
                _discoveryManager.NodeOffline += new NodeOnlineOfflineHandler(DiscoveryManager_NodeOffline);
                _discoveryManager.DeviceStateChanged += new DeviceStateChangedHandler(DiscoveryManagerDeviceStateChanged);
                _discoveryManager.NameChanged += new NameChangedHandler(DiscoveryManagerNameChanged);
                _discoveryManager.AdminPasswordChanged += new AdminPassordChangedHandler(DiscoveryManagerAdminPasswordChanged);
                // Raised so the bound command re-reads CanBeginUpdateCommand, which is still false
                // at this point.
                NotifyOfPropertyChange(() => CanBeginUpdateCommand);
            }
            catch (Exception ex)
            {
                EventLog.TeltaNexLog.Log(0, logType.ERROR, logCategory.NETWORK, logPriority.CRITICAL, DateTime.Now, "FWGUI:OnLoad", ex.Message);
            }
        }

        /// <summary>
        /// Firmware Update command become visable
        /// </summary>
        private void Fwmodel_BeginUpdateEvent()
        {
            // CanBeginUpdateCommand becomes true exactly when at least one row has DeviceUpdate
            // set; a null or empty list gives false.
            if (FirmwareupdateList != null && FirmwareupdateList.Count > 0)
            {
                FirmwareUpdateModel found = FirmwareupdateList.FirstOrDefault(x => x.DeviceUpdate == true);
                if (found != null)
                {
                    CanBeginUpdateCommand = true;
                }
                else
                {
                    CanBeginUpdateCommand = false;
                }
            }
            else
            {
                CanBeginUpdateCommand = false;
            }
        }

        /// <summary>
        /// RebootNow Event
        /// </summary>
        /// <param name="sender"></param>
        private void Fwmodel_RebootNowEvent(object sender)
        {
            // Sends a reset to the row's node at once, outside any update run. It is sent from the
            // application's own address, with the node's GUID taken from the node manager.
            FirmwareUpdateModel model = sender as FirmwareUpdateModel;
            _discoveryManager.Messaging.SendReset(new IQNetAddress(model.NodeID), new IQNetAddress(_prefs.AppIQNetAddrInfo), _nodeMgr.GetGuidForNode(model.NodeID));
        }

        /// <summary>
        /// Update Locate Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="locateOn"></param>
        private void Fwmodel_UpdateLocate(object sender, bool locateOn)
        {
            FirmwareUpdateModel model = sender as FirmwareUpdateModel;
            // A node known to the node manager is located through its own Locate call, and only
            // the row text is updated. Otherwise the locate goes through the discovery manager,
            // and the stored node's IsLocateOn is updated as well.
            Node node = _nodeMgr.GetNodeByAddress(model.NodeID);
            if (node != null)
            {
                node.Locate(locateOn);
                SetLocateState(model.NodeID, model, locateOn, false);
            }
            else
            {
                if (ApplicationState.IsPerformanceManager)
                {
                    _discoveryManager.LocateDevice(model.NodeID, locateOn, false);
                }
                else
                {
                    // The locate is sent with the node's GUID to address 0xFFFF. Its first
                    // argument is 0xFFFF to turn locating on and 0 to turn it off.
                    _discoveryManager.Messaging.SendLocate((locateOn == true ? (ushort)0xFFFF : (ushort)0), _nodeMgr.GetGuidForNode(model.NodeID), new IQNetAddress((ushort)0xFFFF), new IQNetAddress(_prefs.AppIQNetAddrInfo));
                }
                SetLocateState(model.NodeID, model, locateOn, true);
            }
        }

        /// <summary>
        /// Pressed Cancel button
        /// </summary>
        private void AbortEverything()
        {
            foreach (FirmwareUpdateModel item in FirmwareupdateList)
            {
                // Completed rows are skipped so that a successful device is not marked as failed.
                // Each abort can end the run through CheckIfAllDone and EnableGui.
                if (item.DeviceUpdate && item.GetTStatus != tStatusStates.COMPLETED)
                {
                    AbortUpdateProcess(item.NodeID, "Cancel was called while firmware update was in progress.");
                }
            }
        }

        /// <summary>
        /// Check if firmware update is illegal
        /// </summary>
        /// <returns></returns>
        private static bool IsFWUpdateable(OnlineNode oNode)
        {
            // Excludes nodes whose class name equals one of seven fixed names, the first being the
            // application's own name. The comparison is exact and case-sensitive, and every other
            // node is listed.
            return oNode.ClassName != TeltaNexStrings.APP_NAME &&
                   oNode.ClassName != "System Architect" &&
                   oNode.ClassName != "HiQnet London Architect" &&
                   oNode.ClassName != "London Node Manager" &&
                   oNode.ClassName != "Powered by Crown" &&
                   oNode.ClassName != "Performance Manager" &&
                   oNode.ClassName != "HiQnet NetSetter";
        }

        /// <summary>
        /// Show if device is locked
        /// </summary>
        /// <param name="oNode">device node</param>
        /// <param name="isDeviceLocked">locked state of device</param>
        /// <returns></returns>
        private string StatusColumnText(IDetectedNode oNode, ref bool isDeviceLocked)
        {
            // The locked flag comes from the node manager, not from the node's state bits, and is
            // handed back through the ref argument.
            isDeviceLocked = _nodeMgr.IsDeviceLocked(oNode.NodeAddress);
            bool isFlashing = (oNode.DeviceState & enDeviceState.InBootLoader) == enDeviceState.InBootLoader;
            bool needsReboot = (oNode.DeviceState & enDeviceState.NeedsReboot) == enDeviceState.NeedsReboot;

            string statusText;
            // Precedence is locked, then needs reboot, then in bootloader. For example, a locked
            // node that also needs a reboot shows only the locked text.
            if (isDeviceLocked == true)
            {
                statusText = FirmwareConstants.STRING_LOCKED;
            }
            else if (needsReboot == true)
            {
                statusText = FirmwareConstants.STRING_NEEDS_REBOOTING;
            }
            else if (isFlashing == true)
            {
                statusText = FirmwareConstants.STRING_ALREADY_FLASHING;
            }
            else
            {
                statusText = FirmwareConstants.STRING_BLANK;
            }

            return statusText;
        }

        /// <summary>
        /// Set Locate state
        /// </summary>
        /// <param name="nodeAddress">node address</param>
        /// <param name="firmwareModel">FirmwareUpdateModel item</param>
        /// <param name="locating">locating state</param>
        /// <param name="alsoSetStorageNode">also set storage node</param>
        private void SetLocateState(ushort nodeAddress, FirmwareUpdateModel firmwareModel, bool locating, bool alsoSetStorageNode)
        {
            firmwareModel.LocateText = (locating == true ? FirmwareConstants.STRING_LOCATING : FirmwareConstants.LOCATE_COL);
            // The stored Node's IsLocateOn is updated only when requested, and only if the node
            // manager has a node at that address.
            if (alsoSetStorageNode == true)
            {
                Node node = _nodeMgr.GetNodeByAddress(nodeAddress);
                if (node != null)
                {
                    node.IsLocateOn = locating;
                }
            }
        }

        /// <summary>
        /// Generic update termination/reset.
        /// </summary>
        /// <param name="DeviceAddress"></param>
        /// <param name="Reason"></param>
        private void AbortUpdateProcess(ushort DeviceAddress, string Reason)
        {
            // Reached from the controller's abort event, a row's NodeFirmwareUpdate callback,
            // AbortEverything, the watcher thread's timeout and DiscoveryManagerNodeOnline. An
            // address with no row is ignored.
            FirmwareUpdateModel deviceItem = FirmwareupdateList.FirstOrDefault(x => x.NodeID == DeviceAddress);
            if (FirmwareupdateList == null || deviceItem == null)
            {
                return;
            }

            // The controller is null outside a run, so an abort at that time only marks the row.
            if (_fwController != null)
            {
                _fwController.AbortFirmwareUpdate(deviceItem.NodeID);
            }

            deviceItem.DeviceStatus = FirmwareConstants.STRING_ERROR;
            deviceItem.SetStatusinFlashinfo(tStatusStates.ERROR);
            InfoText += "\nError updating device " + DeviceAddress + ".  Error was:  " + Reason;
            NotifyOfPropertyChange(() => InfoText);
            EventLog.TeltaNexLog.Log(DeviceAddress, logType.WARN, logCategory.NETWORK, logPriority.MEDIUM, DateTime.Now, "Firmware Update", Reason);
            deviceItem.IsProgressBarVisible = false;
            // The last failing row ends the run the same way the last success does, including the
            // completed message and the reset of completed rows.
            if (CheckIfAllDone() == true)
            {
                EnableGui();
                ShowCompletedOkMessage();
            }
        }

        /// <summary>
        /// Check if updates have all finished or aborted.
        /// </summary>
        /// <returns></returns>
        private bool CheckIfAllDone()
        {
            // The order of these checks matters. While parsing, the run counts as done; outside a
            // run, it counts as not done; during a run, it is done only when no row reports
            // DevicenotUpdated.
            if (_hashingFiles == true)
            {
                return true;
            }

            if (_currentlyUpdating == false)
            {
                return false;
            }

            foreach (FirmwareUpdateModel item in FirmwareupdateList)
            {
                if (item.DevicenotUpdated() == true)
                {
                    return false;
                }
            }
            // we are done return to normal
            return true;
        }

        /// <summary>
        /// Check if one of the selected wall controllers is updated from a version 1 firmware
        /// </summary>
        /// <returns></returns>
        private bool AtleastOneWallControllerUpdateFromVerson1Checked()
        {
            foreach (FirmwareUpdateModel item in FirmwareupdateList)
            {
                // Only rows that are both updatable and selected are checked, and of those only
                // rows whose device type starts with the wall controller prefix, ignoring case.
                if (item.CanDeviceUpdate && item.DeviceUpdate)
                {
                    string currentVersion = item.CurrentVersion;
                    string newVersion = item.SelectedVersion;

                    if (item.DeviceType.StartsWith("Contrio Wall Controller", StringComparison.OrdinalIgnoreCase))
                    {
                        //don't need to compare the second fields because the only thing that is important is the where we are at when the user chooses the update.
                        uint availableVer = General.ToUInt32(newVersion.Substring(0, newVersion.IndexOf(".")), true, false);
                        uint currentVer = General.ToUInt32(currentVersion.Substring(0, currentVersion.IndexOf(".")), true, false);

                        // The text before the first dot of each version is converted and compared.
                        // The check is met only when the current value is 1 and the selected value
                        // is greater; the first such row stores its selected version for the
                        // warning text and ends the search.
                        if (currentVer == 1 && availableVer > currentVer)
                        {
                            _wallcontrollerAvailableVersion = newVersion;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Disable GUI controls when we are updating.
        /// </summary>
        private void DisableGui()
        {
            // A new controller is built per run on the discovery manager's messaging and network.
            // Its three events reach the same methods as the per-node callbacks.
            _fwController = new FWController(_nodeMgr.DiscoveryManager.Messaging, _nodeMgr.DiscoveryManager.Network);
            _fwController.Init();
            _fwController.abortUpdate += AbortUpdateProcess;
            _fwController.completeUpdate += DeviceUpdateCompleted;
            _fwController.statusUpdate += UpdateDeviceStatus;

            // For the whole run, Begin is disabled, Close becomes Cancel and the grid is locked;
            // EnableGui restores all three.
            CanBeginUpdateCommand = false;
            _currentlyUpdating = true;
            CloseButtonText = "Cancel";
            EnableGrid = false;

            try
            {
                // The reboot watcher thread is started per run and stopped in EnableGui by
                // Interrupt and Join, or ends by itself when EnableGui runs on it. A failure to
                // start is logged, and the run goes on without it.
                _syncRebootThread = new Thread(new ThreadStart(SyncRebootProc));
                _syncRebootThread.Name = "Firmware Update";
                _syncRebootThread.Start();
            }
            catch (Exception ex)
            {
                ExceptionTracker.Send(ex);
                EventLog.TeltaNexLog.Log(0, logType.ERROR, logCategory.NETWORK, logPriority.CRITICAL, DateTime.Now, "FirmwareUpdate", ex.Message);
            }
        }

        /// <summary>
        /// Removed Disabled GUI when we are done updating.
        /// </summary>
        private void EnableGui()
        {
            //Mostly for safety
            if (_currentlyUpdating == false)
            {
                return;
            }

            // Cleared first so that a repeated call from another callback returns at the guard
            // above, and so that any parsing still running sees the run as stopped.
            _currentlyUpdating = false;
            if (_syncRebootThread != null)
            {
                // Called on the thread itself (its timeout aborted the last device), it is not
                // interrupted: it ends after this pass, as it is no longer _syncRebootThread.
                if (_syncRebootThread.IsAlive == true && _syncRebootThread != Thread.CurrentThread)
                {
                    // Interrupt wakes the watcher out of its 100 ms sleep with
                    // ThreadInterruptedException, which it swallows. Join waits for it to finish
                    // before the controller is terminated.
                    _syncRebootThread.Interrupt();
                    _syncRebootThread.Join();
                }
                _syncRebootThread = null;
            }

            if (_fwController != null)
            {
                // Term runs before the controller's event handlers are removed.
                _fwController.Term();

                _fwController.abortUpdate -= AbortUpdateProcess;
                _fwController.completeUpdate -= DeviceUpdateCompleted;
                _fwController.statusUpdate -= UpdateDeviceStatus;
                _fwController = null;
            }
            CloseButtonText = "Close";
            // Writing false aborts nothing; it only lets progress and completion callbacks be
            // accepted again in the next run.
            CancelFW = false;
            EnableGrid = true;
        }

        /// <summary>
        /// Show we have finished the update
        /// </summary>
        private void ShowCompletedOkMessage()
        {
            InfoText += "\nFirmware Update Process Completed.";
            NotifyOfPropertyChange(() => InfoText);
            EventLog.TeltaNexLog.Log(0, logType.INFO, logCategory.NETWORK, logPriority.LOW, DateTime.Now, "Firmware Update", "Firmware Update Process Completed.");
            // Completed rows are reset right after the message, so the next Begin does not flash
            // them again.
            ClearUpdatesOnFlashedUnits();
        }

        /// <summary>
        /// Check if any no firmware to update
        /// </summary>
        private void ClearUpdatesOnFlashedUnits()
        {
            // Becomes true if any selected row did not complete, so Begin stays enabled to retry
            // those rows. Completed rows are deselected, and their status and progress are
            // cleared.
            bool revertToDoneButtonLogic = false;

            foreach (FirmwareUpdateModel itemView in FirmwareupdateList)
            {
                if (itemView.DeviceUpdate)
                {
                    if (itemView.GetTStatus == tStatusStates.COMPLETED)
                    {
                        itemView.DeviceUpdate = false;
                        itemView.DeviceReboot = false;
                        itemView.DeviceStatus = FirmwareConstants.STRING_BLANK;
                        itemView.SetStatusinFlashinfo(tStatusStates.BLANK);
                        itemView.IsProgressBarVisible = false;
                    }
                    else
                    {
                        revertToDoneButtonLogic = true;
                    }
                }
            }

            CanBeginUpdateCommand = revertToDoneButtonLogic;
        }

        /// <summary>
        /// Node Online Event
        /// </summary>
        /// <param name="node">node</param>
        private void DiscoveryManagerNodeOnline(IDetectedNode node)
        {
            // Refreshes the row's version, name and locate text from the announced node; nodes
            // without a row are ignored.
            FirmwareUpdateModel deviceItem = FirmwareupdateList.FirstOrDefault(x => x.NodeID == node.NodeAddress);
            if (FirmwareupdateList == null || deviceItem == null)
            {
                return;
            }
            deviceItem.CurrentVersion = node.SoftwareVersion;
            deviceItem.DeviceName = node.Name;

            SetLocateState(node.NodeAddress, deviceItem, IsLocating((uint)node.DeviceState), true);

            // The row decides its new status from the online event. A row still waiting for its
            // reboot is failed with the offline message. A locked row has its status text
            // recomputed, and keeps the LOCKED state only if the node manager still reports the
            // node as locked.
            tStatusStates returnStatus = deviceItem.UpdateflashInfo("online");

            if (returnStatus == tStatusStates.WAITING_FOR_REBOOT)
            {
                AbortUpdateProcess(node.NodeAddress, node.Name + " went offline during FW update.");
            }
            else if (returnStatus == tStatusStates.LOCKED)
            {
                bool isLocked = false;
                deviceItem.DeviceStatus = this.StatusColumnText(node, ref isLocked);
                if (isLocked == true)
                {
                    deviceItem.SetStatusinFlashinfo(tStatusStates.LOCKED);
                }
            }

            // Checked on every online event, because a failed or rebooted row may be the last one
            // outstanding.
            if (this.CheckIfAllDone() == true)
            {
                this.EnableGui();
                this.ShowCompletedOkMessage();
            }
        }

        /// <summary>
        /// Node Offline Event
        /// </summary>
        /// <param name="node">node</param>
        private void DiscoveryManager_NodeOffline(IDetectedNode node)
        {
            FirmwareUpdateModel deviceItem = FirmwareupdateList.FirstOrDefault(x => x.NodeID == node.NodeAddress);
            if (FirmwareupdateList == null || deviceItem == null)
            {
                return;
            }
            // Only the row's flash state is told of the event; the returned status is not used
            // here.
            deviceItem.UpdateflashInfo("offline");
        }

        /// <summary>
        /// Device State Changed Event
        /// </summary>
        /// <param name="nodeAddress">node address</param>
        /// <param name="deviceState">device state</param>
        private void DiscoveryManagerDeviceStateChanged(ushort nodeAddress, enDeviceState deviceState)
        {
            FirmwareUpdateModel deviceItem = FirmwareupdateList.FirstOrDefault(x => x.NodeID == nodeAddress);
            if (FirmwareupdateList == null || deviceItem == null)
            {
                return;
            }
            // A node that is no longer online is ignored, even if it has a row.
            IDetectedNode node = _discoveryManager.GetOnlineNode(nodeAddress);
            if (node == null)
            {
                return;
            }

            // The row is told of the state change in every case, but the rest of the method runs
            // only when the row returns LOCKED. For any other status, the locate text is not
            // refreshed.
            if (deviceItem.UpdateflashInfo("statechange") == tStatusStates.LOCKED)
            {
                bool isLocked = false;
                deviceItem.DeviceStatus = this.StatusColumnText(node, ref isLocked);
                if (isLocked == true)
                {
                    deviceItem.SetStatusinFlashinfo(tStatusStates.LOCKED);
                }
            }
            else
            {
                return;
            }

            this.SetLocateState(nodeAddress, deviceItem, IsLocating((uint)deviceState), false);
        }

        /// <summary>
        /// Name Changed Event
        /// </summary>
        /// <param name="nodeAddress">Node address</param>
        /// <param name="name">Node name</param>
        private void DiscoveryManagerNameChanged(ushort nodeAddress, string name)
        {
            FirmwareUpdateModel deviceItem = FirmwareupdateList.FirstOrDefault(x => x.NodeID == nodeAddress);
            if (FirmwareupdateList == null || deviceItem == null)
            {
                return;
            }

            deviceItem.DeviceName = name;
        }

        /// <summary>
        /// Admin Passord Changed Event
        /// </summary>
        /// <param name="nodeAddress">Node address</param>
        /// <param name="adminPassword">New Password</param>
        private void DiscoveryManagerAdminPasswordChanged(ushort nodeAddress, byte[] adminPassword)
        {
            // Handled as a state change using the node's current state, so the locked status is
            // re-evaluated after a password change. Nodes that are not online are ignored.
            IDetectedNode node = _discoveryManager.GetOnlineNode(nodeAddress);
            if (node != null)
            {
                //Make sure that the name, guid, and other things are correct if the update proves successful. 
                DiscoveryManagerDeviceStateChanged(nodeAddress, node.DeviceState);
            }
        }

        /// <summary>
        /// Updatedevice completed percentage
        /// </summary>
        /// <param name="DeviceAddress">address of the device</param>
        /// <param name="PercentComplete">percentage complete</param>
        public void UpdateDeviceStatus(ushort DeviceAddress, ushort PercentComplete)
        {
            // Values above 100 are dropped, as is any callback while a cancel is in progress.
            if (CancelFW == true || PercentComplete > 100)
            {
                return;
            }

            FirmwareUpdateModel deviceItem = FirmwareupdateList.FirstOrDefault(x => x.NodeID == DeviceAddress);
            if (deviceItem == null)
            {
                return;
            }

            // The row's own lock object serialises these timestamp and status changes with any
            // other code that takes the same lock.
            lock (deviceItem.GetLockObject())
            {
                deviceItem.SetLastDeviceStatusTime(DateTime.Now);
                deviceItem.SetStatusinFlashinfo(tStatusStates.IN_PROGRESS);
                // The GUI status time moves only when the progress already on the row (before this
                // call's value is stored) is 100, or more than a second has passed since it last
                // moved. Example: if it last moved at t, a call at t+0.4 s with progress 50 leaves
                // it unchanged, and a call at t+1.2 s moves it to now.
                if (deviceItem.ProgressValue == 100 || deviceItem.GetLastGUIDeviceStatusTime().AddSeconds(1) < DateTime.Now)
                {
                    deviceItem.SetLastGUIDeviceStatusTime(DateTime.Now);
                }
            }

            // Progress visibility and value are set outside the lock.
            deviceItem.IsProgressBarVisible = true;
            deviceItem.ProgressValue = PercentComplete;
        }

        /// <summary>
        /// Device has reebooted, update is completed
        /// </summary>
        /// <param name="DeviceAddress">Device address</param>
        public void DeviceUpdateCompleted(ushort DeviceAddress)
        {
            try
            {
                // Ignored while a cancel is in progress, so a late completion does not change
                // aborted rows.
                if (CancelFW == true)
                {
                    return;
                }

                FirmwareUpdateModel deviceItem = FirmwareupdateList.FirstOrDefault(x => x.NodeID == DeviceAddress);
                if (deviceItem == null)
                {
                    return;
                }

                // The row records its own completion; if it was the last outstanding row, the run
                // ends here.
                deviceItem.DeviceUpdateCompletion();
                deviceItem.IsProgressBarVisible = false;

                if (CheckIfAllDone())
                {
                    EnableGui();
                    ShowCompletedOkMessage();
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported and logged rather than passed back to the caller.
                ExceptionTracker.Send(ex);
                EventLog.TeltaNexLog.Log(0, logType.ERROR, logCategory.NETWORK, logPriority.CRITICAL, DateTime.Now, "DeviceUPdateCompleted", ex.Message);
            }
        }

        /// <summary>
        /// Thread to complete reset calls.  Don't want to do this in update thread because of some strange timing issues.
        /// </summary>
        private void SyncRebootProc()
        {
            try
            {
                // Loops every 100 ms while it is still the thread stored in _syncRebootThread.
                // EnableGui ends it either by clearing that field or by interrupting the sleep.
                while (_syncRebootThread == Thread.CurrentThread)
                {
                    bool isAllComplete = true;

                    foreach (FirmwareUpdateModel itemView in FirmwareupdateList)
                    {
                        if (itemView.DeviceUpdate)
                        {
                            IBundleInfo _Bundle = FirmwareUpdate.FirmwareUpdateBundle.FirmwareUpdate.FindVersionOfBundle(itemView.SelectedVersion, itemView.FirmwareBundles);
                            if (_Bundle != null)
                            {
                                // A selected row whose bundle reports the update as overdue is
                                // failed here with the timeout message.
                                if (itemView.IsAbortUpdateProcessReq(_Bundle) == true)
                                {
                                    AbortUpdateProcess(itemView.NodeID, "Timeout reached attempting to send the firmware update.");
                                }

                                // Any selected row still in progress holds back all resets.
                                if (itemView.GetTStatus == tStatusStates.IN_PROGRESS)
                                {
                                    isAllComplete = false;
                                }
                            }
                        }
                    }

                    //no fw update is in progress any more
                    if (isAllComplete == true)
                    {
                        // Once no row is in progress, every row waiting for reboot, selected or
                        // not, is moved to REBOOTING and sent one reset. That status change stops
                        // the next pass from sending the reset again.
                        foreach (FirmwareUpdateModel itemView in FirmwareupdateList)
                        {
                            //Send a reboot after all the updates have been successful and the devices are in a rebootable state.
                            if (itemView.GetTStatus == tStatusStates.WAITING_FOR_REBOOT)
                            {
                                itemView.DeviceStatus = FirmwareConstants.STRING_REBOOTING;
                                itemView.SetStatusinFlashinfo(tStatusStates.REBOOTING);
                                itemView.SetLastDeviceStatusTime(DateTime.Now);
                                _discoveryManager.Messaging.SendReset(new IQNetAddress(itemView.NodeID), new IQNetAddress(_prefs.AppIQNetAddrInfo), _nodeMgr.GetGuidForNode(itemView.NodeID));
                            }
                        }
                    }

                    Thread.Sleep(100);
                }
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                ExceptionTracker.Send(ex);
                EventLog.TeltaNexLog.Log(0, logType.ERROR, logCategory.NETWORK, logPriority.CRITICAL, DateTime.Now, "SyncRebootProc", ex.Message);
            }
        }

        /// <summary>
        /// Read line by line from XML file
        /// </summary>
        /// <param name="filename">Path to XML file</param>
        /// <returns></returns>
        private static ArrayList ReadFile(string filename)
        {
            Stream fs = null;//File object to read the file that was passed as filename
            try
            {
                // Opened read-only while still letting others read it. Any failure to open gives
                // null, which GetCommandsForFile passes on as null.
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch
            {
                return null;
            }

            // Two extra bytes hold a CR LF appended after the content, so the last line is
            // terminated even when the file has no final line break.
            byte[] data = new Byte[fs.Length + 2]; //array of chars to store temp value  
            if (fs != null)
            {
                fs.Read(data, 0, data.Length); //Read the content into the byte array.  
            }

            data[data.Length - 2] = 0x0d;   // need this to handle last lines of some bz files
            data[data.Length - 1] = 0x0a;

            ArrayList fileData = new ArrayList();
            StringBuilder dataItem = new StringBuilder();
            //loop for copying contents of the file until <EOF> is encountered  
            for (int i = 0; i < data.Length; i++)
            {
                // Each byte becomes the char with the same code, and a CR or LF ends a line. Empty
                // lines (including the empty piece between CR and LF) and lines starting with '#'
                // are dropped. Example: the bytes of "S0A\r\n#x\nS3B" give the list S0A, S3B.
                if (data[i] != '\r' && data[i] != '\n')
                {
                    dataItem.Append((char)data[i]);
                }
                else
                {
                    if (dataItem.Length != 0 && dataItem[0] != '#')
                    {
                        fileData.Add(dataItem.ToString());
                    }
                    dataItem = new StringBuilder();
                }
            }

            return fileData;
        }

        /// <summary>
        /// Check if character is an upper-case hexadecimal digit
        /// </summary>
        /// <param name="c">character</param>
        /// <returns>true if character is 0-9 or A-F</returns>
        private static bool IsHexChar(char c)
        {
            // Only upper-case hex digits are accepted, so HtoI stops at the first lower-case
            // letter.
            switch (c)
            {
                default: return false;
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                case 'E':
                case 'F': return true;
            }
        }

        /// <summary>
        /// Convert String to Hexdecimal
        /// </summary>
        /// <param name="str">String to convert in Hexdecimal notation</param>
        /// <returns>Converted Hexdecimal value</returns>
        private static uint HtoI(string str)
        {
            uint number = 0;
            int curr = 0;
            int pos = 0;

            // Reads leading hex digits and stops at the first other character. An empty string, or
            // one starting with a non-hex character, gives 0. Example: "1A" gives 1×16+10 = 26,
            // and "2G5" gives 2.
            if (str == "0")
            {
                return 0;
            }

            while (pos != str.Length && IsHexChar(str[pos]))
            {
                if ((str[pos] >= 'A' && str[pos] <= 'F') || (str[pos] >= 'a' && str[pos] <= 'f'))
                {
                    // Letters map A to 10 through F to 15.
                    curr = str[pos] - 'A' + 10;
                }
                else
                {
                    curr = str[pos] - '0';
                }
                pos++;
                number *= 16;
                number += (uint)curr;
            }
            return number;
        }

        /// <summary>
        /// Get all the commands for an S19 file
        /// </summary>
        /// <param name="filename">path of s19 file</param>
        /// <param name="bundleInfo">the bundle</param>
        /// <param name="bundleHelper">used to check if we are closing, may be null.</param>
        /// <returns>assorted commands for the file</returns>
        public static ArrayList GetCommandsForFile(string filename, IBundleInfo bundleInfo, IBundleHelper bundleHelper)
        {
            // A null or empty name, an unreadable file, or a cancel seen between lines all return
            // null; callers treat null as either an error or a cancel.
            if (filename == null || filename == "")
            {
                return null;
            }

            StringBuilder temp = new StringBuilder();
            temp.Append('0');
            temp.Append('0');

            ArrayList commands = new ArrayList();
            //read the file
            ArrayList fileData = ReadFile(filename);
            if (fileData == null)
            {
                return null;
            }
            // Buffer for coalescing S3 data into WRITEBIN commands. Its capacity is set from the
            // bundle's maxPacketSize and serves as the flush limit below.
            MemoryStream lineMem = new MemoryStream(bundleInfo.maxPacketSize);
            HQFlashCommand lastCmd = null;

            for (int i = 0; i < fileData.Count; i++)
            {
                string data = (string)fileData[i];
                // Checked before each line. With a helper, parsing returns null as soon as the
                // helper reports no run in progress; with a null helper, parsing runs to the end.
                if (bundleHelper != null)
                {
                    bundleHelper.Breathe();
                    if (bundleHelper.CurrentlyUpdating == false)
                    {
                        return null;
                    }
                }

                HQFlashCommand cmd = new HQFlashCommand();
                // Lines are dispatched on their first character in either case. E, R, S2 and S3
                // lines produce commands; every other line, including other S record types, is
                // skipped.
                if (data[0] == 'e' || data[0] == 'E')
                {
                    //end of file, skip the rest
                    cmd.Cmd = eCmd.FINISHED;
                    string address = "";
                    // The FINISHED address is the eight characters after the E, read as hex; the
                    // rest of the line is not read.
                    for (int j = 1; j <= 8; j++)
                    {
                        address += data[j];
                    }
                    cmd.Address = HtoI(address);
                    commands.Add(cmd);
                }
                else if (data[0] == 'r' || data[0] == 'R')
                {
                    //silly command that does nothing
                    cmd.Cmd = eCmd.WAIT;
                    int i1 = 1;
                    string buf = "";
                    while (i1 < data.Length)
                    {
                        buf += data[i1++];
                    }
                    // The R argument may be a single hex value, or the difference or sum of two.
                    // Example: R40-10 gives 0x30, and R40+10 gives 0x50.
                    if (buf.IndexOf("-") != -1)
                    {
                        string[] temps = buf.Split('-');
                        cmd.Address = HtoI(temps[0]) - HtoI(temps[1]);
                    }
                    else if (buf.IndexOf("+") != -1)
                    {
                        string[] temps = buf.Split('+');
                        cmd.Address = HtoI(temps[0]) + HtoI(temps[1]);
                    }
                    else
                    {
                        cmd.Address = HtoI(buf);
                    }
                    commands.Add(cmd);
                }
                else if (data[0] == 's' || data[0] == 'S')
                {
                    // S2 layout: characters 2-3 hold the record byte count and 4-9 a 24-bit
                    // address, followed by data pairs up to the last two characters, which are
                    // skipped as the checksum. Each S2 line becomes its own WRITEHEX command.
                    if (data[1] == '2')
                    {
                        cmd.Cmd = eCmd.WRITEHEX;
                        string tmp = "";
                        tmp += data[2];
                        tmp += data[3];

                        string addr = "";
                        for (int j = 4; j <= 9; j++)
                        {
                            addr += data[j];
                        }
                        cmd.Address = HtoI(addr);

                        // The count covers three address bytes and one checksum byte besides the
                        // data. Example: a count of 08 gives 8 - 3 - 1 = 4 data bytes.
                        uint byteCount = HtoI(tmp) - 3 - 1;
                        cmd.Data = new byte[byteCount];
                        int idx = 0;
                        for (int j = 10; j < data.Length - 2; j += 2)
                        {
                            cmd.Data[idx++] = (byte)HtoI(data.Substring(j, 2));
                        }
                        commands.Add(cmd);
                    }
                    else if (data[1] == '3')
                    {
                        // S3 layout: count at characters 2-3, a 32-bit address at 4-11, and data
                        // from 12 up to the last two characters. The data size is the count minus
                        // four address bytes and one checksum byte. Example: a count of 15 hex
                        // (21) gives 16 data bytes.
                        uint byteCount = HtoI("" + data[2] + data[3]) - 4 - 1;
                        string tmp = "";
                        for (int j = 4; j <= 11; j++)
                        {
                            tmp += data[j];
                        }
                        uint addr = HtoI(tmp);
                        // A pending command is flushed when the buffer cannot take the next
                        // record's bytes, or when the new address is not contiguous. Example:
                        // lastCmd.Address 0x1000 with 0x20 bytes buffered expects 0x1020; any
                        // other address flushes first; an empty buffer (its command already written)
                        // has nothing to flush. The check is made before the new record's bytes are
                        // written.
                        if (lineMem.Length + byteCount > lineMem.Capacity ||
                            (lastCmd != null && lineMem.Length > 0 && addr != ((long)lastCmd.Address + lineMem.Length)))
                        {
                            //convert the queue to a command
                            lastCmd.Data = new byte[lineMem.Length];
                            lineMem.Position = 0;
                            lineMem.Read(lastCmd.Data, 0, (int)lineMem.Length);
                            lineMem.SetLength(0);
                            commands.Add(lastCmd);
                        }
                        // With an empty buffer, the record starts a new WRITEBIN command at its
                        // own address; otherwise its bytes extend the pending command.
                        if (lineMem.Length == 0)
                        {
                            //start a new command
                            lastCmd = new HQFlashCommand();
                            lastCmd.Cmd = eCmd.WRITEBIN;
                            lastCmd.Address = addr;
                        }

                        for (int j = 12; j < data.Length - 2; j += 2)
                        {
                            // byte.Parse with HexNumber accepts lower-case digits here, unlike
                            // HtoI.
                            lineMem.WriteByte(byte.Parse(data.Substring(j, 2), System.Globalization.NumberStyles.HexNumber));
                        }

                        //need to check if this is the last s3 of the file.
                        //if it is the last s3 space we need to write the queue.

                        if (i == fileData.Count - 1 || !((string)(fileData[i + 1])).StartsWith("S3", true, System.Globalization.CultureInfo.CurrentCulture))
                        {
                            //convert the queue to a command and write it.
                            lastCmd.Data = new byte[lineMem.Length];
                            // Example: three contiguous S3 lines whose data fits the buffer,
                            // followed by a line that does not start with S3, produce one WRITEBIN
                            // command holding all three records' data.
                            lineMem.Position = 0;
                            lineMem.Read(lastCmd.Data, 0, (int)lineMem.Length);
                            lineMem.SetLength(0);
                            commands.Add(lastCmd);
                        }
                    }
                }
            }

            // Commands are returned in file order, with each WRITEBIN placed where its run of S3
            // lines ended or was broken.
            return commands;
        }

        /// <summary>
        /// Prepare data objects
        /// </summary>
        /// <returns></returns>
        private bool GetHashOfFiles()
        {
            try
            {
                // Marks parsing so that CheckIfAllDone reports done if a callback arrives
                // meanwhile; the finally block clears the mark whether parsing succeeds, is
                // cancelled or throws.
                _hashingFiles = true;
                foreach (FirmwareUpdateModel itemView in FirmwareupdateList)
                {
                    if (itemView.DeviceUpdate)
                    {
                        IBundleInfo _Bundle = FirmwareUpdate.FirmwareUpdateBundle.FirmwareUpdate.FindVersionOfBundle(itemView.SelectedVersion, itemView.FirmwareBundles);
                        if (_Bundle != null)
                        {
                            // Only bundles whose useHiQnet is true are parsed; other selected
                            // bundles pass without any work.
                            if (_Bundle.useHiQnet == true)
                            {
                                Refresh();//Allow the UI time to update. 
                                // All bundles share the one cache, so a file already parsed for
                                // another row or an earlier run is reused, and each parsed bundle
                                // is given the whole cache.
                                Hashtable hash = _parsedFiles;
                                // A false result means a cancel. It returns at once, leaving later
                                // rows unparsed.
                                if (!ParseFilesForFlashWrites(_Bundle, hash, this))
                                {
                                    return false;
                                }
                                _Bundle.parsedFiles = _parsedFiles;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ExceptionTracker.Send(ex);
                EventLog.TeltaNexLog.Log(0, logType.ERROR, logCategory.NETWORK, logPriority.CRITICAL, DateTime.Now, "GetHashOfFiles", ex.Message);
                return false;
            }
            finally
            {
                // Refresh raises change notification for every property, so bindings pick up the
                // text appended during parsing.
                Refresh();
                _hashingFiles = false;
            }
        }

        /// <summary>
        /// Parse the commands from the files
        /// </summary>
        /// <param name="bi"></param>
        /// <param name="parsedFiles"></param>
        /// <param name="bh"></param>
        /// <returns></returns>
        public bool ParseFilesForFlashWrites(IBundleInfo bi, Hashtable parsedFiles, IBundleHelper bh)
        {
            // Walks the bundle's commands by sequence number from 0 up to the largest, using each
            // number as a string key. A number with no entry gives null and is skipped.
            int sequence = FindLargestCommand(bi);
            for (int count = 0; count <= sequence; count++)
            {
                FlashCommand fcom = (FlashCommand)bi.hiQnetCommands[count.ToString()];
                if (fcom != null && fcom.command == FlashCommand.FlashCommands.WRITEBZFILE)
                {
                    foreach (string fullFile in bi.fileNames)
                    {
                        // The device file name is the part after the first '$' and the one
                        // character following it, compared with the command's data ignoring case.
                        // Example: "pkg$/main.s19" gives "main.s19". Without a '$' the index is
                        // -1, so the name starts at the second character.
                        int index = fullFile.IndexOf('$');
                        string devFileName = fullFile.Substring(index + 2);
                        if (devFileName.ToUpper() == fcom.data.ToUpper())
                        {
                            // Every bundle file that matches a WRITEBZFILE command is parsed; only
                            // a cancel stops the walk with false.
                            if (!AddParsedFileItem(bi, fcom, parsedFiles, fullFile, devFileName, bh))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        private bool AddParsedFileItem(IBundleInfo bi, FlashCommand fcom, Hashtable parsedFiles, string fullFile, string devFileName, IBundleHelper bh)
        {
            // file already parsed, no need to parse again
            if (parsedFiles[fullFile] is ArrayList)
            {
                return true;
            }

            // parsing file
            InfoText += "\nProcessing:  " + devFileName;
            // The progress line is appended before parsing, and the cache check above means each
            // full path is parsed at most once.
            ArrayList locCommands = GetCommandsForFile(fullFile, bi, bh);
            if (locCommands == null)
            {
                //There was an error
                if (bh.CurrentlyUpdating == true)
                {
                    // An unreadable file while still updating is reported and then skipped by
                    // returning true, so the run continues without it. With no run in progress,
                    // the null is treated as a cancel and returns false without a message.
                    BundleFileError(fcom);
                    return true;
                }
                else
                {
                    //we must be cancelling, do not show an error.
                    return false;
                }
            }
            // add file for contro into array file
            parsedFiles.Add(fullFile, locCommands);
            return true;
        }

        private void BundleFileError(FlashCommand fcom)
        {
            // Appends to InfoText through its setter, which raises change notification, and logs
            // the same text.
            InfoText += "\nUnable to process file " + fcom.data;
            EventLog.TeltaNexLog.Log(0, logType.ERROR, logCategory.NETWORK, logPriority.CRITICAL, DateTime.Now, "Firmware Update", "Unable to process file " + fcom.data);
        }

        /// <summary>
        /// Find the position of the largest command
        /// </summary>
        /// <param name="bi">Bundle Information</param>
        /// <returns>The position of the largest command</returns>
        public static int FindLargestCommand(IBundleInfo bi)
        {
            // Returns the highest sequence among the bundle's commands, or 0 for an empty table or
            // when no sequence exceeds 0. Each value must be a FlashCommand, or the cast throws.
            int maxseq = 0;
            foreach (DictionaryEntry de in bi.hiQnetCommands)
            {
                FlashCommand fcom = (FlashCommand)de.Value;
                if (fcom.sequence > maxseq)
                {
                    maxseq = fcom.sequence;
                }
            }
            return maxseq;
        }

        /// <summary>
        /// IBundleHelper interface
        /// </summary>
        bool IBundleHelper.CurrentlyUpdating
        {
            // Reports the run flag, so a parse started by GetHashOfFiles stops once EnableGui
            // clears it.
            get
            {
                return _currentlyUpdating;
            }
        }

        /// <summary>
        /// IBundleHelper interface
        /// </summary>
        void IBundleHelper.Breathe()
        {
            // Empty implimentaion of IBundleHelper
        }

        /// <summary>
        /// Set dialog additional text
        /// </summary>
        /// <param name="message"></param>
        public void SetWarningDialogAdditionalText(string message)
        {
            // Stored without change notification, so a bound view sees the new text only when the
            // property is next read.
            AdditionalText = message;
        }
    }
}
