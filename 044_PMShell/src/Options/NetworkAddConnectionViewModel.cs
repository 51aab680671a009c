using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;
using System;
using System.Linq.Expressions;
using System.Windows;

namespace PMShell.Options {
	/// <summary>
	/// View model for add network connection button
	/// </summary>
	public class NetworkAddConnectionViewModel : Screen, IAddNetworkConnection {
		private readonly IPMSupportOptions _prefsContainer;
		private NICItem _selectedEthernetInterface;
		private int _ethernetInterfaceIndex;
		private BindableCollection<NICItem> _ethernetInterface = new BindableCollection<NICItem>();
		private IEventAggregator _events;
		private Visibility _selectNICText = Visibility.Collapsed;

		/// <summary>
		/// Initializes a new instance of the <see cref="NetworkAddConnectionViewModel"/> class.
		/// </summary>
		public NetworkAddConnectionViewModel(IPMSupportOptions prefsContainer, IEventAggregator events) {
			if (prefsContainer == null || events == null) {
				throw new ArgumentNullException();
			}
			_prefsContainer = prefsContainer;
			_events = events;
		}

		/// <summary>
		/// Initializes the adapter list and shows the dialog once the view is attached.
		/// </summary>
		protected override void OnViewAttached(object view, object context) {
			base.OnViewAttached(view, context);

			// Initialize and ShowDialog run only for this view type; ShowDialog blocks here until
			// the dialog closes.
			if (view is NetworkAddConnectionView connectionView) {
				Initialize();
				connectionView.ShowDialog();
			}
		}

		/// <summary>
		/// Show the "SelectNICText" based on the "Add" button requirement
		/// </summary>
		public Visibility SelectNICText {
			get {
				return _selectNICText;
			}
			set {
				_selectNICText = value;
				NotifyOfPropertyChange(() => SelectNICText);
			}
		}

		/// <summary>
		/// Ethernet Adapters to choose
		/// </summary>
		public BindableCollection<NICItem> EthernetInterface {
			get {
				return _ethernetInterface;
			}
			set {
				if (_ethernetInterface == value) {
					return;
				}
				_ethernetInterface = value;
				NotifyOfPropertyChange(() => EthernetInterface);
			}
		}

		/// <summary>
		/// Currently selected Adapter
		/// </summary>
		public NICItem SelectedEthernetInterface {
			get {
				return _selectedEthernetInterface;
			}
			set {
				if (_selectedEthernetInterface == value) {
					return;
				}
				_selectedEthernetInterface = value;
				NotifyOfPropertyChange(() => SelectedEthernetInterface);
			}
		}

		/// <summary>
		/// Index of currenlty selected adapter
		/// </summary>
		public int EthernetInterfaceIndex {
			get {
				return _ethernetInterfaceIndex;
			}
			set {
				if (_ethernetInterfaceIndex == value) {
					return;
				}
				_ethernetInterfaceIndex = value;
				NotifyOfPropertyChange(() => EthernetInterfaceIndex);
			}
		}

		/// <summary>
		/// When "Add" Button is clicked add the selected adapter as Allow Connection
		/// </summary>
		public void AddConnection() {
			// An index of -1 means nothing is selected; the event is still published and the
			// dialog still closes.
			if (EthernetInterfaceIndex != -1) {
				if (!_prefsContainer.Prefs.EthernetInfo.Contains(SelectedEthernetInterface.ToString())) {
					// Choosing All Adapters replaces every stored entry, so it is never stored
					// alongside specific adapters.
					if (SelectedEthernetInterface.Equals(NICItem.AllAdapters)) {
						_prefsContainer.Prefs.EthernetInfo.Clear();
						_prefsContainer.Prefs.EthernetInfo.Add(NICItem.AllAdapters.ToString());
					} else {
						// Both the literal text and AllAdapters.ToString() are removed, so an All
						// Adapters entry is cleared whichever form was saved.
						_prefsContainer.Prefs.EthernetInfo.Remove("All Adapters");
						_prefsContainer.Prefs.EthernetInfo.Remove(NICItem.AllAdapters.ToString());
						_prefsContainer.Prefs.EthernetInfo.Add(SelectedEthernetInterface.ToString());
					}
				}
			}
			// Published for every Add click, including when nothing was selected or the adapter
			// was already stored.
			_events.Publish(new AddConnectionEvent() {Connection = this }, null);
			TryClose();
		}

		/// <summary>
		/// Cancel's the DialogWindow
		/// </summary>
		public void Cancel() {
			TryClose();
		}

		#region private methods

		/// <summary>
		/// Checks whether the first tab-separated fields (the IP addresses) are equal
		/// </summary>
		private bool IsSameIP(string ipAddrLeft, string ipAddrRight) {
			// Compares only the text before the first tab. An entry with no tab is compared whole.
			var leftPartition = ipAddrLeft.Split('\t');
			var rightPartition = ipAddrRight.Split('\t');
			return leftPartition[0].Equals(rightPartition[0]);
		}

		/// <summary>
		/// Method to initialize the Window
		/// </summary>
		private void Initialize() {
			// Assigned to the field rather than the property, so no change notification is raised
			// here; the value is read when the view binds.
			_selectNICText = (IsNICListEmpty() || IsAllAdaptersSpecified())? Visibility.Visible : Visibility.Collapsed;
			EthernetInterface.Clear();
			var adapterList = Router.GetNetworkInterfaceData();
			// This is the same list as adapterList, not a copy, so the inner loop walks every
			// adapter again.
			var unSelectedList = adapterList;
			foreach (NetworkInfoInterfaceData data in adapterList) {
				var include = true;
				var currIP = data.NetInfo as TCPIPNetworkInfo;
				TelnetLog.Assert(currIP != null);
				if (currIP != null) {
					foreach (var item in _prefsContainer.Prefs.EthernetInfo) {
						// An adapter whose IP matches a stored entry is left out of the list.
						if (IsSameIP(item, currIP.IPAddr.ToString())) {
							include = false;
							break;
						}
						foreach (NetworkInfoInterfaceData unSelectedData in unSelectedList) {
							var innerItr = unSelectedData.NetInfo as TCPIPNetworkInfo;
							TelnetLog.Assert(innerItr != null);
							if (innerItr != null) {
								// A stored entry whose IP matches another adapter also excludes
								// the current adapter when the two share the same six MAC bytes.
								if (IsSameIP(item, innerItr.IPAddr.ToString())) {
									var bMacSame = true;
									for (int i = 0; i < 6; i++) {
										if (innerItr.MacAddr[i] != currIP.MacAddr[i]) {
											bMacSame = false;
											break;
										}
									}
									if (bMacSame) {
										include = false;
										break;
									}
								}
							}
						}
						if (!include) {
							break;
						}
					}
					if (include) {
						var networkInterfaceData = data.NetInfo as TCPIPNetworkInfo;
						TelnetLog.Assert(networkInterfaceData != null);
						if (networkInterfaceData != null) {
							EthernetInterface.Add(new NICItem() {
								IPAddr = currIP.IPAddr.ToString(),
								MACAddr = MacAddress.FormatMacAddress(currIP.MacAddr, '-'),
								IsDHCP = (networkInterfaceData != null && networkInterfaceData.UseDHCP) ? "DHCP" : "Static",
								Name = data.Name,
								Description = data.Description
							});
						}
					}
				}
			}
			// The index is reset to -1 so nothing is selected, and Add does nothing until the user
			// picks an adapter.
			EthernetInterfaceIndex = -1;
		}

		/// <summary>
		/// Checks if AllAdapters was been specified as an option
		/// </summary>
		private bool IsAllAdaptersSpecified() {
			// Only the first entry is checked. This relies on AddConnection clearing the list
			// before storing All Adapters.
			return _prefsContainer.Prefs.EthernetInfo.Count > 0 && _prefsContainer.Prefs.EthernetInfo[0].Contains("All Adapters");
		}

		/// <summary>
		/// Checks if no adapters have been specified
		/// </summary>
		private bool IsNICListEmpty() {
			return _prefsContainer.Prefs.EthernetInfo.Count == 0;
		}
		#endregion
	}
}
