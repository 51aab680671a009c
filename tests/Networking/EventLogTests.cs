/*
 * Starts the event log in a fresh temporary directory and subscribes a view and a high-priority
 * handler. It logs one high-priority entry while the database readers run, then one entry with
 * logging disabled, and stops the log. It then checks what the views received and what the log
 * file holds. The older upper-case enum values passed to Log arrive as the newer ones, and a CR LF
 * in the text is written as a literal backslash-n. The handlers are removed and the directory is
 * deleted afterwards, whether or not the assertions pass.
 */
using System;
using System.IO;
using EventLog;
using Xunit;

namespace Tests.Networking
{
    [Collection("Networking")]
    public class EventLogTests
    {
        [Fact]
        public void LogWritesTheEntryToTheFileAndTellsTheViews()
        {
            // A new GUID per run keeps the directory unique, so a file left by an earlier run
            // cannot satisfy the assertions.
            TeltaNexLog.LogDirectory = Path.Combine(Path.GetTempPath(), "TeltaNexLogTest" + Guid.NewGuid().ToString("N"));
            LogEntry seen = null;
            logPriority heard = logPriority.DEBUG;
            // The filter on Source ignores entries written by other code, such as the start-up
            // line.
            Action<LogEntry> view = e => { if (e.Source == "Unit") seen = e; };
            EventLogPriorityHandler high = (p, t, c, id) => heard = p;
            TeltaNexLog.EntryWritten += view;
            EventLogReader.HighPriorityEvent += high;
            try
            {
                Assert.True(TeltaNexLog.Start("TestLog", "1.2.3", null));
                TeltaNexLog.StartDBReaders();
                // Passed as ERROR, NETWORK and HIGH; the assertions below expect Error,
                // Communication and High to come out.
                TeltaNexLog.Log(0x12, logType.ERROR, logCategory.NETWORK, logPriority.HIGH, DateTime.Now, "Unit", "line one\r\nline two");
                TeltaNexLog.StopDBReaders();
                // With Disable set, the next entry must not reach the file; the default
                // preferences are restored before Stop.
                TeltaNexLog.Preferences = new LogPreferences { Disable = true };
                TeltaNexLog.Log(0, logType.Information, logCategory.General, logPriority.Low, DateTime.Now, "Unit", "not in the file");
                TeltaNexLog.Preferences = new LogPreferences();
                TeltaNexLog.Stop();

                Assert.Equal(logType.Error, seen.Type);
                Assert.Equal(logCategory.Communication, seen.Category);
                Assert.Equal(logPriority.High, heard);
                string text = File.ReadAllText(TeltaNexLog.LogFilePath);
                Assert.Contains("Started version 1.2.3", text);
                // The id 0x12 is written as four hex digits between tabs.
                Assert.Contains("\t0x0012\t", text);
                // The CR LF in the message becomes the two characters backslash and n, so the
                // entry stays on one line of the file.
                Assert.Contains("\tUnit\tline one\\nline two", text);
                Assert.DoesNotContain("not in the file", text);
            }
            finally
            {
                TeltaNexLog.EntryWritten -= view;
                EventLogReader.HighPriorityEvent -= high;
                // Removes the directory and its log file; deleting it recursively means any file
                // the log left behind goes too.
                Directory.Delete(TeltaNexLog.LogDirectory, true);
            }
        }
    }
}
