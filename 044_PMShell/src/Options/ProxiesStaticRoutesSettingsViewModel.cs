/*
 * Keeps an options page's editable lists of static routes and proxy connections in step with the
 * shared preferences held by the options container. On construction both view collections are
 * filled from Prefs. Most actions first check that Ethernet interfaces are configured, then change
 * the view collection and the matching Prefs list together, and queue a NetworkConfigChanged
 * notification on the container. Selection properties drive the Caliburn.Micro Can* guards for the
 * remove buttons. ValidatePage runs a parser over both lists before the page is accepted.
 */
#region Using statements
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using TELTANEX.VALRIBEX.Networking;
using Foundation;
using Foundation.Interfaces;
using Utilities;
#endregion

namespace PMShell.Options
{
    /// <summary>
    ///  Populate and manage the Static Route and Proxy Connections configurations
    /// </summary>
    public class ProxiesStaticRoutesSettingsViewModel : ViewAware, IProxiesStaticRoutesOptionsPage
    {

        #region Member Variables
        /// <summary>
        /// Backing field for IsControlsEnabled; starts false.
        /// </summary>
        private bool _isControlsEnabled;
        /// <summary>
        /// View-bound lists; the add, remove and import actions mirror each change into
        /// Prefs.ProxyInfo or Prefs.StaticRoutes so both sides hold the same entries.
        /// </summary>
        private LazyObservableCollection<IProxyInfo> _proxyConnections = new LazyObservableCollection<IProxyInfo>();
        private LazyObservableCollection<IStaticRouteItem> _staticRoutes = new LazyObservableCollection<IStaticRouteItem>();

        /// <summary>
        /// Selections bound to the list views; their setters also refresh the matching CanRemove
        /// guard.
        /// </summary>
        private IStaticRouteItem _currentlySelectedStaticRoute;
        private IProxyInfo _currentlySelectedProxyConnection;
        /// <summary>
        /// Address given to each newly added static route and proxy until the user edits it.
        /// </summary>
        private const string DEFAULT_ROUTE_IP = "0.0.0.0";
        #endregion
        
        #region Member properties
        /// <summary>
        /// Source of Prefs, the proxy reload and the NetworkConfigChanged notification that the
        /// actions queue.
        /// </summary>
        private readonly IPMSupportOptions _prefsContainer;
        private readonly IDiscoveryManager _discoveryManager;
        private IProxyInfoParser _proxyInfoParser;
        #endregion
        #region Initialization
        public ProxiesStaticRoutesSettingsViewModel(IPMSupportOptions prefsContainer, IDiscoveryManager discoveryManager, IProxyInfoParser proxyParser)
        {
            // All three dependencies are passed to GuardClause.Confirm before any field is set.
            GuardClause.Confirm("ProxiesStaticRoutesSettingsViewModel", prefsContainer, discoveryManager, proxyParser);

            _prefsContainer = prefsContainer;
            _discoveryManager = discoveryManager;
            _proxyInfoParser = proxyParser;
            // Fills the view collections from Prefs so the page opens showing the saved routes and
            // proxies.
            Initialize();
        }
        #endregion
       
        #region Properties/handlers

        /// <summary>
        /// When the number of Ethernet Interfaces is 0, disable the controls on the page
        /// </summary>
        public bool IsControlsEnabled
        {
            get { return _isControlsEnabled; }
            set
            {
                // Equal values return early, so bindings are not notified when nothing changed.
                if (_isControlsEnabled == value) return;
                _isControlsEnabled = value;
                NotifyOfPropertyChange(() => IsControlsEnabled);
            }
        }
        #endregion

        #region Static Routes - Properties/Event handlers

        /// <summary>
        /// Collection of Static routes, newly added routes will be added to this collection 
        /// and bound to view directly
        /// </summary>
        public LazyObservableCollection<IStaticRouteItem> StaticRoutes
        {
            get { return _staticRoutes; }
            set { _staticRoutes = value; }
        }

        /// <summary>
        /// The active selection in the Static Routes listview
        /// </summary>
        public IStaticRouteItem CurrentlySelectedStaticRoute
        {
            get
            {
                return _currentlySelectedStaticRoute;
            }
            set
            {
                _currentlySelectedStaticRoute = value;
                NotifyOfPropertyChange(() => CurrentlySelectedStaticRoute);
                // Raising CanRemoveStaticRoute lets Caliburn.Micro re-evaluate the guard, so the
                // remove button enables once a route is selected and disables when the selection
                // becomes null.
                NotifyOfPropertyChange(() => CanRemoveStaticRoute);
            }

        }

        public bool CanRemoveStaticRoute
        {
            get { return CurrentlySelectedStaticRoute != null; }
        }

        /// <summary>
        /// Adds default route to the collection
        /// </summary>
        public void AddStaticRoute()
        {
            // Without configured Ethernet interfaces, IsEthernetConfigured shows an error and
            // nothing is added.
            if (IsEthernetConfigured())
            {
                StaticRouteItem defaultRoute = new StaticRouteItem(DEFAULT_ROUTE_IP, true);
                // The new route goes into both the view list and Prefs so the two stay in step.
                StaticRoutes.Add(defaultRoute);
                _prefsContainer.Prefs.StaticRoutes.Add(defaultRoute);
                // Selecting the new route also enables the remove button through
                // CanRemoveStaticRoute.
                CurrentlySelectedStaticRoute = defaultRoute;
                
                // The container's NetworkConfigChanged is queued through IdleMethodManager rather
                // than called directly.
                IdleMethodManager.Queue(() => _prefsContainer.NetworkConfigChanged(this));
            }
        }

        public void RemoveStaticRoute()
        {
            if (IsEthernetConfigured())
            {
                // The index is taken before removal so a neighbouring route can be selected
                // afterwards.
                int index = StaticRoutes.IndexOf(CurrentlySelectedStaticRoute);
                _prefsContainer.Prefs.StaticRoutes.Remove(CurrentlySelectedStaticRoute);
                StaticRoutes.Remove(CurrentlySelectedStaticRoute);
                // Keeps the selection at the same position, or moves it to the new last item: with
                // three routes, removing index 2 leaves a count of 2, so index 1 is chosen;
                // removing index 0 selects the route that moved into index 0. When the list is
                // empty, no new selection is made.
                if (StaticRoutes.Count != 0)
                    CurrentlySelectedStaticRoute = (index >= StaticRoutes.Count) ? StaticRoutes[index - 1] : StaticRoutes[index];

                IdleMethodManager.Queue(() => _prefsContainer.NetworkConfigChanged(this));
            }
        }

        public void AutoPopulateWithDiscoveredDevices()
        {
            if (IsEthernetConfigured())
            {
                // The question is asked only when routes exist; answering No keeps them, and
                // discovered routes are appended after them.
                if (StaticRoutes.Count != 0)
                {
                    WPFMessageBoxResult result = WPFMessageBox.Show("Static Routes", "Do you wish to remove the current routes first?",
                                                                              WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Question);
                    if (result == WPFMessageBoxResult.Yes)
                    {
                        StaticRoutes.Clear();
                        _prefsContainer.Prefs.StaticRoutes.Clear();
                    }
                }

                List<IDetectedNode> nodeList = _discoveryManager.OnlineNodeList;
                foreach (IDetectedNode node in nodeList)
                {
                    // Nodes whose NetInfo is not ITCPNetInfo carry no IP address here and are
                    // skipped.
                    ITCPNetInfo tcpInfo = node.NetInfo as ITCPNetInfo;
                    if (tcpInfo != null)
                    {
                        if (node.ClassID == 0) continue;
                        // An address already in StaticRoutes, including one added earlier in this
                        // loop, is not added again.
                        if (StaticRoutes.Any(x => x.EP.Address.Equals(tcpInfo.IpAddress))) continue; // skip duplicates
                        // A discovered route gets the node's IP as a string and the same true flag
                        // as a default route.
                        StaticRouteItem discoveredNode = new StaticRouteItem(tcpInfo.IpAddress.ToString(), true);
                        StaticRoutes.Add(discoveredNode);
                        _prefsContainer.Prefs.StaticRoutes.Add(discoveredNode);
                    }
                }

                // One notification is queued after the whole batch, even when no node was added.
                IdleMethodManager.Queue(() => _prefsContainer.NetworkConfigChanged(this));
            }
        }
        
        public void PullStaticRoutesFromFileOnDisk()
        {
            // The && order means the import question is asked only once Ethernet interfaces are
            // configured.
            if (IsEthernetConfigured() && ConfirmImportFromFileOnDisk())
            {
                // Both lists are cleared first, so the file replaces the current routes rather
                // than extending them.
                StaticRoutes.Clear();
                _prefsContainer.Prefs.StaticRoutes.Clear();
                
                // The routes read from disk are added to both lists, keeping them in step.
                List<IStaticRouteItem> routesFromDisk = StaticRouteCollection.GetInstance().ReadStaticRoutesFromFileOnDisk(null);
                StaticRoutes.AddRange(routesFromDisk);
                _prefsContainer.Prefs.StaticRoutes.AddRange(routesFromDisk);

                IdleMethodManager.Queue(() => _prefsContainer.NetworkConfigChanged(this));
            }
        }
        #endregion
        
        #region Proxy Connections - Properties/Event handlers

        /// <summary>
        /// Collection of Proxy Connections, newly added entries will be added to this collection
        /// and bound to view directly
        /// </summary>
        public LazyObservableCollection<IProxyInfo> ProxyConnections
        {
            get { return _proxyConnections; }
            set { _proxyConnections = value; }
        }

        public IProxyInfo CurrentlySelectedProxyConnection
        {
            get
            {
                return _currentlySelectedProxyConnection;
            }
            set
            {
                _currentlySelectedProxyConnection = value;
                NotifyOfPropertyChange(() => CurrentlySelectedProxyConnection);
                // Refreshes the remove-proxy guard in the same way as the static-route selection
                // does.
                NotifyOfPropertyChange(() => CanRemoveProxyConnection);
            }

        }

        public bool CanRemoveProxyConnection
        {
            get { return CurrentlySelectedProxyConnection != null; }
        }

        /// <summary>
        /// Adds default Proxy Connection to the collection
        /// </summary>
        public void AddProxyConnection()
        {
            if (IsEthernetConfigured())
            {
                // The proxy is added to Prefs and the view list, then selected so
                // CanRemoveProxyConnection becomes true.
                ProxyInfo defaultProxy = new ProxyInfo(DEFAULT_ROUTE_IP, true);
                _prefsContainer.Prefs.ProxyInfo.Add(defaultProxy);
                _proxyConnections.Add(defaultProxy);
                CurrentlySelectedProxyConnection = defaultProxy;

                IdleMethodManager.Queue(() => _prefsContainer.NetworkConfigChanged(this));
            }
        }

        public void RemoveProxyConnection()
        {
            // Same reselection rule as RemoveStaticRoute: the item now at the removed index is
            // selected, or the previous one when the last item was removed.
            int index = ProxyConnections.IndexOf(CurrentlySelectedProxyConnection);
            _prefsContainer.Prefs.ProxyInfo.Remove(CurrentlySelectedProxyConnection);
            _proxyConnections.Remove(CurrentlySelectedProxyConnection);

            if (_proxyConnections.Count != 0)
            {
                CurrentlySelectedProxyConnection = (index >= _proxyConnections.Count) ? _proxyConnections[index-1] : _proxyConnections[index];
            }

            IdleMethodManager.Queue(() => _prefsContainer.NetworkConfigChanged(this));
        }
        
        public void PullProxiesFromFileOnDisk()
        {
            if (IsEthernetConfigured() && ConfirmImportFromFileOnDisk())
            {
                // The view list is rebuilt from Prefs.ProxyInfo only after the container has
                // reloaded that list from disk.
                _prefsContainer.LoadProxiesFromDisk();
                ProxyConnections.Clear();
                ProxyConnections.AddRange(_prefsContainer.Prefs.ProxyInfo);
                
                IdleMethodManager.Queue(() => _prefsContainer.NetworkConfigChanged(this));
            }
        }
        #endregion

        #region Non-"public" implementation
        /// <summary>
        /// Proxies are checked first; &amp;&amp; stops at the first failure, so at most one warning
        /// box is shown per call.
        /// </summary>
        public bool ValidatePage()
        {
            return ValidateProxies() && ValidateStaticRoutes();
        }

        private void Initialize()
        {
            _staticRoutes.AddRange(_prefsContainer.Prefs.StaticRoutes);
            _proxyConnections.AddRange(_prefsContainer.Prefs.ProxyInfo);
        }

        /// <summary>
        /// Returns true only when Prefs lists at least one Ethernet interface. Otherwise it shows
        /// one of two errors and returns false, and the callers then make no change. Which error
        /// appears depends on whether Windows reports any network as available.
        /// </summary>
        private bool IsEthernetConfigured()
        {
            if (_prefsContainer.Prefs.EthernetInfo == null || _prefsContainer.Prefs.EthernetInfo.Count == 0)
            {
                if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                {
                    var result = WPFMessageBox.Show(TeltaNexStrings.APP_NAME, "There are currently no network adapters enabled in Windows",
                                                                          WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
                    return false;
                }

                var networkResult = WPFMessageBox.Show(TeltaNexStrings.APP_NAME, 
                                                       "There are currently no Ethernet Interfaces specified." + Environment.NewLine +
                                                       "Please choose at least one Ethernet Interface from the Network Connectivity Page in the Application Options before adding proxy connections.",
                                                       WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
                return false;
            }
            return true;
        }

        private bool ValidateStaticRoutes()
        {
            // Route IPs are collected and given to a new ProxyInfoParser; any non-empty message it
            // returns fails validation and is shown as a warning.
            string message = string.Empty;
            List<string> proxyInfoList = new List<string>();
            foreach (IStaticRouteItem sri in _staticRoutes)
            {
                proxyInfoList.Add(sri.IP);
            }
            ProxyInfoParser parser = new ProxyInfoParser();
            parser.ParseProxyInfo(proxyInfoList, out message);
            if(!String.IsNullOrEmpty(message))
            {
                WPFMessageBoxResult result = WPFMessageBox.Show("Duplicate Static Routes", message,
                                               WPFMessageBoxButtons.OK, WPFMessageBoxImage.Warning);
                return false;
            }
            return true;
        }

        private bool ValidateProxies()
        {
            // Works like ValidateStaticRoutes but passes each proxy's IPAddressWithPort, so the
            // port is part of what the parser checks.
            string message = string.Empty;
            List<string> proxyInfoList = new List<string>();
            foreach (IProxyInfo pi in _proxyConnections)
            {
                proxyInfoList.Add(pi.IPAddressWithPort);
            }
            ProxyInfoParser parser = new ProxyInfoParser();
            parser.ParseProxyInfo(proxyInfoList, out message);
            if (!String.IsNullOrEmpty(message))
            {
                WPFMessageBoxResult result = WPFMessageBox.Show("Duplicate Proxy Connections", message,
                                               WPFMessageBoxButtons.OK, WPFMessageBoxImage.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ask user to confirm if this action needs to be performed, if yes clear the existing proxy connections collection, and fetch 
        /// the data from the prefs file and refresh the view
        /// </summary>
        private bool ConfirmImportFromFileOnDisk()
        {
            // Returns true only for a Yes answer; any other result returns false and the import is
            // skipped.
            var result = WPFMessageBox.Show("Import", "This action will clear the existing entries and fetch the latest data from the file on disk. Do you want to proceed?", WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Question);
            return result == WPFMessageBoxResult.Yes;

        }
        #endregion

    }
}
