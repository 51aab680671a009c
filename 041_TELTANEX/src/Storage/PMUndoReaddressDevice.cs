/*
 * Undoable command that moves a device from one address to another. Execute first updates the
 * venue node's address when the device is a venue device, then readdresses the online device
 * through the DiscoveryManager when that is allowed. Unexecute does the same with the two
 * addresses swapped. Both return true whether or not anything was readdressed.
 */
using Caliburn.Micro;
using EventLog;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace Storage
{
	public class PMUndoReaddressDevice : Foundation.ICommand
	{
        private ushort _addressOld;
        private ushort _addressNew;
        private bool _isVenueDevice;
	    private IStateMachine _stateMachine;
	    private DiscoveryManager _dm;

        public PMUndoReaddressDevice(ushort addressOld, ushort addressNew, bool isVenueDevice = true)
        {
            _addressOld = addressOld;
            _addressNew = addressNew;
            _isVenueDevice = isVenueDevice;

            // The state machine and DiscoveryManager are captured once at construction and reused
            // for both directions.
            _stateMachine = IoC.Get<IStateMachine>();
            _dm = NodeCollectionManager.Instance.DiscoveryManager;
		}

        public bool Execute()
        {
            if(_isVenueDevice)
                NodeCollectionManager.Instance.PMUpdateVenueNodeAddress(_addressOld, _addressNew);

            // The venue address has already been changed at this point, so DoReaddressDevice finds
            // the venue node at the destination address.
            if (CanReaddressOnlineNode())
            {
                DoReaddressDevice(_addressOld, _addressNew, _isVenueDevice);
            }
            return true;
        }

        public bool Unexecute()
        {
            if(_isVenueDevice)
                NodeCollectionManager.Instance.PMUpdateVenueNodeAddress(_addressNew, _addressOld);

            if (CanReaddressOnlineNode())
            {
                DoReaddressDevice(_addressNew, _addressOld, _isVenueDevice);
            }
            return true;
        }

        public override string ToString()
        {
            return "Readdress Device from " + _addressOld + " to " + _addressNew;
        }

        /// <summary>
        /// Online devices are readdressed only in Performance Manager, only when a state machine is
        /// available, and only outside Discovery mode.
        /// </summary>
        private bool CanReaddressOnlineNode()
        {
            return ApplicationState.IsPerformanceManager && _stateMachine != null && !_stateMachine.IsInMode(PMPreShowWorkflow.Discovery);
        }

        private bool DoReaddressDevice(ushort addressOld, ushort addressNew, bool isVenueDevice)
        {
            var onlineNode = _dm.GetOnlineNode(addressOld);
            var venueNode = NodeCollectionManager.Instance.GetNodeByAddress(addressNew);
            // If an online node exists at the source and a venue node at the target, but their
            // class names are not equivalent, the device is left at its address.
            if (onlineNode != null && venueNode != null && !NodeCollectionManager.Instance.IsEquivalentClassName(onlineNode.ClassName, venueNode.ClassName))
            {
                return true;
            }

            // Otherwise the device is readdressed when it is not a venue device, when no venue
            // node sits at the target, or when that venue node is already matched.
            if (!isVenueDevice || venueNode == null || venueNode.IsMatched)
            {
                _dm.ReaddressDevice(addressOld, addressNew);
            }
            return true;
        }
	}
}
