/*
 * Tests the static logger: disk output and pruning by the date in each file name, a restart after
 * Stop, severity counts taken in the queue step, HTML escaping on the dashboard, and the debug web
 * server. Private members are reached by reflection, so the queue step and the pruner can be
 * driven directly rather than waited for. The logger is process-wide, so each test that starts it
 * stops it in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Foundation;
using Xunit;

namespace Tests.Foundation
{
    public class HLoggerTests
    {
        [Fact]
        public void WritesTheLogFileAndPrunesFilesOlderThanTheRetention()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hlogger_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // File names carry dates 10, 2 and 7 days back; with a retention of 7, only the 10-day
            // file is older than the limit.
            string old = Path.Combine(dir, $"PM_{DateTime.Today.AddDays(-10):yyyy-MM-dd}_1.log");
            string recent = Path.Combine(dir, $"PM_{DateTime.Today.AddDays(-2):yyyy-MM-dd}_1.log");
            string boundary = Path.Combine(dir, $"PM_{DateTime.Today.AddDays(-7):yyyy-MM-dd}_2.log");
            File.WriteAllText(boundary, "exactly the retention period old");
            File.WriteAllText(old, "old");
            File.WriteAllText(recent, "recent");

            HLogger.Start("Tests", logToConsole: false, logFileRetentionDays: 7);
            try
            {
                // The directory must be set before disk output is switched on, so the file is
                // created there.
                Assert.True(HLogger.SetLogDirectory(dir, false));
                HLogger.SetLogBaseFilename("PM");
                Assert.True(HLogger.SetOutputDiskFile(true));
                HLogger.Warning("written to disk", "Tests");

                // Today's file name is built from the UTC date, with suffix _1.
                string today = Path.Combine(dir, $"PM_{DateTime.Now.ToUniversalTime():yyyy-MM-dd}_1.log");
                string text = "";
                // Writing happens on the logger's thread, so the test polls up to 5 seconds;
                // FileShare.ReadWrite lets it read while the logger still holds the file open.
                for (int i = 0; i < 50 && !text.Contains("written to disk"); i++)
                {
                    Thread.Sleep(100);
                    using (var s = new FileStream(today, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        text = new StreamReader(s).ReadToEnd();
                }
                // The file begins with a CSV header; the warning line at 311 carries the severity
                // letter W and the source name.
                Assert.StartsWith("DateTime,Severity,ProcessName", text);
                Assert.Contains(",W,Tests,", text);

                // the pruner thread runs this once a day, first after 30 seconds
                var prune = typeof(HLogger).GetMethod("DeleteOldLogFiles", BindingFlags.NonPublic | BindingFlags.Static);
                // The returned count of 1 is the 10-day file; the file exactly 7 days old is kept,
                // and so are the recent and current files.
                Assert.Equal(1u, (uint)prune.Invoke(null, new object[] { 7u, 99999u }));
                Assert.False(File.Exists(old));
                Assert.True(File.Exists(recent));
                Assert.True(File.Exists(boundary));
                Assert.True(File.Exists(today));
            }
            finally
            {
                HLogger.Stop();
            }
        }

        [Fact]
        public void StartsAgainAfterItWasStopped()
        {
            HLogger.Start("Tests", logToConsole: false);
            HLogger.Stop();
            HLogger.Start("Tests", logToConsole: false);
            try
            {
                // Statistics are reset first, so a nonzero count can only come from the warning
                // logged after the restart.
                HLogger.ResetStatistics();
                HLogger.Warning("after the restart", "Tests");
                int processed = 0;
                for (int i = 0; i < 50 && processed == 0; i++)
                {
                    Thread.Sleep(100);
                    HLogger.GetStatistics(out processed, out _, out _);
                }
                Assert.NotEqual(0, processed);
            }
            finally
            {
                HLogger.Stop();
            }
        }

        [Fact]
        public void SeverityStatisticsCountAnEventUnderItsSeverity()
        {
            // read from the queue and handed to the logger thread's step
            var queue = (System.Collections.Concurrent.BlockingCollection<string>)typeof(HLogger).GetField("_logQueue", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The threshold is lowered to Debug so the warning is queued whatever the current
            // setting, then restored; the queue is drained first, so the line taken is this one.
            var threshold = HLogger.GetLogSeverityThreshold();
            HLogger.SetLogSeverityThreshold(HLogger.Severity.Debug);
            string line;
            while (queue.TryTake(out line)) { }
            HLogger.Warning("counted", "Tests");
            HLogger.SetLogSeverityThreshold(threshold);
            Assert.True(queue.TryTake(out line));
            HLogger.ResetStatistics();
            // The step is run by hand on that line, so the counts below come from exactly one
            // event.
            typeof(HLogger).GetMethod("ProcessItemFromQueue", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { line });
            HLogger.GetSeverityStatistics(out _, out _, out int info, out _, out int warnings, out _, out _, out _, out _);
            Assert.Equal(1, warnings);
            Assert.Equal(0, info);
        }

        [Fact]
        public void TheDashboardShowsTheSelectedFileNameAsText()
        {
            // The query's %3C decodes to '<'; the page must show it escaped as &lt;.
            string page = HLogger.HTML.HtmlServerCallback("http://127.0.0.1:1", "GET /?cmd=SelectLogFile&file=a%3Cb.log HTTP/1.1");
            Assert.Contains("Selected file: a&lt;b.log<", page);
        }

        [Fact]
        public void DebugWebServerAnswersOnLoopbackWithTheCallersPageAndCacheControl()
        {
            // Binding to port 0 lets the system pick a free port, which is released for the server
            // to take.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Assert.True(HLogger.WebServer.Start("log", port, (baseUrl, request) => "<p>" + baseUrl + "</p>"));
            try
            {
                // The server thread starts listening only when it runs, so the first tries may be refused.
                System.Net.Sockets.TcpClient client = null;
                // Up to 251 tries, 20 ms apart; the filter lets the last refusal propagate and
                // fail the test.
                for (int i = 0; client == null; i++)
                {
                    try { client = new System.Net.Sockets.TcpClient("127.0.0.1", port); }
                    catch (System.Net.Sockets.SocketException) when (i < 250) { Thread.Sleep(20); }
                }
                using (client)
                {
                    var stream = client.GetStream();
                    byte[] get = System.Text.Encoding.ASCII.GetBytes("GET /log HTTP/1.1\r\n\r\n");
                    stream.Write(get, 0, get.Length);
                    string response = new StreamReader(stream).ReadToEnd();
                    // Header lines end in \n, and the body follows a blank line; it holds the base
                    // URL built from loopback and the chosen port.
                    Assert.Contains("\nCache-Control: max-age=1\n", response);
                    Assert.EndsWith("\n\n<p>http://127.0.0.1:" + port + "</p>", response);
                }
            }
            finally
            {
                HLogger.WebServer.Stop();
            }
        }
    }
}
