/*
 * Main window of the load simulator. The constructor sets up logging and the node, object,
 * state-variable and access-control singletons, points IoC.GetInstance at this form's own
 * resolver, and loads every product before any file is opened. The Load event then restores the
 * recent-file list, adds one checkable menu item per local IP address, creates the LoadSim engine
 * and starts a one-second counter timer; every handler that uses _loadSim depends on Load having
 * run first. Loading a venue file fills _nodes and the NodeBot list box, and the Network and
 * Simulate menus act on those nodes, reading node IDs back from the first five characters of the
 * list entries. The DPDA panel mirrors per-node settings held by LoadSim, with
 * _dpdaValuesUpdatingFromSVs stopping the form's own updates from being written back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.Xml;

using HSN = TELTANEX.VALRIBEX.Networking;
using GUID_BLOCK_TYPE = TELTANEX.VALRIBEX.Networking.GUID_BLOCK_TYPE;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Controls;
using Caliburn.Micro;
using EventLog;
using PMShell;
using RALRAREX.Firmware;
using Utilities;
using Foundation;
using Foundation.Interfaces;

namespace LoadSimApp
{
    public partial class LoadSimForm : Form, IProductHost, ISyncHost, ISimpleApplication, IControlAttributeRepository, 
                                        ISupportPanelsModel, IMasterControlPanelTypeFactory // for the dependency issue with ControlPanels and PerformanceManager.
    {
        #region IMasterControlPanelTypeFactory Members

        public IMasterControlPanelType CreateMasterControlPanelType()
        {
            // Returns null and creates nothing, so any caller must handle a null panel type.
            return null; // LoadSim never calls this method.
        }

        public List<string> MasterPanelIds
        {
            // Each read builds a new empty list, so adding to the result changes nothing in the
            // form.
            get { return new List<string>(); }
        }

        /// <summary>
        /// The panel type is ignored; the form keeps no master panels.
        /// </summary>
        public void AddMasterPanel(IMasterControlPanelType panelType)
        {
            // This is Empty For LoadSim
        }

        #endregion

     
        #region ControlRepository

        /// <summary>
        /// Control attribute info passed in is discarded; the form stores no control metadata.
        /// </summary>
        public void AddControl(IControlAttributeInfo info)
        {
        }

        public void ControlAddingComplete()
        {
        }

        #endregion
    
        /// <summary>
        /// Nodes from the loaded venue file, in file order. When nothing is loaded this is an empty
        /// array rather than null, and that emptiness is what turns off network start, save and the
        /// Simulate menu.
        /// </summary>
        Node[] _nodes = new Node[0];
        /// <summary>
        /// Raw results of the last venue read; _nodes[i] is the Device of entry i cast to Node.
        /// </summary>
        DeviceDataForLoading[] _venueFileNodes = new DeviceDataForLoading[0];
        private bool _networkingStarted = false;
        /// <summary>
        /// Set by the Start submenu handlers. Bridging implies route sharing, and
        /// networkStartItem_Click forces this flag on whenever _bridging is set.
        /// </summary>
        private bool _routeSharing = false;
        private bool _bridging = false;
        /// <summary>
        /// Totals seen at the previous timer tick. _counters_Tick subtracts them from the new
        /// totals to get the per-second rates.
        /// </summary>
        long _lastFrameReceivedCount = 0;
        long _lastFrameSentCount = 0;
        /// <summary>
        /// Filled through AddProduct while the constructor loads product DLLs, then handed to
        /// NodeCollectionManager as its ProductSet.
        /// </summary>
        private ProductInfoCollection _products = new ProductInfoCollection();
        /// <summary>
        /// Maps a node's serial-number GUID to its row in _nodeBotList so an address change can
        /// replace that row in place. The row indices stay valid because that list box is not
        /// sorted and rows are only added or all cleared together.
        /// </summary>
        Dictionary<GUID_BLOCK_TYPE, int> _nodeListBoxIndex = new Dictionary<GUID_BLOCK_TYPE, int>();
        /// <summary>
        /// True while SetDPDAInfo or ClearDPDAInfo are writing values into the DPDA controls. It
        /// makes the ValueChanged handlers return early, so values that came from LoadSim are not
        /// sent back to LoadSim.
        /// </summary>
        bool _dpdaValuesUpdatingFromSVs = false;
        /// <summary>
        /// Gets its LogView only the first time the event log window is opened.
        /// </summary>
        EventLog.EventLogPresenter _eventLogPresenter;
        /// <summary>
        /// The IoC.GetInstance delegate that was in place before the constructor swapped in
        /// LoadSimIoCInstance.
        /// </summary>
        Func<Type, string, object> _ioC;
        /// <summary>
        /// The object notification provider and event aggregator below are created once in the
        /// constructor and handed out by LoadSimIoCInstance.
        /// </summary>
        IObjectNotificationProvider _objectNotificationProvider;
        IEventAggregator _eventAggregator;

        /// <summary>
        /// Used as the prefix of every dialog caption and in the About text.
        /// </summary>
        public const string AppName = "LoadSim";
        /// <summary>
        /// The network status and the current file are the two parts that UpdateStatusLabel joins
        /// into the status bar text.
        /// </summary>
        private string _networkStatus;
        private string _currentFile;
        private bool _dirty;
        /// <summary>
        /// The MRU file kept in the common application data folder. Each stored path is one line,
        /// oldest first.
        /// </summary>
        private readonly string RecentsPath;
        /// <summary>
        /// Most recent path is at the end. AddPathToRecents keeps at most four entries.
        /// </summary>
        private List<string> _recentFiles = new List<string>();
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and can write to the text boxes
        /// directly.
        /// </summary>
        private Timer _counters = new Timer();
        private delegate void NameChangedHandler(ushort nodeID, string name);
        /// <summary>
        /// Non-null only while a load or save progress dialog is open; FormClosing uses this to
        /// refuse to close.
        /// </summary>
        private CancelLoad _cancelLoad;
        /// <summary>
        /// Set by CancelLoad(). It is polled by LoadVenueFileCallback and by the save loop, and
        /// cleared before each file operation.
        /// </summary>
        private bool _cancel;
        private delegate void HiQnetAppGoneHandler(ushort ConnectionNum, GUID_BLOCK_TYPE guid);
        /// <summary>
        /// Created in LoadSimForm_Load, not in the constructor.
        /// </summary>
        private LoadSim _loadSim;

        public LoadSimForm()
        {
            // Must run first so that UpdateStatusLabel further down has a status label to write
            // to.
            InitializeComponent();
            TeltaNexLog.SystemArchitectAddress = 0; // We're not in a venue file load yet, so flag architect address as 0
            _eventLogPresenter = new EventLogPresenter();
            // Lets the presenter marshal log updates onto this form's UI thread.
            _eventLogPresenter.Synchronizer = this;
            TeltaNexLog.StartDBReaders();
            _networkStatus = "Network Inactive";
            _currentFile = "None";
            // _networkStatus and _currentFile must be set before this call, because
            // UpdateStatusLabel reads _currentFile.Length.
            UpdateStatusLabel();
            // Assigned here because the field is readonly; both Load and FormClosing use it.
            RecentsPath = Path.Combine(Application.CommonAppDataPath, "Recents.loadsim");

            // Wraps the dispatcher of the thread that builds the form. It is passed below as the
            // synchronizeInvoke object for the node collection.
            SyncObject so = new SyncObject(System.Windows.Threading.Dispatcher.CurrentDispatcher);
            Preferences prefs = new Preferences();
            // Both managers must exist before IoC is redirected, since LoadSimIoCInstance returns
            // their Instance properties.
            HiQnetObjectCollectionManager.CreateInstance();
            HiQnetStateVariableCollectionManager.CreateInstance();
            _objectNotificationProvider = new ObjectNotificationProvider();
            _eventAggregator = new EventAggregator();
            // Replace the global IoC lookup before any product loading, so that IoC requests made
            // from here on reach LoadSimIoCInstance.
            _ioC = IoC.GetInstance;
            IoC.GetInstance = LoadSimIoCInstance;
            // Creating a WPF Application registers the "pack" URI scheme. The check avoids
            // creating a second Application, which WPF allows only once per AppDomain.
            // Mono has no WPF, so there is no Application to create (and the local function keeps
            // the WPF type out of this constructor's code).
            void CreateWpfApplication() { new System.Windows.Application(); }
            if (!UriParser.IsKnownScheme("pack") && Type.GetType("Mono.Runtime") == null)
            {
                CreateWpfApplication();
            }

            // The _products collection passed here is still empty; the product loader below fills
            // it through AddProduct.
            NodeCollectionManager.CreateInstance(new NodeAggregatorArgs() 
            { 
                products = _products, 
                synchronizeInvoke = so, 
                networkPrefs = prefs, 
                FirmwareBundleHelper = FirmwareUpdate.FirmwareUpdateBundle.FirmwareUpdate,
                BLUFirmwareHelper = new RALRAREX.Firmware.Firmware() 
            });
            AccessControlManager.CreateInstance();
            TELTANEX.VALRIBEX.Storage.BLULink.BLULinkBusManager.CreateInstance(NodeCollectionManager.Instance);
            // The node collection is started before products are loaded into it.
            NodeCollectionManager.Instance.Startup(false);
            // Need to load all possible products to load Venue File and new when it gets used. 
            // Calls our AddProduct functions below ...
            TELTANEX.VALRIBEX.Storage.Products.DllLoader.LoadProductsForLoadSim(NodeCollectionManager.Instance, _products, 
                                                                        new ControlPanels.ControlAttributeFactory(), this, this, this);
            // Assigned only after loading, once _products holds every product that was added.
            NodeCollectionManager.ProductSet = _products;
            NodeCollectionManager.Instance.LoadSimStartFWUPDBundleThreads();
        }

        public bool NetworkingStarted
        {
            get { return _networkingStarted; }
        }

        /// <summary>
        /// Called once a second. The rate is the difference between this tick's totals and the last
        /// tick's, clamped at zero so that totals going down show 0 instead of a negative rate.
        /// Example: totals 1200 then 1350 show 150 per second and 1350 total. Failures are logged
        /// but not shown, because a dialog would come up every second.
        /// </summary>
        void _counters_Tick(object sender, EventArgs e)
        {
            try
            {
                long ReceivedCount = 0;
                long SentCount = 0;
                // Throws a NullReferenceException if the timer fires before _loadSim exists; Load
                // avoids this by starting the timer last.
                _loadSim.GetAppProtoTotals(out ReceivedCount, out SentCount);
                long diffFromLastReceived = Math.Max(ReceivedCount - _lastFrameReceivedCount, 0);
                long diffFromLastSent = Math.Max(SentCount - _lastFrameSentCount, 0);
                _lastFrameReceivedCount = ReceivedCount;
                _lastFrameSentCount = SentCount;
                _inboundPerSecond.Text = diffFromLastReceived.ToString();
                _inboundTotal.Text = ReceivedCount.ToString();
                _outboundPerSecond.Text = diffFromLastSent.ToString();
                _outboundTotal.Text = SentCount.ToString();
            }
            catch (Exception except)
            {
                TeltaNexLog.Log(0, logType.Error, logCategory.Exception, logPriority.High, DateTime.Now, "_counters_Tick", except.ToString());
            }
        }

        /// <summary>
        /// Appends one checkable item to the Network menu for each interface that has TCP/IP info
        /// and an address, with the address as its text. These items have no Click handler;
        /// CheckOnClick alone toggles them, and networkStartItem_Click reads the checked texts back
        /// as the IPs to use.
        /// </summary>
        private void AddNetworkMenuItems()
        {
            IEnumerable NICs = HSN.Router.GetNetworkInterfaceData();
            foreach (HSN.NetworkInfoInterfaceData NIC in NICs)
            {
                HSN.TCPIPNetworkInfo tempNI = NIC.NetInfo as HSN.TCPIPNetworkInfo;
                if ((tempNI != null) && (tempNI.IPAddr != null))
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(tempNI.IPAddr.ToString());
                    item.CheckOnClick = true;
                    networkToolStripMenuItem.DropDownItems.Add(item);
                }
            }
        }
        /// <summary>
        /// Normal routing clears both mode flags and both other check marks, then runs the shared
        /// start path.
        /// </summary>
        private void _normalStart_Click(object sender, EventArgs e)
        {
            _routeSharing = false;
            _routeSharingStart.Checked = false;
            _bridging = false;
            _bridgingStart.Checked = false;
            networkStartItem_Click(sender, e);
        }
        /// <summary>
        /// Route sharing without bridging. The other two check marks are cleared so that only one
        /// mode shows as selected.
        /// </summary>
        private void _routeSharingStart_Click(object sender, EventArgs e)
        {
            _routeSharing = true;
            _routeSharingStart.Checked = true;
            _normalStart.Checked = false;
            _bridging = false;
            _bridgingStart.Checked = false;
            networkStartItem_Click(sender, e);
        }
        /// <summary>
        /// Bridging sets both flags, because the start path treats bridging as a kind of route
        /// sharing.
        /// </summary>
        private void _bridgingStart_Click(object sender, EventArgs e)
        {
            _routeSharing = true;
            _routeSharingStart.Checked = true;
            _normalStart.Checked = false;
            _bridging = true;
            _bridgingStart.Checked = true;
            networkStartItem_Click(sender, e);
        }
        /// <summary>
        /// Shared start path for the Start item and its three mode submenus. It returns early when
        /// networking is already running, when no nodes are loaded, when no IP is checked, or when
        /// the route-sharing IP rule fails. The state and menus change only if LoadSim reports that
        /// networking started.
        /// </summary>
        private void networkStartItem_Click(object sender, EventArgs e)
        {
            if (_networkingStarted)
                return;
            if (_nodes == null || _nodes.Length == 0)
            {
                MessageBox.Show("Please load at least one NodeBot before starting networking.", AppName + ": Load a NodeBot", MessageBoxButtons.OK);
                return;
            }
            List<string> ipsToUse = new List<string>();
            // Start and Stop are also ToolStripMenuItems in this collection, but they are not
            // checkable, so only the IP items added by AddNetworkMenuItems can be checked.
            foreach (ToolStripItem tsItem in networkToolStripMenuItem.DropDownItems)
            {
                if (tsItem is ToolStripMenuItem)
                {
                    ToolStripMenuItem mItem = tsItem as ToolStripMenuItem;
                    if (mItem.Checked)
                        ipsToUse.Add(mItem.Text);
                }
            }
            if (ipsToUse.Count == 0)
            {
                MessageBox.Show("Please select at least one IP address before starting networking.", AppName + ": Select an IP address", MessageBoxButtons.OK);
                return;
            }
            if (_bridging)
            {
                _routeSharing = true; // Force it
            }
            // A false result stops the start with no message from this form.
            if (!_loadSim.IsolateLoadSimWhenRouteSharing(_routeSharing))
                return;

            if (_routeSharing)
            {
                // Must select 127.0.0.1 and exactly one other
                bool foundLoopback = false;
                bool foundOther = false;
                foreach (string ip in ipsToUse)
                {
                    if (ip.Equals(System.Net.IPAddress.Loopback.ToString()))
                    {
                        foundLoopback = true;
                    }
                    else
                    {
                        if (foundOther)
                        {
                            foundOther = false; // force fail because already found one
                            break;
                        }
                        else
                        {
                            foundOther = true;
                        }
                    }
                }

                if (foundLoopback == false || foundOther == false)
                {
                    MessageBox.Show("For Route Sharing or Bridging, select 127.0.0.1 and exactly one other IP address before starting networking.", AppName + ": Select an IP address", MessageBoxButtons.OK);
                    return;
                }
            }
            // On failure _networkingStarted stays false, so the menus keep offering Start.
            if (_loadSim.StartNetworking(ipsToUse.ToArray(), _routeSharing, _bridging))
            {
                _networkingStarted = true;
                SetNetworkMenuItems();
                _networkStatus = "Network Active";
                UpdateStatusLabel();
            }
            else
            {
                MessageBox.Show("An error occurred starting networking.\r\nSee the event log.", AppName + ": Networking error", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Stops networking on request from the menu. The flag is cleared before StopNetworking is
        /// called, so the form shows the network as inactive even when the stop reports a problem.
        /// If LoadSim raises NetworkingStopped during the call, _loadSim_NetworkingStopped finds
        /// the flag already false and does nothing.
        /// </summary>
        private void networkStopItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_networkingStarted)
                    return;
                _networkingStarted = false;
                if (!_loadSim.StopNetworking())
                {
                    MessageBox.Show("Problem shutting down networking. See event log.", AppName + ": Stop Networking", MessageBoxButtons.OK);
                }
                _networkStatus = "Network Inactive";
                UpdateStatusLabel();
                SetNetworkMenuItems();
            }
            catch (Exception except)
            {
                TeltaNexLog.Log(0, logType.Error, logCategory.Exception, logPriority.High, DateTime.Now, "networkStopItem_Click", except.ToString());
                MessageBox.Show("networkStopItem_Click() threw exception.\r\n" + except.ToString(), AppName + ": Stop Networking", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handler for LoadSim's NetworkingStopped event. It resets the form only if it still
        /// thinks networking is running, so a stop the user already asked for is not applied twice.
        /// </summary>
        void _loadSim_NetworkingStopped()
        {
            // Reset the network on stop
            if (_networkingStarted)
            {
                _networkingStarted = false;
                _networkStatus = "Network Inactive";
                UpdateStatusLabel();
                SetNetworkMenuItems();
            }
        }
        /// <summary>
        /// Progress callback passed to the venue-load calls. It moves the dialog counter forward
        /// and pumps messages so that the dialog's Cancel can run and set _cancel. Returning false
        /// asks the loader to stop.
        /// </summary>
        private bool LoadVenueFileCallback(object pthis)
        {
            _cancelLoad.CounterUpdate();
            Application.DoEvents();
            return !_cancel;
        }
        /// <summary>
        /// Fills the DPDA panel only when exactly one string entry is selected; any other selection
        /// resets the panel to zeros. The node ID is the padded address in the first five
        /// characters of the entry made by MakeNodeBotItem. Example: "  123\tClass\tName" gives "
        /// 123", which parses to 123.
        /// </summary>
        private void _nodeBotList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if ((_nodeBotList.SelectedItems.Count != 1) || !(_nodeBotList.SelectedItem is string))
                {
                    ClearDPDAInfo();
                    return;
                }

                // Get the node ID
                ushort nodeID = ushort.Parse((_nodeBotList.SelectedItem as string).Substring(0, 5).Trim());
                // The label is set before the lookup. If the lookup fails, ClearDPDAInfo puts it
                // back to "0".
                _dpdaNodeID.Text = nodeID.ToString();

                // Get the DPDA settings for the selected node from LoadSim
                LoadSim.DPDAInfo dpdaInfo = _loadSim.GetDPDAInfo(nodeID);
                if (dpdaInfo == null)
                {
                    ClearDPDAInfo();
                    return;
                }
                
                // Update the DPDA settings
                SetDPDAInfo(dpdaInfo);
            }
            catch (Exception exception)
            {
                TeltaNexLog.Log(0, logType.Error, logCategory.Exception, logPriority.High, DateTime.Now, "_nodeBotList_SelectedIndexChanged", exception.ToString());
                MessageBox.Show("_nodeBotList_SelectedIndexChanged() threw exception.\r\n" + exception.ToString(), AppName + ": Exception thrown", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Copies one node's settings into the controls with the write-back guard raised. A value
        /// outside a control's range (0-9 for the encoders, 0-24 for the position) makes the Value
        /// setter throw. The message box then appears, and the controls after the failing one keep
        /// their old values. The finally block always lowers the guard again.
        /// </summary>
        private void SetDPDAInfo(LoadSim.DPDAInfo dpdaInfo)
        {
            try
            {
                _dpdaValuesUpdatingFromSVs = true;

                _dpdaNodeID.Text = dpdaInfo.NodeID.ToString();
                _dpdaMechAddrRotaryEnc1.Value = dpdaInfo.DPDAMechAddrRotaryEnc1SVID;
                _dpdaMechAddrRotaryEnc2.Value = dpdaInfo.DPDAMechAddrRotaryEnc2SVID;
                _dpdaMechAddrRotaryEnc3.Value = dpdaInfo.DPDAMechAddrRotaryEnc3SVID;
                _dpdaMechAddrRotaryEnc4.Value = dpdaInfo.DPDAMechAddrRotaryEnc4SVID;
                _dpdaPosition.Value = dpdaInfo.Position;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), AppName + ": SetDPDAInfo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                _dpdaValuesUpdatingFromSVs = false;
            }
        }

        /// <summary>
        /// Resets the panel to node "0" and all zeros, which are inside every control's range. The
        /// guard stops these changes from being sent to LoadSim.
        /// </summary>
        private void ClearDPDAInfo()
        {
            try
            {
                _dpdaValuesUpdatingFromSVs = true;

                _dpdaNodeID.Text = "0";
                _dpdaMechAddrRotaryEnc1.Value = 0;
                _dpdaMechAddrRotaryEnc2.Value = 0;
                _dpdaMechAddrRotaryEnc3.Value = 0;
                _dpdaMechAddrRotaryEnc4.Value = 0;
                _dpdaPosition.Value = 0;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), AppName + ": ClearDPDAInfo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                _dpdaValuesUpdatingFromSVs = false;
            }
        }

        /// <summary>
        /// Looks up LoadSim's settings for the node shown in the label. When no DPDA is selected
        /// the label reads "0", and if that lookup gives null, this getter itself shows a message
        /// box and returns null. Every user edit made without a selected DPDA therefore pops up
        /// that message.
        /// </summary>
        private LoadSim.DPDAInfo CurrentDPDAInfo
        {
            get
            {
                // Get the NodeID for the current DPDA
                if (!string.IsNullOrEmpty(_dpdaNodeID.Text))
                {
                    ushort nodeID = ushort.Parse(_dpdaNodeID.Text);

                    LoadSim.DPDAInfo dpdaInfo = _loadSim.GetDPDAInfo(nodeID);
                    if (dpdaInfo != null)
                    {
                        return dpdaInfo;
                    }
                }

MessageBox.Show("Select a DPDA from the NodeBot list.", AppName + ": DPDA Settings", MessageBoxButtons.OK);
                return null;
            }
        }

        /// <summary>
        /// Applies a user edit of the first encoder to the selected node. It skips while the guard
        /// is raised, and the 0-9 range fits in the ushort cast. The next four handlers follow the
        /// same pattern for the other encoders and the position.
        /// </summary>
        private void _dpdaMechAddrRotaryEnc1_ValueChanged(object sender, EventArgs e)
        {
            if (_dpdaValuesUpdatingFromSVs)
                return;

            LoadSim.DPDAInfo dpdaInfo = CurrentDPDAInfo;
            if (dpdaInfo != null)
            {
                // Save the updated DPDA settings
                dpdaInfo.DPDAMechAddrRotaryEnc1SVID = (ushort)_dpdaMechAddrRotaryEnc1.Value;
                _loadSim.UpdateDPDAInfo(dpdaInfo);
            }
        }

        private void _dpdaMechAddrRotaryEnc2_ValueChanged(object sender, EventArgs e)
        {
            if (_dpdaValuesUpdatingFromSVs)
                return;

            LoadSim.DPDAInfo dpdaInfo = CurrentDPDAInfo;
            if (dpdaInfo != null)
            {
                // Save the updated DPDA settings
                dpdaInfo.DPDAMechAddrRotaryEnc2SVID = (ushort)_dpdaMechAddrRotaryEnc2.Value;
                _loadSim.UpdateDPDAInfo(dpdaInfo);
            }
        }

        private void _dpdaMechAddrRotaryEnc3_ValueChanged(object sender, EventArgs e)
        {
            if (_dpdaValuesUpdatingFromSVs)
                return;

            LoadSim.DPDAInfo dpdaInfo = CurrentDPDAInfo;
            if (dpdaInfo != null)
            {
                // Save the updated DPDA settings
                dpdaInfo.DPDAMechAddrRotaryEnc3SVID = (ushort)_dpdaMechAddrRotaryEnc3.Value;
                _loadSim.UpdateDPDAInfo(dpdaInfo);
            }
        }

        private void _dpdaMechAddrRotaryEnc4_ValueChanged(object sender, EventArgs e)
        {
            if (_dpdaValuesUpdatingFromSVs)
                return;

            LoadSim.DPDAInfo dpdaInfo = CurrentDPDAInfo;
            if (dpdaInfo != null)
            {
                // Save the updated DPDA settings
                dpdaInfo.DPDAMechAddrRotaryEnc4SVID = (ushort)_dpdaMechAddrRotaryEnc4.Value;
                _loadSim.UpdateDPDAInfo(dpdaInfo);
            }
        }

        private void _dpdaPosition_ValueChanged(object sender, EventArgs e)
        {
            // The position range is 0-24, so the cast to ushort cannot overflow.
            if (_dpdaValuesUpdatingFromSVs)
                return;

            LoadSim.DPDAInfo dpdaInfo = CurrentDPDAInfo;
            if (dpdaInfo != null)
            {
                // Save the updated DPDA settings
                dpdaInfo.Position = (ushort)_dpdaPosition.Value;
                _loadSim.UpdateDPDAInfo(dpdaInfo);
            }
        }

        /// <summary>
        /// This handler has no guard, so changing the value from a loaded settings file is also
        /// pushed to LoadSim. The control allows 1-48 and is disabled while networking runs (see
        /// SetNetworkMenuItems).
        /// </summary>
        private void _dpdaContainerSize_ValueChanged(object sender, EventArgs e)
        {
            _loadSim.DPDAContainerSize = (int)_dpdaContainerSize.Value;
        }

        #region Menu Item Handlers

        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty path makes LoadFile ask for a file with a dialog.
            LoadFile(string.Empty, new NodeCollectionManager.LoadVenueFileNodesCallback(LoadVenueFileCallback), this);
        }

        /// <summary>
        /// Replaces the loaded venue in two stages, each with its own cancellable progress dialog.
        /// The first stage reads the file's devices into _nodes; the second lets LoadSim configure
        /// storage for them. The File menu is disabled throughout because the progress callback
        /// pumps messages, and further menu clicks could otherwise start another load. Networking
        /// that UnloadVenue reports as running before the load is restarted after a successful
        /// load. The finally block always refreshes the menus, the status and the list, even when
        /// the open dialog is cancelled.
        /// </summary>
        private void LoadFile(string path, NodeCollectionManager.LoadVenueFileNodesCallback cb, object userContext)
        {
            try
            {
                // The return value says whether networking was running, and is used further down
                // to restart it.
                bool wasNetworking = _loadSim.UnloadVenue();

                _loadDPDASettings.Enabled = false;
                _saveDPDASettings.Enabled = false;
                _dpdaSettingsGroupBox.Visible = false;

                // This also sets _nodes to an empty array and clears _currentFile, so a cancelled
                // dialog leaves nothing loaded.
                ClearNodeBotListBox();

                this.fileToolStripMenuItem.Enabled = false;
                SetNetworkMenuItems();

                if (string.IsNullOrEmpty(path))
                {
                    OpenFileDialog openDialog = new OpenFileDialog();
                    openDialog.DefaultExt = ".venue"; // If for some reason we're loading an Talvato file, won't work but won't crash.
                    openDialog.Filter = "All Project Files|*.performance;*.audioarchitect;*.venue|Performance Manager|*.performance|Talvato|*.audioarchitect|System Architect|*.venue";

                    DialogResult ret = openDialog.ShowDialog();
                    if (ret == DialogResult.OK)
                    {
                        path = openDialog.FileName;
                    }
                    else
                    {
                        return;
                    }
                }

                try
                {
                     // _cancel must be reset before each stage; otherwise a cancel from the
                     // previous operation would stop this one at once.
                     _cancel = false;
                     _cancelLoad = new CancelLoad(this, AppName + ": Loading File");
                    // Shown modeless, so the form keeps running and the callback's DoEvents can
                    // process the dialog's Cancel.
                    _cancelLoad.Show(this);
                    _venueFileNodes = PMVenueFileReader.LoadVenueFileNodes(path, cb, userContext, _products);
                    _nodes = new Node[_venueFileNodes.Length];
                    for (int i = 0; i < _venueFileNodes.Length; i++)
                    {
                        // Each device is cast with as, so an entry that is not a Node becomes null
                        // in _nodes.
                        _nodes[i] = _venueFileNodes[i].Device as Node;
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.ToString(), AppName + ": Venue File Load Exception 1", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    // Setting _cancelLoad back to null tells FormClosing that no file operation is
                    // in progress any more.
                    _cancelLoad.Close();
                    _cancelLoad.Dispose();
                    _cancelLoad = null;
                }

                // If the read threw before _nodes was assigned, _nodes is still the empty array
                // left by ClearNodeBotListBox, and the no-devices branch runs.
                if (_nodes.Length > 0)
                {
                    bool fileLoaded = false;
                    try
                    {
                        _cancel = false;
                        _cancelLoad = new CancelLoad(this, AppName + ": Configuring Storage");
                        _cancelLoad.Show(this);
                        fileLoaded = _loadSim.VenueFileLoaded(_nodes, _venueFileNodes, cb, userContext);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.ToString(), AppName + ": Venue File Load Exception 2", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    finally
                    {
                        _cancelLoad.Close();
                        _cancelLoad.Dispose();
                        _cancelLoad = null;
                    }
                    if (fileLoaded == true)
                    {
                        _currentFile = path;
                        AddPathToRecents(path);
                        _loadDPDASettings.Enabled = true;
                        _saveDPDASettings.Enabled = true;
                        // Restarting goes through the menu handler, so the mode flags and IP check
                        // marks are checked again.
                        if (wasNetworking)
                        {
                            networkStartItem_Click(null, null);
                        }
                    }
                    else
                    {
                        // A false result, reported to the user as a cancel, unloads whatever was
                        // configured and returns the form to the state with no nodes.
                        _loadSim.UnloadVenue();
                        _networkingStarted = false;
                        _nodes = new Node[0];
                        _loadDPDASettings.Enabled = false;
                        _saveDPDASettings.Enabled = false;
                        MessageBox.Show("User canceled Storage Node configuration.\r\n" + path, AppName + ": Venue File Load Canceled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // No devices were read: networking is stopped. The error message needs a path
                    // to report.
                    try
                    {
                        _loadSim.StopNetworking();
                        _networkingStarted = false;
                    }
                    catch (Exception exception)
                    {
                        TeltaNexLog.Log(0, logType.Error, logCategory.Exception, logPriority.High, DateTime.Now, "StopNetworking", exception.ToString());
                        MessageBox.Show("StopNetworking() threw exception.\r\n" + exception.ToString(), AppName + ": Venue File Load Canceled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    if (!string.IsNullOrEmpty(path))
                        MessageBox.Show(string.Format("No devices found in the venue file.\r\n{0}", path), AppName + ": Venue File Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), AppName + ": Venue File Load Outer Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every exit path, including a cancelled open dialog, so the File menu is
                // never left disabled.
                fileToolStripMenuItem.Enabled = true;
                SetNetworkMenuItems();
                UpdateStatusLabel();
                PopulateNodeBotListBox();
            }
        }

        /// <summary>
        /// Adds one row per node and subscribes to its name and address events. The row index
        /// returned by Items.Add is stored under the node's serial-number GUID so that address
        /// changes can replace that row.
        /// </summary>
        private void PopulateNodeBotListBox()
        {
            try
            {
                this.nodeBotsLabel.Text = string.Format("NodeBots: {0}", _nodes.Length);
                foreach (Node n in _nodes)
                {
                    // Add this node's delegates
                    AddDelegatesForNode(n);
                    // Add the node's info
                    _nodeListBoxIndex[new GUID_BLOCK_TYPE(n.NodeManager.SerialNumber)] = _nodeBotList.Items.Add(MakeNodeBotItem(n));
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), AppName + ": PopulateNodeBotListBox", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// RemoveDelegatesForNode must undo these two subscriptions before a node is dropped.
        /// </summary>
        private void AddDelegatesForNode(Node n)
        {
            n.NodeNameChanged += new Node.NodeNameChangedHandler(n_NodeNameChanged);
            n.NodeAddressChanged += new Node.NodeAddressChangedHandler(n_NodeAddressChanged);
        }

        /// <summary>
        /// Empties the list and unsubscribes from every current node before dropping it, so old
        /// nodes no longer call back into the form. This also clears _currentFile and the DPDA
        /// panel. It is called before a load and on close.
        /// </summary>
        private void ClearNodeBotListBox()
        {
            try
            {
                _currentFile = string.Empty;
                _nodeBotList.Items.Clear();
                foreach (Node n in _nodes)
                {
                    RemoveDelegatesForNode(n);
                }
                _nodes = new Node[0];
                this.nodeBotsLabel.Text = string.Format("NodeBots: {0}", _nodes.Length);
                _nodeListBoxIndex.Clear();
                ClearDPDAInfo();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), AppName + ": ClearNodeBotListBox", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void RemoveDelegatesForNode(Node n)
        {
            // Removing with a new delegate instance works because delegates with the same target
            // and method compare equal.
            n.NodeNameChanged -= new Node.NodeNameChangedHandler(n_NodeNameChanged);
            n.NodeAddressChanged -= new Node.NodeAddressChangedHandler(n_NodeAddressChanged);
        }

        /// <summary>
        /// Rebuilds the node's row after its address changes. The row is found by serial number,
        /// not by the address text, because that text is what changed. Events from other threads
        /// are sent to the UI thread with BeginInvoke.
        /// </summary>
        private void n_NodeAddressChanged(Node node)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Node.NodeAddressChangedHandler(n_NodeAddressChanged), node);
                return;
            }
            try
            {
                GUID_BLOCK_TYPE guid = new GUID_BLOCK_TYPE(node.NodeManager.SerialNumber);
                if (_nodeListBoxIndex.ContainsKey(guid))
                {
                    _nodeBotList.Items[_nodeListBoxIndex[guid]] = MakeNodeBotItem(node);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), AppName + ": n_NodeAddressChanged", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private static string MakeNodeBotItem(Node n)
        {
            // The row format is the padded address, then the class name and the LoadSim name,
            // separated by tabs. Example: address 42 gives "   42\tClassName\tName".
            return string.Format("{0}\t{1}\t{2}", MakeNodeBotKey(n), n.ClassName, n.LoadSimName);
        }

        private static string MakeNodeBotKey(Node n)
        {
            // Padding to five characters keeps the key a fixed width, so every ushort address fits
            // and FindString prefix matches do not run into longer addresses. Example: "   42" is
            // not a prefix of "  420".
            return n.Address.ToString().PadLeft(5);
        }

        /// <summary>
        /// Replaces the node's row after a rename. The row is found by its address key, since the
        /// name is what changed. BeginInvoke moves calls from other threads onto the UI thread.
        /// </summary>
        private void n_NodeNameChanged(Node node, string oldName, string newName)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Node.NodeNameChangedHandler(n_NodeNameChanged), node, oldName, newName);
                return;
            }
            int index = _nodeBotList.FindString(MakeNodeBotKey(node));
            if (index != -1)
            {
                _nodeBotList.Items[index] = MakeNodeBotItem(node);
            }
        }

        /// <summary>
        /// Writes every loaded node under a Device root, one NODE element each, and each node
        /// writes its own content through ToXml. The dialog result is not checked; a cancelled
        /// dialog leaves FileName empty, and nothing is saved. A cancel during the loop stops after
        /// the current node, but the root element is still closed, so the file holds the nodes
        /// written so far.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_nodes == null || _nodes.Length == 0)
            {
                MessageBox.Show("NodeBot listbox is empty. Nothing to save.", AppName + ": Save File", MessageBoxButtons.OK);
                return;
            }
            XmlTextWriter xtw = null;

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.DefaultExt = ".venue";
            saveDialog.Filter = "Performance Manager|*.performance|System Architect|*.venue";

            saveDialog.ShowDialog();
            if (!string.IsNullOrEmpty(saveDialog.FileName))
            {
                try
                {
                    // A null encoding makes XmlTextWriter write UTF-8.
                    xtw = new XmlTextWriter(saveDialog.FileName, null);
                    if (xtw != null)
                    {
                        this.fileToolStripMenuItem.Enabled = false;
                        _cancel = false;
                        _cancelLoad = new CancelLoad(this, AppName + ": Saving File");
                        _cancelLoad.Show(this);

                        xtw.Formatting = Formatting.Indented;
                        xtw.WriteStartElement("Device");
                        foreach (Node n in _nodes)
                        {
                            xtw.WriteStartElement("NODE");
                            n.ToXml(xtw);
                            xtw.WriteEndElement();

                            _cancelLoad.CounterUpdate();
                            Application.DoEvents();
                            if (_cancel)
                                break;
                        }
                        xtw.WriteEndElement();
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Error saving the venue file.\r\n" + exception.ToString(), "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // This cleanup runs only if the writer was created, and closes the file and
                    // the progress dialog together.
                    if (xtw != null)
                    {
                        fileToolStripMenuItem.Enabled = true;
                        xtw.Close();
                        _cancelLoad.Close();
                        _cancelLoad.Dispose();
                        _cancelLoad = null;
                    }
                }
            }
        }

        /// <summary>
        /// Reads a settings file line by line. Lines are offered to ReadFirstLineDPDASettings until
        /// one gives a non-zero version; each later line is passed as-is to the DPDAInfo
        /// constructor and stored in LoadSim. Example: a file written by the save handler begins
        /// ";Version,GlobalContainerSize", which is skipped, and then "1,12", which gives version 1
        /// and container size 12. The panel is made visible only after the whole file has been read
        /// without an exception.
        /// </summary>
        private void _loadDPDASettings_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openDialog = new OpenFileDialog();
                openDialog.DefaultExt = ".txt";
                openDialog.Filter = "DPDA Settings(*.csv;*.txt)|*.csv;*.txt|All files(*.*)|*.*";

                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        using (StreamReader sr = new StreamReader(openDialog.FileName))
                        {
                            string line;
                            int fileVer = 0;

                            while ((line = sr.ReadLine()) != null)
                            {
                                if (fileVer == 0)
                                {
                                    // Read version from first line, global contianer size next
                                    int dpdaContainerSize;
                                    if (ReadFirstLineDPDASettings(line, out fileVer, out dpdaContainerSize))
                                    {
                                        // Setting Value also fires
                                        // _dpdaContainerSize_ValueChanged, which passes the size
                                        // on to LoadSim.
                                        _dpdaContainerSize.Value = dpdaContainerSize;
                                    }
                                }
                                else
                                {
                                    LoadSim.DPDAInfo dpdaInfo = new LoadSim.DPDAInfo(line);
                                    _loadSim.UpdateDPDAInfo(dpdaInfo);
                                }
                            }
                        }

                        _dpdaSettingsGroupBox.Visible = true;
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.ToString(), AppName + ": DPDA File Load", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), AppName + ": DPDA File Load", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Splits a header line of the form "version,size". Blank lines, lines starting with ';'
        /// and lines without exactly two comma-separated fields return false with version 0. Any
        /// two-field line returns true, and a field that fails to parse comes back as 0. Example:
        /// "x,12" returns true with version 0, so the caller keeps looking for a header.
        /// </summary>
        private bool ReadFirstLineDPDASettings(string line, out int ver, out int dpdaContainerSize)
        {
            ver = 0;
            dpdaContainerSize = 1;

            line = line.Trim();
            if (string.IsNullOrEmpty(line) || line.StartsWith(";"))
                return false;

            string[] split = line.Split(',');
            if (split.Length != 2) 
                return false;

            int.TryParse(split[0], out ver);
            int.TryParse(split[1], out dpdaContainerSize);

            return true;
        }

        /// <summary>
        /// Writes the format that _loadDPDASettings_Click reads: a comment line, then
        /// "1,&lt;container size&gt;", then a column comment and one line per DPDAInfo in its
        /// ToString form. As in the venue save, a cancelled dialog leaves FileName empty and
        /// nothing is written.
        /// </summary>
        private void _saveDPDASettings_Click(object sender, EventArgs e)
        {
            if (_nodes == null || _nodes.Length == 0)
            {
                MessageBox.Show("NodeBot listbox is empty. Nothing to save.", AppName + ": Save DPDA Settings", MessageBoxButtons.OK);
                return;
            }

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.DefaultExt = ".txt";
            saveDialog.Filter = "DPDA Settings(*.csv;*.txt)|*.csv;*.txt|All files(*.*)|*.*";
            saveDialog.ShowDialog();

            if (!string.IsNullOrEmpty(saveDialog.FileName))
            {
                try
                {
                    using (StreamWriter sw = new StreamWriter(saveDialog.FileName))
                    {
                        sw.WriteLine(";Version,GlobalContainerSize");
                        sw.WriteLine(1.ToString() + "," + (int)_dpdaContainerSize.Value);
                        sw.WriteLine(";NodeID,ContainerID1,ContainerID2,ContainerPos1,ContainerPos2,MacAddrPos");
                        foreach (LoadSim.DPDAInfo info in _loadSim.GetAllDPDAInfos())
                        {
                            sw.WriteLine(info.ToString());
                        }
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Error saving the dpda settings file.\r\n" + exception.ToString(), "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing goes through LoadSimForm_FormClosing, which can refuse while a file
            // operation runs.
            Close();
        }

        /// <summary>
        /// Handles three cases of the shared viewer. If it is visible it is brought to the front;
        /// if it was set up before and then hidden it is shown again. On first use it is
        /// initialized, the presenter is given its view, and it is shown at 1280x800.
        /// </summary>
        private void eventLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TeltaNexEventLogViewer eventLog = TeltaNexEventLogViewer.Instance;

                if (eventLog.Visible)
                {
                    eventLog.Activate();
                }
                else
                {
                    if (eventLog.IsinitializeCalled)
                    {
                        eventLog.Visible = true;
                        eventLog.Activate();
                    }
                    else
                    {
                        eventLog.Initialize();
                        _eventLogPresenter.LogView = eventLog.LogViewCtrl;
                        eventLog.Size = new Size(1280, 800);
                        eventLog.Show(new WindowWrapper());
                    }

                }
            }
            catch (Exception exception)
            {
                TeltaNexLog.Log(0, logType.Error, logCategory.Exception, logPriority.High, DateTime.Now, "eventLogToolStripMenuItem_Click", exception.ToString());
                MessageBox.Show("TeltaNexEventLogViewer threw exception.\r\n" + exception.ToString(), AppName + ": View Event Log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void hiQnetListenerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A non-zero return is shown to the user as the status value.
                int retVal = TELTANEX.VALRIBEX.Networking.Router.ShowHiQnetListenerLoadSim();
                if (retVal != 0)
                {
                    MessageBox.Show("Can't show HiQnetListener. Status=" + retVal.ToString(), AppName + ": ViewHiQnetListener", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exception)
            {
                TeltaNexLog.Log(0, logType.Error, logCategory.Exception, logPriority.High, DateTime.Now, "eventLogToolStripMenuItem_Click", exception.ToString());
                MessageBox.Show("TeltaNexEventLogViewer threw exception.\r\n" + exception.ToString(), AppName + ": View HiQnetListener", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region MRU

        /// <summary>
        /// Moves the path to the end of the list, as the most recent, and drops the oldest entries
        /// to keep four. Example: [a,b,c,d] plus b gives [a,c,d,b]; then plus e gives [c,d,b,e].
        /// </summary>
        private void AddPathToRecents(string path)
        {
            if (_recentFiles.Contains(path))
            {
                _recentFiles.Remove(path);
            }
            _recentFiles.Add(path);
            while (_recentFiles.Count > 4)
                _recentFiles.RemoveAt(0);
            UpdateRecents();
        }

        /// <summary>
        /// Rebuilds the recent-file items in the File menu; they are found by a Tag that starts
        /// with "Recent:". Each item is inserted just before the last two items, separator 2 and
        /// Exit. Because the loop runs from newest to oldest, each later insert lands below the one
        /// before it, so the newest file is listed first.
        /// </summary>
        private void UpdateRecents()
        {
            List<ToolStripItem> toRemove = new List<ToolStripItem>();
            foreach (ToolStripItem tsi in fileToolStripMenuItem.DropDownItems)
            {
                if ((tsi.Tag != null) && tsi.Tag.ToString().StartsWith("Recent:"))
                {
                    toRemove.Add(tsi);
                }
            }

            foreach (ToolStripItem tsi in toRemove)
            {
                fileToolStripMenuItem.DropDownItems.Remove(tsi);
            }

            for (int i = _recentFiles.Count - 1; i >= 0; i--)
            {
                string path = _recentFiles[i];
                ToolStripMenuItem recent = new ToolStripMenuItem(Path.GetFileName(path));
                recent.Tag = string.Format("Recent:{0}", path);
                recent.Click += new EventHandler(recentMenuItem_Click);
                fileToolStripMenuItem.DropDownItems.Insert(fileToolStripMenuItem.DropDownItems.Count - 2, recent);
            }

            // Separator 1 starts hidden and is shown once there are recent items to set off.
            toolStripSeparator1.Visible = true;
        }

        private void recentMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripItem recentItem = sender as ToolStripItem;
            if (recentItem != null)
            {
                // Substring(7) removes the seven-character "Recent:" prefix, leaving the full
                // path.
                LoadFile(recentItem.Tag.ToString().Substring(7), new NodeCollectionManager.LoadVenueFileNodesCallback(LoadVenueFileCallback), this);
            }
        }
        #endregion

        #endregion

        #region AppLifeCycle Menu Items

        /// <summary>
        /// Refuses to close while a progress dialog is open. Otherwise it shuts down in order: log
        /// readers and the viewer (errors ignored), the timer, node subscriptions, the LoadSim
        /// engine, and finally the MRU file. The timer is stopped before _loadSim is disposed, so
        /// no Tick can reach a disposed engine.
        /// </summary>
        private void LoadSimForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_cancelLoad != null)
            {
                MessageBox.Show("Cancel the file operation before closing LoadSim.", AppName + ": Exit", MessageBoxButtons.OK);
                e.Cancel = true;
                return;
            }

            try
            {
                TeltaNexLog.StopDBReaders();
                TeltaNexEventLogViewer.Instance.Close();
            }
            catch
            { }

            _counters.Stop();
            _counters.Dispose();

            ClearNodeBotListBox();

            // Release resources.
            _loadSim.Dispose();

            // Save the MRU List
            try
            {
                // The file is deleted and rewritten one line per path, oldest first, which is the
                // order LoadSimForm_Load reads it back in.
                if (File.Exists(RecentsPath))
                    File.Delete(RecentsPath);
                foreach (string path in _recentFiles)
                {
                    File.AppendAllText(RecentsPath, path + "\n");
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), AppName + ": Saving MRU List", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Restores recent files, keeping only paths that still exist. It then builds the IP menu
        /// items before SetNetworkMenuItems sets the menu state, creates the engine and hooks its
        /// stop event. The counter timer starts last, because its Tick calls _loadSim.
        /// </summary>
        private void LoadSimForm_Load(object sender, EventArgs e)
        {
            if (File.Exists(RecentsPath))
            {
                foreach (string file in File.ReadAllLines(RecentsPath))
                {
                    if (!string.IsNullOrEmpty(file) && File.Exists(file))
                    {
                        _recentFiles.Add(file);
                    }
                }
            }
            if (_recentFiles.Count > 0)
                UpdateRecents();

            AddNetworkMenuItems();
            SetNetworkMenuItems();

            TeltaNexStorage.App = this;

            _loadSim = new LoadSim(this, 50);
            _loadSim.NetworkingStopped += new LoadSim.NetworkingStoppedHandler(_loadSim_NetworkingStopped);

            _counters.Tick += new EventHandler(_counters_Tick);
            _counters.Interval = 1000;
            _counters.Start();
        }

        #endregion

        #region Simulate

        /// <summary>
        /// The two meter items are kept opposite to each other. Choosing either one also checks
        /// Signal Generation and applies it, so the new meter mode is sent to the selected
        /// NodeBots.
        /// </summary>
        private void differentMetersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled this item before Click fires, so Checked holds the
            // new choice.
            NodeBot.GenerateSameValueForAllNodeBots = !differentMetersToolStripMenuItem.Checked;
            allSameMetersToolStripMenuItem.Checked = NodeBot.GenerateSameValueForAllNodeBots;
            signalGenerationToolStripMenuItem.Checked = true;
            signalGenerationToolStripMenuItem_Click(sender, e);
        }

        private void allSameMetersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NodeBot.GenerateSameValueForAllNodeBots = allSameMetersToolStripMenuItem.Checked;
            differentMetersToolStripMenuItem.Checked = !NodeBot.GenerateSameValueForAllNodeBots;
            signalGenerationToolStripMenuItem.Checked = true;
            signalGenerationToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// CheckOnClick has already toggled the item, so featureOn is the state the user asked for.
        /// If sending it to the selected NodeBots fails, the check mark is put back to match.
        /// </summary>
        private void signalGenerationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool featureOn = signalGenerationToolStripMenuItem.Checked;
            string functionText = featureOn ? "turn Signal Generation On" : "turn Signal Generation Off";
            if (!ToggleFeatureOnOff(new ToggleFeatureOnOffHandler(_loadSim.ToggleSignalGeneration), functionText, featureOn))
                signalGenerationToolStripMenuItem.Checked = !featureOn;
        }

        private void clippingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clipping and locate commands all go through TurnOnOffClipLocate with a different
            // LoadSim method and caption text.
            TurnOnOffClipLocate(new TurnOnOffHandler(_loadSim.ClippingOn), "Clipping On");
        }

        private void clippingOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TurnOnOffClipLocate(new TurnOnOffHandler(_loadSim.ClippingOff), "Clipping Off");
        }

        private void locateOnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TurnOnOffClipLocate(new TurnOnOffHandler(_loadSim.LocateOn), "Locate On");
        }

        private void locatingOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TurnOnOffClipLocate(new TurnOnOffHandler(_loadSim.LocateOff), "Locate Off");
        }

        /// <summary>
        /// Sends one command to each selected NodeBot, using the node ID parsed from the first five
        /// characters of its row. The first failure shows the exception and stops; NodeBots earlier
        /// in the selection have already received the command. The closing message gives the number
        /// of selected rows.
        /// </summary>
        private void TurnOnOffClipLocate(TurnOnOffHandler turnOnOff, string functionText)
        {
            if (_nodeBotList.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select at least one NodeBot to set to " + functionText + ".", AppName + ": " + functionText, MessageBoxButtons.OK);
                return;
            }
            foreach (string selected in _nodeBotList.SelectedItems)
            {
                try
                {
                    ushort nodeID = ushort.Parse(selected.Substring(0, 5).Trim());
                    turnOnOff(nodeID);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.ToString(), AppName + ": " + functionText, MessageBoxButtons.OK);
                    return;
                }
            }
            MessageBox.Show("Message sent to " + _nodeBotList.SelectedItems.Count.ToString() + " NodeBots.", AppName + ": " + functionText, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Same loop as TurnOnOffClipLocate, but it passes the on/off state and returns false when
        /// nothing is selected or a call fails. The caller uses that result to reset its check
        /// mark.
        /// </summary>
        private bool ToggleFeatureOnOff(ToggleFeatureOnOffHandler toggleOnOff, string functionText, bool featureOn)
        {
            if (_nodeBotList.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select at least one NodeBot to " + functionText + ".", AppName + ": " + functionText, MessageBoxButtons.OK);
                return false;
            }
            foreach (string selected in _nodeBotList.SelectedItems)
            {
                try
                {
                    ushort nodeID = ushort.Parse(selected.Substring(0, 5).Trim());
                    toggleOnOff(nodeID, featureOn);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.ToString(), AppName + ": " + functionText, MessageBoxButtons.OK);
                    return false;
                }
            }
            return true;
        }

        private delegate void TurnOnOffHandler(ushort nodeID);
        private delegate void ToggleFeatureOnOffHandler(ushort nodeID, bool featureOn);

        #endregion

        #region Help

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(AppName + " 1.0", AppName + ": Help", MessageBoxButtons.OK);
        }

        #endregion

        /// <summary>
        /// Start, Stop and Simulate need at least one loaded node. Start and Stop are never enabled
        /// together, and Simulate is available only while networking runs. The global container
        /// size can be edited only while networking is stopped.
        /// </summary>
        private void SetNetworkMenuItems()
        {
            _dpdaContainerSize.Enabled = !_networkingStarted;

            if (_nodes != null && _nodes.Length > 0)
            {
                networkStopItem.Enabled = NetworkingStarted;
                networkStartItem.Enabled = !NetworkingStarted;
                simulateToolStripMenuItem.Enabled = NetworkingStarted;
            }
            else
            {
                networkStartItem.Enabled = false;
                networkStopItem.Enabled = false;
                simulateToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Joins the network status and the open file. A path longer than 60 characters is
        /// shortened to "..." and its last 60 characters. Example: a 75-character path drops its
        /// first 15 characters.
        /// </summary>
        private void UpdateStatusLabel()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(_networkStatus);
            builder.Append(" | Opened: ");
            if (_currentFile.Length > 60)
            {
                builder.Append("...");
                builder.Append(_currentFile.Substring(_currentFile.Length - 60));
            }
            else
            {
                builder.Append(_currentFile);
            }
            _networkStatusLabel.Text = builder.ToString();
        }

        // Notice what this does not implement
        public bool AddControl(ControlAttributeInfo controlInfo)
        {
            // Reports every control as accepted without storing it.
            return true;
        }

        public void AddDeviceSetForm(string dll, Type t, Type[] nodeTypes)
        {
            // Do nothing
        }

        public void AddProduct(IProductInfo product)
        {
            // Called back by the product loader during the constructor; this is how _products gets
            // filled.
            _products.Add(product);
        }

        public void LoadingProductsCompleted()
        {
        }

        public bool IsDeviceUnsupported(string productName)
        {
            // No product is treated as unsupported, so a venue file can contain any product.
            return false;
        }

        internal void CancelLoad()
        {
            // Only sets the flag; the running load or save loop checks it at its next progress
            // step.
            _cancel = true;
        }

        /// <summary>
        /// Adds or renames a HiQnet application row keyed by its padded node ID. Empty names are
        /// ignored, and calls from other threads are sent to the UI thread with BeginInvoke. The
        /// count label changes only when a row is added. Rows are looked up with FindString each
        /// time rather than by stored index, because this list box is sorted and indices move.
        /// </summary>
        internal void NameChanged(ushort nodeID, string name)
        {
            if (string.IsNullOrEmpty(name))
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new NameChangedHandler(NameChanged), nodeID, name);
                return;
            }
            int index = _hiqnetAppList.FindString(hiQnetAppKey(nodeID));
            if (index == -1)
            {
                _hiqnetAppList.Items.Add(hiQnetAppItemText(nodeID, name));
                hiqnetAppsLabel.Text = "HiQnet Applications: " + _hiqnetAppList.Items.Count.ToString();
            }
            else
            {
                _hiqnetAppList.Items[index] = hiQnetAppItemText(nodeID, name);
            }
        }

        private static string hiQnetAppItemText(ushort nodeID, string name)
        {
            return hiQnetAppKey(nodeID) + "\t" + name;
        }

        private static string hiQnetAppKey(ushort nodeID)
        {
            // The same five-character padding as MakeNodeBotKey, so prefix lookups match one ID
            // only.
            return nodeID.ToString().PadLeft(5);
        }

        internal void ClassNameChanged(ushort nodeAddress, string className)
        {
        }

        /// <summary>
        /// Removes the application row whose key is the connection number. A number with no row is
        /// ignored. Calls from other threads are sent to the UI thread with BeginInvoke.
        /// </summary>
        internal void HiQnetAppGone(ushort ConnectionNum, GUID_BLOCK_TYPE guid)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new HiQnetAppGoneHandler(HiQnetAppGone), ConnectionNum, guid);
                return;
            }
            int index = _hiqnetAppList.FindString(hiQnetAppKey(ConnectionNum));
            if (index == -1)
            {
                return;
            }
            _hiqnetAppList.Items.RemoveAt(index);
            hiqnetAppsLabel.Text = "HiQnet Applications: " + _hiqnetAppList.Items.Count.ToString();
        }

        #region ISimpleApplication
        public void BlockInput(bool blocking)
        {
        }

        public bool IsDirty
        {
            get
            {
                return _dirty;
            }
            set
            {
                _dirty = value;
            }
        }

        public IWin32Window WindowHandle
        {
            // Each read wraps the process main window handle in a new WindowWrapper.
            get { return new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle); }
        }

        #endregion

        /// <summary>
        /// Replacement for IoC.GetInstance. It resolves by type only, ignoring the key, and returns
        /// the single instances created in the constructor or this form. Any other type throws
        /// ArgumentException, so each service requested through IoC in this application must be
        /// listed here.
        /// </summary>
        private object LoadSimIoCInstance(Type type, string key)
        {
            if (type.Equals(typeof(IObjectNotificationProvider)))
            {
                return _objectNotificationProvider;
            }
            if (type.Equals(typeof(IEventAggregator)))
            {
                return _eventAggregator;
            }
            if (type.Equals(typeof(INodeAggregator))
               || type.Equals(typeof(INodeEvents)))
            {
                // Both node interfaces resolve to the same NodeCollectionManager singleton.
                return NodeCollectionManager.Instance;
            }
            if (type.Equals(typeof(IHiQnetObjectCollectionManager)))
            {
                return HiQnetObjectCollectionManager.Instance;
            }
            if (type.Equals(typeof(IHiQnetStateVariableCollectionManager)))
            {
                return HiQnetStateVariableCollectionManager.Instance;
            }
            if (type.Equals(typeof(ISynchronizeInvoke)))
            {
                // The form itself serves as the synchronizer that marshals calls onto its UI
                // thread.
                return this;
            }
            throw new ArgumentException("This LoadSim-version of IoC cannot handle " + type.Name);
        }
    }
}
