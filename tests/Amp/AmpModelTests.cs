/*
 * Drives offline amplifier nodes made through DeviceHost and checks their state variables: preset
 * store, recall and export to a file; StoreState and RecallState; fault flags set from one
 * event-log entry; the software-version gate on slope support; and the preset database opening
 * once a node exists. Create starts the host and registers the product assemblies before making
 * each node, so no test relies on another having run first.
 */
using System.IO;
using System.Windows.Forms;
using BriteRa;
using Foundation;
using PanelHost;
using RalbeLor;
using Storage.Database;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Amp
{
    /// <summary>The amplifier models as the host makes them: presets, store/recall state, faults, version checks.</summary>
    public class AmpModelTests
    {
        /// <summary>
        /// State-variable ids on the class 23 node: the mute is written as a byte, the trim as a
        /// float.
        /// </summary>
        const ushort PipInputMute = 2071, PipOutputTrim = 2166;

        /// <summary>
        /// Only class 23 gets a model name, the one in the PIPUSP3 definition; other classes pass
        /// null. The cast requires the host to return a CyriTix.CrownBaseNode for every class used
        /// here.
        /// </summary>
        static CyriTix.CrownBaseNode Create(ushort classId, ushort address)
        {
            DeviceHost.Start(new WinFormsDisplayPanel());
            ProductDefinitionNode.Register(typeof(PIPUSP3).Assembly);
            ProductDefinitionNode.Register(typeof(DSi2).Assembly);
            string model = classId == 23 ? ProductDefinitionNode.Get(typeof(PIPUSP3)).ModelName : null;
            return (CyriTix.CrownBaseNode)DeviceHost.CreateOfflineNode(classId, model, address);
        }

        [Theory]
        [InlineData(0xFF17, 101, 230)]                  // DSi2: channel 1 level
        [InlineData(23, PipOutputTrim, 231)]            // PIPUSP3: channel 1 output trim
        public void OfflinePresetStoresAndRecallsTheValuesAndIsWrittenToAFile(ushort classId, ushort svid, ushort address)
        {
            var node = Create(classId, address);
            StateVariable sv = node.NodeManager.StateVariables[svid];
            sv.SetValue(null, -20f);
            node.StorePreset(2, "Loud");
            // The value moves away from -20 after the store, so the assert below passes only if
            // RecallPreset restores it.
            sv.SetValue(null, -50f);

            node.RecallPreset(2);
            Assert.Equal(-20f, (float)sv.Value);
            // GetPresetNames is zero-based, so preset 2's name is at index 1.
            Assert.Equal("Loud", node.GetPresetNames()[1]);
            string file = Path.GetTempFileName();
            try
            {
                // Preset 2 is exported, the file text must contain the name attribute Name="Loud",
                // and the finally block deletes the temp file even when that assert fails.
                node.PresetToFile(file, 2);
                Assert.Contains("Name=\"Loud\"", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void StoredStateIsRecalledAndAFaultEventSetsOnlyItsFault()
        {
            var node = Create(23, 232);
            StateVariable mute = node.NodeManager.StateVariables[PipInputMute];
            mute.SetValue(null, (byte)1);
            node.Execute("StoreState");
            // Mute goes 1, stored, 0, recalled; the recall must bring back 1.
            mute.SetValue(null, (byte)0);
            node.Execute("RecallState");
            Assert.Equal((byte)1, mute.Value);

            // Event 3 is "Ch 1 Input Clip", bit 3 of the first fault word.
            node.ReceivedEventLogData(new[] { new EventLogData { Category = 16, EventID = 3 } });
            Assert.True(node.IsFaultActive("Ch 1 Input Clip"));
            // Thermal faults on both channels stay clear, so the event sets only its own bit.
            Assert.False(node.IsFaultActive("Ch 1 Thermal Above Limit"));
            Assert.False(node.IsFaultActive("Ch 2 Thermal Above Limit"));
        }

        /// <summary>
        /// Worked cases: 2.0.4 matches 2.0.5 in major and minor but has a lower build, so there is
        /// no slope; 3.0.0 has a higher major, so slope is on even though its minor and build are
        /// lower.
        /// </summary>
        [Theory]
        [InlineData("1.5.0", false)]
        [InlineData("2.0.4", false)]
        [InlineData("2.0.5", true)]
        [InlineData("3.0.0", true)]
        public void SlopeNeedsVersion2_0_5ComparedMajorThenMinorThenBuild(string version, bool slope)
        {
            // The cast to CrownBase exposes NodeSupportsSlope; the version is written straight
            // into the node manager, with no device behind it.
            var node = (CrownBase)Create(23, 233);
            node.NodeManager.SoftwareVersion = version;
            Assert.Equal(slope, node.NodeSupportsSlope);
        }

        [Fact]
        public void PresetDatabaseOpensAfterADeviceNodeUsedTheStoreRestoreDatabase()
        {
            // The node has read its store/restore database through System.Data.SQLite.
            Create(0xFF17, 234);
            try
            {
                Assert.NotNull(PresetDatabase.Instance.DataSet);
                Assert.True(PresetDatabase.IsLoaded);
            }
            finally
            {
                // Destroying the instance and deleting the database file under the startup folder
                // leave no preset database behind for later tests.
                PresetDatabase.DestroyInstance();
                string dir = Path.Combine(Application.StartupPath, "Database");
                File.Delete(Path.Combine(dir, "PresetsDatabase.sdf"));
            }
        }
    }
}
