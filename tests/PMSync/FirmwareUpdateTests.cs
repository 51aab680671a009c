using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using FirmwareUpdate;
using FirmwareUpdate.Models;
using FirmwareUpdateGUI.ViewModels;
using Xunit;

namespace Tests.PMSync
{
    public class FirmwareUpdateTests
    {
        [Fact]
        public void SRecordsParseIntoCommandsThatAQueuedDeviceWorksThroughWithProgress()
        {
            var file = Path.Combine(Path.GetTempPath(), "bundle$Xfw.s19");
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

            var commands = FirmwareUpdateViewModel.GetCommandsForFile(file, bundle, null).Cast<HQFlashCommand>().ToList();

            // Contiguous S3 records merge into one write; a block after another record starts a new one.
            Assert.Equal(new[] { eCmd.WRITEBIN, eCmd.WAIT, eCmd.WRITEBIN, eCmd.WRITEHEX, eCmd.FINISHED }, commands.Select(x => x.Cmd).ToArray());
            Assert.Equal(new uint[] { 0x1000, 0x30, 0x2000, 0x3000, 0x1000 }, commands.Select(x => x.Address).ToArray());
            Assert.Equal(Enumerable.Range(0, 32).Select(x => (byte)x).ToArray(), commands[0].Data);
            Assert.Equal(16, commands[2].Data.Length);
            Assert.Equal(0x45, commands[3].Data[15]);

            bundle.parsedFiles = new Hashtable { { file, new ArrayList(commands) } };
            var progress = new List<ushort>();
            var done = new ManualResetEvent(false);
            var controller = new FWController(null, null);
            controller.Init();
            controller.AddFirmwareUpdateObject(5, new NodeFirmwareUpdate(5, (a, p) => progress.Add(p), (a, r) => { }, a => done.Set(), bundle));
            controller.BeginFirmwareUpdate();

            Assert.True(done.WaitOne(5000));
            Assert.Equal(new ushort[] { 50, 50, 75, 100, 100 }, progress);
        }
    }
}
