namespace NetworkSynchronization
{
    using System;
    using EventLog;
    using Foundation;
    using Foundation.Interfaces;
    using Utilities;


    /// <summary>
    /// A worker thread class to check the synchronization state of a device being brought online.
    /// </summary>
    public class CheckDeviceState : ThreadedAction
    {
        /// <summary>
        /// Get the properties of the offline and online devices together used to determine
        /// sync state of the device
        /// </summary>
        public DeviceStateAttributes DeviceStateAttr { get; private set; }

        /// <summary>
        /// The constructor. This version is used when an offline SWL worker thread in the device is being created and asynchronous attribute
        /// response are to be prevented.
        /// </summary>
        public CheckDeviceState(INode node)
        {
            // This overload sets DefaultConfigCreated to true, so the node never waits in
            // WAITING_FOR_CONFIG.
            if (node == null) { throw new ArgumentNullException("CheckDeviceState constructor"); }

            DeviceStateAttr = new DeviceStateAttributes()
            {
                Device = null,
                StorageNode = node,
                DeviceState = DeviceStateEnum.REQUEST_ATTRIBUTES,
                DefaultConfigCreated = true                 // no need to wait for thing thread to set this
            };

        }
        /// <summary>
        /// The constructor
        /// </summary>
        public CheckDeviceState(IDetectedNode device, INode node)
        {
            if (device == null || node == null) { throw new ArgumentNullException("CheckDeviceState constructor"); }

            DeviceStateAttr = new DeviceStateAttributes()
            {
                Device = device,
                StorageNode = node,
                DeviceState = DeviceStateEnum.REQUEST_ATTRIBUTES
            };
        }

        /// <summary>
        /// This gets invoked by the base class (ThreadedAction), which runs a loop and invokes it repeatedly
        /// </summary>
        /// <returns>False will terminate the loop</returns>
        protected override bool DoUnitOfWork()
        {
                    // Reached only after GetDeviceSyncInfo set CHECK_STATE and called Start. Any
                    // other state, or an SWL node, is logged as a warning and still marked
                    // NEEDS_PARAMETER_SYNC, so the parent's completion check is satisfied either
                    // way.
                    if (DeviceStateAttr.DeviceState != DeviceStateEnum.CHECK_STATE || DeviceStateAttr.StorageNode is ISoundwebLondonNode)
                        {
                        _results.Add(new ThreadedActionResult() { Code = ThreadedActionResult.Codes.ApplicationBranchFault, SeverityLevel = ThreadedActionResult.Severity.Warning, Message = this.ToString() });
                        DeviceStateAttr.DeviceState = DeviceStateEnum.NEEDS_PARAMETER_SYNC;
                        return false;
                        }

                    // On this path the node is never SWL, so every completed check ends as
                    // NEEDS_PARAMETER_SYNC; no path shown here sets OK.
                    if (!(DeviceStateAttr.StorageNode is ISoundwebLondonNode)) { DeviceStateAttr.DeviceState = DeviceStateEnum.NEEDS_PARAMETER_SYNC; }
                _results.Add(new ThreadedActionResult() { Code = default(ThreadedActionResult.Codes), SeverityLevel = default(ThreadedActionResult.Severity), Message = this.ToString() });
                return false;
        }
    }
}
