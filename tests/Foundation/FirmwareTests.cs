/*
 * Runs the firmware update path. One test checks how the version folders decide whether a node
 * needs an update. The other joins two routers over loopback, with one messaging node standing in
 * for the device. The device records each flash message in a blocking collection and answers the
 * end of a session with a status the test changes between cases, or stays silent. Discovery must
 * name the device before the view model lists it. Updates then run through the view model and
 * through a controller, covering success, an error status, a caller's abort, a silent device and a
 * missed reboot.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using FirmwareUpdate;
using FirmwareUpdateGUI.ViewModels;
using Foundation;
using Foundation.Interfaces;
using Moq;
using RALRAREX.Firmware;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.Foundation
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel with each other; this class listens on
    /// a fixed port on loopback and uses the process-wide node manager.
    /// </summary>
    [Collection("Networking")]
    public class FirmwareTests
    {
        [Fact]
        public void UpdateIsNeededOnlyWhenANewerVersionFolderHoldsTheDevicesImage()
        {
            // A random folder keeps runs apart; the finally block deletes it.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // 1.10.0 is newer than 1.9.0 by number, not by text; 2.0.0 lacks this class's image.
            foreach (string version in new[] { "1.9.0", "1.10.0", "2.0.0" })
                Directory.CreateDirectory(Path.Combine(dir, version));
            File.WriteAllText(Path.Combine(dir, "1.9.0", "App.Bin"), "");
            File.WriteAllText(Path.Combine(dir, "1.10.0", "App.Bin"), "");
            File.WriteAllText(Path.Combine(dir, "2.0.0", "EC4BV.img"), "");
            try
            {
                // Points the version lookup at the temporary tree, so only the three folders made
                // above are scanned.
                var firmware = new Firmware { FirmwareDirectory = dir };
                var node = new Mock<IDetectedNode>();
                node.SetupGet(n => n.ClassID).Returns(11);

                // Asserts numeric comparison (1.10.0 beats 1.9.0) and that the 2.0.0 folder is
                // passed over because it lacks this class's image.
                Assert.Equal("1.10.0", firmware.NewestVersion(11));
                node.SetupGet(n => n.SoftwareVersion).Returns("1.9.0");
                // The node's 1.9.0 is older than the newest 1.10.0, so an update is needed; at 124
                // equal versions mean none is.
                Assert.True(firmware.NeedsFirmwareUpdate(node.Object, null));
                node.SetupGet(n => n.SoftwareVersion).Returns("1.10.0");
                Assert.False(firmware.NeedsFirmwareUpdate(node.Object, null));
            }
            finally
            {
                // Recursive delete runs even when an assertion fails.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ABundleInTheDirectoryIsFlashedToALoopbackDeviceWhoseStatusEndsTheUpdate()
        {
            // The bundle gets its own random folder under the directory the bundle finder scans.
            string dir = Path.Combine(FirmwareUpdateBundle.FirmwareUpdate.FirmwareUpdatesDirectory, Path.GetRandomFileName() + "$");
            Directory.CreateDirectory(dir);
            // The firmware file that the bundle's write command sends; its records give the three
            // 16-byte writes expected below.
            File.WriteAllLines(Path.Combine(dir, "fw.s19"), new[]
            {
                "S31500001000000102030405060708090A0B0C0D0E0FFF",
                "S31500001010101112131415161718191A1B1C1D1E1FFF",
                "S21400300030313233343536373839404142434445FF",
                "E00001000",
            });
            // The bundle names the class name of 028's class 76 amplifier (a VRack device).
            File.WriteAllText(Path.Combine(dir, "bundle.xml"), "<bundle version='2.1.0' maxPacketSize='16' abortTime='1' useHiQnet='true'>" +
                "<className>GarlaRa</className><file>fw.s19</file><flashCommand sequence='1' command='WRITEBZFILE' data='FW.S19' />" +
                "<flashCommand sequence='0' command='ERASE' data='1000' /><releaseNotes type='FILE'>Notes</releaseNotes></bundle>");
            var app = new Router(null);
            var device = new Router(null);
            IQMessaging mine = Node(app, 1), other = Node(device, 2);
            // Handlers run on messaging threads; the blocking collection hands their strings to
            // the test thread, which takes them with a timeout.
            var got = new BlockingCollection<string>();
            // Both are captured by the end-session handler, so assigning them later changes how
            // the device answers the next session.
            byte status = 0;
            bool silent = false;
            other.ReceiveStartFlashSession += (h, target) => got.Add("start " + target);
            other.ReceiveFlashErase += (h, address) => got.Add("erase " + address.ToString("X"));
            other.ReceiveFlashWrite += (h, address, data) => got.Add("write " + address.ToString("X") + " " + data.Length);
            // The reply goes back to the sender's address, carrying whatever status is set at that
            // moment.
            other.ReceiveEndFlashSession += (h, sum) =>
            {
                got.Add("end " + sum);
                if (!silent) other.SendFrame(IQMessaging.CreateFrame(METHODS.IQMSG_ENDFLASHSESSION, h.Src, other.MyAddress, FLAGS.IQMSGFLAG_INFORMATION), new M_IQINFO_ENDFLASHSESSION { status = status });
            };
            // The device's node manager answers the attributes discovery asks for (as 015's NodeBot),
            // its name last: class name, software version and name.
            other.ReceiveGetAttributes += (ids, dest, src, flags) => other.SendGetAttributesInfo(new[] { new ATTRIB_DATA(eNmAttributes.NMATTR_ID_CLASS_NAME, eSvValueTypes.STRING, "GarlaRa"),
                new ATTRIB_DATA(eNmAttributes.NmDnstrmDevSwid, eSvValueTypes.STRING, "2.0.0"), new ATTRIB_DATA(eNmAttributes.NMATTR_ID_OBJ_NAME, eSvValueTypes.STRING, "Amp 2") }
                .Where(a => ids.Contains(a.ID)).ToArray(), src, other.MyAddress, 0);
            ProductDefinitionNode.Register(typeof(GarlaRa.GarlaRa).Assembly); // as the product load (041 DllLoader) registers the plug-ins
            // The node manager is a singleton; its discovery runs over the application's messaging
            // node, and it is destroyed in the finally block.
            NodeCollectionManager.CreateInstance().DiscoveryManager = new DiscoveryManager(mine, null);
            var named = new ManualResetEvent(false);
            NodeCollectionManager.Instance.DiscoveryManager.NameChanged += (a, name) => named.Set();
            try
            {
                // Bundles are matched by class name, so another class finds none.
                Assert.Empty(FirmwareUpdateBundle.FirmwareUpdate.FindDevicesBundles("Other Class"));
                IBundleInfo bundle = Assert.Single(FirmwareUpdateBundle.FirmwareUpdate.FindDevicesBundles("GarlaRa"));
                Assert.Equal(new object[] { "2.1.0", 16, 1, true, "Notes" }, new object[] { bundle.version, bundle.maxPacketSize, bundle.abortTime, bundle.useHiQnet, ((FirmwareUpdate.Models.BundleInfo)bundle).releaseNotes });
                string file = (string)bundle.fileNames[0];
                // The controller run below uses this bundle object, so its parsed files are filled
                // here: the file name mapped to the commands built for it.
                bundle.parsedFiles = new Hashtable { { file, FirmwareUpdateViewModel.GetCommandsForFile(file, bundle, null) } };

                Assert.True(app.OpenHiQnetAppConnection(new Hashtable(), IPAddress.Loopback, true, null, false, false));
                device.OpenTCPConnection("127.0.0.1", HiQnetListener.SockConst.HIQNET_PORT, 2000);
                // The device announces itself as devices do (disco information); discovery asks its
                // class name, which the product registry turns into class id 76.
                Assert.True(other.SendDiscoInfo(new IQNetAddress(1), 5000));
                // Discovery raises NameChanged once it has the device's name; the wait is bounded
                // to 5 seconds.
                Assert.True(named.WaitOne(5000));
                Assert.Equal(76, NodeCollectionManager.Instance.DiscoveryManager.GetOnlineNode(2).ClassID);

                // Its row offers the bundle; ticked, Begin Update sends the start, the erase, every
                // write in order and the end with the sum of the bytes written; status 0 completes it.
                var prefs = new Mock<IPreferences>();
                prefs.Setup(p => p.AppIQNetAddrInfo).Returns((ushort)1);
                var vm = new FirmwareUpdateViewModel(prefs.Object, new Mock<IWindowGovernor>().Object);
                // Exactly one row, the discovered device, offering the bundle's version.
                var row = Assert.Single(vm.FirmwareupdateList);
                Assert.Equal(new object[] { "Amp 2", "2.0.0", "2.1.0", true }, new object[] { row.DeviceName, row.CurrentVersion, row.SelectedVersion, row.CanDeviceUpdate });
                row.DeviceUpdate = true;
                vm.BeginUpdateCommand.Execute(null);
                // Erase comes before the writes although the bundle lists it second, because the
                // commands carry sequence numbers 0 and 1.
                var expected = new[] { "start 0", "erase 1000", "write 1000 16", "write 1010 16", "write 3000 16", "end 1420" };
                // Each take waits up to 5 seconds; a missing message shows up as null, so the
                // comparison shows where the sequence stopped.
                Assert.Equal(expected, Enumerable.Range(0, 6).Select(x => got.TryTake(out var s, 5000) ? s : null).ToArray());
                // Completion is reported asynchronously, so the test polls up to 5 seconds for the
                // row to clear.
                for (int i = 0; i < 50 && row.DeviceUpdate; i++) Thread.Sleep(100);
                Assert.EndsWith("Firmware Update Process Completed.", vm.InfoText); // the flashed row is cleared
                Assert.Equal(new object[] { false, (ushort)100 }, new object[] { row.DeviceUpdate, row.ProgressValue });

                // An error status aborts with its reason.
                status = 16;
                var progress = new List<ushort>();
                string result = null;
                var done = new ManualResetEvent(false);
                // A separate controller on the same messaging node; Init runs before an update
                // object is added.
                var controller = new FWController(mine, null);
                controller.Init();
                // Callbacks, in order: progress, error with its reason, and completion; error and
                // completion both release the wait.
                controller.AddFirmwareUpdateObject(2, new NodeFirmwareUpdate(2, (a, p) => progress.Add(p), (a, r) => { result = r; done.Set(); }, a => { result = "completed"; done.Set(); }, bundle));
                controller.BeginFirmwareUpdate();

                Assert.True(done.WaitOne(5000));
                Assert.Equal("The device ended its flash session with status 16 Flash Error", result);
                // Distinct collapses the repeated 100, leaving 33, 66 and 100.
                Assert.Equal(new ushort[] { 33, 66, 100 }, progress.Distinct()); // 100 again while it waits for the status
                Assert.Equal(expected, Enumerable.Range(0, 6).Select(x => got.TryTake(out var s, 5000) ? s : null).ToArray());
                // An abort the caller asks for takes the device off the queue without reporting back into it.
                controller.AddFirmwareUpdateObject(2, new NodeFirmwareUpdate(2, null, (a, r) => result = r, null, bundle));
                controller.AbortFirmwareUpdate(2);
                // The result still holds the earlier message, so the new object's error callback
                // was not called.
                Assert.Equal("The device ended its flash session with status 16 Flash Error", result);

                // A device silent after the end of its flash session: its update ends once, with the
                // timeout (abortTime) as the reason, and the window is usable again.
                silent = true;
                row.DeviceUpdate = true;
                vm.BeginUpdateCommand.Execute(null);
                Assert.Equal(expected, Enumerable.Range(0, 6).Select(x => got.TryTake(out var s, 5000) ? s : null).ToArray());
                // With no status coming back, the update ends only through the abort timeout, so
                // the test polls up to 5 seconds for the closing line.
                for (int i = 0; i < 50 && !vm.InfoText.EndsWith("Completed."); i++) Thread.Sleep(100);
                Assert.Equal(new object[] { true, "Close" }, new object[] { vm.EnableGrid, vm.CloseButtonText });
                Assert.EndsWith("Beginning Firmware Updates . . .\nError updating device 2.  Error was:  No answer from the device to the end of its flash session" +
                    "\nFirmware Update Process Completed.", vm.InfoText);
                // A completion reported for the failed device leaves it failed.
                vm.DeviceUpdateCompleted(2);
                // A late completion does not overwrite the ERROR state.
                Assert.Equal(FirmwareUpdateGUI.Enums.tStatusStates.ERROR, row.GetTStatus);

                // A device asked to reboot that never comes back: the reboot watcher's timeout ends
                // its update, and the window is usable again.
                silent = false;
                // With status 0 the flash itself succeeds, so the timeout seen below comes from
                // the wait for the device to return.
                status = 0;
                ((FirmwareUpdate.Models.BundleInfo)Assert.Single(row.FirmwareBundles)).requiresReboot = "true";
                vm.BeginUpdateCommand.Execute(null);
                Assert.Equal(expected, Enumerable.Range(0, 6).Select(x => got.TryTake(out var s, 5000) ? s : null).ToArray());
                // The grid is re-enabled only once the reboot wait gives up.
                for (int i = 0; i < 50 && !vm.EnableGrid; i++) Thread.Sleep(100);
                Assert.Equal(new object[] { true, "Close" }, new object[] { vm.EnableGrid, vm.CloseButtonText });
                Assert.EndsWith("Timeout reached attempting to send the firmware update.\nFirmware Update Process Completed.", vm.InfoText);
            }
            finally
            {
                // Teardown releases the singleton, both messaging nodes and both routers'
                // connections, so later tests start clean.
                NodeCollectionManager.DestroyInstance();
                mine.Stop();
                other.Stop();
                device.CloseAllConnections();
                app.CloseAllConnections();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Opens a connection on the router, gives it a device protocol and registers the node
        /// address at cost 0, then wraps a GUI connection in a started messaging node.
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
    }
}
