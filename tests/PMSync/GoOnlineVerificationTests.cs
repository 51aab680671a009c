/*
 * Checks which firmware prompt PMGoOnlineVerificationManager shows. CheckIfFirmwareAllowsUsOnline
 * maps the aggregator's firmware status to one message or none. CheckFirmwareStatus for node 7,
 * whose status is ResetRequired, always asks for a reboot.
 */
using Foundation;
using Foundation.Interfaces;
using Moq;
using NetworkSynchronization;
using Xunit;

namespace Tests.PMSync
{
    public class GoOnlineVerificationTests
    {
        [Theory]
        [InlineData(FirmwareStatus.VerifyBankFailed, "Device(s) need to restart firmware update.")]
        [InlineData(FirmwareStatus.RestartUpdate, "Device(s) have out-of-date firmware.")]
        [InlineData(FirmwareStatus.UpdateAvailable, "Device 12 needs new firmware. Do you want to launch the Firmware Update Wizard to upgrade firmware now?")]
        [InlineData(FirmwareStatus.UpToDate, null)]
        public void FirmwareStatusDecidesTheUpdatePrompt(FirmwareStatus status, string prompt)
        {
            var tools = new Mock<IPMToolsRibbonViewModel>();
            var aggregator = new Mock<INodeAggregator>();
            ushort address = 12;
            // Moq returns 12 through the out parameter, and the UpdateAvailable message names that
            // device.
            aggregator.Setup(x => x.CheckFirmware(out address)).Returns(status);
            var nodes = new Mock<IPMNodeCollectionManager>();
            nodes.Setup(x => x.CheckFirmwareVersion(7)).Returns(FirmwareStatus.ResetRequired);
            var manager = new PMGoOnlineVerificationManager(tools.Object, aggregator.Object, nodes.Object);

            manager.CheckIfFirmwareAllowsUsOnline();
            manager.CheckFirmwareStatus(7);

            tools.Verify(x => x.ShowFirmwareUpdateWithMessage("Device(s) need to be rebooted."));
            // The reboot prompt is always shown once. Each status except UpToDate adds a second
            // prompt.
            tools.Verify(x => x.ShowFirmwareUpdateWithMessage(It.IsAny<string>()), Times.Exactly(prompt == null ? 1 : 2));
            if (prompt != null)
            {
                tools.Verify(x => x.ShowFirmwareUpdateWithMessage(prompt));
            }
        }
    }
}
