/*
 * Builds DriveRack 4800 nodes through the product registry and checks their virtual devices,
 * presets, WinForms editors and wizards, graph curve XML, and mute and solo. Each test makes its
 * own node through NewNode at its own address, so no node state passes between tests. NewNode
 * swaps the IoC resolver only while the node is created, and the culture test swaps
 * CurrentCulture; both restore the old value in a finally block. Editors and wizards are driven as
 * a user would: the All helper walks the control tree so that controls can be found by their text
 * or grid position and then set or clicked.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Foundation;
using Caliburn.Micro;
using TELTANEX.VALRIBEX.Storage;
using VALVAVEL.telvero.Common;
using VALVAVEL.telvero.UberRack;
using VALVAVEL.telvero.UberRack.Editors;
using VALVAVEL.telvero.UberRack.Wizards;
using Xunit;

namespace Tests.UberRack
{
    public class UberRackTests
    {
        /// <summary>
        /// Creates the node through ProductDefinitionNode.CreateNode with the UberRack4800 class ID
        /// while IoC.GetInstance returns null for every type and key. The finally block puts the
        /// old resolver back even if creation throws, so later code sees the resolver it had.
        /// Assert.IsType fails the test if the registry gives null or another type, and it also
        /// returns the node already cast.
        /// </summary>
        static DriveRack4800Node NewNode(ushort address)
        {
            Assert.NotNull(typeof(DriveRack4800Node)); // loads the plug-in for the registry
            var old = IoC.GetInstance;
            IoC.GetInstance = (t, k) => null; // no workflow state machine: the node follows none
            try
            {
                return Assert.IsType<DriveRack4800Node>(ProductDefinitionNode.CreateNode((ushort)ClassID.UberRack4800, address, false, null, false));
            }
            finally
            {
                IoC.GetInstance = old;
            }
        }

        [Fact]
        public void DriveRackIsFoundByClassIdAndBuildsItsProgramUtilityAndPresets()
        {
            DriveRack4800Node node = NewNode(7);
            Assert.IsType<UberRackNodeManager>(node.VirtualDevices[0]);
            UberRackVirtualDevice program = (UberRackVirtualDevice)node.VirtualDevices[1];
            Assert.Equal("Program 1", program.Name);
            Assert.IsType<XOverUberRackObject>(program.FindObject(10, 7));
            Assert.IsType<OutputUberRackObject>(program.FindPrevObject(14, 8));
            // Fifty presets: the first ten carry program names, so index 9 is "Program 10", and
            // from index 10 on the slots are "Empty".
            Assert.Equal(50, node.Presets.Count);
            Assert.Equal("Program 10", node.Presets[9].Name);
            Assert.Equal("Empty", node.Presets[10].Name);

            // Offline, a venue recall of preset 3 (one-based) loads it into the program.
            Assert.True(node.NodeManager.SendRecall(4, 3, 1));
            // The one-based preset 3 becomes the zero-based LastSelectedPreset 3 - 1 = 2, and the
            // program takes that preset's name.
            Assert.Equal(2, node.LastSelectedPreset);
            Assert.Equal("Program 3", program.Name);
            // The one-based 51 would be index 50, one past the last of the 50 presets, so the
            // recall is refused.
            Assert.False(node.NodeManager.SendRecall(4, 51, 1)); // past the recall range (0..49)
        }

        [Fact]
        public void UtilityPresetFromTheFactoryTableHoldsTheRecallRange()
        {
            DriveRack4800Node node = NewNode(8);
            byte[] table = FactoryTable.FACTORY_UTILITY_PROGRAM;
            // The packet is sized to the table and then filled from offset 0, so
            // CreatePresetFromTable reads exactly the factory bytes.
            BufferedPacket packet = new BufferedPacket(table.Length, 0);
            packet.AddToBack(table.Length);
            packet.WriteByteArray(0, table);
            Preset utility = Preset.CreatePresetFromTable(packet);
            Assert.Equal("Utility", utility.Name);
            UberRackVirtualDevice vd = utility.CreateVirtualDevice(2, node);
            UberRackObject recall = vd.FindObject(2, 1);
            Assert.IsType<PresetUberRackObject>(recall);
            // The recall object's two state variables hold the lowest and highest preset, 0 and
            // 49, the same range that SendRecall keeps above.
            Assert.Equal(0.0, ((PresetSV)recall.StateVariables[0]).UnitValue);
            Assert.Equal(49.0, ((PresetSV)recall.StateVariables[1]).UnitValue);
        }

        [Fact]
        public void PresetRoundTripsThroughAFileAndTheDeviceXml()
        {
            DriveRack4800Node node = NewNode(9);
            UberRackVirtualDevice program = (UberRackVirtualDevice)node.VirtualDevices[1];
            StateVariable delay = program.FindObject(13, 2).StateVariables[1];
            delay.UnitValue = 0.005; // 480 samples at 96 kHz
            program.Name = "Stage Left";

            // The temporary file is deleted in the finally block even when an assert fails.
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(file, new Preset(program).Data);
                Preset loaded = new Preset(File.ReadAllBytes(file));
                Assert.Equal("Stage Left", loaded.Name);
                // Value is compared rather than UnitValue, so the stored form of the delay must
                // come back unchanged, not only an approximation in seconds.
                Assert.Equal(delay.Value, loaded.CreateVirtualDevice(1, node).FindObject(13, 2).StateVariables[1].Value);
            }
            finally
            {
                File.Delete(file);
            }

            // Slot 4 is replaced with a preset built from the edited program, so the node XML must
            // carry its name and bytes.
            node.Presets.RemoveAt(4);
            node.Presets.Insert(4, new Preset(program));
            StringBuilder xml = new StringBuilder();
            using (XmlTextWriter w = new XmlTextWriter(new StringWriter(xml)))
            {
                w.WriteStartElement("Devices"); // as in a venue file, the node among others
                node.ToXml(w);
                w.WriteEndElement();
            }
            // The copy is a fresh node whose presets start as defaults, so a matching name and
            // byte-equal Data can only have come from the XML.
            DriveRack4800Node copy = NewNode(10);
            using (XmlTextReader r = new XmlTextReader(new StringReader(xml.ToString())))
            {
                // MoveToContent stops on the Devices element, and Read steps into its first child,
                // the node's own element, where FromXml starts reading.
                r.MoveToContent();
                r.Read();
                copy.FromXml(r);
            }
            Assert.Equal(50, copy.Presets.Count);
            Assert.Equal("Stage Left", copy.Presets[4].Name);
            Assert.Equal(node.Presets[4].Data, copy.Presets[4].Data);
        }

        [Fact]
        public void InputDelayEditorSetsTheDelayOfItsModuleInMillisecondsAndFollowsIt()
        {
            UberRackObject delay = ((UberRackVirtualDevice)NewNode(11).VirtualDevices[1]).FindObject(7, 0);
            using (DelayNormal editor = Assert.IsType<DelayNormal>(delay.Edit(FormTypes.Normal).Form))
            {
                TableLayoutPanel rows = editor.Controls.OfType<TableLayoutPanel>().Single();
                NumericUpDown spinner = (NumericUpDown)rows.Controls[3]; // the row of "Delay", under "Milliseconds"
                // The spinner works in milliseconds, so its 680 maximum stands for 0.68 s.
                Assert.Equal(680m, spinner.Maximum);
                spinner.Value = 250m;
                // The spinner writes milliseconds divided by 1000: 250 becomes 0.25 s, checked to
                // three decimals.
                Assert.Equal(0.25, delay.StateVariables[1].UnitValue, 3);
                delay.StateVariables[1].UnitValue = 0.1; // the device changes it
                // In the other direction, 0.1 s set on the state variable shows as 100 in the
                // spinner, so the editor follows the device.
                Assert.Equal(100m, spinner.Value);
                ((ComboBox)rows.Controls[5]).SelectedIndex = 0; // "Delay On" off
                Assert.Equal(0.0, delay.StateVariables[2].UnitValue);
            }
            // After the editor is disposed, the state variable still holds the last value the
            // device set.
            Assert.Equal(0.1, delay.StateVariables[1].UnitValue, 3);
        }

        [Fact]
        public void OutputEditorOpensFromTheNodesFormFactoryShowingItsMeterAndFollowingItsLevel()
        {
            DriveRack4800Node node = NewNode(14);
            UberRackObject output = ((UberRackVirtualDevice)node.VirtualDevices[1]).FindObject(14, 0);
            // As a double-click on the module's icon opens it.
            using (DefaultObjectEditor editor = Assert.IsType<DefaultObjectEditor>(node.FormFactory(new global::Utilities.FormId(node.Address, output.VirtualDevice.Index, output.Address), FormTypes.Control).Form))
            {
                // The rows are read by position in the table layout, so index 5 (level) and index
                // 9 (meter) move if the editor's rows are reordered.
                Control[] rows = editor.Controls.OfType<TableLayoutPanel>().Single().Controls.Cast<Control>().ToArray();
                Assert.IsType<Label>(rows[9]); // "Meter" is shown, not edited
                NumericUpDown level = (NumericUpDown)rows[5];
                // The spinner's own Maximum is used as the level, which keeps the value inside the
                // spinner's range.
                output.StateVariables[2].UnitValue = (double)level.Maximum;
                Assert.Equal(level.Maximum, level.Value);
            }
        }

        [Fact]
        public void PresetKeepsTheSubscriptionsOfItsDevice()
        {
            DriveRack4800Node node = NewNode(17);
            UberRackVirtualDevice utility = (UberRackVirtualDevice)node.VirtualDevices[2];
            utility.Subscriptions.Add(new Subscription(17, 0x020000, 1, 17, 0x0E0000, 1));
            // One subscription went in before the preset was built, and exactly one comes back out
            // of the device the preset creates.
            Assert.Single(new Preset(utility).CreateVirtualDevice(2, node).Subscriptions);
        }

        [Fact]
        public void SubscriptionsSetOnAUtilityPresetStayInItAndRemovingKeepsTheOthers()
        {
            DriveRack4800Node node = NewNode(18);
            UberRackVirtualDevice utility = (UberRackVirtualDevice)node.VirtualDevices[2];
            // This preset is taken before any subscriptions are set, and it is the reference that
            // the cleared preset must match byte for byte.
            Preset plain = new Preset(utility);
            UberRackObject recall = utility.FindObject(2, 1);
            Preset preset = new Preset(utility);
            // The first subscription points at the recall object's address, and the second points
            // at 0x0E0000.
            preset.SetSubscriptions(new SubscriptionCollection { new Subscription(0, 0x020000, 1, 0, recall.Address, 1), new Subscription(0, 0x030000, 1, 0, 0x0E0000, 1) });
            Assert.Equal(2, preset.CreateVirtualDevice(2, node).Subscriptions.Count);

            ObjectCollection removed = new ObjectCollection();
            removed.Add(recall);
            // Removing the recall object drops only the subscription that names it, and it returns
            // true here because one was removed.
            Assert.True(preset.RemoveSubscriptions(removed));
            Assert.Equal((uint)0x0E0000, Assert.Single(preset.CreateVirtualDevice(2, node).Subscriptions).SubscribeeObject);
            Assert.True(preset.ClearSubscriptions());
            // Clearing must leave no trace: Data returns to exactly the bytes of the preset that
            // never held subscriptions.
            Assert.Equal(plain.Data, preset.Data);
        }

        [Fact]
        public void PresetGivesAWholeFileWithItsLength()
        {
            UberRackVirtualDevice program = (UberRackVirtualDevice)NewNode(19).VirtualDevices[1];
            program.Name = "Stage Left";
            Preset preset = new Preset(program);
            // FindFile gives the offset of the attributes file inside Data, and GetFileData must
            // return the same bytes from that offset, length field included.
            int offset = preset.FindFile(Preset.VDFileTypes.VDAttributes);
            // Length, type, flags, name length, the 10 characters and their terminator.
            Assert.Equal(preset.Data.Skip(offset).Take(28).ToArray(), preset.GetFileData(Preset.VDFileTypes.VDAttributes));
        }

        [Fact]
        public void GraphCurvesWriteTheirNumbersSoAnyCultureReadsThemBack()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // German culture formats decimals with a comma, so any number written with the current
            // culture would show up as "-3,5"; the finally block restores the old culture.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                foreach (var curve in new telveroGraphCurve[] { new telveroGEQCurve(), new telveroLimiterCurve(), new telveroNotchCurve(), new dbxGateCurve(), new telveroRTACurve() })
                {
                    // a file written under another culture, then this curve saved under a comma-decimal one
                    using (var r = new XmlTextReader(new StringReader("<c Gain0='-3.5' Threshold='-3.5' Overshoot='2.5' Gain='-3.5' Frequency='1000' Q='2.5' RatioDenom='2.5' MaxAttenuation='-3.5' />")))
                    {
                        // Read moves onto the c element, so FromXml sees its attributes; each
                        // curve type picks out the attributes it uses.
                        r.Read();
                        curve.FromXml(r);
                    }
                    var text = new StringWriter();
                    using (var w = new XmlTextWriter(text))
                    {
                        w.WriteStartElement("c");
                        curve.ToXml(w);
                        w.WriteEndElement();
                    }
                    // The test passes only if a value is written as "-3.5" and no value ends in
                    // ",5"; the message names the curve type and shows its output.
                    Assert.True(text.ToString().Contains("=\"-3.5\"") && !text.ToString().Contains(",5\""), curve.GetType().Name + ": " + text);
                }
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void MuteAndSoloOfAnOutputSetTheNodesMuteModule()
        {
            DriveRack4800Node node = NewNode(15);
            UberRackObject mute = ((UberRackVirtualDevice)node.VirtualDevices[2]).FindObject(UberRackNode.MUTE_OBJ_COLUMN, UberRackNode.MUTE_OBJ_ROW);
            // Output 2 maps to state variable 1 of the mute module: the one-based channel becomes
            // a zero-based index.
            Assert.True(node.Mute(2, eChannelType.Output));
            Assert.Equal(1.0, mute.StateVariables[1].UnitValue);
            Assert.False(node.Mute(2, eChannelType.Input)); // inputs cannot be muted
            Assert.True(node.UnMute(2, eChannelType.Output));
            Assert.Equal(0.0, mute.StateVariables[1].UnitValue);
            // Soloing output 3 leaves only its variable, index 2, at 0 and mutes the others, so
            // the first four read 1, 1, 0, 1.
            node.Solo(3, eChannelType.Output);
            Assert.Equal(new[] { 1.0, 1.0, 0.0, 1.0 }, Enumerable.Range(0, 4).Select(i => mute.StateVariables[(ushort)i].UnitValue));
            node.Solo(3, eChannelType.Output); // soloed again: all play
            // Soloing the same output again lifts the solo, and all eight channels are unmuted.
            Assert.All(Enumerable.Range(0, 8), i => Assert.Equal(0.0, mute.StateVariables[(ushort)i].UnitValue));
        }

        /// <summary>
        /// Yields each child control followed by all of its descendants, depth first. The walk runs
        /// again on each call, so controls that a wizard page adds later are found.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        [Fact]
        public void ConfigWizardAppliesItsProgramOnFinishOnly()
        {
            DriveRack4800Node node = NewNode(12);
            UberRackVirtualDevice program = (UberRackVirtualDevice)node.VirtualDevices[1];
            string name = program.FindObject(2, 0).Name;
            // Cancel runs first on a fresh wizard, so a change made by Finish cannot hide a change
            // that Cancel wrongly kept.
            foreach (string button in new[] { "Cancel", "Finish" })
                using (ConfigWizard wizard = new ConfigWizard(node))
                {
                    // The form is shown so that its buttons can be selected, because PerformClick
                    // raises Click only when the button can be selected.
                    wizard.Show();
                    All(wizard).OfType<telveroRadioButton>().First(b => b.Text == "Router").Checked = false; // input 1 mixes
                    All(wizard).OfType<Button>().Single(b => b.Text == button).PerformClick();
                    Assert.Equal(button == "Finish", program.FindObject(2, 0) is InputMixerUberRackObject);
                }
            Assert.Equal(name, program.FindObject(2, 0).Name); // the channel keeps its name
        }

        [Fact]
        public void ConfigWizardMarksTwoAfsInsertsOnOneChannel()
        {
            using (ConfigWizard wizard = new ConfigWizard(NewNode(14)))
            {
                wizard.Show();
                // Row 0, columns 5 and 6, are the two insert slots of the first channel, and both
                // are set to AFS.
                telveroComboBox[] inserts = All(wizard).OfType<telveroComboBox>().Where(c => c.row == 0 && (c.col == 5 || c.col == 6)).ToArray();
                foreach (telveroComboBox insert in inserts)
                    insert.SelectedItem = "AFS";
                // The private ErrorProvider field is read by reflection, so renaming that field
                // breaks this test.
                var errors = (ErrorProvider)typeof(ConfigWizard).GetField("ErrorProvider", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(wizard);
                // The error is set on the second insert, the one that made the pair.
                Assert.Equal("Cannot have two AFS Inserts on same channel", errors.GetError(inserts[1]));
            }
        }

        [Fact]
        public void ZCWizardAddsItsControllerAndLinkOnFinishOnly()
        {
            DriveRack4800Node node = NewNode(13);
            UberRackVirtualDevice utility = (UberRackVirtualDevice)node.VirtualDevices[2];
            foreach (string button in new[] { "Cancel", "Finish" })
                using (ZCWizard wizard = new ZCWizard(node))
                {
                    wizard.Show();
                    AdvancedWizard pages = All(wizard).OfType<AdvancedWizard>().Single();
                    Button next = All(pages).OfType<Button>().Single(b => b.Text == "Next >");
                    // Next is clicked until it turns off, which leaves the wizard on its last
                    // page.
                    while (next.Enabled)
                        next.PerformClick();
                    Assert.Equal(2, pages.IndexOfCurrentPage()); // the routing page, the last
                    All(pages).OfType<Button>().Single(b => b.Text == "< Back").PerformClick();
                    Assert.Equal(1, pages.IndexOfCurrentPage()); // the controllers
                    All(wizard).OfType<telveroComboBox>().First(c => c.col == 0 && c.row == 0).SelectedIndex = 1; // a ZC-1 at address 11
                    All(wizard).OfType<telveroComboBox>().First(c => c.col == 2 && c.row == 0).SelectedIndex = 1;  // input 1 follows it
                    All(wizard).OfType<Button>().Single(b => b.Text == button).PerformClick();
                    // Cancel leaves the utility device unchanged, while Finish places a ZC level
                    // object at column 14, row 0 and adds one subscription.
                    Assert.Equal(button == "Finish", utility.FindObject(14, 0) is ZCLevelUberRackObject);
                    Assert.Equal(button == "Finish" ? 1 : 0, utility.Subscriptions.Count);
                }
            Subscription link = utility.Subscriptions[0];
            // The link runs from the program's input at (2, 0), the subscriber, to the new ZC
            // level object, the subscribee, both given by their IQAddress object numbers.
            Assert.Equal(((UberRackVirtualDevice)node.VirtualDevices[1]).FindObject(2, 0).IQAddress.obj, link.SubscriberObject);
            Assert.Equal(utility.FindObject(14, 0).IQAddress.obj, link.SubscribeeObject);
        }
    }
}
