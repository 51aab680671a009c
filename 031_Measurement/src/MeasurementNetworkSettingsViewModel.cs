/*
 * Edits and applies the connection settings for an external measurement application. The endpoint
 * is either picked from addresses found by a network broadcast or typed into four octet boxes and
 * a port box. When the view loads, values come from the settings model; string setters range-check
 * each box; IsDirty compares the edited state with the model. AcceptChanges validates, writes the
 * model, drops any open connection and reconnects when needed, then either closes the window or
 * resets the fields to the local IPv4 address. Discovery and file-clear events from the event
 * aggregator update the candidate list and the fields.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using PMComponents.Controls;
using PMComponents.Interfaces;
using Utilities;

namespace Measurement
{
    public class MeasurementNetworkSettingsViewModel : Screen, IMeasurementNetworkSettingsViewModel, IHaveMeasurementChange, IHandle<PMSmaartAppDiscovered>, IHandle<FileClearEvent>
    {
        /// <summary>
        /// Each address box holds one dotted-decimal octet. The first box uses MIN_IP_BOX_VALUE +
        /// 1, so it accepts 1 to 254, while the other three accept 0 to 254. The port accepts 1 to
        /// 65535.
        /// </summary>
        private const int MIN_IP_BOX_VALUE = 0;
        private const int MAX_IP_BOX_VALUE = 254;
        private const int MIN_PORT_NUMBER = 1;
        private const int MAX_PORT_NUMBER = 65535;

        private readonly IMeasurementSettingModel _settingsModel;
        private readonly ISAPIConnectionManager _connectionManager;
        private readonly IMeasurementControlPanelViewModel _msrmtControlPanelVM;
        private readonly IMeasurementMessageManager _msrmtManager;
        private readonly IStateMachine _stateMachine;
        private readonly IEventAggregator _events;

        private bool _smaartAPI;
        private bool _sysTuneAPI;
        private ObservableCollection<IPEndPoint> _discoveredSmaartApps;
        private IPEndPoint _selectedSmaartApp;
        private bool _isControlsEnabled;
        private int _portNumber;
        private int _firstIPAddr;
        private int _secondIPAddr;
        private int _thirdIPAddr;
        private int _fourthIPAddr;
        private bool _isAutoScan;
        /// <summary>
        /// Set by SetForcedIsDirty, this makes IsDirty true whatever the compared values are, until
        /// a successful connection in AcceptChanges clears it.
        /// </summary>
        private bool _isForced = false;

        public MeasurementNetworkSettingsViewModel(IMeasurementSettingModel settingsModel, ISAPIConnectionManager connectionManager,
            IMeasurementControlPanelViewModel msrmtControlPanelVM, IMeasurementMessageManager msrmtManager, IStateMachine stateMachine, IEventAggregator events)
        {
            GuardClause.Confirm("PlatformSelectionViewModel", settingsModel, connectionManager, msrmtControlPanelVM, msrmtManager, stateMachine, events);
            _settingsModel = settingsModel;
            _connectionManager = connectionManager;
            _msrmtControlPanelVM = msrmtControlPanelVM;
            _msrmtManager = msrmtManager;
            _stateMachine = stateMachine;
            _events = events;
            _events.Subscribe(this);
            // Pre-fills the boxes with this machine's first IPv4 address and the default port, or
            // zeroes them when no network is available. LoadDataFromModel later overwrites them
            // when the view loads.
            SetAddressPort(GetLocalIPAddress());
            _discoveredSmaartApps = new ObservableCollection<IPEndPoint>();
            DisplayName = "Connect to Measurement System";
        }
        public MeasurementPlatform PlatformSelected { get; set; }

        public string SmaartText
        {
            get { return "Smaart"; }
        }

        public string SysTunetext
        {
            get { return "SysTune (Coming Soon)"; }
        }

        public bool SmaartAPI
        {
            get { return _smaartAPI; }
            set
            {
                if (_smaartAPI == value)
                {
                    return;
                }

                _smaartAPI = value;
                // Setting either flag rewrites PlatformSelected. Both flags are notified so the
                // view also refreshes the other option.
                UpdatePlatformType();

                NotifyOfPropertyChange(() => IsDirty);
                NotifyOfPropertyChange(() => SmaartAPI);
                NotifyOfPropertyChange(() => SysTuneAPI);
            }
        }

        public bool SysTuneAPI
        {
            get { return _sysTuneAPI; }
            set
            {
                if (_sysTuneAPI == value)
                {
                    return;
                }

                _sysTuneAPI = value;
                UpdatePlatformType();

                NotifyOfPropertyChange(() => IsDirty);
                NotifyOfPropertyChange(() => SmaartAPI);
                NotifyOfPropertyChange(() => SysTuneAPI);
            }
        }

        public bool IsControlsEnabled
        {
            get
            {
                return _isControlsEnabled;
            }
            set
            {
                if (value == _isControlsEnabled)
                {
                    return;
                }
                _isControlsEnabled = value;
               
            }
        }
        public bool IsAppDiscovered { get; set; }

        public bool AutoScanSmartApplication
        {
            get
            {
                return _isAutoScan;
            }
            set
            {
                _isAutoScan = value;
                NotifyOfPropertyChange(() => AutoScanSmartApplication);
            }
        }

        public ObservableCollection<IPEndPoint> DiscoveredSmaartApps
        {
            get
            {
                return _discoveredSmaartApps;
            }
            set
            {
                if (_discoveredSmaartApps == value)
                {
                    return;
                }

                _discoveredSmaartApps = value;
            }
        }

        public IPEndPoint SelectedSmaartApp
        {
            get
            {
                return _selectedSmaartApp;
            }
            // This is a reference comparison: a different IPEndPoint instance with the same
            // address and port still counts as a change and raises notifications.
            set
            {
                if (_selectedSmaartApp == value)
                {
                    return;
                }

                _selectedSmaartApp = value;
                NotifyOfPropertyChange(() => IsDirty);
                NotifyOfPropertyChange(() => SelectedSmaartApp);
            }
        }

        public string FirstIPAddr
        {
            get
            {
                return _firstIPAddr.ToString();
            }
            // Null, non-numeric or out-of-range input leaves the stored octet unchanged. For
            // example, "300" parses but exceeds 254, and "0" is below this box's minimum of 1. The
            // notification that always follows makes a bound text box show the stored value again.
            set
            {
                int ip = 0;
                if (value != null && int.TryParse(value, out ip))
                {
                    if (ip != _firstIPAddr && ip >= MIN_IP_BOX_VALUE + 1 && ip <= MAX_IP_BOX_VALUE)
                    {
                        _firstIPAddr = ip;
                        NotifyOfPropertyChange(() => IsDirty);
                    }
                }
                NotifyOfPropertyChange(() => FirstIPAddr);
            }
        }

        public string SecondIPAddr
        {
            get
            {
                return _secondIPAddr.ToString();
            }
            // Same rules as the first box, except that 0 is accepted.
            set
            {
                int ip = 0;
                if (value != null && int.TryParse(value, out ip))
                {
                    if (ip != _secondIPAddr && ip >= MIN_IP_BOX_VALUE && ip <= MAX_IP_BOX_VALUE)
                    {
                        _secondIPAddr = ip;
                        NotifyOfPropertyChange(() => IsDirty);
                    }
                }
                    NotifyOfPropertyChange(() => SecondIPAddr);
            }
        }

        public string ThirdIPAddr
        {
            get
            {
                return _thirdIPAddr.ToString();
            }
            set
            {
                int ip = 0;
                if (value != null && int.TryParse(value, out ip))
                {
                    if (ip != _thirdIPAddr && ip >= MIN_IP_BOX_VALUE && ip <= MAX_IP_BOX_VALUE)
                    {
                        _thirdIPAddr = ip;
                        NotifyOfPropertyChange(() => IsDirty);
                    }
                }
                NotifyOfPropertyChange(() => ThirdIPAddr);
            }
        }

        public string FourthIPAddr
        {
            get
            {
                return _fourthIPAddr.ToString();
            }
            set
            {
                int ip = 0;
                if (value != null && int.TryParse(value, out ip))
                {
                    if (ip != _fourthIPAddr && ip >= MIN_IP_BOX_VALUE && ip <= MAX_IP_BOX_VALUE)
                    {
                        _fourthIPAddr = ip;
                        NotifyOfPropertyChange(() => IsDirty);
                    }
                }
                NotifyOfPropertyChange(() => FourthIPAddr);
            }
        }

        public string PortNumberField
        {
            get
            {
                return _portNumber.ToString();
            }
            // Same pattern with the range 1 to 65535; IsDirty is only re-notified when the stored
            // port actually changes.
            set
            {
                int port = 0;
                if (value != null && int.TryParse(value, out port))
                {
                    if (port != _portNumber && port >= MIN_PORT_NUMBER && port <= MAX_PORT_NUMBER)
                    {
                        _portNumber = port;
                        NotifyOfPropertyChange(() => IsDirty);
                    }
                }
                NotifyOfPropertyChange(() => PortNumberField);
            }
        }

        public bool IsDirty
        {
            get
            {
                var ipAddressPort = GetIPAddressPortNo();
                return !((_settingsModel.PlatformSelected == PlatformSelected) && (_settingsModel.AutoScanSmartApp == AutoScanSmartApplication) &&
                    (ipAddressPort == null || _settingsModel.AppEndPoint.Equals(ipAddressPort))) || _isForced;
            }
        }
        public void SetForcedIsDirty()
        {
            _isForced = true;
        }

        /// <summary>
        /// Discovered applications reach the list through Handle(PMSmaartAppDiscovered).
        /// </summary>
        public void ScanNetwork()
        {
            _connectionManager.SendBroadcastMessage();
        }

        /// <summary>
        /// Null endpoints and addresses already listed are ignored. Duplicates are matched on
        /// address only, so a second reply from the same host on another port is dropped. Each
        /// accepted entry makes UpdateSelectedSmaartApp select the first list item again.
        /// </summary>
        public void Handle(PMSmaartAppDiscovered message)
        {
            if (message != null)
            {
                if ((message.SmaartAPI != null) && !DiscoveredSmaartApps.Any(d => Equals(d.Address, message.SmaartAPI.Address)))
                {
                    DiscoveredSmaartApps.Add(message.SmaartAPI);
                    UpdateSelectedSmaartApp();
                }
            }
        }

        /// <summary>
        /// Each box's mouse-up handler opens the integer on-screen keypad for the box that raised
        /// it.
        /// </summary>
        public void FirstIPAddr_PreviewMouseUp(object sender, MouseButtonEventArgs eventArgs)
        {
            OnScreenKeypad.IntegerKeypad(sender, false);
        }

        public void SecondIPAddr_PreviewMouseUp(object sender, MouseButtonEventArgs eventArgs)
        {
            OnScreenKeypad.IntegerKeypad(sender, false);
        }

        public void ThirdIPAddr_PreviewMouseUp(object sender, MouseButtonEventArgs eventArgs)
        {
            OnScreenKeypad.IntegerKeypad(sender, false);
        }

        public void FourthIPAddr_PreviewMouseUp(object sender, MouseButtonEventArgs eventArgs)
        {
            OnScreenKeypad.IntegerKeypad(sender, false);
        }

        public void PortNumber_PreviewMouseUp(object sender, MouseButtonEventArgs eventArgs)
        {
            OnScreenKeypad.IntegerKeypad(sender, false);
        }

        /// <summary>
        /// Returns false when nothing changed, or when validation fails after the error is shown.
        /// Otherwise it returns true, including when the connection attempt fails.
        /// </summary>
        public bool AcceptChanges()
        {
            if (IsDirty)
            {
                string errorMessage = string.Empty;
                if (!Validate(out errorMessage))
                {
                    WPFMessageBox.Show("Measurement Settings", errorMessage, WPFMessageBoxButtons.Ok);
                    return false;
                }

                _settingsModel.PlatformSelected = PlatformSelected;
                // The previous endpoint is saved before the model is overwritten, so the address
                // comparison below can tell whether the target host changed.
                var end = _settingsModel.AppEndPoint;
                _settingsModel.AutoScanSmartApp = AutoScanSmartApplication;
                // Validation above ensures a complete endpoint is stored here. The
                // code below then reads its Address.
                _settingsModel.AppEndPoint = GetIPAddressPortNo();
                _connectionManager.StopBroadcastResponseListener();
                bool bConnected = false;

                if (!_settingsModel.IsConnectionClosed) // Disconnect if previously connected
                {
                    _msrmtManager.DisconnectSmaart(false);
                }

                // If neither condition holds when checked, bConnected stays false and the failure
                // branch runs.
                if ((_settingsModel.IsConnectionClosed || !end.Address.Equals(_settingsModel.AppEndPoint.Address)))
                {
                    // The connect runs on a task, but Result is read at once, so this call waits
                    // until ConnectAndStartCommunication returns.
                    bConnected = Task.Factory.StartNew(() => _msrmtManager.ConnectAndStartCommunication()).Result;
                }

                if (bConnected)
                {
                    TryClose();
                    _msrmtManager.GetSmaartDefualtData();
                    _isForced = false;
                }
                else
                {
                    // GetIPAddressPortNo still prefers an auto-scan selection. The reset local
                    // address therefore reaches the model only when auto-scan is off or nothing is
                    // selected.
                    _msrmtManager.ShowConnectionFailedDialog();
                    SetAddressPort(GetLocalIPAddress());
                    _settingsModel.AppEndPoint = GetIPAddressPortNo();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The model is not touched here. Edits stay in the fields until LoadDataFromModel runs on
        /// the next view load.
        /// </summary>
        public void CancelChanges()
        {
            _connectionManager.StopBroadcastResponseListener();
            TryClose();
        }

        public void LoadDataFromModel()
        {
            // This has to run first so that everything else below works properly.
            _smaartAPI = _settingsModel.PlatformSelected == MeasurementPlatform.MMSmaartSDK;
            // Writing the backing fields directly skips the setters, so UpdatePlatformType does
            // not run and PlatformSelected keeps its current value here.
            _sysTuneAPI = _settingsModel.PlatformSelected == MeasurementPlatform.SysTuneSDK;

            if (DiscoveredSmaartApps == null)
            {
                DiscoveredSmaartApps = new ObservableCollection<IPEndPoint>();
            }
            else
            {
                DiscoveredSmaartApps.Clear();
            }
            // Discovery state starts empty on every load; the stored endpoint, if there is one, is
            // added back below.
            IsAppDiscovered = false;

            SetAddressPort(GetLocalIPAddress());
            AutoScanSmartApplication = _settingsModel.AutoScanSmartApp;
            // Slight blunder of an implementation here -- nonintuitively the IPAddress object
            // stores the address as 4 bytes in big endian, while these fields record the
            // dotted decimal as is
            IPEndPoint endNet = new IPEndPoint(new IPAddress(0), 0);
            if (!_settingsModel.AppEndPoint.Equals(endNet))
            {
                var parts = _settingsModel.AppEndPoint.Address.ToString().Split('.');
                int n0, n1, n2;
                int n3 =0;
                if (parts.Count()==4 && 
                   int.TryParse(parts[0], out n0) && 
                   int.TryParse(parts[1], out n1) && 
                   int.TryParse(parts[2], out n2) && 
                   int.TryParse(parts[3], out n3))
                    {
                        FirstIPAddr = n0.ToString(); 
                        SecondIPAddr = n1.ToString();
                        ThirdIPAddr = n2.ToString();
                        FourthIPAddr = n3.ToString();
                        PortNumberField = _settingsModel.AppEndPoint.Port.ToString();
                    }
                DiscoveredSmaartApps.Add(_settingsModel.AppEndPoint);
                SelectedSmaartApp = _settingsModel.AppEndPoint;
            }

            NotifyOfPropertyChange(() => SmaartAPI);
            NotifyOfPropertyChange(() => SysTuneAPI);
            NotifyOfPropertyChange(() => IsDirty);
        }

        /// <summary>
        /// Drops every discovered and selected endpoint and resets the boxes to the local address;
        /// the settings model is left unchanged.
        /// </summary>
        public void Handle(FileClearEvent message)
        {
            DiscoveredSmaartApps.Clear();
            SelectedSmaartApp = null;
            SetAddressPort(GetLocalIPAddress());
        }

        /// <summary>
        /// With auto-scan on and an app selected, only the selection is checked, and it fails only
        /// when its address is 0.0.0.0. Otherwise the boxes and the port are checked separately,
        /// and each failure adds its own line. Example: after SetAddressPort zeroes everything,
        /// both messages appear.
        /// </summary>
        public bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;
            if (AutoScanSmartApplication && SelectedSmaartApp != null)
            {
                if (SelectedSmaartApp.Address.Equals(new IPAddress(0)))
                {
                    errorMessage = "No Smaart application discovered";
                    return false;
                }
                return true;
            }

            bool ipAddressInvalid = true;
            bool portInvalid = true;

            if (IsValidFirstIPBox() && IsValidIPBoxValue(_secondIPAddr) && IsValidIPBoxValue(_thirdIPAddr) && IsValidIPBoxValue(_fourthIPAddr))
            {
                ipAddressInvalid = false;
            }
            if (IsValidPortNumber(_portNumber))
            {
                portInvalid = false;
            }

            var error = new StringBuilder();

            if (ipAddressInvalid)
            {
                error.AppendLine("Invalid IP Address format");
            }
            if (portInvalid)
            {
                error.AppendLine("Incorrect/Empty Port Number entered");
            }
            errorMessage = error.ToString();
            return !(ipAddressInvalid || portInvalid);
        }

        #region Override methods
        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            LoadDataFromModel();
        }

        /// <summary>
        /// Any deactivation discards pending edits by stopping the broadcast listener and closing
        /// the screen.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            CancelChanges();
            TryClose();
        }
        #endregion

        #region private methods
        /// <summary>
        /// The first list entry is always selected, so an earlier pick is replaced whenever a new
        /// application is discovered. IsAppDiscovered has no notifying setter, which is why it is
        /// notified explicitly.
        /// </summary>
        private void UpdateSelectedSmaartApp()
        {
            IsAppDiscovered = DiscoveredSmaartApps.Any();
            if (IsAppDiscovered)
            {
                SelectedSmaartApp = DiscoveredSmaartApps.First();
            }
            NotifyOfPropertyChange(() => IsAppDiscovered);
        }

        private IPEndPoint GetIPAddressPortNo()
        {
            // Auto-scan returns the selection when there is one; otherwise the typed fields are used.
            if (AutoScanSmartApplication && SelectedSmaartApp != null)
            {
                return SelectedSmaartApp;
            }

            IPEndPoint ipEndPoint = null;

            if (IsValidFirstIPBox() && IsValidIPBoxValue(_secondIPAddr) && IsValidIPBoxValue(_thirdIPAddr) && IsValidIPBoxValue(_fourthIPAddr))
            {
                string ip = $"{FirstIPAddr}.{SecondIPAddr}.{ThirdIPAddr}.{FourthIPAddr}";
                IPAddress IP = null;
                if (IPAddress.TryParse(ip, out IP))
                {
                    ipEndPoint = new IPEndPoint(IP, _portNumber);
                    return ipEndPoint;
                }
                return ipEndPoint;
            }
            return ipEndPoint;
        }

        bool IsValidFirstIPBox()
        {
            if (_firstIPAddr <= MAX_IP_BOX_VALUE && _firstIPAddr >= (MIN_IP_BOX_VALUE + 1))
            {
                return true;
            }
            return false;
        }

        bool IsValidIPBoxValue(int ipFieldVal)
        {
            if (ipFieldVal <= MAX_IP_BOX_VALUE && ipFieldVal >= MIN_IP_BOX_VALUE)
            {
                return true;
            }
            return false;
        }

        bool IsValidPortNumber(int portNumber)
        {
            if (portNumber <= MAX_PORT_NUMBER && portNumber >= MIN_PORT_NUMBER)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only a non-null address whose text splits into four numeric parts fills the boxes,
        /// through the range-checked setters, and sets the fixed default port 26000. Any other
        /// input, including null from GetLocalIPAddress or an IPv6 address, zeroes the backing
        /// fields directly without range checks and notifies each box.
        /// </summary>
        void SetAddressPort(IPAddress ipAddress)
        {
            if (ipAddress != null)
            {
                var parts = ipAddress.ToString().Split('.');
                if ( parts.Count() == 4)
                {
                    int n0, n1, n2;
                    int n3 = 0;
                    if ( int.TryParse(parts[0], out n0) && 
                        int.TryParse(parts[1], out n1) && 
                        int.TryParse(parts[2], out n2) && 
                        int.TryParse(parts[3], out n3))
                    {
                        FirstIPAddr = n0.ToString();
                        SecondIPAddr = n1.ToString();
                        ThirdIPAddr = n2.ToString();
                        FourthIPAddr = n3.ToString();
                        PortNumberField = "26000";
                        return;
                    }
                }
            }
            _firstIPAddr = _secondIPAddr = _thirdIPAddr = _fourthIPAddr = _portNumber = 0;
            NotifyOfPropertyChange(() => FirstIPAddr);
            NotifyOfPropertyChange(() => SecondIPAddr);
            NotifyOfPropertyChange(() => ThirdIPAddr);
            NotifyOfPropertyChange(() => FourthIPAddr);
            NotifyOfPropertyChange(() => PortNumberField);
        }

        /// <summary>
        /// Returns null when no network is available. Otherwise it returns the first IPv4 address
        /// in this machine's DNS host entry, or null if that entry lists none.
        /// </summary>
        IPAddress GetLocalIPAddress()
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return null;
            }

            var host = Dns.GetHostEntry(Dns.GetHostName());
            return host.AddressList.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork);
        }

        /// <summary>
        /// Only SmaartAPI decides: clearing it selects SysTuneSDK even when SysTuneAPI is false as
        /// well.
        /// </summary>
        void UpdatePlatformType()
        {
            if (SmaartAPI)
            {
                PlatformSelected = MeasurementPlatform.MMSmaartSDK;
                return;
            }
            PlatformSelected = MeasurementPlatform.SysTuneSDK;
        }
        #endregion
    }
}
