/*
 * Writes venue files to the temporary folder and reads them back with PMVenueFileReader. The first
 * test writes two logic statements and venue preferences. Once Close reports success, it checks
 * that the table of contents lists the entries in write order and that each entry reads back as
 * written. The second writes an empty file so the full reader can be built, then calls the
 * reader's private group step on a rack whose key the mocked venue already holds. Both tests close
 * the reader before deleting the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Foundation.Interfaces;
using Moq;
using PMShell;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Xunit;

namespace Tests.PMShell
{
    public class VenueFileTests
    {
        /// <summary>The reader as LoadSim makes it: header and table of contents only.</summary>
        private class Reader : PMVenueFileReader
        {
            public Reader(string path) : base(path) { }
        }

        private static LogicStatement Statement(string content)
        {
            // The content is wrapped in a LogicStatementObject element and the reader is moved
            // past that start tag, so FromXML begins at the statement's own elements.
            var reader = XmlReader.Create(new StringReader("<LogicStatementObject>" + content + "</LogicStatementObject>"));
            reader.MoveToContent();
            reader.ReadStartElement();
            var statement = new LogicStatement();
            statement.FromXML(reader, true);
            return statement;
        }

        private static string Xml(LogicStatement statement)
        {
            var text = new StringWriter();
            // Disposing the writer flushes it before the text is read, and leaving out the XML
            // declaration lets two strings compare on content alone.
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                statement.ToXML(writer, true);
            return text.ToString();
        }

        [Fact]
        public void EntriesWrittenToAVenueFileAreFoundInItsTableOfContentsAndReadBack()
        {
            // A fresh GUID gives each run its own file name.
            string path = Path.Combine(Path.GetTempPath(), "pmvenue" + Guid.NewGuid().ToString("N") + ".performance");
            var writer = new PMVenueFileWriter(path, 2, Mock.Of<IVenuePresetRecall>(), Mock.Of<ISupportSchedulerIO>(), Mock.Of<INodeAggregator>(),
                Mock.Of<IVenueModel>(), Mock.Of<IExplorer>(), Mock.Of<IGenericSpeakerManager>());
            var statements = new List<LogicStatement> { Statement("<If Device=\"5\" />"), Statement("<Then Mute=\"true\" />") };
            writer.WriteLogicStatements(statements);
            var timeZone = new Mock<ITimeZoneSettings>();
            // The callback writes a known element where the settings would write theirs, giving
            // the reader something to look for.
            timeZone.Setup(t => t.ToXml(It.IsAny<XmlWriter>())).Callback<XmlWriter>(w => w.WriteElementString("TimeZone", "UTC+01:00"));
            writer.WriteVenuePreferences(timeZone.Object, Mock.Of<IFileVersionSettings>());
            Assert.True(writer.Close());

            var reader = new Reader(path);
            try
            {
                Assert.Equal(new[] { EntryType.LogicStatements, EntryType.VenuePreferences }, reader.TableOfContents.Select(e => e.Type).ToArray());
                var read = new List<LogicStatement>();
                reader.ReadLogicStatements(ref read);
                // Statements are compared through their serialized XML, since reading creates new
                // objects.
                Assert.Equal(statements.Select(Xml).ToArray(), read.Select(Xml).ToArray());

                string preferences = null;
                var readTimeZone = new Mock<ITimeZoneSettings>();
                // XNode.ReadFrom captures the element at the position where the reader hands over
                // to the time zone settings.
                readTimeZone.Setup(t => t.FromXml(It.IsAny<XmlReader>())).Callback<XmlReader>(r => preferences = XNode.ReadFrom(r).ToString());
                reader.ReadVenuePreferences(readTimeZone.Object, Mock.Of<IFileVersionSettings>());
                Assert.Contains("<TimeZone>UTC+01:00</TimeZone>", preferences);
            }
            finally
            {
                reader.Close();
                File.Delete(path);
            }
        }

        [Fact]
        public void ARackAlreadyInTheVenueIsReportedAsAConflictWhenItsGroupIsRead()
        {
            string path = Path.Combine(Path.GetTempPath(), "pmvenue" + Guid.NewGuid().ToString("N") + ".performance");
            Assert.True(new PMVenueFileWriter(path, 0, Mock.Of<IVenuePresetRecall>(), Mock.Of<ISupportSchedulerIO>(), Mock.Of<INodeAggregator>(),
                Mock.Of<IVenueModel>(), Mock.Of<IExplorer>(), Mock.Of<IGenericSpeakerManager>()).Close());
            // Every element key lookup finds an existing item, which makes the rack read below a
            // duplicate.
            var venue = Mock.Of<INodeAggregator>(n => n.GetByElementKey(It.IsAny<IVenueElementKey>()) == Mock.Of<IVenueItem>());
            var reader = new PMVenueFileReader(path, Mock.Of<Caliburn.Micro.IScreen>(), Mock.Of<IVenueViewModelFactory>(), Mock.Of<IVenueModel>(), Mock.Of<IProductFactory>(),
                venue, Mock.Of<IControlPanelFactory>(), Mock.Of<IPanelDesignerFactory>(), Mock.Of<ICustomPanelGallery>(),
                Mock.Of<IWindowGovernor>(), Mock.Of<Caliburn.Micro.IEventAggregator>(), Mock.Of<ISurfaceFactory>(), Mock.Of<IVenuePresetRecall>(),
                new PMNodeCollectionFactory(), new ProductInfoCollection(), Mock.Of<ISystemFunctions>(), Mock.Of<IExplorer>(), Mock.Of<ICombinableRoomManager>(), Mock.Of<IGenericSpeakerManager>());
            try
            {
                // On import, ReadDeviceGroups warns and rolls back only for what the group step adds to its list.
                var element = XElement.Parse("<DeviceGroup Name=\"Rack 3\" Scale=\"1\" Type=\"Rack\" ID=\"3\"><VenueCollectionKey Value=\"k3\" /></DeviceGroup>");
                // Invoke copies ref and out results back into this array, so args[3], passed in as
                // an empty string, holds the warning afterwards.
                object[] args = { null, element, "Rack 3", "", new List<IVenueObject>() };
                Assert.False((bool)typeof(PMVenueFileReader).GetMethod("ReadDeviceGroup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(reader, args));
                Assert.Equal("\nA rack with ID 3 already exists.", args[3]);
            }
            finally
            {
                reader.Close();
                File.Delete(path);
            }
        }
    }
}
