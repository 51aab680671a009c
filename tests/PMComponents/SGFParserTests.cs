/*
 * Builds system-group JSON files from string templates and runs the parser type on them through
 * reflection. Parse writes the JSON to a temporary file and deletes it afterwards. The tests cover
 * which groups are kept or dropped, the warning or error that results, how speaker fields map onto
 * model values, and the 2.0 to 2.1 upgrade that moves a subwoofer group's gain and delay onto its
 * arrays. The last two tests check the user-mid crossover mapping and the selection mediator's
 * links.
 */
using System;
using System.IO;
using System.Linq;
using Foundation;
using PMComponents;
using PMComponents.SystemGroupFormat;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.PMComponents
{
    // System-group file import: SGFParser.Parse reads the JSON, drops groups it cannot map and
    // runs the version transforms before building the design model.
    public class SGFParserTests
    {
        /// <summary>
        /// A string.Format template: doubled braces are literal JSON braces, and {0}, {1} and {2}
        /// take the speaker id, type and cgMode.
        /// </summary>
        const string Speaker = "{{\"id\":\"{0}\",\"type\":\"{1}\",\"cgroup\":1,\"gain\":-2,\"cgMode\":\"{2}\",\"preset\":{{\"crossover\":\"C80\",\"type\":\"LT\",\"dependency\":\"None\"}}}}";

        static string Group(string name, string type, int arrays, int speakers, string speakerType, string cgMode, double gain)
        {
            // Speaker ids run 0..speakers-1.
            var sp = string.Join(",", Enumerable.Range(0, speakers).Select(i => string.Format(Speaker, i, speakerType, cgMode)));
            // Each group gets exactly one array, with gain 1 and delay 0. Subwoofer orientation is
            // Row for a DistributedSubwooferArray group and Unknown otherwise.
            var ar = "{\"id\":\"" + Guid.NewGuid() + "\",\"name\":\"" + name + " A\",\"amplificationType\":\"ITechHD\",\"subwooferOrientation\":\"" + (type == "DistributedSubwooferArray" ? "Row" : "Unknown") +
                     "\",\"speakersInArray\":" + speakers + ",\"gain\":1,\"delay\":0,\"filters\":{\"cg\":[{\"id\":1,\"name\":\"cg1\"}]},\"speakers\":[" + sp + "]}";
            // noOfArrays is written as given even though the arrays list always holds one array.
            // The group itself carries the gain passed in and delay 7, which lets a test tell
            // group values from array values.
            return "{\"id\":\"" + Guid.NewGuid() + "\",\"name\":\"" + name + "\",\"productType\":\"VTX\",\"noOfArrays\":" + arrays + ",\"type\":\"" + type +
                   "\",\"gain\":" + gain + ",\"delay\":7,\"arrays\":[" + ar + "]}";
        }

        static SGFFileParserResponse Parse(string version, string creator, string fileType, params string[] groups)
        {
            // The wrapper holds the file type, the creator and the version, and the groups go
            // under SgfData.Data.
            var json = "{\"FileType\":\"" + fileType + "\",\"FilePickerData\":{\"Creator\":\"" + creator + "\"},\"SgfData\":{\"Data\":{\"fileinfo\":{\"version\":\"" + version + "\"},\"groups\":[" + string.Join(",", groups) + "]}}}";
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, json);
                // Passing true to CreateInstance allows a non-public constructor.
                var parser = Activator.CreateInstance(typeof(SGFFileParserResponse).Assembly.GetType("PMComponents.SystemGroupFormat.SGFParser"), true);
                // The temporary file is deleted in the finally block below, even when parsing
                // throws.
                return (SGFFileParserResponse)parser.GetType().GetMethod("Parse").Invoke(parser, new object[] { file });
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ImportsValidGroupsIntoArraysAndWarnsAboutDroppedOnes()
        {
            // The "Bad" group declares two arrays but carries one.
            var r = Parse("2.1", "LAC-III", "TalvitraProContainerFileFormat",
                Group("Main", "SuspendedArray", 1, 2, "VTX_A12", "OneBox", 0),
                Group("Subs", "DistributedSubwooferArray", 1, 1, "VTX_B18", "Unknown", -4),
                Group("Bad", "SuspendedArray", 2, 1, "VTX_A12", "OneBox", 0));

            // Two groups are kept and "Bad" is dropped, so the result is a warning, not an error.
            Assert.Equal(SGFFileParserMessageType.Warning, r.MessageType);
            // The creator string used here makes the model count as a LAC file.
            Assert.True(r.Model.IsLACFile);
            Assert.Equal(2, r.Model.Groups.Count);
            var main = r.Model.Groups[0];
            // A SuspendedArray group becomes a FlyPoint container.
            Assert.Equal(SpeakerContainers.FlyPoint, main.ArrayType);
            Assert.Equal(2, main.Arrays[0].Speakers.Count);
            var s = main.Arrays[0].Speakers[0];
            Assert.Equal(SpeakerModels.VTX_A12, s.Type);
            Assert.Equal(BasicCircuitModes.OneBox, s.CircuitMode);
            Assert.Equal(Throw.LT, s.Preset.Throw);
            // The preset's type and crossover strings map to Throw.LT and Crossover.C80.
            Assert.Equal(Crossover.C80, s.Preset.CrossOver);
            // a 2.1 file keeps its arrays' own gain and delay
            var subs = r.Model.Groups[1].Arrays[0];
            // Gain 1 and delay 0 are the array's own values, not the group's -4 and 7.
            Assert.Equal(1, subs.Gain);
            Assert.Equal(0, subs.Delay);
            // The sub speaker's cgMode "Unknown" maps to Mono.
            Assert.Equal(BasicCircuitModes.Mono, subs.Speakers[0].CircuitMode);
            Assert.Equal(1, main.Arrays[0].Gain);

            // the 2.1 step upgrades an older file: a distributed sub group's gain and delay go onto its arrays
            var upgraded = Parse("2.0", "LAC-III", "TalvitraProContainerFileFormat", Group("Subs", "DistributedSubwooferArray", 1, 1, "VTX_B18", "Unknown", -4));
            // The same group in a 2.0 file gets the group's gain -4 and delay 7 on its array after
            // the upgrade step.
            Assert.Equal(-4, upgraded.Model.Groups[0].Arrays[0].Gain);
            Assert.Equal(7, upgraded.Model.Groups[0].Arrays[0].Delay);
        }

        [Fact]
        public void RejectsForeignFilesAndFilesWithNoUsableGroup()
        {
            // The creator is not one the parser accepts, so it returns an error and no model.
            var foreign = Parse("2.1", "Other", "TalvitraProContainerFileFormat", Group("Main", "SuspendedArray", 1, 1, "VTX_A12", "OneBox", 0));
            Assert.Equal(SGFFileParserMessageType.Error, foreign.MessageType);
            Assert.Null(foreign.Model);

            // This creator is accepted, but the group's type "Unknown" cannot be mapped, so no
            // group is left.
            var none = Parse("2.1", "Venue Synthesis", "TalvitraProContainerFileFormat", Group("Bad", "Unknown", 1, 1, "VTX_A12", "OneBox", 0));
            Assert.Equal(SGFFileParserMessageType.Error, none.MessageType);
            // The message names the dropped groups and starts with "Group(s)".
            Assert.StartsWith("Group(s)", none.Message);
        }

        // A user mid crossover read from a LAC file maps to its own mode both ways.
        [Fact]
        public void UserMidCrossoverMapsToItsOwnModeBothWays()
        {
            // Mapping from the parser crossover to the device crossover mode and back yields the
            // same value.
            Assert.Equal(BRATEMEX.CrossoverModes.CROSSOVER_UserMidFRSBe, Crossover.UserMidFRSBe.ToDRADETIACrossover());
            Assert.Equal(Crossover.UserMidFRSBe, BRATEMEX.CrossoverModes.CROSSOVER_UserMidFRSBe.ToParserCrossover());
        }

        // Tree items and the venue arrays they built select each other through the mediator;
        // unregistering one side unlinks it from the other.
        [Fact]
        public void SelectionMediatorLinksBothWaysAndUnregisterUnlinks()
        {
            var mediator = new SGFSelectionMediator();
            var item = new Moq.Mock<global::PMComponents.Interfaces.IHandleSGFSelection>();
            var array = new Moq.Mock<global::PMComponents.Interfaces.IHandleSGFSelection>();
            var other = new Moq.Mock<global::PMComponents.Interfaces.IHandleSGFSelection>();
            // The item is linked to the array only; the array is linked to both the item and the
            // other handler.
            mediator.Register(item.Object, array.Object);
            mediator.Register(array.Object, item.Object, other.Object);

            mediator.SetSelection(item.Object, true);
            // Selecting the item passes true to the array's Handle exactly once.
            array.Verify(a => a.Handle(true), Moq.Times.Once());

            // After this, the item neither sends selection to its links nor receives it from them.
            mediator.UnRegister(item.Object);
            mediator.SetSelection(item.Object, true);
            mediator.SetSelection(array.Object, false);
            // Still only one call, so the selection made after unregistering did not reach the
            // array.
            array.Verify(a => a.Handle(true), Moq.Times.Once());
            item.Verify(i => i.Handle(false), Moq.Times.Never());
            // The array's deselect still reaches its other link once, while the unregistered item
            // gets nothing.
            other.Verify(o => o.Handle(false), Moq.Times.Once());
        }
    }
}
