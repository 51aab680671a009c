/*
 * Exercises the load simulator end to end. A two-speaker venue file is written with
 * PMVenueFileWriter and read back with PMVenueFileReader into LoadSimTestSpeaker nodes, which a
 * LoadSim turns into bots. Tests drive the bots over a loopback TCP connection from an IQMessaging
 * application built by App. Each message it receives is turned into a short string in a
 * BlockingCollection, which Take scans by prefix. The constructor starts, and Dispose stops, the
 * event log in a new temporary directory per test, and every networking test unloads its venue and
 * clears NodeCollectionManager.AltMessaging in finally so later tests start clean.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using EventLog;
using Foundation;
using Foundation.Interfaces;
using LoadSimApp;
using Moq;
using PMShell;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using TELTANEX.VALRIBEX.Storage.Products;
using Utilities;
using Xunit;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace Tests.LoadSim
{
    /// <summary>A product a venue file holds: gain SV 20, the DPDA encoder SVs 14-17 and meter SV 21 (sensor, default 7) on object 0x10100.</summary>
    [ProductDefinitionNode(0x7F21, "LoadSim Test Speaker", "Test", "LS-1", "", "", "", "")]
    public class LoadSimTestSpeaker : Node
    {
        /// <summary>
        /// Both virtual devices exist before FromXml reads r, which the XML round-trip test relies
        /// on to get saved SV values back; with a null r the node keeps the defaults set in
        /// VirtualDeviceFactory.
        /// </summary>
        public LoadSimTestSpeaker(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
            VirtualDevices.Add(VirtualDeviceFactory(0));
            VirtualDevices.Add(VirtualDeviceFactory(1));
            if (r != null) FromXml(r);
        }

        /// <summary>
        /// Only index 1 gets more than the base virtual device: one object at 0x010100 holding SVs
        /// 14-17, 20 and 21; index 0 is returned as the base builds it.
        /// </summary>
        public override VirtualDevice VirtualDeviceFactory(byte vdIndex)
        {
            VirtualDevice vd = base.VirtualDeviceFactory(vdIndex);
            if (vdIndex == 1)
            {
                // Tests reach this object with the address 0x01010100, which combines vdIndex 1
                // with 0x010100.
                Object obj = ObjectFactory(10, 0x010100, vdIndex);
                obj.Parent = vd;
                foreach (ushort id in new ushort[] { 14, 15, 16, 17, 20, 21 })
                {
                    StateVariable sv = StateVariableFactory(0, id, obj);
                    // SV 20 is a float from -80 to 10, and the other SVs here are unsigned bytes
                    // from 0 to 255 starting at 0; for example, UpdateDPDAInfo later sets encoders
                    // 14-17 to 11, 12, 13 and 14.
                    sv.DataType = id == 20 ? eSvValueTypes.F32 : eSvValueTypes.U8;
                    sv.Min = id == 20 ? -80f : 0f;
                    sv.Max = id == 20 ? 10f : 255f;
                    sv.Value = 0;
                    // Meter SV 21 is flagged sensor-rate only, and its value and default are 7;
                    // Min and Max are reassigned as byte values in place of the floats set just
                    // above. The signal-generation test waits for the value sent to subscribers to
                    // leave 7 and later return to it.
                    if (id == 21) { sv.Flags = (SVFLAGS)StateVariable.eSvFlags.SensorRateOnly; sv.Min = (byte)0; sv.Max = (byte)255; sv.Value = sv.DefaultValue = (byte)7; }
                    obj.StateVariables.Add(sv);
                }
                vd.Objects.Add(obj);
            }
            return vd;
        }
    }

    /// <summary>
    /// Shares xUnit's "Networking" collection, so these tests do not run in parallel with others in
    /// it; bots listen on the fixed HiQnet port and the event log is process-wide.
    /// </summary>
    [Collection("Networking")]
    public class LoadSimTests : IDisposable
    {
        /// <summary>The event log runs as LoadSimApp starts it.</summary>
        public LoadSimTests()
        {
            // xUnit builds a new instance for each test, so each test logs into its own GUID-named
            // temporary directory, which Dispose deletes recursively.
            TeltaNexLog.LogDirectory = Path.Combine(Path.GetTempPath(), "LoadSimLog" + Guid.NewGuid().ToString("N"));
            // If the log cannot start, the test fails during construction, before any DB reader is
            // started.
            Assert.True(TeltaNexLog.Start("LoadSimulatorLog", "1.0", null));
            TeltaNexLog.StartDBReaders();
        }

        public void Dispose()
        {
            // Teardown runs in the reverse order of the constructor, and the directory is deleted
            // only after the log has stopped.
            TeltaNexLog.StopDBReaders();
            TeltaNexLog.Stop();
            Directory.Delete(TeltaNexLog.LogDirectory, true);
        }

        /// <summary>A venue file of two speakers at addresses 5 and 6 (gain -12 on 5), written as PM saves one.</summary>
        private static string WriteVenue()
        {
            // The unique name keeps parallel or repeated runs from sharing a file; Load deletes
            // the file after reading it.
            string path = Path.Combine(Path.GetTempPath(), "loadsim" + Guid.NewGuid().ToString("N") + ".venue");
            var a = new LoadSimTestSpeaker(5, false, null, null) { Name = "Left", VenueData = new VenueData() };
            // Only Left's gain is changed, to -12, while Right keeps 0, so the bots can later be
            // told apart by the value SV 20 returns.
            a.FindObjectByAddress(new IQNetAddress(5, 0x01010100)).StateVariables[(ushort)20].Value = -12f;
            var b = new LoadSimTestSpeaker(6, false, null, null) { Name = "Right", VenueData = new VenueData() };
            // The writer's collaborators are Moq defaults, and only WriteDevices is used; the
            // second argument matches the count written, as in the 3 devices and 1 group written
            // elsewhere in this class.
            var writer = new PMVenueFileWriter(path, 2, Mock.Of<IVenuePresetRecall>(), Mock.Of<ISupportSchedulerIO>(), Mock.Of<INodeAggregator>(),
                Mock.Of<IVenueModel>(), Mock.Of<IExplorer>(), Mock.Of<IGenericSpeakerManager>());
            writer.WriteDevices(new IVenueDevice[] { a, b });
            // The file is read only after Close reports success.
            Assert.True(writer.Close());
            return path;
        }

        /// <summary>
        /// The reader can build only products listed here, so this holds just the test speaker
        /// under its product definition 0x7F21.
        /// </summary>
        private static ProductInfoCollection Products()
        {
            var products = new ProductInfoCollection();
            products.Add(new ProductInfo("LoadSim Test Speaker", ProductDefinitionNode.Get(typeof(LoadSimTestSpeaker))));
            return products;
        }

        /// <summary>The venue's devices become bots of a LoadSim (made first, as the form does, so the nodes use its messaging).</summary>
        private static LoadSimApp.LoadSim Load(out Node[] nodes)
        {
            // CreateInstance runs before the LoadSim is constructed; each test's finally later
            // sets NodeCollectionManager.AltMessaging back to null.
            NodeCollectionManager.CreateInstance();
            var sim = new LoadSimApp.LoadSim(null, 50);
            string path = WriteVenue();
            try
            {
                // Each DeviceDataForLoading carries a device built from the file using Products(),
                // which is cast back to Node; both the nodes and the loading data go to
                // VenueFileLoaded.
                DeviceDataForLoading[] read = PMVenueFileReader.LoadVenueFileNodes(path, null, null, Products());
                nodes = read.Select(d => (Node)d.Device).ToArray();
                Assert.True(sim.VenueFileLoaded(nodes, read, null, null));
                return sim;
            }
            finally
            {
                // The temporary venue file is deleted whether or not loading succeeded, because
                // the nodes are already in memory.
                File.Delete(path);
            }
        }

        [Fact]
        public void VenueDevicesBecomeBotsThatAnswerOnLoopbackUntilNetworkingStops()
        {
            Node[] nodes;
            LoadSimApp.LoadSim sim = Load(out nodes);
            // Names and addresses survive the file round trip in venue order: Left at 5 and Right
            // at 6.
            Assert.Equal(new[] { "Left", "Right" }, nodes.Select(n => n.Name).ToArray());
            Assert.Equal(new ushort[] { 5, 6 }, nodes.Select(n => n.Address).ToArray());

            Router app;
            var got = new BlockingCollection<string>();
            // The router is not connected yet; it is connected only after StartNetworking has
            // opened the bots' listener.
            IQMessaging pm = App(got, out app);
            try
            {
                Assert.True(sim.StartNetworking(new[] { "127.0.0.1" }, false, false));
                // Connects the app's router to the bots on loopback at the standard HiQnet port,
                // with 2000 passed as the timeout.
                app.OpenTCPConnection("127.0.0.1", HiQnetListener.SockConst.HIQNET_PORT, 2000);
                // A hello makes the app one of the bot's listeners; sessions are refused.
                Assert.True(pm.SendHello(new IQNetAddress(5), 9));
                Assert.Equal("hello error 5", Take(got, "hello"));
                // Reading gain SV 20 of bot 5 returns the -12 written into the venue file, so the
                // value went from file to node to bot; the reply arrives as a multi-SV set.
                Assert.True(pm.SendMultiSvGet(new ushort[] { 20 }, new IQNetAddress(5, 0x01010100)));
                Assert.Equal("sv 5 20=-12", Take(got, "sv"));
                // Attributes asked of a missing SV first and then of gain SV 20: SV 20 is answered with its own.
                Assert.True(pm.SendMultiSvGetAttributes(new[]
                {
                    new MULTI_ATTRIB_LIST_DATA { ID = 99, AIDs = new[] { (ushort)eNmCommonAttributes.State_DataType } },
                    new MULTI_ATTRIB_LIST_DATA { ID = 20, AIDs = new[] { (ushort)eNmCommonAttributes.State_Min, (ushort)eNmCommonAttributes.State_Max } },
                }, new IQNetAddress(5, 0x01010100), pm.MyAddress, 0));
                // Only SV 20 appears in the reply, with Min -80 and Max 10 from
                // VirtualDeviceFactory; the request for SV 99 adds nothing.
                Assert.Equal("attributes 5 20:-80,10", Take(got, "attributes"));

                // Signal generation moves the meter a subscriber is sent; off puts it back to its default.
                Assert.True(pm.SendSvSubscribeAll(new IQNetAddress(0), 2, 50, false, new IQNetAddress(5, 0x01010100), pm.MyAddress, FLAGS.IQMSGFLAG_GUARANTEED));
                sim.ToggleSignalGeneration(5, true);
                string meter; int n = 0;
                // Waits through up to 40 meter messages for a value other than the default 7. The
                // next loop shares n and its bound of 80, so it has at most 80 minus the count
                // already used to see 7 again; each Take can also fail after 5000 ms.
                do meter = Take(got, "sv 5 21="); while (meter == "sv 5 21=7" && ++n < 40);
                Assert.NotEqual("sv 5 21=7", meter);
                sim.ToggleSignalGeneration(5, false);
                do meter = Take(got, "sv 5 21="); while (meter != "sv 5 21=7" && ++n < 80);
                Assert.Equal("sv 5 21=7", meter);

                // StopNetworking makes bot 5 send a goodbye that the app still receives, and
                // NetworkingStarted becomes false.
                Assert.True(sim.StopNetworking());
                Assert.False(sim.NetworkingStarted);
                Assert.Equal("goodbye 5", Take(got, "goodbye"));
            }
            finally
            {
                // The app's messaging and connections are shut before the venue is unloaded.
                pm.Stop();
                app.CloseAllConnections();
                sim.UnloadVenue();  // not Dispose: it disposes every MultiDelegateTimer of the process (LoadSimApp does so at exit), which Crown nodes of other tests share
                // AltMessaging is reset so nodes created by later tests do not pick up this sim's
                // messaging.
                NodeCollectionManager.AltMessaging = null;
            }
        }

        [Fact]
        public void ClipLocateAndDPDASettingsReachTheBotsWhichSaveToXmlAndUnknownBotsShowInTheEventLogWindow()
        {
            Node[] nodes;
            LoadSimApp.LoadSim sim = Load(out nodes);
            // Registering the test product's class 0x7F21 as a DPDA class lets GetAllDPDAInfos
            // below list both speakers; finally removes it again.
            TeltaNexApplication.DPDAClassIDs.Add(0x7F21);
            // The event-log window as the form's menu item sets it up (not shown: no window needed).
            TeltaNexEventLogViewer viewer = TeltaNexEventLogViewer.Instance;
            // Initialize builds the viewer's list control, and the presenter writes log entries
            // into it until LogView is set to null in finally.
            viewer.Initialize();
            var presenter = new EventLogPresenter { LogView = viewer.LogViewCtrl };
            try
            {
                // Right is compared with the same starting value, so the assertion also shows that
                // both nodes start in the same device state.
                uint state = nodes[0].NodeManager.DeviceState;
                sim.ClippingOn(5);
                sim.LocateOn(5);
                // Clipping and locate each add their own bit to bot 5's state only; turning them
                // off restores the exact starting value.
                Assert.Equal(state | (uint)CustomDeviceStateControl.ClippingTRS | (uint)NodeManager.DeviceStateEnum.LocateActive, nodes[0].NodeManager.DeviceState);
                Assert.Equal(state, nodes[1].NodeManager.DeviceState);
                sim.ClippingOff(5);
                sim.LocateOff(5);
                Assert.Equal(state, nodes[0].NodeManager.DeviceState);

                // A settings line "node,enc1,enc2,enc3,enc4,position" sets that bot's encoders and
                // is saved back the same; a line for a missing bot changes nothing.
                sim.UpdateDPDAInfo(new LoadSimApp.LoadSim.DPDAInfo("6,11,12,13,14,2"));
                sim.UpdateDPDAInfo(new LoadSimApp.LoadSim.DPDAInfo("9,1,1,1,1,1"));
                // The strings are sorted so the check does not depend on the sim's order; Left
                // reports zeros because its encoders were never set.
                Assert.Equal(new[] { "5,0,0,0,0,0", "6,11,12,13,14,2" }, sim.GetAllDPDAInfos().Select(i => i.ToString()).OrderBy(s => s).ToArray());
                // enc2 of "6,11,12,13,14,2" is 12 and lands in SV 15, so enc1 to enc4 map to SVs
                // 14 to 17.
                Assert.Equal(12, Convert.ToInt32(nodes[1].FindObjectByAddress(new IQNetAddress(6, 0x01010100)).StateVariables[(ushort)15].Value));

                // Saved as the form's Save writes them, the nodes read back with their settings.
                var xml = new StringWriter();
                // Writes an indented XML document with a Device root and one NODE wrapper per
                // node, each filled by Node.ToXml.
                using (var w = new XmlTextWriter(xml) { Formatting = Formatting.Indented })
                {
                    w.WriteStartElement("Device");
                    foreach (Node n in nodes) { w.WriteStartElement("NODE"); n.ToXml(w); w.WriteEndElement(); }
                    w.WriteEndElement();
                }
                var r = new XmlTextReader(new StringReader(xml.ToString()));
                var back = new System.Collections.Generic.List<Node>();
                while (r.ReadToFollowing("Node")) back.Add(new LoadSimTestSpeaker(ushort.Parse(r.GetAttribute("Address")), false, null, r));
                Assert.Equal(new[] { "Left 5", "Right 6" }, back.Select(n => n.Name + " " + n.Address).ToArray());
                // Left's -12 gain from the venue file and Right's enc2 value 12 both survive the
                // save and reload.
                Assert.Equal(-12f, Convert.ToSingle(back[0].FindObjectByAddress(new IQNetAddress(5, 0x01010100)).StateVariables[(ushort)20].Value));
                Assert.Equal(12, Convert.ToInt32(back[1].FindObjectByAddress(new IQNetAddress(6, 0x01010100)).StateVariables[(ushort)15].Value));

                // No bot has address 99, so the call only logs; the log viewer row carries the
                // method name in sub-item 5 and the message in sub-item 6.
                sim.ClippingOn(99);
                Assert.Contains(viewer.LogViewCtrl.Items.Cast<System.Windows.Forms.ListViewItem>(), i => i.SubItems[5].Text == "ClippingOn" && i.SubItems[6].Text == "NodeBot 99 not found.");
            }
            finally
            {
                presenter.LogView = null;
                // Removing the registration keeps other tests from treating class 0x7F21 as a DPDA
                // class.
                TeltaNexApplication.DPDAClassIDs.Remove(0x7F21);
                sim.UnloadVenue();  // not Dispose: it disposes every MultiDelegateTimer of the process (LoadSimApp does so at exit), which Crown nodes of other tests share
                NodeCollectionManager.AltMessaging = null;
            }
        }

        [Fact]
        public void LoadSimAppOpensUnderTheDisplay()
        {
            // The path is resolved from this test assembly's folder, four levels up and then into
            // the application's Debug net48 output.
            string exe = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(LoadSimTests).Assembly.Location), "../../../../015_LoadSimApp/bin/Debug/net48/LoadSimApp.exe"));
            // Runs the exe under mono with stderr redirected for the failure message;
            // MONO_IOMAP=all asks Mono to map Windows-style paths and letter case.
            var start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardError = true };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(start))
            {
                // The test passes if the app is still running when the 8000 ms wait ends, which
                // means it opened instead of quitting; it is then killed. If it exited early, its
                // stderr becomes the assertion message.
                bool exited = p.WaitForExit(8000);
                if (!exited) p.Kill();
                Assert.False(exited, exited ? p.StandardError.ReadToEnd() : "");
            }
        }

        /// <summary>An application (node 77) whose messages arrive in got, on a router not yet connected.</summary>
        private static IQMessaging App(BlockingCollection<string> got, out Router app)
        {
            // The router gets one connection with a DeviceProtocol and a node-cost list holding
            // node 77, and the IQMessaging is built on the GUI connection made from that list.
            app = new Router(null);
            var proto = new DeviceProtocol();
            // OpenConnection returns the key of the new entry in _Connections, which is cast to
            // ConnectionItem so its protocol and node list can be set directly.
            var ci = (ConnectionItem)app._Connections[app.OpenConnection()];
            ci._Protocol = proto;
            ci.NodeCostItemList.Add(new Router.NodeCostItem(77, 0, new byte[16]));
            var pm = new IQMessaging(null, proto.CreateGUIConnection(ci.NodeCostItemList));
            pm.Start(0);
            // Each handler adds "kind node detail" text, and Take matches only the leading part,
            // so "sv 5 21=" picks node 5's meter values; only the first SV of a multi-SV set is
            // recorded.
            pm.ReceiveMultiSvSet += (svs, dest, src, flags) => got.Add("sv " + src.node + " " + svs[0].ID + "=" + svs[0].Value);
            pm.ReceiveHelloError += (dest, src, flags, session, mask) => got.Add("hello error " + src.node);
            pm.ReceiveGoodbye += (dest, src, flags) => got.Add("goodbye " + src.node);
            // Attributes are recorded as "id:v1,v2" per SV, for example "20:-80,10" for the Min
            // and Max of gain.
            pm.ReceiveMultiSvGetAttributesInfo += (attributes, dest, src, flags, frame) => got.Add("attributes " + src.node + " "
                + string.Join(" ", attributes.Select(a => a.ID + ":" + string.Join(",", a.AIDs.Select(d => d.Val)))));
            return pm;
        }

        /// <summary>
        /// A venue file of the real plug-ins' PIPUSP3 (019, class 23), VT4888AN (051, class 34) and
        /// CrownCTs4200 (014, class 32) loads, with the products LoadSimForm loads, as three bots that
        /// answer on loopback, which is among the cards offered.
        /// </summary>
        [Fact]
        public void PlugInDevicesOfAVenueFileBecomeBotsAnsweringOnTheOfferedLoopback()
        {
            NodeCollectionManager.CreateInstance();
            var sim = new LoadSimApp.LoadSim(null, 50);
            var products = new ProductInfoCollection();
            // Loads the plug-in products into products the way the form does, passing
            // NodeCollectionManager.Instance.
            DllLoader.LoadProductsForLoadSim(NodeCollectionManager.Instance, products, null, null, null, null);
            string path = Path.Combine(Path.GetTempPath(), "loadsim" + Guid.NewGuid().ToString("N") + ".venue");
            // The devices are named after their type, so the read-back check can compare "Type
            // address" strings for addresses 20, 21 and 22.
            Node[] devices = { new BriteRa.PIPUSP3(20, false, null, false), new DrivePack.VT4888AN(21, false, null, false), new CrownDevices.CrownCTs4200(22, false, null, false) };
            foreach (Node d in devices) { d.Name = d.GetType().Name; d.VenueData = new VenueData(); }
            var writer = new PMVenueFileWriter(path, 3, Mock.Of<IVenuePresetRecall>(), Mock.Of<ISupportSchedulerIO>(), Mock.Of<INodeAggregator>(),
                Mock.Of<IVenueModel>(), Mock.Of<IExplorer>(), Mock.Of<IGenericSpeakerManager>());
            writer.WriteDevices(devices);
            Assert.True(writer.Close());
            // app and pm start as null so finally can skip stopping them if App never ran.
            Router app = null;
            var got = new BlockingCollection<string>();
            IQMessaging pm = null;
            try
            {
                DeviceDataForLoading[] read = PMVenueFileReader.LoadVenueFileNodes(path, null, null, products);
                Node[] nodes = read.Select(d => (Node)d.Device).ToArray();
                // The reader rebuilt each device as its own plug-in type at the written address.
                Assert.Equal(new[] { "PIPUSP3 20", "VT4888AN 21", "CrownCTs4200 22" }, nodes.Select(n => n.GetType().Name + " " + n.Address).ToArray());
                Assert.True(sim.VenueFileLoaded(nodes, read, null, null));

                // The loopback address must be among the interfaces Router reports, because the
                // bots are started on 127.0.0.1.
                Assert.Contains(Router.GetNetworkInterfaceData(), i => IPAddress.Loopback.Equals(((TCPIPNetworkInfo)i.NetInfo).IPAddr));
                pm = App(got, out app);
                Assert.True(sim.StartNetworking(new[] { "127.0.0.1" }, false, false));
                app.OpenTCPConnection("127.0.0.1", HiQnetListener.SockConst.HIQNET_PORT, 2000);
                // Each of the three bots answers the app's hello with a hello error from its own
                // address.
                foreach (ushort a in new ushort[] { 20, 21, 22 })
                {
                    Assert.True(pm.SendHello(new IQNetAddress(a), 9));
                    Assert.Equal("hello error " + a, Take(got, "hello"));
                }
            }
            finally
            {
                File.Delete(path);
                if (pm != null) pm.Stop();
                if (app != null) app.CloseAllConnections();
                // StopNetworking runs in finally here, because networking may still be up when an
                // assertion fails.
                sim.StopNetworking();
                sim.UnloadVenue();
                NodeCollectionManager.AltMessaging = null;
            }
        }

        /// <summary>
        /// An array group written to a venue file reads back, through the reader the shell opens a
        /// file with, with its name, ID, key and devices; a text file is refused as no venue file.
        /// </summary>
        [Fact]
        public void ArrayGroupReadsBackFromAVenueFileAndATextFileIsRefused()
        {
            NodeCollectionManager.CreateInstance();
            var a = new LoadSimTestSpeaker(5, false, null, null) { Name = "Left" };
            var b = new LoadSimTestSpeaker(6, false, null, null) { Name = "Right", LocationHint = new System.Windows.Point(0, 1) };
            // Only the group is written to the file, not its devices, yet the members read back
            // are a and b themselves, found among the nodes added here.
            NodeCollectionManager.Instance.Add(a);
            NodeCollectionManager.Instance.Add(b);
            // The key is a new Node-type key from the factory, and ID 7 is set explicitly; the
            // model read back must carry both.
            var array = new PMArrayModel("Main Array", VenueElementKeyFactory.Instance.MakeNewKey(VenueElementKeyType.Node)) { ID = 7 };
            array.Add(a);
            array.Add(b);
            string path = Path.Combine(Path.GetTempPath(), "loadsim" + Guid.NewGuid().ToString("N") + ".venue");
            var writer = new PMVenueFileWriter(path, 1, Mock.Of<IVenuePresetRecall>(), Mock.Of<ISupportSchedulerIO>(), Mock.Of<INodeAggregator>(),
                Mock.Of<IVenueModel>(), Mock.Of<IExplorer>(), Mock.Of<IGenericSpeakerManager>());
            writer.WriteDeviceGroups(new System.Collections.Generic.List<NodeCollection> { array });
            Assert.True(writer.Close());

            // The shell's container factory makes the array the file names, which reads the group and takes its devices.
            var reader = new PMVenueFileReader(path, Mock.Of<Caliburn.Micro.IScreen>(), Mock.Of<IVenueViewModelFactory>(), Mock.Of<IVenueModel>(), Mock.Of<IProductFactory>(),
                Mock.Of<INodeAggregator>(), Mock.Of<IControlPanelFactory>(), Mock.Of<IPanelDesignerFactory>(), Mock.Of<ICustomPanelGallery>(),
                Mock.Of<IWindowGovernor>(), Mock.Of<Caliburn.Micro.IEventAggregator>(), Mock.Of<ISurfaceFactory>(), Mock.Of<IVenuePresetRecall>(),
                new PMNodeCollectionFactory(), new ProductInfoCollection(), Mock.Of<ISystemFunctions>(), Mock.Of<IExplorer>(), Mock.Of<ICombinableRoomManager>(), Mock.Of<IGenericSpeakerManager>());
            try
            {
                // ReadDeviceGroups shows a WPF box on bad XML, so under Mono its step for one group is called.
                System.Xml.Linq.XElement element = System.Xml.Linq.XElement.Load(new XmlTextReader(FileHelper.GetStreamsFromEntry(EntryType.DeviceGroup, reader.VenueFile, reader.TableOfContents)[0]));
                // The name argument is read from the element's Name attribute, "Main Array"; the
                // other values are passed as they stand.
                object[] args = { null, element, (string)element.Attribute("Name"), "", new System.Collections.Generic.List<IVenueObject>() };
                // Reflection with NonPublic and Instance reaches the private ReadDeviceGroup, and
                // Invoke returns its bool boxed.
                Assert.True((bool)typeof(PMVenueFileReader).GetMethod("ReadDeviceGroup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(reader, args));
                // Reading the group made a new PMArrayModel and set it as a's Parent; it is not
                // the written object, but it has the same name, ID, key and members in order.
                var model = Assert.IsType<PMArrayModel>(a.Parent);
                Assert.NotSame(array, model);
                Assert.Equal("Main Array 7", model.Name + " " + model.ID);
                Assert.Equal(array.Key, model.Key);
                Assert.Equal(new Node[] { a, b }, model.AllNodes);
            }
            finally
            {
                // The reader is closed before the file is overwritten with plain text, which the
                // final assertion expects LoadVenueFileNodes to refuse with InvalidDataException.
                reader.Close();
                File.WriteAllText(path, "not a venue file\n");
            }
            Assert.Throws<InvalidDataException>(() => PMVenueFileReader.LoadVenueFileNodes(path, null, null, new ProductInfoCollection()));
            File.Delete(path);
        }

        /// <summary>
        /// Takes messages until one starts with kind and discards the others on the way. Each wait
        /// is up to 5000 ms and fails the test with "no kind arrived", so a call can block well
        /// past 5 s while unrelated messages keep coming.
        /// </summary>
        private static string Take(BlockingCollection<string> got, string kind)
        {
            string s;
            do Assert.True(got.TryTake(out s, 5000), "no " + kind + " arrived");
            while (!s.StartsWith(kind));
            return s;
        }
    }
}
