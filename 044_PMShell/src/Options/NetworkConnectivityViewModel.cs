/*
 * Keeps the stored network interface entries in the options preferences in step with the machine's
 * adapters and shows them as a bindable list. On construction it drops stored entries that fail
 * the address check, or that name All Adapters when not running as a server. It then appends an
 * entry for each active IP address that is not yet stored. When the view loads, and after each add
 * or remove, the list is rebuilt from the preferences, and the preferences container is told that
 * the network configuration changed. Adds go through a separate dialog view model, which reports
 * back by publishing an AddConnectionEvent that this page receives through the event aggregator.
 */
using Caliburn.Micro;
using EventLog;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;

namespace PMShell.Options
{
    public class NetworkConnectivityViewModel : ViewAware, IOptionsPage, IHandle<AddConnectionEvent>
    {
        #region Fields

        private readonly IPMSupportOptions _prefsContainer;
        private readonly IAddNetworkConnection _addNetworkConnection;
        private string _selectedEthernetInterface;
        /// <summary>
        /// Position of the selected row, where -1 means no selection; RemoveConnection leaves the
        /// preferences untouched in that case.
        /// </summary>
        private int _ethernetInterfaceIndex;
        private readonly IEventAggregator _events;
        /// <summary>
        /// PopulateBoxes rebuilds this collection in place, so a bound view sees Clear and Add
        /// notifications rather than a new collection.
        /// </summary>
        private BindableCollection<NICItem> _ethernetInterface = new BindableCollection<NICItem>();
        private bool _isControlsEnabled = true;

        #endregion Fields

        #region Constructor

        public NetworkConnectivityViewModel(IPMSupportOptions prefsContainer, IAddNetworkConnection addNetworkConnection, IEventAggregator events)
        {
            HLogger.Debug("NetworkConnectivityViewModel: Constructor - Creating Network Connectivity page", "ApplicationOptions");
            
            if (prefsContainer == null || addNetworkConnection == null || events == null)
            {
                throw new ArgumentNullException();
            }
            _prefsContainer = prefsContainer;
            _addNetworkConnection = addNetworkConnection;
            _events = events;
            // Subscribing lets Handle receive the AddConnectionEvent messages that the add dialog
            // publishes.
            _events.Subscribe(this);
            // Runs before any view exists, so the preferences are already pruned and topped up
            // when PopulateBoxes first reads them.
            FixUpDeadIPAddresses();
            
            HLogger.Debug("NetworkConnectivityViewModel: Constructor - Network Connectivity page created", "ApplicationOptions");
        }
        #endregion Constructor

        #region IViewAware

        protected override void OnViewLoaded(object view)
        {
            HLogger.Debug("NetworkConnectivityViewModel: OnViewLoaded - Entry", "ApplicationOptions");
            
            base.OnViewLoaded(view);
            // Loading waits for the view so that the list reflects the preferences as they stand
            // when the page is shown, not when it was built.
            this.Initialize();
            
            HLogger.Debug("NetworkConnectivityViewModel: OnViewLoaded - Exit", "ApplicationOptions");
        }

        #endregion IViewAware

        #region Properties

        public BindableCollection<NICItem> EthernetInterface
        {
            get => _ethernetInterface;
            set
            {
                if (_ethernetInterface == value) return;

                _ethernetInterface = value;
                NotifyOfPropertyChange(() => EthernetInterface);
            }
        }

        public string SelectedEthernetInterface
        {
            get => _selectedEthernetInterface;
            set
            {
                if (_selectedEthernetInterface == value) return;

                _selectedEthernetInterface = value;
                NotifyOfPropertyChange(() => SelectedEthernetInterface);
            }
        }

        public int EthernetInterfaceIndex
        {
            get => _ethernetInterfaceIndex;
            set
            {
                if (_ethernetInterfaceIndex == value) return;
                _ethernetInterfaceIndex = value;
                NotifyOfPropertyChange(() => EthernetInterfaceIndex);
            }
        }

		/// <summary>
		/// Set true by every add or remove through NetworkSettingsChanged; nothing in this class
		/// sets it back to false.
		/// </summary>
		public bool ChangedNetworkConfig { get; internal set; }

        /// <summary>
        /// Property to enable / disable controls during server startup
        /// </summary>
        public bool IsControlsEnabled
        {
            get => _isControlsEnabled;
            set
            {
                if (_isControlsEnabled == value) return;
                _isControlsEnabled = value;
                NotifyOfPropertyChange(() => IsControlsEnabled);
            }
        }

        #endregion Properties

        #region Menu and Button handling

        public void AddConnection()
        {
            HLogger.Information("NetworkConnectivityViewModel: AddConnection - Opening Add Network Connection dialog", "ApplicationOptions");
            
            try
            {
                // Finds the view registered for the dialog view model and binds the two; a failure
                // here is logged and reported, and the options page stays open.
                UIElement view = ViewLocator.LocateForModel(_addNetworkConnection, null, null);
                ViewModelBinder.Bind(_addNetworkConnection, view, null);
            }
            catch (Exception exception)
            {
                HLogger.Error("NetworkConnectivityViewModel: AddConnection - Error opening dialog: " + exception.Message, "ApplicationOptions");
                ExceptionTracker.Send(exception);
                Debug.WriteLine(exception.Message);
                TeltaNexLog.Log(0, logType.Error, logCategory.TagFinder, logPriority.High, DateTime.Now,
                    "NetworkConnectivityOptions", exception.ToString());
            }
        }

        public void RemoveConnection()
        {
            HLogger.Information($"NetworkConnectivityViewModel: RemoveConnection - Removing connection at index {EthernetInterfaceIndex}", "ApplicationOptions");
            
            if (EthernetInterfaceIndex != -1)
            {
                // When the All Adapters row is the selection, the first stored entry that is
                // exactly the text All Adapters is removed.
                if (SelectedEthernetInterface.Equals(NICItem.AllAdapters.ToString()))
                {
                    HLogger.Debug("NetworkConnectivityViewModel: RemoveConnection - Removing All Adapters", "ApplicationOptions");
                    _prefsContainer.Prefs.EthernetInfo.Remove("All Adapters");
                }
                _prefsContainer.Prefs.EthernetInfo.RemoveAll((c => SelectedEthernetInterface.StartsWith(c)));
            }
            // Runs even when no row was selected, so the list is rebuilt and a change is reported
            // either way.
            NetworkSettingsChanged(this);
        }

        public void NetworkSettingsChanged(object sender)
        {
            HLogger.Debug("NetworkConnectivityViewModel: NetworkSettingsChanged - Network configuration changed", "ApplicationOptions");
            // The list is rebuilt first, then the container is notified with the originating
            // object as sender, and only then is the change flag set.
            PopulateBoxes();
            _prefsContainer.NetworkConfigChanged(sender);
            ChangedNetworkConfig = true;
        }

        #endregion Menu and Button handling

        /// <summary>
        /// called from Dialog
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AddConnectionEvent message)
        {
            HLogger.Debug("NetworkConnectivityViewModel: Handle(AddConnectionEvent) - Processing connection add event", "ApplicationOptions");
            // The new connection object is passed on as the sender of the change notification.
            NetworkSettingsChanged(message.Connection);
        }

        #region Methods

        private void FixUpDeadIPAddresses()
        {
            // Entries to delete are collected here and removed only after the loop, so the
            // preferences list is not modified while it is being enumerated.
            List<string> badAddrs = new List<string>();

            // Holds the first fields of entries that passed the address check; it is used later to
            // skip active addresses that are already stored.
            List<string> currentEthInfo = new List<string>();
            foreach (string item in _prefsContainer.Prefs.EthernetInfo)
            {
                string[] nicInfo = item.Split('\t');
                TelnetLog.Assert(nicInfo.Length > 0);

                // The first tab-separated field is taken as the entry's address; an entry with no
                // tab gives one field equal to the whole string.
                string currentAddr = nicInfo.Length > 0 ? nicInfo[0] : item;
                // An entry counts as All Adapters when its first field is that exact text, or when
                // it has at least four fields and the fourth field is that text.
                if (currentAddr.Equals("All Adapters") ||
                   ((nicInfo.Length > 3 && nicInfo[3].Equals("All Adapters"))))
                {
                    // Remove the "All Adapters" option unless running as a server.
                    if (!ApplicationState.IsServer)
                    {
                        badAddrs.Add(item);
                        continue;
                    }

					// On a server All Adapters stands alone, so no single adapter is added to it.
					return;
                }

                var nicItems = new List<NICItem>();
                // Entries whose fields fail DiscoveryManager's check are dropped; the NICItem list
                // passed to the check is not used again here.
                if (DiscoveryManager.IsGoodIPAddress(nicInfo, nicItems))
                {
                    currentEthInfo.Add(currentAddr);
                    continue;
                }

                badAddrs.Add(item);
            }

            // This is reached only when no All Adapters entry was met on a server, because that
            // case returns from the method before any removal or addition.
            foreach (string item in badAddrs)
            {
                _prefsContainer.Prefs.EthernetInfo.Remove(item);
            }

            // For each active address with no stored entry, one entry is appended for every
            // interface whose TCP/IP data carries that exact address, so two matching interfaces
            // give two entries.
            foreach (IPAddress ipAddr in IQTCP.ActiveIPAddresses)
            {
                // Matching compares the text form of the address with the stored first fields, so
                // only identical text counts as already stored.
                bool isAlreadyThere = currentEthInfo.Any(x => x.Equals(ipAddr.ToString()));
                if (isAlreadyThere)
                {
                    continue;
                }
                // We need to make sure this an IP interface that we have not already captured.
                foreach (var netInfoInterfaceData in Router.GetNetworkInterfaceData())
                {
                    // Interfaces without TCP/IP information are skipped.
                    var netInfo = netInfoInterfaceData.NetInfo as TCPIPNetworkInfo;
                    if (netInfo == null)
                    {
                        continue;
                    }

                    if (netInfo.IPAddr.Equals(ipAddr) == false)
                    {
                        continue;
                    }
                    
                    // Built from the matching interface and stored as the text from
                    // NICItem.ToString, which PopulateBoxes later turns back into a NICItem
                    // through its string constructor.
                    var newNICInfo = new NICItem
                    {
                        IPAddr = ipAddr.ToString(),
                        MACAddr = MacAddress.ToString(netInfo.MacAddr),
                        IsDHCP = netInfo.UseDHCP ? "DHCP" : "Static",
                        Name = netInfoInterfaceData.Name,
                        Description = netInfoInterfaceData.Description
                    };

                    _prefsContainer.Prefs.EthernetInfo.Add(newNICInfo.ToString());
                }
            }
        }

        private void Initialize()
        {
            HLogger.Information("NetworkConnectivityViewModel: Initialize - Loading network connectivity settings", "ApplicationOptions");
            
            try
            {
                PopulateBoxes();
                // Reset after the rebuild so that no row starts selected.
                EthernetInterfaceIndex = -1;
                
                HLogger.Debug($"NetworkConnectivityViewModel: Initialize - Loaded {EthernetInterface.Count} network interfaces", "ApplicationOptions");
            }
            catch (Exception exception)
            {
                // Load failures are logged and reported but not rethrown, and the list keeps
                // whatever PopulateBoxes had added.
                HLogger.Error("NetworkConnectivityViewModel: Initialize - Error: " + exception.Message, "ApplicationOptions");
                ExceptionTracker.Send(exception);
                Debug.WriteLine(exception.Message);
                TeltaNexLog.Log(0, logType.Warning, logCategory.TagFinder, logPriority.Low, DateTime.Now,
                    "NetworkConnectivityOptions", exception.ToString());
            }
        }

        private void PopulateBoxes()
        {
            HLogger.Trace("NetworkConnectivityViewModel: PopulateBoxes - Refreshing network interface list", "ApplicationOptions");
            
            EthernetInterface.Clear();

            bool allAdapters = false;
            // Only an entry that is exactly All Adapters turns on this mode, and then the list
            // shows that single item and no others.
            if (_prefsContainer.Prefs.EthernetInfo.Any(s => s == "All Adapters"))
            {
                HLogger.Debug("NetworkConnectivityViewModel: PopulateBoxes - All Adapters mode enabled", "ApplicationOptions");
                EthernetInterface.Add(NICItem.AllAdapters);
                allAdapters = true;
            }

            if (allAdapters == false)
            {
                // Otherwise each stored string becomes one row, in stored order.
                _prefsContainer.Prefs.EthernetInfo.ForEach(ethInfo => EthernetInterface.Add(new NICItem(ethInfo)));
            }
        }

        #endregion Methods
    }
}
