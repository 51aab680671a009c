/*
 * Two firmware update tests. The first connects two HiQnet routers over loopback: node 1 carries
 * the app's discovery manager and node 2 is the device. Node 2's replies are collected in a
 * blocking queue, and the test then checks the FirmwareUpdateViewModel row built for the
 * discovered device. The second writes an S-record file to the temp folder and checks the flash
 * commands parsed from it. The xUnit "Networking" collection keeps these tests from running in
 * parallel with others that use the same port.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using FirmwareUpdate;
using FirmwareUpdate.Models;
using FirmwareUpdateGUI;
using FirmwareUpdateGUI.ViewModels;
using Foundation;
using Foundation.Interfaces;
using Moq;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.PMSync
{
    [Collection("Networking")]
    public class FirmwareUpdateTests
    {
        [Fact]
        public void OnlineDevicesAreListedAndARowLocatesCancelsAndRebootsItsDeviceByGuid()
        {
            var app = new Router(null);
            var device = new Router(null);
            IQMessaging mine = Node(app, 1), other = Node(device, 2);
            var got = new BlockingCollection<string>();
            // Handlers on node 2 and the discovery manager push text into one BlockingCollection.
            // The test thread then waits for each message with a five-second TryTake.
            other.ReceiveLocate += (time, guid, dest, src, flags) => got.Add("locate " + time + " to " + dest.node);
            other.ReceiveReset += (guid, dest, src, flags) => got.Add("reset " + dest.node);
            NodeCollectionManager.CreateInstance().DiscoveryManager = new DiscoveryManager(mine, null);
            NodeCollectionManager.Instance.DiscoveryManager.NameChanged += (a, name) => got.Add("name " + name);
            try
            {
                // The app side opens the HiQnet listener on loopback. The device then connects to
                // the HiQnet port with a 2000 ms timeout.
                Assert.True(app.OpenHiQnetAppConnection(new Hashtable(), IPAddress.Loopback, true, null, false, false));
                device.OpenTCPConnection("127.0.0.1", HiQnetListener.SockConst.HIQNET_PORT, 2000);
                // Node 2 announces itself to node 1, then sends its class name and object name.
                Assert.True(other.SendDisco(new IQNetAddress(1), 5000));
                other.SendGetAttributesInfo(new[] { new ATTRIB_DATA(eNmAttributes.NMATTR_ID_CLASS_NAME, eSvValueTypes.STRING, "DriveCore Install"),
                    new ATTRIB_DATA(eNmAttributes.NMATTR_ID_OBJ_NAME, eSvValueTypes.STRING, "Amp 2") }, new IQNetAddress(1), other.MyAddress, 0);
                // Waiting for the NameChanged text makes sure the device's name "Amp 2" has
                // reached the discovery manager before the view model lists it.
                Assert.True(got.TryTake(out var named, 5000));

                var prefs = new Mock<IPreferences>();
                // The preferences give the app's own address as 1, the same as node 1.
                prefs.Setup(p => p.AppIQNetAddrInfo).Returns((ushort)1);
                var vm = new FirmwareUpdateViewModel(prefs.Object, new Mock<IWindowGovernor>().Object);
                var row = Assert.Single(vm.FirmwareupdateList);
                // Only node 2 is listed. No update can begin until a row is selected.
                Assert.Equal(new object[] { (ushort)2, "Amp 2", false }, new object[] { row.NodeID, row.DeviceName, vm.CanBeginUpdateCommand });

                // No storage node stands for it, so the locate goes by GUID to every node.
                row.LocateCommand.Execute(null);
                Assert.True(got.TryTake(out var located, 5000));
                Assert.Equal("locate 65535 to 65535", located);
                // Selecting the row allows an update; cancelling aborts every selected row.
                row.DeviceUpdate = true;
                Assert.True(vm.CanBeginUpdateCommand);
                vm.CancelFW = true;
                // Cancelling marks every selected row with the error status.
                Assert.Equal(FirmwareConstants.STRING_ERROR, row.DeviceStatus);
                row.RebootNowCommand.Execute(null);
                Assert.True(got.TryTake(out var reset, 5000));
                // Reboot sends a reset addressed to node 2 itself.
                Assert.Equal("reset 2", reset);
            }
            finally
            {
                // Teardown empties the manager singleton first, then stops both messaging loops,
                // then closes the sockets.
                NodeCollectionManager.DestroyInstance();
                mine.Stop();
                other.Stop();
                device.CloseAllConnections();
                app.CloseAllConnections();
            }
        }

        /// <summary>
        /// Opens a connection on the router and gives it a DeviceProtocol. It registers the node
        /// address on it with cost 0, then starts an IQMessaging over the protocol's GUI connection
        /// for that node list.
        /// </summary>
        private static IQMessaging Node(Router router, ushort node)
        {
            var proto = new DeviceProtocol();
            var ci = (ConnectionItem)router._Connections[router.OpenConnection()];
            ci._Protocol = proto;
            ci.NodeCostItemList.Add(new Router.NodeCostItem(node, 0, new byte[16]));
            var messaging = new IQMessaging(null, proto.CreateGUIConnection(ci.NodeCostItemList));
            messaging.Start(0);
            return messaging;
        }

        [Fact]
        public void SRecordsParseIntoFlashCommands()
        {
            var file = Path.Combine(Path.GetTempPath(), "bundle$Xfw.s19");
            // The records are: a comment; two S3 records at 0x1000 and 0x1010, with 16 data bytes
            // each (0x00 to 0x1F together); an R line; an S3 record at 0x2000; an S2 record at
            // 0x3000 with 16 bytes ending 0x45; and an E line at 0x1000.
            File.WriteAllLines(file, new[]
            {
                "# comment",
                "S31500001000000102030405060708090A0B0C0D0E0FFF",
                "S31500001010101112131415161718191A1B1C1D1E1FFF",
                "R10+20",
                "S31500002000202122232425262728292A2B2C2D2E2FFF",
                "S21400300030313233343536373839404142434445FF",
                "E00001000",
            });
            var bundle = new BundleInfo { version = "2.0.0", maxPacketSize = 64, useHiQnet = true };
            bundle.fileNames.Add(file);
            bundle.hiQnetCommands["0"] = new FlashCommand { command = FlashCommand.FlashCommands.WRITEBZFILE, data = "FW.S19", sequence = 0 };

            // The file is parsed with the bundle; the result is a list of HQFlashCommand.
            var commands = FirmwareUpdateViewModel.GetCommandsForFile(file, bundle, null).Cast<HQFlashCommand>().ToList();

            // Contiguous S3 records merge into one write; a block after another record starts a new one.
            Assert.Equal(new[] { eCmd.WRITEBIN, eCmd.WAIT, eCmd.WRITEBIN, eCmd.WRITEHEX, eCmd.FINISHED }, commands.Select(x => x.Cmd).ToArray());
            // The R line yields a WAIT at 0x30, and the closing E line yields FINISHED at 0x1000.
            Assert.Equal(new uint[] { 0x1000, 0x30, 0x2000, 0x3000, 0x1000 }, commands.Select(x => x.Address).ToArray());
            // The merged first write holds bytes 0 to 31, both S3 records in order.
            Assert.Equal(Enumerable.Range(0, 32).Select(x => (byte)x).ToArray(), commands[0].Data);
            Assert.Equal(16, commands[2].Data.Length);
            Assert.Equal(0x45, commands[3].Data[15]);
        }
    }
}
