/*
 * Tests PMAccessControlManager and PMAccessControlHelper in three areas: session-changed messages
 * when the current user changes, permission checks for GUI functions, and saving users to XML and
 * reading them back. Reading back must also detect a changed password hash and a payload holding
 * another serialized type. Each test calls CreateInstance before using Instance. FromXmlLogging
 * empties HLogger's queue, raises the severity threshold to Error while FromXml runs, restores the
 * threshold, and returns the queued lines, so the tests check log messages by substring.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using AccessControl;
using Caliburn.Micro;
using Foundation;
using PMAccessControl;
using Xunit;

namespace Tests.PMParts
{
    public class PMAccessControlTests
    {
        /// <summary>
        /// Counts every ISessionChangedMessage delivered to it through the aggregator.
        /// </summary>
        class SessionWatcher : IHandle<ISessionChangedMessage>
        {
            public int Count;
            public void Handle(ISessionChangedMessage message) { Count++; }
        }

        /// <summary>
        /// Builds a user holding the MD5 hash of the password and the default permission set, which
        /// individual tests then alter.
        /// </summary>
        static PMUser User(PMUserType type, string password)
        {
            return new PMUser(type, MD5HashPassword.hashPassword(password)) { UserPermissions = PMUserAccessPermissions.GetDefaultPermissions() };
        }

        [Fact]
        public void ChangingTheCurrentUserPublishesSessionChangedToSubscribers()
        {
            var aggregator = new EventAggregator();
            var watcher = new SessionWatcher();
            aggregator.Subscribe(watcher);
            // The manager gets this aggregator so that its messages reach the watcher.
            PMAccessControlManager.CreateInstance(aggregator);
            var fohEngineer = User(PMUserType.FoHEngineer, "foh");

            PMAccessControlManager.Instance.CurrentUser = fohEngineer;
            Assert.Equal(1, watcher.Count);
            PMAccessControlManager.Instance.CurrentUser = fohEngineer;   // no change, no message
            Assert.Equal(1, watcher.Count);
            // Setting null is a change from the FoH engineer, so a second message is published.
            PMAccessControlManager.Instance.CurrentUser = null;
            Assert.Equal(2, watcher.Count);
        }

        [Fact]
        public void GuiFunctionsFollowTheCurrentUsersPermissions()
        {
            // A null aggregator is passed because this test does not watch messages.
            PMAccessControlManager.CreateInstance(null);
            Assert.True(PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.SaveFile));   // nobody logged in

            var guest = User(PMUserType.Guest1, "guest");
            // Unchecks the first "Save File" entry in this guest's own permission list, which
            // SaveFile and FileMenu_Save are both expected to follow.
            guest.UserPermissions.ApplicationModes.Find(p => p.Name == "Save File").IsChecked = false;
            PMAccessControlManager.Instance.CurrentUser = guest;
            Assert.False(PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.SaveFile));
            Assert.True(PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.OpenFile));
            Assert.True(PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.GoOnline));   // listed as "Connect"
            Assert.False(PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.FileMenu_Save));   // the menu's spellings
            Assert.True(PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_GoOnline));

            // With no permission list at all, even OpenFile, which was allowed above, is refused.
            guest.UserPermissions = null;
            Assert.False(PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.OpenFile));
        }

        /// <summary>
        /// Writes the manager's current state through ToXml into a string; Flush pushes buffered
        /// output into the StringWriter before it is read.
        /// </summary>
        static string ToXml()
        {
            var text = new StringWriter();
            var writer = new XmlTextWriter(text);
            Assert.True(PMAccessControlManager.ToXml(writer));
            writer.Flush();
            return text.ToString();
        }

        // HLogger cannot be started again once stopped (HLoggerTests stops it), so the asserts
        // logged while no logger thread runs are read from its queue.
        static string FromXmlLogging(string xml)
        {
            PMAccessControlManager.CreateInstance(null);
            // Reads HLogger's private static queue by reflection, and the TryTake loop drains
            // older lines so that only FromXml's output is returned.
            var queue = (BlockingCollection<string>)typeof(HLogger).GetField("_logQueue", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string line;
            while (queue.TryTake(out line)) { }
            var threshold = HLogger.GetLogSeverityThreshold();
            // Lines below Error severity are kept out of the queue while FromXml runs, and finally
            // restores the previous threshold even if the assertion fails.
            HLogger.SetLogSeverityThreshold(HLogger.Severity.Error);
            try
            {
                Assert.True(PMAccessControlManager.FromXml(new XmlTextReader(new StringReader(xml))));
            }
            finally
            {
                HLogger.SetLogSeverityThreshold(threshold);
            }
            return string.Join("\n", queue.ToArray());
        }

        /// <summary>
        /// A serializable type other than the access data; its OnDeserialized hook sets Built, so
        /// the test can see whether the formatter ever built one.
        /// </summary>
        [Serializable]
        public class OtherData
        {
            public static bool Built;
            [OnDeserialized]
            void Deserialized(StreamingContext context) { Built = true; }
        }

        [Fact]
        public void AFileHoldingAnotherTypeIsNotBuilt()
        {
            PMAccessControlManager.CreateInstance(null);
            var ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, new OtherData());
            string other = Convert.ToBase64String(ms.ToArray());
            // Replaces the base64 body of PMAccessControlData and sets Len to the new byte count,
            // leaving the rest of the document as ToXml wrote it.
            string xml = Regex.Replace(ToXml(), "<PMAccessControlData Len=\"\\d+\">[^<]*<", "<PMAccessControlData Len=\"" + ms.Length + "\">" + other + "<");

            string log = FromXmlLogging(xml);
            Assert.Contains("Unable to read in access control information", log);
            // Built stays false, so no OtherData was built while the file was read.
            Assert.False(OtherData.Built);
        }

        [Fact]
        public void UsersRoundTripThroughTheVenueXmlAndATamperedFileIsCaught()
        {
            PMAccessControlManager.CreateInstance(null);
            PMAccessControlManager.Instance.SystemEngineer = User(PMUserType.SystemEngineer, "venue");
            PMAccessControlManager.Instance.FoHEngineer = User(PMUserType.FoHEngineer, "foh");
            PMAccessControlManager.Instance.CurrentUser = PMAccessControlManager.Instance.FoHEngineer;
            // The XML is captured after three assignments (system engineer, FoH engineer, and
            // current user set to the FoH engineer) with Guest1 left unset.
            string xml = ToXml();

            string log = FromXmlLogging(xml);
            Assert.DoesNotContain("has been modified", log);
            Assert.Equal(MD5HashPassword.hashPassword("venue"), PMAccessControlManager.Instance.SystemEngineer.Password);
            Assert.Equal(PMUserType.FoHEngineer, PMAccessControlManager.Instance.CurrentUser.UserType);
            Assert.Null(PMAccessControlManager.Instance.Guest1);

            // change one byte of the stored FoH password hash
            var match = Regex.Match(xml, "<PMAccessControlData Len=\"\\d+\">([^<]*)<");
            byte[] data = Convert.FromBase64String(match.Groups[1].Value);
            byte[] hash = MD5HashPassword.hashPassword("foh");
            // Finds the first offset at which the stored bytes equal the FoH password hash, which
            // is 16 bytes for MD5; at > 0 shows the hash does not open the payload.
            int at = Enumerable.Range(0, data.Length).First(i => data.Skip(i).Take(hash.Length).SequenceEqual(hash));
            Assert.True(at > 0);
            // Inverting every bit of one byte keeps the payload length unchanged, so only a check
            // on the content can report it.
            data[at] ^= 0xff;
            log = FromXmlLogging(xml.Replace(match.Groups[1].Value, Convert.ToBase64String(data)));
            Assert.Contains("Document has been modified", log);

            var closed = new XmlTextWriter(new StringWriter());
            closed.Close();
            // A closed writer makes ToXml return false rather than throw.
            Assert.False(PMAccessControlManager.ToXml(closed));   // writing failed
        }
    }
}
