using System.Text;

using Foundation;
using Foundation.Interfaces;

namespace NetworkSynchronization
{
    /// <summary>
    /// Logic to determine if it's okay to go online based on firmware status.
    /// </summary>
    public class PMGoOnlineVerificationManager : IPMGoOnlineVerification
    {
        /// <summary>
        /// Shows the firmware update prompt.
        /// </summary>
        private readonly IPMToolsRibbonViewModel _pmTools;

        /// <summary>
        /// Provides node collection functionality.
        /// </summary>
        private readonly IPMNodeCollectionManager _pmNodeCollecionManager;

        private readonly INodeAggregator _nodeAggregator;

        /// <summary>
        /// Initializes a new instance of the <see cref="PMGoOnlineVerificationManager"/> class.
        /// </summary>
        /// <param name="pmTools"><seealso cref="IPMToolsRibbonViewModel" />.</param>
        /// <param name="nodeAggregator"><seealso cref="INodeAggregator"/>.</param>
        /// <param name="pmNodeCollection"><seealso cref="IPMNodeCollectionManager"/>.</param>
        public PMGoOnlineVerificationManager(
            IPMToolsRibbonViewModel pmTools, INodeAggregator nodeAggregator, IPMNodeCollectionManager pmNodeCollection)
        {
            // All three dependencies are confirmed before assignment, so later calls can use the
            // fields without further checks.
            GuardClause.Confirm(
                "PMGoOnlineVerificationManager constructor", new object[] { pmTools, nodeAggregator, pmNodeCollection });

            _pmTools = pmTools;
            _nodeAggregator = nodeAggregator;
            _pmNodeCollecionManager = pmNodeCollection;
        }

        /// <summary>
        /// Checks firmware status and prompts user to run firmware update if needed.
        /// </summary>
        public void CheckIfFirmwareAllowsUsOnline()
        {
            ushort nodeAddress;
            // nodeAddress comes from the aggregate check and is only used in the prompt text;
            // which node it names is decided by the aggregator.
            FirmwareStatus nodesStatus = _nodeAggregator.CheckFirmware(out nodeAddress);
            if (IsFWUPDTRequired(nodesStatus))
            {
                string fwupdtMessage = BuildFWUPDTInfoMessage(nodeAddress, nodesStatus);
                // Only statuses that need reboot, restart or update get a status-specific message;
                // showDefaultUpdate is false so this text is shown as given.
                AttemptFWUPDT(nodeAddress, fwupdtMessage, false);
            }
            else if (nodesStatus == FirmwareStatus.UpdateAvailable)
            {
                // UpdateAvailable is optional, so the default wording naming the device address is
                // used instead; any other status shows no prompt.
                AttemptFWUPDT(nodeAddress, string.Empty, true);
            }
        }

        /// <summary>
        /// Checks the firmware status.
        /// </summary>
        /// <param name="nodeAdress">The address of the node to get firmware status.</param>
        public void CheckFirmwareStatus(ushort nodeAdress)
        {
            // Same decision rules as CheckIfFirmwareAllowsUsOnline, but for one node queried
            // through the node collection manager rather than the aggregator.
            var nodeStatus = _pmNodeCollecionManager.CheckFirmwareVersion(nodeAdress);

            if (IsFWUPDTRequired(nodeStatus))
            {
                var message = BuildFWUPDTInfoMessage(nodeAdress, nodeStatus);
                AttemptFWUPDT(nodeAdress, message, false);
            }
            else if (nodeStatus == FirmwareStatus.UpdateAvailable)
            {
                AttemptFWUPDT(nodeAdress, string.Empty, true);
            }

            return;
        }

        /// <summary>
        /// Indicates whether or not the node status requires us to run FWUPDT.
        /// </summary>
        /// <param name="fwStatus">Overall status to check.</param>
        /// <returns>True to run FWUPDT and false otherwise.</returns>
        private static bool IsFWUPDTRequired(FirmwareStatus fwStatus)
        {
            // RestartUpdate is in this list but has no case in BuildFWUPDTInfoMessage, so it falls
            // to the default "out-of-date firmware" wording.
            if (fwStatus == FirmwareStatus.ResetRequired
                || fwStatus == FirmwareStatus.VerifyBankFailed
                || fwStatus == FirmwareStatus.UpdateRequired
                || fwStatus == FirmwareStatus.RestartUpdate)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Build message that indicates what type of update is required.
        /// </summary>
        /// <param name="nodeID">Node affected.</param>
        /// <param name="status"><seealso cref="FirmwareStatus" />.</param>
        /// <returns>Message.</returns>
        private static string BuildFWUPDTInfoMessage(ushort nodeID, FirmwareStatus status)
        {
            StringBuilder message = new StringBuilder();
            // Text is plural because the aggregate check covers many devices; nodeID is not
            // included in this message.
            message.Append("Device(s)");
            switch (status)
            {
                case FirmwareStatus.ResetRequired:
                    message.Append(" need to be rebooted.");
                    break;
                // VerifyBankFailed maps to the restart wording, not RestartUpdate.
                case FirmwareStatus.VerifyBankFailed:
                    message.Append(" need to restart firmware update.");
                    break;
                case FirmwareStatus.UpdateRequired:
                    message.Append(" need to run firmware update.");
                    break;
                default:
                    message.Append(" have out-of-date firmware.");
                    break;
            }

            return message.ToString();
        }

        private void AttemptFWUPDT(ushort nodeID, string additionalMessage, bool showDefaultUpdate = true)
        {
            // When true, additionalMessage is replaced, so any text passed in is ignored; e.g.
            // node 12 gives "Device 12 needs new firmware. Do you want to launch the Firmware
            // Update Wizard to upgrade firmware now?".
            if (showDefaultUpdate)
            {
                var defaultMessage = new StringBuilder("Device ");
                defaultMessage.Append(nodeID.ToString());
                defaultMessage.Append(" needs new firmware. Do you want to launch the Firmware ");
                defaultMessage.Append("Update Wizard to upgrade firmware now?");
                additionalMessage = defaultMessage.ToString();
                _pmTools.ShowFirmwareUpdateWithMessage(additionalMessage);
            }
            else
            {
                _pmTools.ShowFirmwareUpdateWithMessage(additionalMessage);
            }
        }
    }
}
