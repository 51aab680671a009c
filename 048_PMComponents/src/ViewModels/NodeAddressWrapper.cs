/*
 * Wraps a device view model so its HiQnet node address can be shown and changed. The address is
 * looked up in NodeCollectionManager by the model's key on every read. A command opens an
 * on-screen keypad and runs a chain of checks: device kind and mode, the number's range, and
 * whether the address is already in use. It then either readdresses the device or updates only the
 * venue record, and marks the document dirty. Equality and hashing go by node address. The layout
 * properties give the image size, or fixed defaults when there is no model.
 */
namespace PMComponents.ViewModels
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Controls;
    using Foundation;
    using Foundation.Interfaces;
    using TELTANEX.VALRIBEX.Storage;
    using Utilities;

    public class NodeAddressWrapper : NotificationBase, IDisposable
    {
        private System.Windows.Input.ICommand _updateNodeAddressCommand;
        private IStateMachine _stateMachine;

        #region ctr

        public NodeAddressWrapper(IDeviceViewModel model)
        {
            Model = model;
            // Fetched once here, because both IsOnScreenKeypadAllowed and
            // ValidateModeAndNetworkStatus query this same state machine.
            _stateMachine = ServiceLocator.Instance.GetService<IStateMachine>();
            _updateNodeAddressCommand = new RelayCommand(o => OnUpdateNodeAddress());
        }

        public void Dispose()
        {
            ((RelayCommand)this._updateNodeAddressCommand).Dispose();
            this._updateNodeAddressCommand = null;
        }
        #endregion ctr

        #region properities
        /// <summary>
        /// Gets the node id.
        /// </summary>
        /// <value>The node id.</value>
        public ushort? NodeId
        {
            // Null when the model has no key. Otherwise the address is read fresh on each access,
            // so a readdress shows up without any cached value to refresh.
            get { return Model.Key == null ? null : (ushort?)NodeCollectionManager.Instance.GetAddressFromKey(Model.Key); }
        }

        /// <summary>
        /// Gets or sets the device view model.
        /// </summary>
        /// <value>The device view model.</value>
        public IDeviceViewModel Model { get; set; }

        /// <summary>
        /// Gets the update node address command.
        /// </summary>
        /// <value>The update node address command.</value>
        public System.Windows.Input.ICommand UpdateNodeAddressCommand
        {
            get { return _updateNodeAddressCommand; }
        }

        /// <summary>
        /// True only in Show mode or in Logout mode. The keypad check in OnUpdateNodeAddress
        /// repeats this after the device-kind checks.
        /// </summary>
        public bool IsOnScreenKeypadAllowed { get { return _stateMachine.IsInMode(PMPreShowWorkflow.Show) || _stateMachine.IsInMode(PMOnlineControl.Logout); } }
        #endregion properities

        #region method

        private void OnUpdateNodeAddress()
        {
            // Passive devices are only readdressed in Show mode, active devices only when their mode allows it
            if (this.Model is IPassiveDeviceViewModel)
            {
                if (!_stateMachine.IsInMode(PMPreShowWorkflow.Show))
                    return;
            }
            else if (this.Model is IActiveDeviceViewModel iActive && (!iActive.IsModeOKToReaddressNodeID))
            {
                return;
            }

            if (!IsOnScreenKeypadAllowed)
            {
                return;
            }
            // The keypad starts out holding the current address as text; if NodeId is null, that
            // text is empty.
            OnScreenKeypad virtualKeyPad = new OnScreenKeypad(NodeId.ToString());
            bool? result = virtualKeyPad.ShowDialog();
            if (result == null || !result.Value) return;
            long l = 0;
            // If parsing fails, l stays 0, and the range check below rejects it. For example,
            // "70000" fails because it is at least 65535, while "65534" passes.
            long.TryParse(virtualKeyPad.Value, out l);
            if (l < 1 || l >= 65535)
            {
                WPFMessageBox.Show(TeltaNexStrings.APP_NAME, virtualKeyPad.Value + " is an invalid HiQnet address.\nValid addresses range from 1 to 65534.",
                                                   WPFMessageBoxButtons.OK, WPFMessageBoxImage.Warning);
                return;
            }

            // NodeId is read again after the dialog closes, so a key lost in the meantime ends the
            // method before the node lookup.
            if (NodeId == null)
                return;
            Node node = NodeCollectionManager.Instance.GetNodeByAddress((ushort)NodeId);

            if (l == node.Address)
                return;


            // A device only counts as online when the network is active and the app is not in Show
            // mode. Otherwise both flags stay false.
            Boolean bIsOnline = ValidateModeAndNetworkStatus() &&
                                NodeCollectionManager.Instance.DiscoveryManager.GetOnlineNode(node.Address) != null;

            Boolean newAssignedHasPairedNode = ValidateModeAndNetworkStatus() &&
                                                NodeCollectionManager.Instance.DiscoveryManager.GetOnlineNode((ushort)l) != null;
            // same address as other valid node
            if (NodeCollectionManager.Instance.GetNodeByAddress((ushort)l) != null || newAssignedHasPairedNode)
            {
                WPFMessageBox.Show(TeltaNexStrings.APP_NAME, "There is another HiQnet device at address " + l + ".\nPlease choose a unique address.",
                                                    WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);


            }
            // readdress at same address, but online and in the desitination ip pairing list
            else if (bIsOnline)
            {
                NodeCollectionManager.Instance.ReaddressDevice(node.Address, (ushort)l, true);
            }
            // The node is not online, but has been matched.... i.e recon purposes
            else if (!bIsOnline && node.IsMatched)
            {
                // An offline node that has been matched is readdressed the same way as an online
                // one.
                NodeCollectionManager.Instance.ReaddressDevice(node.Address, (ushort)l, true);
            }
            else
            {
                // For a node that is neither online nor matched, only the venue's stored address
                // changes.
                NodeCollectionManager.Instance.PMUpdateVenueNodeAddress(node.Address, (ushort)l);
            }

            // This runs after whichever branch of the if chain above was taken.
            Caretaker.Instance.SetIsDirtyManually();
        }
        #endregion method

        #region Overrides

        public int DeviceHeight
        {
            get { return Model != null ? Model.ImageHeight : 200; }
        }
        public int DeviceWidth
        {
            get { return Model != null ? Model.ImageWidth : 600; }
        }

        public int DistributedFillDeviceWidth
        {
            // The border thickness is added once for each side of the device image.
            get { return DeviceWidth + DistributedFillViewModel.BorderThickness * 2; }
        }

        public Thickness DistributedFillDeviceNodeMargin
        {
            get { return new Thickness(0, DeviceHeight + DistributedFillViewModel.BorderThickness, 0, 0); }
        }

        public override bool Equals(object obj)
        {
            NodeAddressWrapper x = obj as NodeAddressWrapper;
            if (x == null)
                return false;

            // Casting both ids to int? makes two null ids compare equal. That matches GetHashCode,
            // which returns 0 for a null id.
            int? x1 = (int?)x.NodeId;
            int? x2 = (int?)NodeId;
            return x1 == x2;
        }

        public override int GetHashCode()
        {
            if (NodeId != null)
                return NodeId.Value;
            return 0;
        }

        public override string ToString()
        {
            return NodeId.ToString();
        }

        #endregion

        private bool ValidateModeAndNetworkStatus()
        {
            return NodeCollectionManager.Instance.IsNetworkActive() && !_stateMachine.IsInMode(PMPreShowWorkflow.Show);
        }
    }
}
