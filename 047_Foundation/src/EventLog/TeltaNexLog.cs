using System;
using System.IO;
using System.Text;

namespace EventLog
{
    /// <summary>
    /// The program's event log. Start opens (appending) the file LogName.log in LogDirectory; every
    /// entry becomes one line there, is passed to the open event-log views while the readers run,
    /// and is announced by urgency through <see cref="EventLogReader"/>. Entries logged before
    /// Start or after Stop still reach the views, only the file misses them.
    /// </summary>
    public static class TeltaNexLog
    {
        private static readonly object _lock = new object();
        private static StreamWriter _writer;
        private static ulong _entryCount;
        private static bool _readersRunning;

        /// <summary>Folder of the log files; by default TeltaNex\Logs under the local application data.</summary>
        public static string LogDirectory { get; set; } =
            Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TeltaNex"), "Logs");

        /// <summary>The file Start opened, or null before Start.</summary>
        public static string LogFilePath { get; private set; }

        /// <summary>True shows catastrophic failures in a message box and writes traces up to level 4, not only level 1.</summary>
        public static bool MsgBoxOut { get; set; }

        /// <summary>Node address of the System Architect venue being loaded; 0 while none is.</summary>
        public static ushort SystemArchitectAddress { get; set; }

        /// <summary>The user's log settings; Disable keeps entries out of the file.</summary>
        public static LogPreferences Preferences { get; set; } = new LogPreferences();

        /// <summary>Raised for every entry while the readers run (between StartDBReaders and StopDBReaders).</summary>
        public static event Action<LogEntry> EntryWritten;

        /// <summary>
        /// Opens the log file for the program; false when it cannot be opened, and the program then
        /// does not start.
        /// </summary>
        public static bool Start(string logName, string version, Foundation.Interfaces.IApplicationFeedback applicationFeedback)
        {
            try
            {
                lock (_lock)
                {
                    Directory.CreateDirectory(LogDirectory);
                    LogFilePath = Path.Combine(LogDirectory, logName + ".log");
                    _writer = new StreamWriter(LogFilePath, true, Encoding.UTF8);
                    _writer.AutoFlush = true;
                }
                Log(0, logType.Information, logCategory.Application, logPriority.Low, DateTime.Now, logName, "Started version " + version);
                return true;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("TeltaNexLog.Start: " + dumpException(e));
                return false;
            }
        }

        /// <summary>Writes a closing entry and closes the file.</summary>
        public static void Stop()
        {
            Log(0, logType.Information, logCategory.Application, logPriority.Low, DateTime.Now, "TeltaNexLog", "Stopped");
            lock (_lock)
            {
                if (_writer != null)
                {
                    _writer.Dispose();
                    _writer = null;
                }
            }
        }

        public static void StartDBReaders()
        {
            _readersRunning = true;
        }

        public static void StopDBReaders()
        {
            _readersRunning = false;
        }

        public static void Log(LogEntry entry)
        {
            ulong id;
            lock (_lock)
            {
                id = ++_entryCount;
                if (_writer != null && !Preferences.Disable)
                    _writer.WriteLine(entry.ToString());
            }
            Action<LogEntry> written = EntryWritten;
            if (_readersRunning && written != null)
                written(entry);
            EventLogReader.Raise(entry, id);
        }

        public static void Log(ushort nodeId, logType type, logCategory category, logPriority priority, DateTime timeOfEvent, string source, string message)
        {
            Log(new LogEntry(nodeId, type, category, priority, timeOfEvent, source, message));
        }

        public static void Log(Exception e)
        {
            Log(e, null);
        }

        /// <summary>Logs an exception with the caller's note (may be null) in front of its details.</summary>
        public static void Log(Exception e, string note)
        {
            Log(0, logType.Exception, logCategory.Exception, logPriority.High, DateTime.Now, e.Source ?? "", (note == null ? "" : note + "\r\n") + dumpException(e));
        }

        /// <summary>A failure that ends the program: logged as critical, and shown when MsgBoxOut is set.</summary>
        public static void Catastrophic(Exception e)
        {
            Log(0, logType.Error, logCategory.Exception, logPriority.Critical, DateTime.Now, "Catastrophic", dumpException(e));
            if (MsgBoxOut)
                System.Windows.Forms.MessageBox.Show(e.Message, "Catastrophic error");
        }

        /// <summary>A diagnostic line, written when its level (1 most important) is within the current detail.</summary>
        public static void Trace(int level, string message)
        {
            Trace(level, message, "Trace");
        }

        public static void Trace(int level, string message, string source)
        {
            if (level <= (MsgBoxOut ? 4 : 1))
                Log(0, logType.DEBUG_LOG, logCategory.Debug, logPriority.DEBUG, DateTime.Now, source, message);
        }

        public static void Trace(int level, Exception e, string message)
        {
            Trace(level, message + "\r\n" + dumpException(e), "Trace");
        }

        /// <summary>Type, message and stack of the exception and of each inner exception.</summary>
        public static string dumpException(Exception e)
        {
            StringBuilder sb = new StringBuilder();
            for (Exception x = e; x != null; x = x.InnerException)
            {
                if (x != e)
                    sb.Append("--- inner: ");
                sb.Append(x.GetType().FullName).Append(": ").Append(x.Message).Append("\r\n");
                if (x.StackTrace != null)
                    sb.Append(x.StackTrace).Append("\r\n");
            }
            return sb.ToString();
        }
    }
}
