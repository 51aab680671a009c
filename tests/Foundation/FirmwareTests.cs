using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using FirmwareUpdate;
using FirmwareUpdateGUI.ViewModels;
using Foundation.Interfaces;
using Moq;
using RALRAREX.Firmware;
using TELTANEX.VALRIBEX.Networking;
using Utilities;
using Xunit;

namespace Tests.Foundation
{
    [Collection("Networking")]
    public class FirmwareTests
    {
        [Fact]
        public void UpdateIsNeededOnlyWhenANewerVersionFolderHoldsTheDevicesImage()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // 1.10.0 is newer than 1.9.0 by number, not by text; 2.0.0 lacks this class's image.
            foreach (string version in new[] { "1.9.0", "1.10.0", "2.0.0" })
                Directory.CreateDirectory(Path.Combine(dir, version));
            File.WriteAllText(Path.Combine(dir, "1.9.0", "App.Bin"), "");
            File.WriteAllText(Path.Combine(dir, "1.10.0", "App.Bin"), "");
            File.WriteAllText(Path.Combine(dir, "2.0.0", "EC4BV.img"), "");
            try
            {
                var firmware = new Firmware { FirmwareDirectory = dir };
                var node = new Mock<IDetectedNode>();
                node.SetupGet(n => n.ClassID).Returns(11);

                Assert.Equal("1.10.0", firmware.NewestVersion(11));
                node.SetupGet(n => n.SoftwareVersion).Returns("1.9.0");
                Assert.True(firmware.NeedsFirmwareUpdate(node.Object, null));
                node.SetupGet(n => n.SoftwareVersion).Returns("1.10.0");
                Assert.False(firmware.NeedsFirmwareUpdate(node.Object, null));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ABundleInTheDirectoryIsFlashedToALoopbackDeviceWhoseStatusEndsTheUpdate()
        {
            string dir = Path.Combine(FirmwareUpdateBundle.FirmwareUpdate.FirmwareUpdatesDirectory, Path.GetRandomFileName() + "$");
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "fw.s19"), new[]
            {
                "S31500001000000102030405060708090A0B0C0D0E0FFF",
                "S31500001010101112131415161718191A1B1C1D1E1FFF",
                "S21400300030313233343536373839404142434445FF",
                "E00001000",
            });
            File.WriteAllText(Path.Combine(dir, "bundle.xml"), "<bundle version='2.1.0' maxPacketSize='16' abortTime='5' useHiQnet='true'>" +
                "<className>Flash Test</className><file>fw.s19</file><flashCommand sequence='1' command='WRITEBZFILE' data='FW.S19' />" +
                "<flashCommand sequence='0' command='ERASE' data='1000' /><releaseNotes type='FILE'>Notes</releaseNotes></bundle>");
            var app = new Router(null);
            var device = new Router(null);
            IQMessaging mine = Node(app, 1), other = Node(device, 2);
            var got = new BlockingCollection<string>();
            byte status = 0;
            other.ReceiveStartFlashSession += (h, target) => got.Add("start " + target);
            other.ReceiveFlashErase += (h, address) => got.Add("erase " + address.ToString("X"));
            other.ReceiveFlashWrite += (h, address, data) => got.Add("write " + address.ToString("X") + " " + data.Length);
            other.ReceiveEndFlashSession += (h, sum) =>
            {
                got.Add("end " + sum);
                other.SendFrame(IQMessaging.CreateFrame(METHODS.IQMSG_ENDFLASHSESSION, h.Src, other.MyAddress, FLAGS.IQMSGFLAG_INFORMATION), new M_IQINFO_ENDFLASHSESSION { status = status });
            };
            try
            {
                Assert.Empty(FirmwareUpdateBundle.FirmwareUpdate.FindDevicesBundles("Other Class"));
                IBundleInfo bundle = Assert.Single(FirmwareUpdateBundle.FirmwareUpdate.FindDevicesBundles("Flash Test"));
                Assert.Equal(new object[] { "2.1.0", 16, 5, true, "Notes" }, new object[] { bundle.version, bundle.maxPacketSize, bundle.abortTime, bundle.useHiQnet, ((FirmwareUpdate.Models.BundleInfo)bundle).releaseNotes });
                string file = (string)bundle.fileNames[0];
                bundle.parsedFiles = new Hashtable { { file, FirmwareUpdateViewModel.GetCommandsForFile(file, bundle, null) } };

                Assert.True(app.OpenHiQnetAppConnection(new Hashtable(), IPAddress.Loopback, true, null, false, false));
                device.OpenTCPConnection("127.0.0.1", HiQnetListener.SockConst.HIQNET_PORT, 2000);
                Assert.True(other.SendDisco(new IQNetAddress(1), 5000));

                // Status 0 completes the update after the start, the erase, every write in order and
                // the end with the sum of the bytes written; an error status aborts with its reason.
                foreach (byte answer in new byte[] { 0, 16 })
                {
                    status = answer;
                    var progress = new List<ushort>();
                    string result = null;
                    var done = new ManualResetEvent(false);
                    var controller = new FWController(mine, null);
                    controller.Init();
                    controller.AddFirmwareUpdateObject(2, new NodeFirmwareUpdate(2, (a, p) => progress.Add(p), (a, r) => { result = r; done.Set(); }, a => { result = "completed"; done.Set(); }, bundle));
                    controller.BeginFirmwareUpdate();

                    Assert.True(done.WaitOne(5000));
                    Assert.Equal(answer == 0 ? "completed" : "The device ended its flash session with status 16 Flash Error", result);
                    Assert.Equal(new ushort[] { 33, 66, 100 }, progress);
                    var sent = Enumerable.Range(0, 6).Select(x => got.TryTake(out var s, 5000) ? s : null).ToArray();
                    Assert.Equal(new[] { "start 0", "erase 1000", "write 1000 16", "write 1010 16", "write 3000 16", "end 1420" }, sent);
                }
            }
            finally
            {
                mine.Stop();
                other.Stop();
                device.CloseAllConnections();
                app.CloseAllConnections();
                Directory.Delete(dir, true);
            }
        }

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
    }
}
