/*
 * Round-trips a LAC3 project through FileIO. A flown two-box project is saved to a temporary file
 * with its settings, box types, default filters and one changed filter. It is then opened into a
 * new FileIO and compared. Message box text is captured instead of shown, so a failed save or open
 * reports what the program said. The test is skipped where PresentationCore cannot be loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LACModel;
using LACUtilities;
using Xunit;

namespace Tests.LACModel
{
    public class FileIOTests
    {
        /// <summary>
        /// FileIO's venue planes and probes hold WPF colors, so it runs only where PresentationCore
        /// is (not under Mono).
        /// </summary>
        public sealed class WpfFactAttribute : FactAttribute
        {
            public WpfFactAttribute()
            {
                // Type.GetType returns null when the assembly is not found, so a missing
                // PresentationCore turns into a skip instead of a failure.
                if (Type.GetType("System.Windows.Media.Color, PresentationCore, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") == null)
                    Skip = "needs WPF (PresentationCore), which Mono does not have";
            }
        }

        [WpfFact]
        public void SavedLac3OpensBackWithItsBoxesAndFilters()
        {
            var messages = new List<string>();
            BaseMessageBox.AlternateShowMethod = (text, title, b, i, d) => { messages.Add(text); return System.Windows.Forms.DialogResult.OK; };
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lac3");
            var io = new FileIO { ClusterType = ClusterType.Flown, ArrayIds = new List<Guid> { Guid.NewGuid(), Guid.NewGuid() },
                FreqRangeStart = 20, FreqRangeStop = 20000, SPLODFreq1 = Tuple.Create(true, 1000), SPLODFreq2 = Tuple.Create(false, 2000), ShowSPLODLegends = true,
                FlownSubwooferCalcMethod = "", FlownSubwooferFrequency = "", FlownSubwooferCoverageDirection = "", FlownSubwooferCoverageAngle = 0,
                CultureInfo = "en-US", CultureDateFormat = "", CultureDecimalFormat = ".", MappingSteps = new List<float> { 0.5f, 1 }, ProductType = ProductType.VTX_Series };
            io.SetupIndependent();
            io.ProjMdl.Name = "Arena";
            io.ArrayMdl.NumBoxes = 2;
            io.ArrayMdl.Speakers[0].Type = BoxTypes.VTX_A12;
            io.ArrayMdl.Speakers[1].Type = BoxTypes.VTX_A12W;
            io.AccessoriesIO = new List<AccessoryIO> { new AccessoryIO(), new AccessoryIO() };
            // Every filter slot of both boxes is reset to its default first, so the comparison
            // below rests on the one changed slot, [1, 2].
            for (int i = 0; i < 2; i++)
                for (int j = 0; j < FileIO.nFlt; j++)
                    FilterUtility.ResetToDefault(j, ref io.FltsArray[i, j], false);
            io.FltsArray[1, 2] = new filter { enable = true, type = "PEQ", freq = 3000, gain = -4.5, q = 2, slope = 6 };
            io.OpenFileForWrite(path);
            // The captured message box texts become the assert's failure message.
            Assert.True(io.SaveProject(io.fs, false), string.Join("|", messages));

            var back = new FileIO();
            back.SetupIndependent();
            Assert.True(back.OpenProject(path), string.Join("|", messages));
            // The file is removed once it has been read back, before the comparisons run.
            File.Delete(path);

            Assert.Equal("Arena", back.ProjMdl.Name);
            Assert.Equal(2, back.NumBoxes);
            Assert.Equal(BoxTypes.VTX_A12W, back.ArrayMdl.Speakers[1].Type);
            Assert.Equal(io.FltsArray[1, 2], back.FltsArray[1, 2]);
            Assert.Equal(io.ArrayIds, back.ArrayIds);
        }
    }
}
