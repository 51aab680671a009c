/*
 * Implements an in-process logger with a web dashboard. Each call to Event, a shortcut method or
 * QueueFormattedEvent runs on the caller's thread: it filters by severity, formats one CSV line
 * and tries to add it to a bounded queue of 2000 lines. A single background thread takes lines
 * from the queue, counts them, and writes them to the console (optionally coloured), to a log
 * file, or to an in-memory buffer that is kept until a file opens. Log files are named by UTC date
 * plus a counter, are replaced when they grow too large, and are deleted by a pruner thread once
 * they pass the retention age. The expected order of calls is Start, then SetLogBaseFilename and
 * SetLogDirectory, then SetOutputDiskFile, and Stop at the end. The nested HTML and WebServer
 * classes serve a dashboard on the loopback address that reads the same static statistics and
 * threshold, changes the threshold, and shows the tail of log files.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Text;

namespace Foundation
{
    /// <summary>
    /// All state is held in static fields, so there is one logger per process. The calling threads,
    /// the logging thread, the pruner thread and the web server thread all share these fields, and
    /// only some of the fields are marked volatile.
    /// </summary>
    public static class HLogger
    {
        /// <summary>
        /// Start the logger module
        /// </summary>
        /// <param name="logToConsole">true to log to the system console (defaults to true)</param>
        /// <param name="logToDebugOutput">true to log to the win32 debug output (audit tools).  (defaults to false)</param>
        /// <param name="logToStringUntilFileOpen">true to capture logs in a substring until the log-file can be created</param>
        /// <param name="defaultSeverityThreshold">sets the default severity filter (defaults to debug)</param>
        /// <param name="logFileRetentionDays">records how long log files are retained, records older than the retention period will be deleted</param>
        /// <param name="logFileMaxSizeInMB">records the maximum logfile size - must call SetLogFileMaxSize() once you have the path</param>
        public static void Start(string processName, bool logToConsole = true, bool logToDebugOutput = false, bool logToStringUntilFileOpen = false, Severity defaultSeverityThreshold = Severity.Debug, uint logFileRetentionDays = 7, uint logFileMaxSizeInMB = 100, bool useCounterForActiveFile = true)
        {
            // Start clears the directory and base name. After a restart, SetLogBaseFilename and
            // SetLogDirectory must be called again before SetOutputDiskFile can succeed. Clearing
            // _logfilePath here is also what lets SetLogDirectory accept a new directory after a
            // restart.
            _processName = processName;
            _baseFilename = null;
            _logfilePath = null;

            _logToDisk = false;
            _logToStringUntilFileOpen = logToStringUntilFileOpen;
            _logToConsole = logToConsole;
            _logToDebugOutput = logToDebugOutput;
            _embedColorCodes = false;

            _currentLogSeverityThreshold = defaultSeverityThreshold;

            // A retention of 0 or 1 is ignored and the earlier value is kept, so passing 1 on a
            // first Start leaves the default of 7 days. A maximum size of 0 is ignored in the same
            // way.
            _logFileRetentionDays = (logFileRetentionDays > 1) ? logFileRetentionDays : _logFileRetentionDays;
            _logFileMaxSize = (logFileMaxSizeInMB > 0) ? logFileMaxSizeInMB : _logFileMaxSize;

            _useCounterForActiveFile = useCounterForActiveFile;

            // The thread is started last, so it runs with the configuration written above. If a
            // logging thread from an earlier Start is still alive, StartThread leaves that thread
            // running and does not create a second one.
            StartThread();
        }

        /// <summary>
        /// Sets the severity level at which to filter out writing log records
        /// </summary>
        /// <param name="newLogSeverity">the Severity level threshold</param>
        public static void SetLogSeverityThreshold(Severity newLogSeverity)
        {
            // The notice is queued before the threshold changes, so the old threshold decides
            // whether it is recorded. Going from Error (3) to Trace drops the notice, because
            // Notice (5) is above 3. Going from Trace to Error records it.
            Notice($"Logger severity threshold set to {newLogSeverity}");
            _currentLogSeverityThreshold = newLogSeverity;
        }

        /// <summary>
        /// Get the current Severity Log filter
        /// </summary>
        /// <returns>the currently set severity level filter</returns>
        public static Severity GetLogSeverityThreshold()
        {
            return _currentLogSeverityThreshold;
        }

        /// <summary>
        /// Returns the threshold as an integer. Lower numbers are more severe, running from Meta
        /// (-1) up to Unknown (9).
        /// </summary>
        public static int GetAsIntLogSeverityThreshold()
        {
            return (int)_currentLogSeverityThreshold;
        }

        /// <summary>
        /// Helper function to determine if a particular severity will be logged based on current filter threshold
        /// </summary>
        /// <param name="logSeverityToCheck">severity to compare against current filter level</param>
        /// <returns>true if the sesverity level will be logged (not discarded)</returns>
        public static bool WillLog(Severity logSeverityToCheck)
        {
            // Uses the same comparison as the filter in QueueEvent. With the threshold at Debug
            // (7), Trace (8) returns false and Error (3) returns true. Meta (-1) returns true for
            // every threshold from Meta upward.
            return (logSeverityToCheck <= _currentLogSeverityThreshold);
        }

        /// <summary>
        /// Update the base filename
        /// </summary>
        /// <param name="baseFilename">file name (without extension or sequence)</param>
        public static void SetLogBaseFilename(string baseFilename)
        {
            // The base name is the prefix of every file name this class builds or searches for.
            // Set it before calling SetLogDirectory with deleteCurrentLogfile, and before
            // SetOutputDiskFile. If it is null, the search pattern starts with just the
            // underscore.
            _baseFilename = baseFilename;
        }

        /// <summary>
        /// set the directory path to the log file
        /// </summary>
        /// <param name="newLogfilePath">path to directory for the log file</param>
        /// <param name="deleteCurrentLogfile"></param>
        /// <returns>returns true if log directory successfully set</returns>
        public static bool SetLogDirectory(string newLogfilePath, bool deleteCurrentLogfile)
        {
            // only allow this method to be set once (because library clients access these members which are globals)
            if (!string.IsNullOrEmpty(_logfilePath))
            {
                return false;
            }

            // The directory is stored without checking that it exists. OpenDiskStream and the
            // pruner check for it later, each time they use it.
            _logfilePath = newLogfilePath;

            if (deleteCurrentLogfile)
            {
                // Deletes every file matching base_yyyy-MM-dd*.log for the current UTC date, so
                // counter-suffixed files from earlier runs that day are removed too. The directory
                // search runs outside any try block. If the directory does not exist, an exception
                // reaches the caller after _logfilePath has already been recorded.
                DeleteDiskFile(DateTime.Now.ToUniversalTime());
            }
            return true;
        }

        /// <summary>
        /// set the maximum size for the logfile
        /// </summary>
        /// <param name="logFileMaxSize">maximum log size, in megabytes, per log file</param>
        public static void SetLogFileMaxSize(uint logFileMaxSize)
        {
            // Zero is ignored. The value is in megabytes and is compared by
            // IsLogFileExceedingMaxSize, so the default of 100 replaces the file once it passes
            // 104,857,600 bytes.
            _logFileMaxSize = (logFileMaxSize > 0) ? logFileMaxSize : _logFileMaxSize;
        }

        /// <summary>
        /// enable or disable logging of events to system console
        /// </summary>
        /// <param name="enable">set to true to log; false to disable</param>
        public static void SetOutputConsole(bool enable)
        {
            _logToConsole = enable;
        }

        /// <summary>
        /// enable or disable logging of events in color
        /// </summary>
        /// <param name="enable">set to true to log in color; false to disable</param>
        public static void SetColorConsoleOutput(bool enable)
        {
            // The logging thread reads this flag for every event, so a change takes effect from
            // the next line it processes.
            _embedColorCodes = enable;
            if (!enable)
            {
                // Make sure the console color is set to normal
                Console.ResetColor();
            }
        }

        /// <summary>
        /// enable or disable logging of events to native Windows Debugger
        /// </summary>
        /// <param name="enable">set to true to log; false to disable</param>
        public static void SetOutputDebugOutput(bool enable)
        {
            _logToDebugOutput = enable;
        }

        /// <summary>
        /// enable or disable writing log records to local disk file
        /// </summary>
        /// <param name="enable">set to true to enable</param>
        /// <returns>true for success (also true if already enabled)</returns>
        public static bool SetOutputDiskFile(bool enable)
        {
            if (!enable)
            {
                // Disabling only stops writes. The open file stays open until Stop or a size
                // rotation closes it. While disk output is off, events go to the temporary buffer
                // if that mode is still on.
                _logToDisk = false;
                return true;
            }
            // Both the directory and the base name are required, because OpenDiskStream builds the
            // file name from them.
            if (string.IsNullOrEmpty(_logfilePath))
            {
                Console.WriteLine($"Must set log file path before calling SetOutputDiskFile()");
                return false;
            }
            if ((string.IsNullOrEmpty(_baseFilename)))
            {
                Console.WriteLine($"Must set base filename before calling SetOutputDiskFile()");
                return false;
            }

            // The pruner starts only after a file has opened successfully, so retention deletes
            // run only while disk logging is in use.
            _logToDisk = OpenDiskStream();
            if (_logToDisk)
            {
                StartPruner();
            }

            return _logToDisk;
        }

        /// <summary>
        /// Resets the log statistics counters, i.e. events processed count and discarded event count
        /// </summary>
        public static void ResetStatistics()
        {
            // Only the per-severity counters are cleared through Statistics.Reset. Its
            // rxValidLogData and rxInvalidLogData totals are left as they are.
            _statsLogEventsProcessed = 0;
            _statsErrorAddingToQueue = 0;
            _logQueueHiWaterMark = 0;
            _severityStatistics.Reset();
        }

        /// <summary>
        /// gets the current log statistics counters
        /// </summary>
        /// <param name="eventsProcessed">count of events processed by the logger</param>
        /// <param name="errorsAddingToQueue">count of events that were discarded because the queue was full or a similar error occurred</param>
        /// <param name="mostItemsEverInQueue">the maximum number of items that have been in the queue waiting to be processed</param>
        public static void GetStatistics(out int eventsProcessed, out int errorsAddingToQueue, out int mostItemsEverInQueue)
        {
            eventsProcessed = _statsLogEventsProcessed;
            errorsAddingToQueue = _statsErrorAddingToQueue;
            mostItemsEverInQueue = _logQueueHiWaterMark;
        }

        /// <summary>
        /// Gets the severity level statistics
        /// </summary>
        public static void GetSeverityStatistics(out int traceCount, out int debugCount, out int infoCount, out int noticeCount, out int warningCount, out int errorCount, out int criticalCount, out int alertCount, out int emergencyCount)
        {
            // Meta events and any unknown severity are counted in logUnknown, which this method
            // does not return, so the nine counts can add up to less than the events processed.
            traceCount = _severityStatistics.logTrace;
            debugCount = _severityStatistics.logDebug;
            infoCount = _severityStatistics.logInformation;
            noticeCount = _severityStatistics.logNotice;
            warningCount = _severityStatistics.logWarnings;
            errorCount = _severityStatistics.logErrors;
            criticalCount = _severityStatistics.logCritical;
            alertCount = _severityStatistics.logAlerts;
            emergencyCount = _severityStatistics.logEmergency;
        }

        /// <summary>
        /// Clears the logfile
        /// </summary>
        public static void ClearLogFile()
        {
            // This only sets a volatile flag. The logging thread truncates the open file when it
            // processes its next event, so nothing is cleared until another event arrives.
            _clearDiskFileFlag = true;
        }

        /// <summary>
        /// Gets the configured log directory path
        /// </summary>
        public static string GetLogDirectory()
        {
            return _logfilePath;
        }

        /// <summary>
        /// Gets the base filename for log files
        /// </summary>
        public static string GetLogBaseFilename()
        {
            return _baseFilename;
        }

        /// <summary>
        /// (private) start log dispatcher thread
        ///           creates a thread to which the other API functions can queue up events to be logged
        /// </summary>
        private static void StartThread()
        {
            // A Thread object cannot be started twice. A new one is created whenever the previous
            // thread has ended, for example after Stop or after the loop returned on an exception.
            if (_logThread == null || !_logThread.IsAlive)
            {
                _logThread = new Thread(() => LogProcessingThread());
                // As a background thread it does not keep the process alive at exit. Stop gives it
                // up to one second to drain the queue.
                _logThread.IsBackground = true;
            }
            else if (_logThread.IsAlive)
            {
                // already running, nothing to do
                return;
            }
            // A fresh token source replaces one cancelled by an earlier Stop. With the old token,
            // TryTake would throw OperationCanceledException at once and the new thread would
            // drain and exit immediately.
            _logThreadCancelToken = new CancellationTokenSource();
            _logThread.Start();
        }

        /// <summary>
        /// stop logger and destroy thread
        /// </summary>
        public static void Stop()
        {
            // The order matters. The pruner is signalled first. Then the logging thread is
            // cancelled and joined, so it can drain the queue into the file while the file is
            // still open. Only after that is the file flushed and closed, here on the calling
            // thread.
            StopPruner();
            _logThreadCancelToken.Cancel();
            _logThread?.Join(1000);
            CloseDiskStream();
        }


        /// <summary>
        /// log an message event
        /// </summary>
        /// <param name="severity">message severity (see HLogger.Severity) as string</param>
        /// <param name="message">message to log</param>
        /// <param name="component">subcomponent</param>
        /// <param name="processName">process name (otherwise assumed to be the current process name)</param>
        /// <param name="callerName">auto-populated caller method name</param>
        /// <param name="callerLinenumber">auto-populated caller line number</param>
        /// <param name="callerFilePath">auto-populated caller file path</param>
        public static void Event(Severity severity, string component, string message, string processName = null, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLinenumber = 0, [CallerFilePath] string callerFilePath = "")
        {
            // Event takes component before message, while the shortcut methods below take message
            // first. A null processName falls back to the name passed to Start.
            QueueEvent(severity, (processName == null) ? _processName : processName, component, message, callerName, callerLinenumber, callerFilePath);
        }

        #region Logging Shortcuts
        /// <summary>
        /// The shortcut methods differ only in the severity they pass. The compiler fills in the
        /// caller name, line and file at each call site, so callers normally leave those arguments
        /// out.
        /// </summary>
        public static void Emergency(string message, string component = null, string processName = null, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLinenumber = 0, [CallerFilePath] string callerFilePath = "")
        {
            QueueEvent(Severity.Emergency, (processName == null) ? _processName : processName, component, message, callerName, callerLinenumber, callerFilePath);
        }
        public static void Alert(string message, string component = null, string processName = null, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLinenumber = 0, [CallerFilePath] string callerFilePath = "")
        {
            QueueEvent(Severity.Alert, (processName == null) ? _processName : processName, component, message, callerName, callerLinenumber, callerFilePath);
        }
        public static void Critical(string message, string component = null, string processName = null, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLinenumber = 0, [CallerFilePath] string callerFilePath = "")
        {
            QueueEvent(Severity.Critical, (processName == null) ? _processName : processName, component, message, callerName, callerLinenumber, callerFilePath);
        }
        public static void Error(string message, string component = null, string processName = null, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLinenumber = 0, [CallerFilePath] string callerFilePath = "")
        {
            QueueEvent(Severity.Error, (processName == null) ? _processName : processName, component, message, callerName, callerLinenumber, callerFilePath);
        }
        public static void Warning(string message, string component = null, string processName = null, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLinenumber = 0, [CallerFilePath] string callerFilePath = "")
        {
            QueueEvent(Severity.Warning, (processName == null) ? _processName : processName, component, message, callerName, callerLinenumber, callerFilePath);
        }
        public static void Notice(string message, string component = null, string processName = null, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLinenumber = 0, [CallerFilePath] string callerFilePath = "")
        {
            QueueEvent(Severity.Notice, (processName == null) ? _processName : processName, component, message, callerName, callerLinenumber, callerFilePath);
        }
        public static void Information(string message, string component = null, string processName = null, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLinenumber = 0, [CallerFilePath] string callerFilePath = "")
        {
            QueueEvent(Severity.Information, (processName == null) ? _processName : processName, component, message, callerName, callerLinenumber, callerFilePath);
        }
        public static void Debug(string message, string component = null, string processName = null, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLinenumber = 0, [CallerFilePath] string callerFilePath = "")
        {
            QueueEvent(Severity.Debug, (processName == null) ? _processName : processName, component, message, callerName, callerLinenumber, callerFilePath);
        }
        public static void Trace(string message, string component = null, string processName = null, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLinenumber = 0, [CallerFilePath] string callerFilePath = "")
        {
            QueueEvent(Severity.Trace, (processName == null) ? _processName : processName, component, message, callerName, callerLinenumber, callerFilePath);
        }
        /// <summary>
        /// Meta has value -1, below every other severity, so metadata events pass any threshold
        /// from Meta upward. They are written with the severity character M.
        /// </summary>
        public static void Metadata(string message, string component = null, string processName = null, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLinenumber = 0, [CallerFilePath] string callerFilePath = "")
        {
            QueueEvent(Severity.Meta, (processName == null) ? _processName : processName, component, message, callerName, callerLinenumber, callerFilePath);
        }

        /// <summary>
        /// Only one level of InnerException is added. Deeper nested exceptions are not included in
        /// the text.
        /// </summary>
        public static string FormatException(Exception exc, bool appendInnerException = true)
        {
            string x = $"Exception - Type: {exc.GetType()}, Message: {exc.Message}, Stack: {exc.StackTrace}";
            if ((appendInnerException) && (exc.InnerException != null))
            {
                x += $"\nInnerException - Type: {exc.InnerException.GetType()}, Message: {exc.InnerException.Message}, Stack: {exc.InnerException.StackTrace}";
            }

            return x;
        }

        /// <summary>
        /// logs each item in call stack as Debug log event
        /// </summary>
        /// <param name="message">to be logged with stack trace</param>
        /// <param name="component"></param>
        /// <param name="processName"></param>
        /// <param name="callerName">caller member name (auto populated)</param>
        /// <param name="callerLinenumber">caller line number (auto populated)</param>
        /// <param name="callerFilePath">caller file name (auto populated)</param>
        public static void DumpCallStack(string message, string component = null, string processName = null, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLinenumber = 0, [CallerFilePath] string callerFilePath = "")
        {
            // The message itself is queued first, followed by one Debug event per frame. Every
            // frame takes a queue slot, so a deep stack can use a large part of the 2000-entry
            // queue, and events from other threads may then be discarded.
            QueueEvent(Severity.Debug, (processName == null) ? _processName : processName, component, message, callerName, callerLinenumber, callerFilePath);

            // Get call stack
            try
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                var stackFrames = stackTrace.GetFrames();
                int stackFuncCount = stackFrames.Length;

                foreach (var item in stackFrames)
                {
                    // Frames are numbered downward. With five frames, the first frame (this
                    // method) gets 4 and the outermost gets 0. The ,4 right-aligns the number in
                    // four characters.
                    string regString = $"Call Stack {--stackFuncCount,4}: " + item.ToString();
                    QueueEvent(Severity.Debug, (processName == null) ? _processName : processName, component, regString, callerName, callerLinenumber, callerFilePath);
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine($"Exception while retrieving (or logging) stack trace.  Ex: {exc}");
            }
        }
        #endregion
        #region private functions
        /// <summary>
        /// (private) add a log event to the queue
        /// </summary>
        /// <param name="severity">severity level (see Severity enum)</param>
        /// <param name="processName"></param>
        /// <param name="area">sub-module identifier</param>
        /// <param name="message">message text</param>
        /// <param name="callerName">auto populated caller name
        /// (by the compiler) - do not manually assign</param>
        /// <param name="callerLineNumber">auto populated caller line number
        /// (by the compiler) - do not manually assign</param>
        private static void QueueEvent(Severity severity, string processName, string area, string message, string callerName, int callerLineNumber, string callerFilePath)
        {
            // Filtering runs on the caller's thread before any formatting, so a suppressed event
            // costs only this comparison. Lower values are more severe: with the threshold at
            // Notice (5), Warning (4) is kept and Debug (7) is dropped.
            if (severity > _currentLogSeverityThreshold)
            {
                return;
            }

            DateTimeOffset dto = DateTimeOffset.Now;
            // With a DateTimeOffset, the round-trip format always includes seven fraction digits
            // and an offset, so its width is fixed. ProcessItemFromQueue and SetConsoleColor
            // depend on that fixed width to find the severity character.
            string timestamp = dto.ToString("O", CultureInfo.InvariantCulture);

            // The process id is read once when the type initialises and is reused for every event.
            int procId = _cachedProcessId;
            int threadId = Thread.CurrentThread.ManagedThreadId;
            string threadName = Thread.CurrentThread.Name;
            if (threadName == null)
            {
                threadName = "";
            }

            char severityChar = SeverityToChar(severity);

            // Doubling embedded quotes and wrapping the message in quotes keeps commas in the text
            // from splitting the CSV field. Each CRLF pair becomes the literal text <cr>, but a
            // lone LF stays in place. A null message throws here, before the try block.
            string csvSafeMessage = "\"" + message.Replace("\"", "\"\"").Replace("\r\n", "<cr>") + "\"";
            // Only the file name part of the compiler-supplied path is kept, so each row records
            // the source file without its directory.
            string csvSafeCallerFile = (string.IsNullOrEmpty(callerFilePath)) ? "" : Path.GetFileName(callerFilePath);

            // The field order must match the header written by OpenDiskStream. The severity
            // character must stay in the second field, directly after the timestamp, because
            // readers locate it by position.
            string formattedBuffer = // CSV format
                $"{timestamp},{severityChar},{processName},PID:{procId},TID:{threadId},{area},{csvSafeMessage},{threadName},{callerName},{callerLineNumber},{csvSafeCallerFile}";

            try
            {
                // TryAdd without a timeout returns false at once when the queue already holds 2000
                // items. The event is then dropped and counted as discarded, so the caller never
                // blocks on logging.
                if (!_logQueue.TryAdd(formattedBuffer))
                    _statsErrorAddingToQueue++;
            }
            catch (Exception exc)
            {
                Console.WriteLine($"Exception while adding to log queue.  Ex: {exc}");
            }
        }

        /// <summary>
        /// adds an already formatted event to the log queue
        /// </summary>
        /// <param name="formattedEvent">formatted event to log</param>
        public static void QueueFormattedEvent(string formattedEvent)
        {
            // The string is queued unchanged, with no severity filtering. The severity statistics
            // and console colour read its character at position 34, so it should follow the same
            // CSV layout as QueueEvent output.
            if (!_logQueue.TryAdd(formattedEvent))
                _statsErrorAddingToQueue++;
        }


        /// <summary>
        /// logger event processing thread
        /// </summary>
        private static void LogProcessingThread()
        {
            Thread.CurrentThread.Name = "LogProcessing";

            while (true)
            {
                try
                {
                    // try to get item from queue
                    string m;
                    // Waits up to two seconds for an event. A cancellation from Stop interrupts
                    // the wait by throwing OperationCanceledException, which the catch below
                    // handles by draining and returning.
                    if (_logQueue.TryTake(out m, (int)2000, _logThreadCancelToken.Token))
                    {
                        ProcessItemFromQueue(m);
                    }
                    else
                    {
                        // nothing to log - check to see if exit requested
                        if (_logThreadCancelToken.IsCancellationRequested)
                        {
                            // Events still queued when the stop request is seen are written before
                            // the thread ends.
                            DrainQueue();
                            return;
                        }

                        // No events arrived in the timeout window - flush disk if dirty
                        // so the last events survive a process kill (CCE-80587)
                        FlushDiskStream();
                    }
                }
                catch (OperationCanceledException)
                {
                    DrainQueue();
                    return;
                }
                catch (Exception exc)
                {
                    // After any other exception the thread returns and stops processing. A later
                    // Start creates a new thread, because StartThread checks IsAlive.
                    Console.WriteLine($"Exception caught in queue thread: exc: {FormatException(exc)}");
                    return;
                }
            }
        }

        /// <summary>
        /// Each take waits at most 50 ms. Draining stops when the queue is empty or a take times
        /// out, so events that other threads keep adding are still processed while Count stays
        /// above zero.
        /// </summary>
        private static void DrainQueue()
        {
            try
            {
                while (_logQueue.Count > 0)
                {
                    string m;
                    if (_logQueue.TryTake(out m, 50))
                    {
                        ProcessItemFromQueue(m);
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine($"Exception caught while draining queue: exc: {FormatException(exc)}");
            }
        }

        private static void ProcessItemFromQueue(string m)
        {
            // Every dequeued item is counted, even if no output is enabled or the write fails. The
            // high-water mark is read after the item was taken, so it excludes the current item.
            // The severity count uses the character at position 34 through CharToSeverity: M
            // counts as unknown, and an unrecognised character counts as Information.
            _statsLogEventsProcessed++;

            // maintain high-water mark stat for queued events
            if (_logQueue.Count > _logQueueHiWaterMark)
                _logQueueHiWaterMark = _logQueue.Count;

            // collect severity level stats - must parse log message for this as ProcessItemFromQueue
            // processes log messages from client apps as well as this log app!
            if (m.Length > Constants.LogLevelOffset)
                _severityStatistics.Increment(m[Constants.LogLevelOffset]);

            try
            {
                // The clear request is handled here, so truncation happens on the thread that
                // writes the file.
                if (_clearDiskFileFlag == true)
                {
                    ClearDiskStream();    // yes, this will clear any unsaved events but those may have been cleared by user anyway
                    // The dequeued event is replaced by this notice, so the event that happened to
                    // trigger the clear is not written anywhere. The CSV header is not written
                    // again into the emptied file.
                    m = "Log file cleared by user command";
                }

                if (_logToConsole)
                {
                    // For help with this see https://en.wikipedia.org/wiki/ANSI_escape_code
                    if (_embedColorCodes && m.Length > Constants.LogLevelOffset)
                    {
                        // The colour is set by writing an ANSI escape sequence just before the
                        // line. The line does not reset it afterwards, so the colour stays until
                        // the next coloured line.
                        SetConsoleColor(m[Constants.LogLevelOffset]);
                    }

                    Console.WriteLine(m);
                }
                if (_logToDisk)
                {
                    // Check if the file size has exceeded the max file size; if so then close the current file and open a new file
                    if (_fsLog != null)
                    {
                        // Rotation is by size only and is checked before each write. At the
                        // default 100 MB, a new file opens once the current length passes
                        // 104,857,600 bytes. A file opened on one UTC day keeps receiving events
                        // after the date changes until it is rotated.
                        if (IsLogFileExceedingMaxSize(_fsLog.Length))
                        {
                            CloseDiskStream();
                            // The new file gets the next counter for the current UTC date. If
                            // opening fails, disk output turns off, and later events reach the
                            // temporary buffer only while that mode is still on.
                            _logToDisk = OpenDiskStream();
                        }
                    }

                    if (_swLog != null)
                    {
                        _swLog.WriteLine(m);
                        // AutoFlush pushes each line into the FileStream, but the stream's own
                        // buffer is forced to disk only by FlushDiskStream. This flag records that
                        // such a flush is pending.
                        _diskNeedsFlushing = true;
                    }
                }
                else if (_logToStringUntilFileOpen)
                {
                    // While no file is open, events are kept in memory. OpenDiskStream writes them
                    // after the header and then turns this mode off.
                    _tempLogEntriesBuilder.AppendLine(m);
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine($"Exception while writing log output.  path: {_logfilePath}, Ex: {exc}");
            }
        }

        /// <summary>
        /// flush data to disk if dirty (periodic safety flush so a process kill does not silently lose the tail of the log - CCE-80587)
        /// </summary>
        public static void FlushDiskStream()
        {
            // Called after two idle seconds on the logging thread, and before a file is closed or
            // cleared. It returns at once when nothing has been written since the last flush.
            if (!_diskNeedsFlushing)
                return;

            try
            {
                if (_swLog != null)
                {
                    _swLog.Flush();
                }
                if (_fsLog != null)
                {
                    // Flush(true) also asks the operating system to write its own buffers to the
                    // device, so the last lines survive the process being killed.
                    _fsLog.Flush(true);
                }
                // The flag is cleared only after both flushes succeed. If a flush throws, the next
                // idle period tries again.
                _diskNeedsFlushing = false;

            }
            catch (Exception exc)
            {
                Console.WriteLine($"Exception while flushing disk stream.  path: {_logfilePath}, Ex: {exc}");
            }
        }

        /// <summary>
        /// get all log file names associated with this day
        /// </summary>
        /// <param name="dt">date for which to retrieve associated log file names, in
        /// UTC time</param>
        /// <returns>an array of all existing log file names for the given date (could be empty array)</returns>
        private static string[] GetAllLogFileNameForDate(DateTime dt)
        {
            // Matches all files for one UTC day, with or without a counter. With base name app
            // this is app_yyyy-MM-dd*.log, with the day filled in.
            string fileNameOnly = $"{_baseFilename}_{dt:yyyy-MM-dd}*.log";
            return Directory.GetFiles(_logfilePath, fileNameOnly, SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// build filename for log file
        /// </summary>
        /// <param name="dt">day of the log file, in Utc time</param>
        /// <param name="PrependPath">if true prepend log filepath, otherwise omit path</param>
        /// <returns>the filename, with or without the path</returns>
        private static string BuildFilename(DateTime dt, bool PrependPath)
        {
            // get the last log file for today and increment the counter
            int counter = GetLastFileCounterForDate(dt);
            // The counter continues from the highest one already present. If app_<day>_1.log and
            // app_<day>_3.log exist, the new file ends in _4.log. With no file for that day, it
            // ends in _1.log.
            return Path.Combine((PrependPath) ? _logfilePath : "", $"{_baseFilename}_{dt:yyyy-MM-dd}_{counter + 1}.log");
        }

        /// <summary>
        /// Returns the highest counter among the files for the given UTC day, or 0 if there are
        /// none. Directory.GetFiles throws if the directory is missing. OpenDiskStream catches that
        /// inside its try block.
        /// </summary>
        private static int GetLastFileCounterForDate(DateTime dt)
        {
            int counter = 0;
            string fileNameOnly = $"{_baseFilename}_{dt:yyyy-MM-dd}*.log";
            var files = Directory.GetFiles(_logfilePath, fileNameOnly, SearchOption.TopDirectoryOnly);
            if (files.Length > 0)
            {
                foreach (var f in files)
                {
                    if (f.Contains("_"))
                    {
                        string[] elements = f.Split('_');
                        if (elements.Length > 0)
                        {
                            // The counter is the text after the last underscore of the full path,
                            // up to the first dot, so underscores in the directory or base name do
                            // not matter. A file without a counter, such as app_<day>.log, leaves
                            // the day text here. That does not parse, so it counts as 0.
                            int.TryParse(elements[elements.Length - 1].Split('.')[0], out int fileCounter);
                            if (fileCounter > counter)
                            {
                                counter = fileCounter;
                            }
                        }
                    }
                }
            }
            return counter;
        }

        /// <summary>
        /// open disk stream
        /// </summary>
        private static bool OpenDiskStream()
        {
            // With no directory set, or a directory that does not exist, nothing is opened and
            // false is returned. SetOutputDiskFile then reports failure and disk output stays off.
            if (string.IsNullOrEmpty(_logfilePath))
            {
                return false;
            }

            if (!(Directory.Exists(_logfilePath)))
            {
                Console.WriteLine($"The Log File path does not exist: {_logfilePath}");
                return false;
            }

            try
            {
                // The file name uses the UTC date, so near local midnight a new file can carry the
                // previous or the next day's date.
                var filename = BuildFilename(DateTime.Now.ToUniversalTime(), true);
                // CreateNew fails rather than append to an existing file, so BuildFilename must
                // always pick an unused counter. FileShare.Read lets the dashboard's LogFileReader
                // read the file while it is being written.
                _fsLog = new FileStream(filename, FileMode.CreateNew, FileAccess.Write, FileShare.Read);

                if (_fsLog == null)
                {
                    Console.WriteLine($"Error opening FileStream for filename: {filename}");
                    return false;
                }

                // ASCII encoding writes '?' for any character outside 7-bit ASCII, so non-ASCII
                // text in messages does not survive in the file.
                _swLog = new StreamWriter(_fsLog, Encoding.ASCII);
                _swLog.AutoFlush = true;
                if (_swLog == null)
                {
                    _fsLog.Close();
                    _fsLog = null;
                    Console.WriteLine($"Error opening StreamWriter for filename: {filename}");
                    return false;
                }

                // Check if the file is empty, if so write the CSV column headers
                if (_fsLog.Position == 0)
                {
                    // Generate CSV header
                    _swLog.WriteLine("DateTime,Severity,ProcessName,PROCESS_ID,THREAD_ID,AREA,MESSAGE,THREAD_NAME,CALLER_NAME,CALLER_LINE_NUMBER,CALLER_FILENAME");
                }

                // If there are any in the temp string log then add to the file
                if (_tempLogEntriesBuilder.Length > 0)
                {
                    // Buffered events are appended after the header, in the order they were
                    // processed, before any new event reaches the file.
                    _swLog.Write(_tempLogEntriesBuilder.ToString());
                    _tempLogEntriesBuilder.Clear();
                    _diskNeedsFlushing = true;
                    _logToStringUntilFileOpen = false; // disable holding log entries in temp string
                }

                // This notice goes through the normal queue, so it reaches the file shortly
                // afterwards if Notice passes the threshold. During a rotation, OpenDiskStream
                // runs on the logging thread, so the notice is queued behind events already
                // waiting.
                Notice("Logfile successfully opened");
                return true;
            }
            catch (Exception exc)
            {
                Console.WriteLine($"Exception while opening log file.  path: {_logfilePath}, Ex: {exc}");
            }
            return false;
        }

        /// <summary>
        /// close disk stream
        /// </summary>
        private static void CloseDiskStream()
        {
            try
            {
                // Flushing first sends any pending lines to disk. The writer is closed before the
                // stream it wraps. Both fields are set to null, so a later rotation or Stop finds
                // nothing left to close.
                FlushDiskStream();
                if (_swLog != null)
                {
                    _swLog.Close();
                    _swLog = null;
                }
                if (_fsLog != null)
                {
                    _fsLog.Close();
                    _fsLog = null;
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine($"Exception while closing log file.  path: {_logfilePath}, Ex: {exc}");
            }
        }

        /// <summary>
        /// clear all the data in the logfile and start fresh
        /// </summary>
        private static void ClearDiskStream()
        {
            try
            {
                FlushDiskStream();
                if (_fsLog != null)
                {
                    // Seeking to 0 before SetLength(0) makes the next write start at the beginning
                    // of the empty file rather than at the old position.
                    _fsLog.Seek(0, SeekOrigin.Begin);
                    _fsLog.SetLength(0);
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine($"Exception while clearing log file.  path: {_logfilePath}, Ex: {exc}");
            }
            // The flag is cleared even if truncation threw, so a failed clear is not retried on
            // the next event.
            _clearDiskFileFlag = false;
        }

        /// <summary>
        /// deletes the log file(s) for the given date
        /// </summary>
        /// <param name="dt">the date from which to delete the log file, in UTC time</param>
        /// <returns></returns>
        private static bool DeleteDiskFile(DateTime dt)
        {
            // Every file for the given UTC day is deleted, including files with a counter. The
            // directory search is outside the try block, so a missing directory throws to the
            // caller.
            string[] todaysFiles = GetAllLogFileNameForDate(dt);
            foreach (string filepath in todaysFiles)
            {
                if (File.Exists(filepath))
                {
                    try
                    {
                        File.Delete(filepath);
                    }
                    catch (Exception e)
                    {
                        Error($"Exception deleting file: {filepath}, Exception={e.Message}");
                        // Deletion stops at the first file that cannot be deleted, leaving the
                        // remaining files in place. The error is logged through the normal queue.
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Check to see if logfile has exceeded max allowed size
        /// </summary>
        /// <param name="fileName">the path to the log file</param>
        /// <returns>true if file is exceeding max size; false otherwise</returns>
        private static bool IsLogFileExceedingMaxSize(string fileName)
        {
            bool isExceeding = false;
            if (File.Exists(fileName))
            {
                FileInfo fileInfo = new FileInfo(fileName);
                double fileSizeInMB = (double)fileInfo.Length / Constants.Number_1024 / Constants.Number_1024;
                isExceeding = (fileSizeInMB > _logFileMaxSize ? true : false);
            }
            return isExceeding;
        }

        /// <summary>
        /// Check to see if logfile has exceeded max allowed size
        /// </summary>
        /// <param name="fileSize">the actual size of the log file in bytes</param>
        /// <returns>true if file is exceeding max size; false otherwise</returns>
        private static bool IsLogFileExceedingMaxSize(double fileSize)
        {
            // Bytes become megabytes by dividing by 1024 twice. For example, 157,286,400 bytes is
            // 150 MB, which exceeds the default 100. The comparison is strict, so a file of
            // exactly the limit is kept.
            double fileSizeInMB = (double)fileSize / Constants.Number_1024 / Constants.Number_1024;
            return (fileSizeInMB > _logFileMaxSize ? true : false);
        }

        /// <summary>
        /// Starts the io pruner thread.  This ensures that old log files will be deleted
        /// consistent with the log file retention configured at start
        /// </summary>
        /// <returns>true if thread started</returns>
        public static bool StartPruner()
        {
            // _prunerThread is never set back to null, so only the first call in the process
            // starts a thread. Later calls, even after StopPruner, return false.
            if (_prunerThread != null)
            {
                return false;
            }

            _prunerThread = new Thread(() => LogfileDeletionThread());
            _prunerThread.IsBackground = true;
            if (_prunerThread.IsAlive)
            {
                return false;
            }

            // The exit event is cleared before the thread starts, so a signal left set by an
            // earlier StopPruner does not end the new thread during its first wait.
            PrunerExitThreadEvent.Reset();
            _prunerThread.Start();
            return true;
        }

        public static void StopPruner()
        {
            // Sets the event and returns at once. The pruner leaves whichever wait it is in, the
            // 30 second start delay or the daily sleep, and ends.
            PrunerExitThreadEvent.Set();
        }

        /// <summary>
        /// Converts a Talvitra log filename to a date time
        /// Integer arithmetic that avoids regular expressions as much as possible
        /// </summary>
        /// <param name="logFilename"></param>
        /// <param name="fileDateTime"></param>
        /// <returns></returns>
        private static bool GetDateTimeFromLogFilename(string logFilename, ref DateTime fileDateTime)
        {
            // Fixed offsets follow the base name: +0 is '_', +1 to +4 the year, +6 to +7 the
            // month, +9 to +10 the day, and +11 either '.' or the '_' before a counter. With base
            // app (3 characters) the minimum length is 18. A name of the form app_yyyy-MM-dd_2.log
            // is 20 long and passes, because index 14 is '_'.
            int offset = _baseFilename.Length;
            int expectedLength = 1 + 4 + 1 + 2 + 1 + 2 + 1 + 3;     //offset + sizeof("_yyyy-mm-dd.log")
            // the logger writes base_yyyy-mm-dd_N.log (BuildFilename), so a counter may follow the date
            if (offset + expectedLength > logFilename.Length || (offset + expectedLength < logFilename.Length && logFilename[offset + 11] != '_'))
            {
                // Names that are too short, or that are longer but have no '_' right after the
                // day, are not treated as this logger's files, so the pruner leaves them alone.
                return false;
            }

            // break filename into time elements and build a time struct for return
            try
            {
                // A non-numeric part makes int.Parse throw, and an out-of-range month or day makes
                // the DateTime constructor throw. The catch turns either into false, so such files
                // are skipped.
                fileDateTime = new DateTime(
                                        int.Parse(logFilename.Substring(offset + 1, 4)),   // year, eg: 2020
                                        int.Parse(logFilename.Substring(offset + 6, 2)),   // month, eg: 03
                                        int.Parse(logFilename.Substring(offset + 9, 2))    // day, eg: 20
                                        );
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns how many files were deleted. A maxFilesToDelete of 0 deletes nothing, and an
        /// unset or missing directory returns 0 without searching.
        /// </summary>
        private static uint DeleteOldLogFiles(uint numberDaysOldToDelete, uint maxFilesToDelete = 99999)
        {
            uint totalDeleted = 0;
            if (maxFilesToDelete <= 0)
                return totalDeleted;

            if (string.IsNullOrEmpty(_logfilePath))
            {
                return 0u;
            }

            if (!(Directory.Exists(_logfilePath)))
            {
                return 0u;
            }

            // Files matching this pattern whose names do not parse as dates are skipped by
            // GetDateTimeFromLogFilename rather than deleted.
            string fileNameSearchSpec = _baseFilename + "_20*.log";   // anything written between 2000 & 2099

            string[] files = Directory.GetFiles(_logfilePath, fileNameSearchSpec, SearchOption.TopDirectoryOnly);
            foreach (string fileWithPath in files)
            {
                // build date-time from the filename itself
                // Talvitra file strategy stores files in a non-time-based sequence so 
                // cannot use file timestamp to find oldest files without using 
                // an open/fseek per file to read very first log record instead -
                // hence must use other method (greater filename and IO pruning)
                DateTime fileDateTime = new DateTime();
                if (GetDateTimeFromLogFilename(Path.GetFileName(fileWithPath), ref fileDateTime))
                {
                    // Age is measured from local midnight today back to the UTC date in the file
                    // name. With a retention of 7, a file dated 8 days ago is deleted and one
                    // dated exactly 7 days ago is kept.
                    TimeSpan ts = DateTime.Today.Subtract(fileDateTime);
                    if (ts.TotalDays > numberDaysOldToDelete)
                    {
                        try
                        {
                            // A file that cannot be deleted, for example because it is open, is
                            // silently skipped and is tried again on the next daily pass.
                            File.Delete(Path.Combine(_logfilePath, fileWithPath));
                            totalDeleted++;

                            if (totalDeleted >= maxFilesToDelete)
                            {
                                return totalDeleted;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return totalDeleted;
        }

        /// <summary>
        /// this thread checks whether the log files older than the retention date
        /// should be deleted
        /// </summary>
        private static void LogfileDeletionThread()
        {
            // wait before starting log deletion; don't want to start with active
            // file i/o and creating audit entry for deleting old logging events
            if (PrunerExitThreadEvent.WaitOne((int)(30 * 1000)))
            {
                // An exit request during the 30 second start delay ends the thread before any
                // deletion runs.
                PrunerExitThreadEvent.Reset();
                return;
            }

            while (true)
            {
                if (!(string.IsNullOrEmpty(_logfilePath)))
                {
                    if (Directory.Exists(_logfilePath))
                    {
                        // Each pass uses the retention set by the last Start. The directory is
                        // checked again every pass, so a directory removed while running just
                        // skips that pass.
                        DeleteOldLogFiles(_logFileRetentionDays);
                    }
                }

                // sleep for 1 day (24 hours)
                if (PrunerExitThreadEvent.WaitOne((int)(24 * 60 * 60 * 1000)))
                {
                    // exit thread event signaled
                    return;
                }
                PrunerExitThreadEvent.Reset();
            }
        }

        /// <summary>
        /// converts severity enumeration to single character
        /// </summary>
        /// <param name="s">Severity</param>
        /// <returns>character or '?' if value is undefined</returns>
        private static char SeverityToChar(Severity s)
        {
            // These letters must stay unique and must match CharToSeverity, SetConsoleColor and
            // LogEntry.DetectSeverityClass, which read them back from the formatted line. Unknown
            // maps to '?'.
            switch (s)
            {
                case Severity.Trace:
                    return 'T';
                case Severity.Debug:
                    return 'D';
                case Severity.Information:
                    return 'I';
                case Severity.Notice:
                    return 'N';
                case Severity.Warning:
                    return 'W';
                case Severity.Error:
                    return 'E';
                case Severity.Critical:
                    return 'C';
                case Severity.Alert:
                    return 'A';
                case Severity.Emergency:
                    return 'X';
                case Severity.Meta:
                    return 'M';
            }
            return '?';
        }

        /// <summary>
        /// Any unrecognised character, including '?', maps to Information. Statistics therefore
        /// counts such lines as Information, and this method never returns Unknown.
        /// </summary>
        public static Severity CharToSeverity(char c)
        {
            switch (c)
            {
                case 'T':
                    return Severity.Trace;
                case 'D':
                    return Severity.Debug;
                case 'I':
                    return Severity.Information;
                case 'N':
                    return Severity.Notice;
                case 'W':
                    return Severity.Warning;
                case 'E':
                    return Severity.Error;
                case 'C':
                    return Severity.Critical;
                case 'A':
                    return Severity.Alert;
                case 'X':
                    return Severity.Emergency;
                case 'M':
                    return Severity.Meta;
            }
            return Severity.Information;
        }

        /// <summary>
        /// Sets the console color depending on the severity level:
        ///    | Severity    | Color  | Notes              |
        ///    | :-----------| :------| :------------------|
        ///    | Emergency   | Red    |                    |
        ///    | Alert       | Red    |                    |
        ///    | Critical    | Red    |                    |
        ///    | Error       | Red    |                    |
        ///    | Warning     | Yellow |                    |
        ///    | Notice      | Green  |                    |
        ///    | Information | Green  |                    |
        ///    | Debug       | White  |                    |
        ///    | Trace       | White  |                    |
        ///    | Metadata    | White  | Shouldn't happen.  |
        /// </summary>
        /// <param name="severity">A severity character (D, M, T for 'Debug/Meta/Trace', I, N, for 'Info/Notice', W for 'Warning', A,C,E,X for 'Alert/Critical/Error', . for anything else) </param>
        private static void SetConsoleColor(char severity)
        {
            // The severity letter picks a standard ANSI foreground colour code. The colour is
            // written before the line text, and the next coloured line overwrites it.
            switch (severity)
            {
                case 'D':
                case 'M':
                case 'T':
                    Console.Write("\u001b[37m");
                    break;

                case 'N':
                case 'I':
                    Console.Write("\u001b[32m");
                    break;

                case 'W':
                    Console.Write("\u001b[33m");
                    break;

                case 'A':
                case 'C':
                case 'E':
                case 'X':
                    Console.Write("\u001b[31m");
                    break;

                default:
                    // Letters outside the table, such as '?' from an Unknown severity, get cyan
                    // (SGR 36).
                    Console.Write("\u001b[36m");
                    break;
            }
        }
        #endregion

        #region private class members
        private static bool _useCounterForActiveFile = true;
        /// <summary>
        /// Read once when the type initialises. Every event reuses this id instead of querying the
        /// process again.
        /// </summary>
        private static readonly int _cachedProcessId = System.Diagnostics.Process.GetCurrentProcess().Id;

        // command variables
        private static volatile bool _clearDiskFileFlag = false;

        // logger mode member variables
        private static bool _logToDisk = false;
        /// <summary>
        /// When true, lines processed while disk output is off are appended to
        /// _tempLogEntriesBuilder. OpenDiskStream turns this off once it has written buffered lines
        /// to a new file.
        /// </summary>
        private static bool _logToStringUntilFileOpen = false;
        private static bool _logToConsole = true;
        private static bool _logToDebugOutput = false;

        /// <summary>
        /// Stays at Emergency until Start applies its default. Events logged before Start are
        /// dropped unless they are Emergency or Meta.
        /// </summary>
        private static Severity _currentLogSeverityThreshold = Severity.Emergency;

        // logger configuration member variables
        private static uint _logFileRetentionDays = 7;
        private static uint _logFileMaxSize = 100;    // in MB
        private static volatile bool _embedColorCodes = false;
        // log events may be stored in a temporary string until log file can be opened, in those cases
        // _tempLogEntries is intended to record those events
        private static readonly StringBuilder _tempLogEntriesBuilder = new StringBuilder(1024 * 4);

        // threading variables
        private static readonly BlockingCollection<string> _logQueue = new BlockingCollection<string>(2000);  // bounded to 2000 events (CPU friendly)
        /// <summary>
        /// Replaced by StartThread on each start. Stop cancels the current instance, and the
        /// logging thread reads it on every wait.
        /// </summary>
        private static CancellationTokenSource _logThreadCancelToken = new CancellationTokenSource();
        private static Thread _logThread = null;

        private static volatile int _statsErrorAddingToQueue = 0;
        private static volatile int _statsLogEventsProcessed = 0;
        private static volatile int _logQueueHiWaterMark = 0;
        /// <summary>
        /// Incremented only on the logging thread. GetSeverityStatistics and the dashboard read it
        /// from other threads.
        /// </summary>
        private static readonly Statistics _severityStatistics = new Statistics();

        /// <summary>
        /// The writer wraps this stream. OpenDiskStream creates both together and CloseDiskStream
        /// releases both, so they are always replaced as a pair on rotation.
        /// </summary>
        private static FileStream _fsLog = null;
        private static StreamWriter _swLog = null;
        /// <summary>
        /// Set after every write to the file, and after buffered lines are written out. Cleared
        /// only when FlushDiskStream succeeds.
        /// </summary>
        private static bool _diskNeedsFlushing = false;

        // IO Pruning variables
        private static ManualResetEvent PrunerExitThreadEvent = new ManualResetEvent(false);
        private static Thread _prunerThread = null;

        /// <summary>
        /// Once set, SetLogDirectory refuses a new value until Start clears it. GetLogDirectory
        /// exposes it to the dashboard.
        /// </summary>
        private static string _logfilePath;
        private static string _baseFilename;
        private static string _processName;
        #endregion

        #region private constants
        private static class Constants
        {
            public const int LogLevelOffset = 34; // Offset to severity in message (after the 33-character round-trip timestamp and its comma)
            public const int Number_1024 = 1024;
        }
        #endregion

        #region HTML
        /// <summary>
        /// Builds a dashboard page with inline CSS and JavaScript for WebServer to serve. Each
        /// request may first apply a command, such as clearing the file, resetting statistics or
        /// changing the level. The page then shows statistics, level buttons and the tail of a log
        /// file, with viewer state kept in static fields shared by every browser.
        /// </summary>
        public static class HTML
        {
            #region Constants
            private const string ApplicationName = "Performance Manager";
            private const int DefaultRefreshIntervalMs = 2000;
            private const int DefaultTailLineCount = 100;

            // Tail line count for display (configurable)
            private static int _tailLineCount = DefaultTailLineCount;

            /// <summary>
            /// Gets or sets the number of log lines to display from the tail of the log file
            /// </summary>
            public static int TailLineCount
            {
                get => _tailLineCount;
                // Zero or negative values fall back to 100 lines, so the viewer always shows at
                // least one line.
                set => _tailLineCount = (value > 0) ? value : DefaultTailLineCount;
            }
            #endregion

            #region Log Viewer State
            /// <summary>
            /// These settings apply to the whole process, not to each client. A file selected in
            /// one browser is shown to every browser until the selection is cleared or fails.
            /// </summary>
            private static class LogViewerConfig
            {
                /// <summary>
                /// Stays false until a GetLogs, ClearLogFile, OpenLogFile or SelectLogFile request
                /// arrives, so a plain page load does not read any log file.
                /// </summary>
                public static bool ShowLogs { get; set; } = false;
                public static bool AutoRefreshEnabled { get; set; } = true;
                /// <summary>
                /// Set by SelectLogFile and cleared when the chosen file cannot be read or opened,
                /// or when the log is cleared.
                /// </summary>
                public static string SelectedLogFileName { get; set; } = null;
            }
            #endregion

            #region Component Builders

            /// <summary>
            /// Builds the severity level selection buttons with active state highlighting
            /// </summary>
            private static string BuildSeverityButtons(Severity currentSeverity)
            {
                // Critical, Alert, Emergency and Meta have no button, so when the threshold is one
                // of those, no button is highlighted.
                StringBuilder sb = new StringBuilder();
                sb.Append("<div class='btn-group'>");

                // Define severity buttons in order
                var severities = new[]
                {
                    (Severity.Error, "Error", "SetLogLevel=Error"),
                    (Severity.Warning, "Warning", "SetLogLevel=Warning"),
                    (Severity.Notice, "Notice", "SetLogLevel=Notice"),
                    (Severity.Information, "Info", "SetLogLevel=Information"),
                    (Severity.Debug, "Debug", "SetLogLevel=Debug"),
                    (Severity.Trace, "Trace", "SetLogLevel=Trace")
                };

                foreach (var (severity, displayName, command) in severities)
                {
                    string activeClass = (currentSeverity == severity) ? " btn-active" : "";
                    // Each link calls navigateWithState from the page script, which adds the
                    // current auto-refresh state to the command URL so the setting survives the
                    // click.
                    sb.Append($"<a href='#' onclick='navigateWithState(\"{command}\"); return false;' class='btn{activeClass}'>{displayName}</a>");
                }

                sb.Append("</div>");
                return sb.ToString();
            }

            /// <summary>
            /// Builds the statistics display grid
            /// </summary>
            private static string BuildStatisticsGrid(
                int eventsProcessed,
                int errorsDiscarded,
                int maxQueueDepth,
                Severity currentSeverity,
                int traceCount, int debugCount, int infoCount, int noticeCount,
                int warningCount, int errorCount, int criticalCount, int alertCount, int emergencyCount)
            {
                string severityClass = GetSeverityClass(currentSeverity);
                string severityDisplay = GetSeverityDisplayName(currentSeverity);
                // totalErrors affects only the colour of the Error cell. With errorCount 0 and
                // criticalCount 2, the Error cell still turns red.
                int totalErrors = errorCount + criticalCount + alertCount + emergencyCount;

                // Double quotes are doubled inside this verbatim string, so the page receives
                // navigateWithState("ResetStatistics"). N0 adds the current culture's group
                // separators, for example 12,345.
                return $@"
<div class='stats-grid'>
    <div class='stat-item'>
        <div class='stat-value'>{eventsProcessed:N0}</div>
        <div class='stat-label'>Events Processed</div>
    </div>
    <div class='stat-item'>
        <div class='stat-value{(errorsDiscarded > 0 ? " error" : " success")}'>{errorsDiscarded:N0}</div>
        <div class='stat-label'>Events Discarded</div>
    </div>
    <div class='stat-item'>
        <div class='stat-value'>{maxQueueDepth:N0}</div>
        <div class='stat-label'>Max Queue Depth</div>
    </div>
    <div class='stat-item'>
        <div class='stat-value'><span class='severity-indicator {severityClass}'>{severityDisplay}</span></div>
        <div class='stat-label'>Current Log Level</div>
    </div>
</div>
<div class='stats-section-header'>Severity Counts</div>
<div class='stats-grid severity-counts'>
    <div class='stat-item stat-small'>
        <div class='stat-value stat-severity-trace'>{traceCount:N0}</div>
        <div class='stat-label'>Trace</div>
    </div>
    <div class='stat-item stat-small'>
        <div class='stat-value stat-severity-debug'>{debugCount:N0}</div>
        <div class='stat-label'>Debug</div>
    </div>
    <div class='stat-item stat-small'>
        <div class='stat-value stat-severity-info'>{infoCount:N0}</div>
        <div class='stat-label'>Info</div>
    </div>
    <div class='stat-item stat-small'>
        <div class='stat-value stat-severity-notice'>{noticeCount:N0}</div>
        <div class='stat-label'>Notice</div>
    </div>
    <div class='stat-item stat-small'>
        <div class='stat-value stat-severity-warning'>{warningCount:N0}</div>
        <div class='stat-label'>Warning</div>
    </div>
    <div class='stat-item stat-small'>
        <div class='stat-value{(totalErrors > 0 ? " stat-severity-error" : "")}'>{errorCount:N0}</div>
        <div class='stat-label'>Error</div>
    </div>
    <div class='stat-item stat-small'>
        <div class='stat-value{(criticalCount > 0 ? " stat-severity-error" : "")}'>{criticalCount:N0}</div>
        <div class='stat-label'>Critical</div>
    </div>
    <div class='stat-item stat-small'>
        <div class='stat-value{(alertCount > 0 ? " stat-severity-error" : "")}'>{alertCount:N0}</div>
        <div class='stat-label'>Alert</div>
    </div>
    <div class='stat-item stat-small'>
        <div class='stat-value{(emergencyCount > 0 ? " stat-severity-error" : "")}'>{emergencyCount:N0}</div>
        <div class='stat-label'>Emergency</div>
    </div>
</div>
<div class='stats-actions'>
    <a href='#' onclick='navigateWithState(""ResetStatistics""); return false;' class='btn'>Reset Statistics</a>
</div>";
            }

            /// <summary>
            /// Builds the auto-refresh toggle checkbox using HL5 design system styling
            /// </summary>
            private static string BuildAutoRefreshToggle()
            {
                // The checkbox is rendered unchecked. The page script sets it from the URL or the
                // server default once the DOM has loaded.
                return @"
<div class='control-group'>
    <label class='toggle-container'>
        <div class='toggle-switch'>
            <input type='checkbox' id='autoRefreshToggle'>
            <span class='toggle-slider'></span>
        </div>
        <span class='toggle-label' id='refreshLabel'>Auto-refresh</span>
    </label>
</div>";
            }
            #endregion

            #region External Scripts

            /// <summary>
            /// Gets the auto-refresh JavaScript with state persistence.
            /// </summary>
            private static class Scripts
            {
                /// <summary>
                /// Braces are doubled because this is an interpolated verbatim string. Only
                /// intervalMs, baseUrl and the server default are filled in.
                /// </summary>
                public static string GetAutoRefreshScript(string baseUrl, int intervalMs, bool autoRefreshEnabled)
                {
                    // An autoRefresh query parameter overrides the server default, and every
                    // navigation sends it back so ServerCallback can store it. On each interval
                    // the page reloads with cmd=GetLogs, but only while the box is ticked and the
                    // file browser is closed. Page and viewer scroll positions are kept in
                    // sessionStorage across reloads.
                    return $@"
<script type='text/javascript'>
(function() {{
    var refreshInterval = {intervalMs};
    var intervalId = null;
    var baseUrl = '{baseUrl}';
    var SCROLL_KEY_PAGE = 'hlogger_page_scroll';
    var SCROLL_KEY_LOG = 'hlogger_log_scroll';

    // Get state from URL parameters or use defaults
    function getUrlParam(name) {{
        var params = new URLSearchParams(window.location.search);
        return params.get(name);
    }}

    function getInitialAutoRefresh() {{
        var param = getUrlParam('autoRefresh');
        if (param !== null) return param === '1';
        // Default from server state
        return {(autoRefreshEnabled ? "true" : "false")};
    }}

    function buildUrlWithState(cmd) {{
        var autoRefresh = document.getElementById('autoRefreshToggle');
        var ar = autoRefresh && autoRefresh.checked ? '1' : '0';
        return baseUrl + '/?cmd=' + cmd + '&autoRefresh=' + ar;
    }}

    // Global function for button navigation that preserves auto-refresh state
    window.navigateWithState = function(cmd) {{
        saveScrollPositions();
        window.location.href = buildUrlWithState(cmd);
    }};

    // Save scroll positions before page unload/refresh
    function saveScrollPositions() {{
        try {{
            sessionStorage.setItem(SCROLL_KEY_PAGE, window.scrollY.toString());
            var logViewer = document.querySelector('.log-viewer');
            if (logViewer) {{
                sessionStorage.setItem(SCROLL_KEY_LOG, logViewer.scrollTop.toString());
            }}
        }} catch (e) {{ /* sessionStorage not available */ }}
    }}

    // Restore scroll positions after page load
    function restoreScrollPositions() {{
        try {{
            var pageScroll = sessionStorage.getItem(SCROLL_KEY_PAGE);
            if (pageScroll !== null) {{
                window.scrollTo(0, parseInt(pageScroll, 10));
            }}
            var logScroll = sessionStorage.getItem(SCROLL_KEY_LOG);
            var logViewer = document.querySelector('.log-viewer');
            if (logScroll !== null && logViewer) {{
                logViewer.scrollTop = parseInt(logScroll, 10);
            }}
        }} catch (e) {{ /* sessionStorage not available */ }}
    }}

    function updateGetLogsButton() {{
        var autoRefresh = document.getElementById('autoRefreshToggle');
        var getLogsBtn = document.getElementById('getLogsBtn');
        if (autoRefresh && getLogsBtn) {{
            if (autoRefresh.checked) {{
                getLogsBtn.classList.add('btn-disabled');
                getLogsBtn.setAttribute('title', 'Logs are auto-refreshed');
                getLogsBtn.onclick = function(e) {{ e.preventDefault(); }};
            }} else {{
                getLogsBtn.classList.remove('btn-disabled');
                getLogsBtn.removeAttribute('title');
                getLogsBtn.onclick = function(e) {{
                    e.preventDefault();
                    saveScrollPositions();
                    window.location.href = buildUrlWithState('GetLogs');
                }};
            }}
        }}
    }}

    // Track if file browser modal is open (to pause auto-refresh)
    var isFileBrowserOpen = false;

    function startAutoRefresh() {{
        if (intervalId === null) {{
            intervalId = setInterval(function() {{
                var autoRefresh = document.getElementById('autoRefreshToggle');
                // Skip auto-refresh if file browser modal is open
                if (autoRefresh && autoRefresh.checked && !isFileBrowserOpen) {{
                    // Save scroll positions before auto-refresh
                    saveScrollPositions();
                    // Auto-refresh with logs
                    window.location.href = baseUrl + '/?cmd=GetLogs&autoRefresh=1';
                }}
            }}, refreshInterval);
        }}
    }}

    function updateRefreshLabel() {{
        var cb = document.getElementById('autoRefreshToggle');
        var label = document.getElementById('refreshLabel');
        if (cb && label) {{
            label.textContent = cb.checked ? 'Auto-refresh ON' : 'Auto-refresh OFF';
        }}
        updateGetLogsButton();
    }}

    // File browser modal functions
    window.openFileBrowser = function() {{
        var modal = document.getElementById('fileBrowserModal');
        if (modal) {{
            modal.classList.add('active');
            isFileBrowserOpen = true;
        }}
    }};

    window.closeFileBrowser = function() {{
        var modal = document.getElementById('fileBrowserModal');
        if (modal) {{
            modal.classList.remove('active');
            isFileBrowserOpen = false;
        }}
    }};

    window.selectLogFile = function(fileName) {{
        isFileBrowserOpen = false;
        saveScrollPositions();
        var autoRefresh = document.getElementById('autoRefreshToggle');
        var ar = autoRefresh && autoRefresh.checked ? '1' : '0';
        window.location.href = baseUrl + '/?cmd=SelectLogFile&file=' + encodeURIComponent(fileName) + '&autoRefresh=' + ar;
    }};

    // Close modal on overlay click
    document.addEventListener('click', function(e) {{
        if (e.target.classList.contains('file-modal-overlay')) {{
            closeFileBrowser();
        }}
    }});

    // Close modal on Escape key
    document.addEventListener('keydown', function(e) {{
        if (e.key === 'Escape') {{
            closeFileBrowser();
        }}
    }});

    document.addEventListener('DOMContentLoaded', function() {{
        var autoRefresh = document.getElementById('autoRefreshToggle');

        if (autoRefresh) {{
            autoRefresh.checked = getInitialAutoRefresh();
            autoRefresh.addEventListener('change', updateRefreshLabel);
            updateRefreshLabel();
        }}

        // Restore scroll positions from previous page load
        restoreScrollPositions();

        startAutoRefresh();
    }});
}})();
</script>
";
                }
            }
            #endregion

            #region Helpers
            /// <summary>
            /// Encodes the five characters that matter in element text and quoted attributes. Null
            /// and empty input both give an empty string, so callers never get null back.
            /// </summary>
            private static class HtmlEncoder
            {
                public static string Encode(string value)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        return string.Empty;
                    }

                    StringBuilder sb = new StringBuilder(value.Length + 10);
                    foreach (char c in value)
                    {
                        switch (c)
                        {
                            case '<': sb.Append("&lt;"); break;
                            case '>': sb.Append("&gt;"); break;
                            case '&': sb.Append("&amp;"); break;
                            case '"': sb.Append("&quot;"); break;
                            case '\'': sb.Append("&#39;"); break;
                            default: sb.Append(c); break;
                        }
                    }
                    return sb.ToString();
                }
            }

            /// <summary>
            /// Resolves a file name against a directory; returns null if the result lies outside that directory
            /// </summary>
            private static string ResolveInsideDirectory(string directory, string fileName)
            {
                // A trailing separator is forced onto the base, so a sibling directory such as
                // C:\logs2 does not pass a check for C:\logs.
                string basePath = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(Path.Combine(directory, fileName));
                // For example, directory C:\logs with ..\other.log resolves to C:\other.log, which
                // does not start with C:\logs\, so null is returned. A rooted file name replaces
                // the directory in Path.Combine and is checked the same way.
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
            }

            /// <summary>
            /// Meta and Unknown fall through to the debug style.
            /// </summary>
            private static string GetSeverityClass(Severity severity)
            {
                switch (severity)
                {
                    case Severity.Emergency:
                    case Severity.Alert:
                    case Severity.Critical:
                    case Severity.Error:
                        return "severity-error";
                    case Severity.Warning:
                        return "severity-warning";
                    case Severity.Notice:
                    case Severity.Information:
                        return "severity-info";
                    default:
                        return "severity-debug";
                }
            }

            /// <summary>
            /// Meta has no case of its own and is shown as Unknown.
            /// </summary>
            private static string GetSeverityDisplayName(Severity severity)
            {
                switch (severity)
                {
                    case Severity.Emergency: return "Emergency";
                    case Severity.Alert: return "Alert";
                    case Severity.Critical: return "Critical";
                    case Severity.Error: return "Error";
                    case Severity.Warning: return "Warning";
                    case Severity.Notice: return "Notice";
                    case Severity.Information: return "Info";
                    case Severity.Debug: return "Debug";
                    case Severity.Trace: return "Trace";
                    default: return "Unknown";
                }
            }
            #endregion

            #region Log File Reader
            /// <summary>
            /// Read-only helpers for the dashboard. Files are opened with FileShare.ReadWrite,
            /// which is compatible with the writer's FileShare.Read, so the file the logger is
            /// still writing can be read.
            /// </summary>
            private static class LogFileReader
            {
                /// <summary>
                /// Success stays false until a read finishes, and every failure path fills
                /// ErrorMessage, so callers check Success first.
                /// </summary>
                public class LogReadResult
                {
                    public List<LogEntry> Entries { get; set; }
                    public string LogFilePath { get; set; }
                    public string LogFileName { get; set; }
                    public string ErrorMessage { get; set; }
                    public bool Success { get; set; }
                    public int TotalFilesFound { get; set; }

                    public LogReadResult()
                    {
                        Entries = new List<LogEntry>();
                        Success = false;
                    }
                }

                public class LogEntry
                {
                    public string Line { get; set; }
                    public string SeverityClass { get; set; }

                    public LogEntry(string line)
                    {
                        Line = line;
                        SeverityClass = DetectSeverityClass(line);
                    }

                    /// <summary>
                    /// Returns a CSS class name, or an empty string when no severity letter is
                    /// recognised.
                    /// </summary>
                    private static string DetectSeverityClass(string line)
                    {
                        if (string.IsNullOrEmpty(line))
                            return "";

                        // Log format: DateTime,Severity,ProcessName,...
                        // The Severity is the second comma-separated field
                        int firstComma = line.IndexOf(',');
                        // For rows written by QueueEvent, the first comma ends the timestamp, so
                        // the next character is the severity letter. The CSV header line yields
                        // 'S' and gets no class, and metadata rows with 'M' get none either.
                        if (firstComma > 0 && firstComma + 1 < line.Length)
                        {
                            char severityChar = char.ToUpperInvariant(line[firstComma + 1]);
                            switch (severityChar)
                            {
                                case 'E': return "log-error";
                                case 'W': return "log-warning";
                                case 'I':
                                case 'N': return "log-info";
                                case 'D':
                                case 'T': return "log-debug";
                                case 'A':
                                case 'C':
                                case 'X': return "log-critical";
                            }
                        }

                        return "";
                    }
                }

                /// <summary>
                /// Reads the tail of the log file(s) based on the configured log directory and base filename.
                /// Looks for files matching the pattern: {baseFilename}_*.log
                /// </summary>
                public static LogReadResult ReadTail(string logDirectory, string baseFilename, int tailCount)
                {
                    // Picks the newest file by last write time, which is normally the file being
                    // written, and returns its last tailCount non-blank lines.
                    LogReadResult result = new LogReadResult();

                    if (string.IsNullOrEmpty(logDirectory))
                    {
                        result.ErrorMessage = "Log directory path is not configured.";
                        return result;
                    }

                    if (!Directory.Exists(logDirectory))
                    {
                        result.ErrorMessage = "Log directory does not exist: " + logDirectory;
                        return result;
                    }

                    result.LogFilePath = logDirectory;

                    try
                    {
                        // With no base name, every .log file in the directory matches, not only
                        // this logger's files.
                        string searchPattern = string.IsNullOrEmpty(baseFilename) ? "*.log" : baseFilename + "_*.log";
                        string[] files = Directory.GetFiles(logDirectory, searchPattern, SearchOption.TopDirectoryOnly);
                        result.TotalFilesFound = files.Length;

                        if (files.Length == 0)
                        {
                            result.ErrorMessage = "No log files found matching pattern: " + searchPattern;
                            return result;
                        }

                        // Sort by last write time descending (most recent first)
                        FileInfo latestFile = files
                            .Select(f => new FileInfo(f))
                            .OrderByDescending(fi => fi.LastWriteTime)
                            .First();

                        // Among files with equal write times, which one is chosen depends on the
                        // order Directory.GetFiles returned them.
                        result.LogFileName = latestFile.Name;

                        // Read the last N lines from the file
                        List<string> lines = ReadLastLines(latestFile.FullName, tailCount);

                        foreach (var line in lines)
                        {
                            if (!string.IsNullOrWhiteSpace(line))
                            {
                                result.Entries.Add(new LogEntry(line));
                            }
                        }

                        result.Success = true;
                    }
                    catch (Exception ex)
                    {
                        result.ErrorMessage = "Error reading log files: " + ex.Message;
                    }

                    return result;
                }

                /// <summary>
                /// Reads a specific log file and returns the tail
                /// </summary>
                public static LogReadResult ReadSpecificFile(string logDirectory, string baseFilename, string fileName, int tailCount)
                {
                    // TotalFilesFound counts the files matching the pattern, even when the
                    // requested file does not match the pattern itself.
                    LogReadResult result = new LogReadResult();

                    if (string.IsNullOrEmpty(logDirectory) || !Directory.Exists(logDirectory))
                    {
                        result.ErrorMessage = "Log directory not configured or does not exist.";
                        return result;
                    }

                    result.LogFilePath = logDirectory;

                    // Get total file count
                    string searchPattern = string.IsNullOrEmpty(baseFilename) ? "*.log" : baseFilename + "_*.log";
                    string[] allFiles = Directory.GetFiles(logDirectory, searchPattern, SearchOption.TopDirectoryOnly);
                    result.TotalFilesFound = allFiles.Length;

                    // The name comes from the request's query string, so it is resolved against
                    // the log directory first. A name that leads outside the directory is reported
                    // as not found.
                    string fullPath = ResolveInsideDirectory(logDirectory, fileName);
                    if (fullPath == null || !File.Exists(fullPath))
                    {
                        result.ErrorMessage = "Log file not found: " + fileName;
                        return result;
                    }

                    try
                    {
                        result.LogFileName = fileName;
                        List<string> lines = ReadLastLines(fullPath, tailCount);

                        foreach (var line in lines)
                        {
                            if (!string.IsNullOrWhiteSpace(line))
                            {
                                result.Entries.Add(new LogEntry(line));
                            }
                        }

                        result.Success = true;
                    }
                    catch (Exception ex)
                    {
                        result.ErrorMessage = "Error reading log file: " + ex.Message;
                    }

                    return result;
                }

                /// <summary>
                /// Gets list of available log files sorted by most recent
                /// </summary>
                public static List<LogFileInfo> GetLogFileList(string logDirectory, string baseFilename)
                {
                    // Returns an empty list rather than an error when the directory is unset or
                    // missing. BuildLogViewerDisplay treats the first entry as the latest file.
                    List<LogFileInfo> files = new List<LogFileInfo>();

                    if (string.IsNullOrEmpty(logDirectory) || !Directory.Exists(logDirectory))
                        return files;

                    string searchPattern = string.IsNullOrEmpty(baseFilename) ? "*.log" : baseFilename + "_*.log";
                    string[] filePaths = Directory.GetFiles(logDirectory, searchPattern, SearchOption.TopDirectoryOnly);

                    foreach (var filePath in filePaths)
                    {
                        FileInfo fi = new FileInfo(filePath);
                        files.Add(new LogFileInfo
                        {
                            FileName = fi.Name,
                            LastWriteTime = fi.LastWriteTime,
                            SizeBytes = fi.Length
                        });
                    }

                    // Sort by last write time descending (most recent first)
                    return files.OrderByDescending(f => f.LastWriteTime).ToList();
                }

                /// <summary>
                /// Reads the last N lines from a file
                /// </summary>
                private static List<string> ReadLastLines(string filePath, int lineCount)
                {
                    List<string> result = new List<string>();

                    try
                    {
                        // Read all lines and take last N
                        using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (StreamReader reader = new StreamReader(fs))
                        {
                            List<string> allLines = new List<string>();
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                allLines.Add(line);
                            }

                            // Take the last N lines
                            int startIndex = Math.Max(0, allLines.Count - lineCount);
                            for (int i = startIndex; i < allLines.Count; i++)
                            {
                                result.Add(allLines[i]);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Silently handle file access errors
                    }

                    return result;
                }

                public class LogFileInfo
                {
                    public string FileName { get; set; }
                    public DateTime LastWriteTime { get; set; }
                    public long SizeBytes { get; set; }
                }
            }
            #endregion

            #region Commands
            /// <summary>
            /// These constants hold the same request prefixes that ProcessRequest tests as
            /// literals.
            /// </summary>
            private static class Commands
            {
                public const string DefaultPage = "GET / ";
                public const string ClearLogFile = "GET /?cmd=ClearLogFile";
                public const string ResetStatistics = "GET /?cmd=ResetStatistics";
                public const string SetLogLevelTrace = "GET /?cmd=SetLogLevel=Trace";
                public const string SetLogLevelDebug = "GET /?cmd=SetLogLevel=Debug";
                public const string SetLogLevelInfo = "GET /?cmd=SetLogLevel=Information";
                public const string SetLogLevelNotice = "GET /?cmd=SetLogLevel=Notice";
                public const string SetLogLevelWarning = "GET /?cmd=SetLogLevel=Warning";
                public const string SetLogLevelError = "GET /?cmd=SetLogLevel=Error";
                public const string GetLogs = "GET /?cmd=GetLogs";
                public const string OpenLogFile = "GET /?cmd=OpenLogFile";
                public const string SelectLogFile = "GET /?cmd=SelectLogFile";
            }
            #endregion

            #region Theme Colors (HL5 Design System)
            private static class ThemeColors
            {
                // HL5 Dark Secondary Theme
                public const string Background = "#171717";
                public const string HeaderBackground = "#272727";
                public const string CardBackground = "#1E1E1E";
                public const string NavigationBackground = "#0D0D0D";
                public const string PrimaryText = "#FFFFFF";
                public const string SecondaryText = "#ADADAD";
                public const string DisabledText = "#6E6E6E";
                public const string AccentPrimary = "#00AADE";
                public const string AccentHover = "#0086AF";
                public const string SelectionBlue = "#1668A7";
                public const string SeverityError = "#D0284C";
                public const string SeverityWarning = "#F5A623";
                public const string SeverityInfo = "#00AADE";
                public const string SeverityDebug = "#858585";
                public const string SeveritySuccess = "#4CAF50";
                public const string ButtonBackground = "#464747";
                public const string ButtonBackgroundHover = "#5A5B5B";
                public const string ButtonBackgroundActive = "#1668A7";
                public const string ButtonBorder = "#565656";
            }
            #endregion

            #region Styles (HL5 Design System)
            private static class Styles
            {
                public static string GetCss()
                {
                    // Class names here are tied to the builders and the script.
                    // .file-modal-overlay stays hidden until openFileBrowser adds active.
                    // .btn-disabled keeps pointer events so the script's click handler can cancel
                    // navigation. log-critical, log-error, log-warning, log-info and log-debug
                    // come from LogEntry.DetectSeverityClass.
                    return @"
* {
    margin: 0;
    padding: 0;
    box-sizing: border-box;
}

body {
    font-family: 'Segoe UI', Tahoma, Geneva, Verdana, sans-serif;
    font-size: 14px;
    background-color: #171717;
    color: #FFFFFF;
    line-height: 1.5;
    min-height: 100vh;
}

.container {
    max-width: 1400px;
    margin: 0 auto;
    padding: 20px;
}

/* Header Section */
.header {
    background: linear-gradient(135deg, #272727 0%, #0D0D0D 100%);
    padding: 24px 32px;
    border-bottom: 2px solid #00AADE;
    margin-bottom: 24px;
    border-radius: 8px 8px 0 0;
}

.header h1 {
    font-size: 28px;
    font-weight: 300;
    color: #FFFFFF;
    margin: 0;
    display: flex;
    align-items: center;
    gap: 12px;
}

.header h1 a {
    color: #00AADE;
    text-decoration: none;
    transition: color 0.2s ease;
}

.header h1 a:hover {
    color: #FFFFFF;
}

.app-title {
    color: #ADADAD;
    font-weight: 400;
}

.accent-bar {
    height: 3px;
    background: linear-gradient(90deg, #00AADE, transparent);
    margin-top: 16px;
    border-radius: 2px;
}

/* Header Row - flex container for title and auto-refresh */
.header-row {
    display: flex;
    justify-content: space-between;
    align-items: center;
    flex-wrap: wrap;
    gap: 16px;
}

/* Two Column Layout */
.two-column-row {
    display: flex;
    gap: 16px;
    margin-bottom: 16px;
}

.two-column-row .column-card {
    flex: 1;
    margin-bottom: 0;
}

@media (max-width: 768px) {
    .two-column-row {
        flex-direction: column;
    }
    .header-row {
        flex-direction: column;
        align-items: flex-start;
    }
}

/* Card Component */
.card {
    background-color: #1E1E1E;
    border: 1px solid #565656;
    border-radius: 8px;
    padding: 20px;
    margin-bottom: 16px;
    box-shadow: 0 2px 8px rgba(0, 0, 0, 0.3);
}

.card-header {
    font-size: 16px;
    font-weight: 600;
    color: #00AADE;
    margin-bottom: 16px;
    padding-bottom: 8px;
    border-bottom: 1px solid #565656;
    display: flex;
    align-items: center;
    gap: 8px;
}

.card-header-with-toggle {
    font-size: 16px;
    font-weight: 600;
    color: #00AADE;
    margin-bottom: 16px;
    padding-bottom: 8px;
    border-bottom: 1px solid #565656;
    display: flex;
    align-items: center;
    justify-content: space-between;
    gap: 8px;
}

.card-header-title {
    display: flex;
    align-items: center;
    gap: 8px;
}

.card-header svg {
    width: 20px;
    height: 20px;
    fill: #00AADE;
}

/* Controls Section */
.controls-row {
    display: flex;
    flex-wrap: wrap;
    gap: 16px;
    align-items: center;
    margin-bottom: 12px;
}

.control-group {
    display: flex;
    align-items: center;
    gap: 8px;
}

.control-label {
    color: #ADADAD;
    font-size: 13px;
    font-weight: 500;
    text-transform: uppercase;
    letter-spacing: 0.5px;
}

/* Buttons */
.btn,
.btn:visited {
    display: inline-flex;
    align-items: center;
    justify-content: center;
    padding: 8px 16px;
    font-size: 13px;
    font-weight: 500;
    font-family: inherit;
    color: #FFFFFF;
    background-color: #464747;
    border: 1px solid #565656;
    border-radius: 4px;
    cursor: pointer;
    text-decoration: none;
    transition: all 0.15s ease;
    min-width: 80px;
    text-align: center;
}

.btn:hover {
    background-color: #5A5B5B;
    border-color: #00AADE;
}

.btn:active {
    background-color: #1668A7;
    transform: translateY(1px);
}

.btn-primary {
    background-color: #00AADE;
    border-color: #00AADE;
}

.btn-primary:hover {
    background-color: #0086AF;
}

.btn-danger,
.btn-danger:visited {
    background-color: transparent;
    border-color: #D0284C;
    color: #D0284C;
}

.btn-danger:hover {
    background-color: #D0284C;
    color: #FFFFFF;
}

.btn-group {
    display: flex;
    flex-wrap: wrap;
    gap: 4px;
}

.btn-group .btn {
    border-radius: 0;
    min-width: 70px;
}

.btn-group .btn:first-child {
    border-radius: 4px 0 0 4px;
}

.btn-group .btn:last-child {
    border-radius: 0 4px 4px 0;
}

.btn-active {
    background-color: #1668A7;
    border-color: #00AADE;
    box-shadow: 0 0 0 2px rgba(0, 170, 222, 0.3);
}

.btn-disabled {
    opacity: 0.5;
    cursor: not-allowed;
    pointer-events: auto;
}

.btn-disabled:hover {
    background-color: #464747;
    border-color: #565656;
}

/* Checkbox/Toggle */
.toggle-container {
    display: flex;
    align-items: center;
    gap: 10px;
    cursor: pointer;
}

.toggle-switch {
    position: relative;
    width: 44px;
    height: 24px;
}

.toggle-switch input {
    opacity: 0;
    width: 0;
    height: 0;
}

.toggle-slider {
    position: absolute;
    cursor: pointer;
    top: 0;
    left: 0;
    right: 0;
    bottom: 0;
    background-color: #464747;
    border: 1px solid #565656;
    transition: 0.3s;
    border-radius: 24px;
}

.toggle-slider:before {
    position: absolute;
    content: '';
    height: 18px;
    width: 18px;
    left: 2px;
    bottom: 2px;
    background-color: #ADADAD;
    transition: 0.3s;
    border-radius: 50%;
}

input:checked + .toggle-slider {
    background-color: #00AADE;
    border-color: #00AADE;
}

input:checked + .toggle-slider:before {
    transform: translateX(20px);
    background-color: #FFFFFF;
}

.toggle-label {
    color: #ADADAD;
    font-size: 13px;
    user-select: none;
}

/* Statistics Grid */
.stats-grid {
    display: grid;
    grid-template-columns: repeat(auto-fit, minmax(200px, 1fr));
    gap: 16px;
}

.stat-item {
    background-color: #0D0D0D;
    border: 1px solid #565656;
    border-radius: 6px;
    padding: 16px;
    text-align: center;
}

.stat-value {
    font-size: 28px;
    font-weight: 600;
    color: #00AADE;
    margin-bottom: 4px;
}

.stat-value.error {
    color: #D0284C;
}

.stat-value.warning {
    color: #F5A623;
}

.stat-value.success {
    color: #4CAF50;
}

.stat-label {
    font-size: 12px;
    color: #ADADAD;
    text-transform: uppercase;
    letter-spacing: 0.5px;
}

/* Severity Counts Section */
.stats-section-header {
    font-size: 13px;
    font-weight: 600;
    color: #ADADAD;
    margin-top: 16px;
    margin-bottom: 12px;
    text-transform: uppercase;
    letter-spacing: 0.5px;
}

.stats-grid.severity-counts {
    grid-template-columns: repeat(auto-fit, minmax(80px, 1fr));
    gap: 8px;
}

.stat-item.stat-small {
    padding: 10px 8px;
}

.stat-item.stat-small .stat-value {
    font-size: 18px;
}

.stat-item.stat-small .stat-label {
    font-size: 10px;
}

.stat-value.stat-severity-trace {
    color: #858585;
}

.stat-value.stat-severity-debug {
    color: #858585;
}

.stat-value.stat-severity-info {
    color: #00AADE;
}

.stat-value.stat-severity-notice {
    color: #4CAF50;
}

.stat-value.stat-severity-warning {
    color: #F5A623;
}

.stat-value.stat-severity-error {
    color: #D0284C;
}

.stats-actions {
    margin-top: 16px;
    display: flex;
    justify-content: flex-end;
}

/* Current Status Badge */
.status-badge {
    display: inline-flex;
    align-items: center;
    gap: 6px;
    padding: 6px 14px;
    border-radius: 16px;
    font-size: 13px;
    font-weight: 600;
    background-color: #0D0D0D;
    border: 1px solid #565656;
}

.status-indicator {
    width: 8px;
    height: 8px;
    border-radius: 50%;
    background-color: #4CAF50;
    animation: pulse 2s infinite;
}

@keyframes pulse {
    0%, 100% { opacity: 1; }
    50% { opacity: 0.5; }
}

/* Message Display */
.message {
    padding: 12px 16px;
    border-radius: 6px;
    margin-top: 16px;
    font-size: 14px;
}

.message-success {
    background-color: rgba(76, 175, 80, 0.15);
    border: 1px solid #4CAF50;
    color: #4CAF50;
}

.message-info {
    background-color: rgba(0, 170, 222, 0.15);
    border: 1px solid #00AADE;
    color: #00AADE;
}

/* Footer */
.footer {
    text-align: center;
    padding: 16px;
    color: #6E6E6E;
    font-size: 12px;
    border-top: 1px solid #565656;
    margin-top: 24px;
}

/* Severity Level Indicator */
.severity-indicator {
    display: inline-block;
    padding: 2px 8px;
    border-radius: 3px;
    font-size: 12px;
    font-weight: 600;
    text-transform: uppercase;
}

.severity-error { background-color: #D0284C; color: white; }
.severity-warning { background-color: #F5A623; color: black; }
.severity-info { background-color: #00AADE; color: white; }
.severity-debug { background-color: #858585; color: white; }

/* Log Viewer Styles */
.log-viewer {
    background-color: #0D0D0D;
    border: 1px solid #565656;
    border-radius: 6px;
    padding: 16px;
    margin-top: 16px;
    max-height: 500px;
    overflow-y: auto;
    font-family: 'Consolas', 'Courier New', monospace;
    font-size: 12px;
    line-height: 1.4;
}

.log-entry {
    padding: 6px 10px;
    border-bottom: 1px solid #565656;
    white-space: pre-wrap;
    word-break: break-all;
    border-radius: 3px;
    margin-bottom: 2px;
    border-left: 3px solid transparent;
    transition: background-color 0.15s ease;
}

.log-entry:last-child {
    border-bottom: none;
    margin-bottom: 0;
}

.log-entry:hover {
    background-color: rgba(255, 255, 255, 0.08);
}

/* Log Level Highlighting - High visibility colors for dark background (#0D0D0D) */

/* Critical/Alert/Emergency - Maximum visibility with solid dark red background */
.log-critical {
    color: #FFFFFF;
    background-color: #5C1A1A;
    border-left-color: #FF4444;
    border-left-width: 4px;
    font-weight: 600;
    text-shadow: 0 0 2px rgba(255, 68, 68, 0.5);
}

.log-critical:hover {
    background-color: #7A2222;
}

/* Error - Visible red background */
.log-error {
    color: #FFCCCC;
    background-color: #3D1515;
    border-left-color: #FF6666;
    font-weight: 500;
}

.log-error:hover {
    background-color: #4D1A1A;
}

/* Warning - Visible amber/orange background */
.log-warning {
    color: #FFE4B3;
    background-color: #3D2E0A;
    border-left-color: #FFAA00;
}

.log-warning:hover {
    background-color: #4D3A0D;
}

/* Info/Notice - Visible blue tint */
.log-info {
    color: #CCE7FF;
    background-color: #0A2A3D;
    border-left-color: #00AAFF;
}

.log-info:hover {
    background-color: #0D3650;
}

/* Debug/Trace - Subtle but visible gray */
.log-debug {
    color: #B0B0B0;
    background-color: #1A1A1A;
    border-left-color: #666666;
}

.log-debug:hover {
    background-color: #252525;
    color: #CCCCCC;
}

.log-path-display {
    font-size: 12px;
    color: #ADADAD;
    background-color: #0D0D0D;
    padding: 8px 12px;
    border-radius: 4px;
    margin-bottom: 12px;
    word-break: break-all;
}

.input-group {
    display: flex;
    align-items: center;
    gap: 8px;
}

.input-text {
    padding: 8px 12px;
    font-size: 13px;
    font-family: inherit;
    color: #FFFFFF;
    background-color: #0D0D0D;
    border: 1px solid #565656;
    border-radius: 4px;
    min-width: 300px;
}

.input-text:focus {
    outline: none;
    border-color: #00AADE;
}

.input-number {
    padding: 8px 12px;
    font-size: 13px;
    font-family: inherit;
    color: #FFFFFF;
    background-color: #0D0D0D;
    border: 1px solid #565656;
    border-radius: 4px;
    width: 80px;
    text-align: center;
}

.input-number:focus {
    outline: none;
    border-color: #00AADE;
}

.log-file-info {
    display: flex;
    align-items: center;
    gap: 16px;
    flex-wrap: wrap;
    margin-bottom: 12px;
}

.log-file-info-spacer {
    flex-grow: 1;
}

.log-file-btn.not-latest {
    color: #F5A623;
    border-color: #F5A623;
}

.log-file-btn.not-latest:hover {
    color: #FFFFFF;
    border-color: #F5A623;
}

.log-file-btn:disabled,
.log-file-btn.disabled {
    opacity: 0.5;
    cursor: not-allowed;
    pointer-events: none;
}

.log-file-badge {
    background-color: #464747;
    padding: 4px 10px;
    border-radius: 4px;
    font-size: 12px;
    color: #ADADAD;
}

.log-file-btn {
    display: inline-flex;
    align-items: center;
    gap: 6px;
    background-color: #464747;
    padding: 6px 12px;
    border-radius: 4px;
    font-size: 12px;
    font-family: inherit;
    color: #00AADE;
    border: 1px solid #565656;
    cursor: pointer;
    text-decoration: none;
    transition: all 0.15s ease;
}

.log-file-btn:hover {
    background-color: #5A5B5B;
    border-color: #00AADE;
    color: #FFFFFF;
}

.log-file-btn:active {
    background-color: #1668A7;
}

.log-file-btn svg {
    width: 14px;
    height: 14px;
    fill: currentColor;
}

.no-logs {
    color: #6E6E6E;
    font-style: italic;
    text-align: center;
    padding: 20px;
}

.log-path-info {
    color: #ADADAD;
    font-size: 13px;
    margin-left: auto;
}

/* File Browser Modal */
.file-modal-overlay {
    display: none;
    position: fixed;
    top: 0;
    left: 0;
    width: 100%;
    height: 100%;
    background-color: rgba(0, 0, 0, 0.7);
    z-index: 1000;
    justify-content: center;
    align-items: center;
}

.file-modal-overlay.active {
    display: flex;
}

.file-modal {
    background-color: #1E1E1E;
    border: 1px solid #565656;
    border-radius: 8px;
    max-width: 500px;
    width: 90%;
    max-height: 70vh;
    display: flex;
    flex-direction: column;
    box-shadow: 0 8px 32px rgba(0, 0, 0, 0.5);
}

.file-modal-header {
    padding: 16px 20px;
    border-bottom: 1px solid #565656;
    display: flex;
    justify-content: space-between;
    align-items: center;
}

.file-modal-title {
    font-size: 16px;
    font-weight: 600;
    color: #FFFFFF;
}

.file-modal-close {
    background: none;
    border: none;
    color: #ADADAD;
    font-size: 24px;
    cursor: pointer;
    padding: 0;
    line-height: 1;
}

.file-modal-close:hover {
    color: #FFFFFF;
}

.file-modal-body {
    padding: 12px;
    overflow-y: auto;
    flex: 1;
}

.file-list {
    list-style: none;
    padding: 0;
    margin: 0;
}

.file-list-item {
    padding: 10px 14px;
    border-radius: 4px;
    cursor: pointer;
    display: flex;
    align-items: center;
    gap: 10px;
    color: #ADADAD;
    font-size: 13px;
    transition: background-color 0.15s ease;
}

.file-list-item:hover {
    background-color: #5A5B5B;
    color: #FFFFFF;
}

.file-list-item.active {
    background-color: #00AADE;
    color: #FFFFFF;
}

.file-list-item svg {
    width: 16px;
    height: 16px;
    fill: currentColor;
    flex-shrink: 0;
}

.file-list-item-info {
    display: flex;
    flex-direction: column;
    gap: 2px;
    flex: 1;
    min-width: 0;
}

.file-list-item-name {
    overflow: hidden;
    text-overflow: ellipsis;
    white-space: nowrap;
}

.file-list-item-date {
    font-size: 11px;
    color: #6E6E6E;
}

.file-list-item:hover .file-list-item-date {
    color: #ADADAD;
}

/* Responsive */
@media (max-width: 768px) {
    .controls-row {
        flex-direction: column;
        align-items: flex-start;
    }
    .btn-group {
        flex-wrap: wrap;
    }
    .btn-group .btn {
        border-radius: 4px;
    }
    .input-text {
        min-width: 100%;
    }
}
";
                }
            }
            #endregion

            #region Server Callback Implementation
            /// <summary>
            /// Works on the raw request text. The query is taken between the first '?' and " HTTP",
            /// parameter names compare without regard to case, and only the first matching
            /// parameter is returned. Null means no query or no such parameter.
            /// </summary>
            private static string ExtractQueryParameter(string request, string paramName)
            {
                int queryStart = request.IndexOf('?');
                int httpStart = request.IndexOf(" HTTP", StringComparison.OrdinalIgnoreCase);
                if (queryStart < 0 || httpStart < 0 || httpStart <= queryStart)
                {
                    return null;
                }

                // For GET /?cmd=SelectLogFile&file=app%5F1.log&autoRefresh=1 HTTP/1.1 the query is
                // split into three parameters, and asking for file returns app_1.log.
                string queryString = request.Substring(queryStart + 1, httpStart - queryStart - 1);
                string[] parameters = queryString.Split('&');

                foreach (string param in parameters)
                {
                    // Splitting on the first '=' only keeps values that contain '=' intact:
                    // cmd=SetLogLevel=Trace gives the name cmd and the value SetLogLevel=Trace.
                    // '+' becomes a space before percent-decoding, as in form encoding.
                    string[] parts = param.Split(new[] { '=' }, 2);
                    if (parts.Length == 2 && parts[0].Equals(paramName, StringComparison.OrdinalIgnoreCase))
                    {
                        // URL decode the value
                        return Uri.UnescapeDataString(parts[1].Replace('+', ' '));
                    }
                }

                return null;
            }

            /// <summary>
            /// Checks run in order and the first matching prefix wins. The returned type is success
            /// or info and selects the style of the message shown under the page.
            /// </summary>
            private static (string message, string type) ProcessRequest(string request)
            {
                // GET / - default page
                if (request.StartsWith("GET / "))
                {
                    // This test needs the space after '/', so GET /?cmd=... never matches it.
                    // Unlike the command tests below, it also compares with case.
                    return (string.Empty, string.Empty);
                }

                // Clear log file
                if (request.StartsWith("GET /?cmd=ClearLogFile", StringComparison.OrdinalIgnoreCase))
                {
                    // ClearLogFile only sets a flag. The file is truncated when the logging thread
                    // processes its next event. The selection is cleared so the viewer returns to
                    // the newest file.
                    ClearLogFile();
                    LogViewerConfig.SelectedLogFileName = null;
                    LogViewerConfig.ShowLogs = true; // Force re-read after clear
                    return ("Log file has been cleared successfully.", "success");
                }

                // Reset statistics
                if (request.StartsWith("GET /?cmd=ResetStatistics", StringComparison.OrdinalIgnoreCase))
                {
                    ResetStatistics();
                    return ("Statistics have been reset.", "success");
                }

                // Get Logs - display the log viewer
                if (request.StartsWith("GET /?cmd=GetLogs", StringComparison.OrdinalIgnoreCase))
                {
                    LogViewerConfig.ShowLogs = true;
                    return ("Log viewer enabled.", "success");
                }

                // OpenLogFile command
                if (request.StartsWith("GET /?cmd=OpenLogFile", StringComparison.OrdinalIgnoreCase))
                {
                    LogViewerConfig.ShowLogs = true;
                    // Starts the editor on the machine that runs the logger, not in the browser.
                    return OpenCurrentLogFileInEditor();
                }

                // SelectLogFile command
                if (request.StartsWith("GET /?cmd=SelectLogFile", StringComparison.OrdinalIgnoreCase))
                {
                    // A missing or empty file parameter leaves the current selection unchanged.
                    string fileName = ExtractQueryParameter(request, "file");
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        LogViewerConfig.SelectedLogFileName = fileName;
                        LogViewerConfig.ShowLogs = true;
                        return ("Selected file: " + fileName, "success");
                    }
                    return ("No file specified.", "info");
                }

                // Set log level commands
                if (request.StartsWith("GET /?cmd=SetLogLevel=Trace", StringComparison.OrdinalIgnoreCase))
                {
                    // The level commands are prefix tests, so any text after the level name is
                    // ignored.
                    SetLogSeverityThreshold(Severity.Trace);
                    return ("Log level set to Trace.", "info");
                }
                if (request.StartsWith("GET /?cmd=SetLogLevel=Debug", StringComparison.OrdinalIgnoreCase))
                {
                    SetLogSeverityThreshold(Severity.Debug);
                    return ("Log level set to Debug.", "info");
                }
                if (request.StartsWith("GET /?cmd=SetLogLevel=Information", StringComparison.OrdinalIgnoreCase))
                {
                    SetLogSeverityThreshold(Severity.Information);
                    return ("Log level set to Information.", "info");
                }
                if (request.StartsWith("GET /?cmd=SetLogLevel=Notice", StringComparison.OrdinalIgnoreCase))
                {
                    SetLogSeverityThreshold(Severity.Notice);
                    return ("Log level set to Notice.", "info");
                }
                if (request.StartsWith("GET /?cmd=SetLogLevel=Warning", StringComparison.OrdinalIgnoreCase))
                {
                    SetLogSeverityThreshold(Severity.Warning);
                    return ("Log level set to Warning.", "info");
                }
                if (request.StartsWith("GET /?cmd=SetLogLevel=Error", StringComparison.OrdinalIgnoreCase))
                {
                    SetLogSeverityThreshold(Severity.Error);
                    return ("Log level set to Error.", "info");
                }

                return ("Unknown request.", "info");
            }

            /// <summary>
            /// Gets a callback handler that renders the HLogger Dashboard HTML
            /// </summary>
            public static WebServer.CallbackHandleGetRequest HtmlServerCallback
            {
                // Exposes ServerCallback as a WebServer.CallbackHandleGetRequest, ready to pass to
                // WebServer.Start.
                get { return ServerCallback; }
            }

            /// <summary>
            /// Server callback implementation using HL5 design system styling.
            /// Provides severity level controls, statistics display, auto-refresh, and log viewer.
            /// </summary>
            private static string ServerCallback(string baseUrl, string request)
            {
                // Check for autoRefresh query parameter (persists state across button clicks)
                string autoRefreshParam = ExtractQueryParameter(request, "autoRefresh");
                // The auto-refresh state is stored before the command runs. It persists across
                // requests until a later request carries the parameter again.
                if (autoRefreshParam != null)
                {
                    LogViewerConfig.AutoRefreshEnabled = (autoRefreshParam == "1");
                }

                // The command is applied before the threshold and statistics are read, so the page
                // already reflects a reset or a new level.
                var (message, messageType) = ProcessRequest(request);

                // Get current state
                Severity currentSeverity = GetLogSeverityThreshold();
                HLogger.GetStatistics(out int eventsProcessed, out int errorsDiscarded, out int maxQueue);
                HLogger.GetSeverityStatistics(out int traceCount, out int debugCount, out int infoCount,
                    out int noticeCount, out int warningCount, out int errorCount,
                    out int criticalCount, out int alertCount, out int emergencyCount);

                // Build HTML response
                StringBuilder sb = new StringBuilder(8192);
                bool autoRefreshNow = LogViewerConfig.AutoRefreshEnabled;

                sb.Append("<!DOCTYPE html><html lang='en'><head>");
                sb.Append("<meta charset='UTF-8'>");
                sb.Append("<meta name='viewport' content='width=device-width, initial-scale=1.0'>");
                sb.Append("<title>Performance Manager - HLogger Dashboard</title>");
                sb.Append("<style>");
                sb.Append(Styles.GetCss());
                sb.Append("</style>");
                // A null baseUrl becomes empty in the script, so its navigation URLs become
                // root-relative, such as /?cmd=GetLogs.
                sb.Append(Scripts.GetAutoRefreshScript(baseUrl ?? string.Empty, DefaultRefreshIntervalMs, autoRefreshNow));
                sb.Append("</head><body>");

                sb.Append("<div class='container'>");

                // Header with auto-refresh toggle
                sb.Append("<div class='header'>");
                sb.Append("<div class='header-row'>");
                sb.Append("<h1>");
                sb.Append("<a href='" + baseUrl + "'>Performance Manager</a>");
                sb.Append("<span class='app-title'>| HLogger Dashboard</span>");
                sb.Append("</h1>");
                sb.Append(BuildAutoRefreshToggle());
                sb.Append("</div>");
                sb.Append("<div class='accent-bar'></div>");
                sb.Append("</div>");

                // Validation warning if needed
                if (string.IsNullOrEmpty(baseUrl))
                {
                    sb.Append("<div class='card'><div class='message message-info'>Warning: Invalid base URL</div></div>");
                }

                // Statistics section
                sb.Append("<div class='card'>");
                sb.Append("<div class='card-header'>HLogger Statistics</div>");
                sb.Append(BuildStatisticsGrid(
                    eventsProcessed, errorsDiscarded, maxQueue, currentSeverity,
                    traceCount, debugCount, infoCount, noticeCount, warningCount,
                    errorCount, criticalCount, alertCount, emergencyCount));
                sb.Append("</div>");

                // Log Configuration section with severity buttons
                sb.Append("<div class='card'>");
                sb.Append("<div class='card-header'>Log Severity Level</div>");
                sb.Append("<div class='controls-row'>");
                sb.Append("<span class='control-label'>Set Level:</span>");
                sb.Append(BuildSeverityButtons(currentSeverity));
                sb.Append("</div>");
                sb.Append("</div>");

                // Log Viewer section (config + display combined)
                sb.Append("<div class='card'>");
                sb.Append("<div class='card-header'>Log Viewer</div>");

                // Config row with Get Logs button and path info
                sb.Append(BuildLogViewerConfigForm(baseUrl));

                // Log content display
                sb.Append(BuildLogViewerDisplay());
                sb.Append("</div>");

                // Message display
                if (!string.IsNullOrEmpty(message))
                {
                    string messageClass = (messageType == "success") ? "message-success" : "message-info";
                    // Messages can contain a file name taken from the request, so they are
                    // HTML-encoded before being inserted.
                    sb.Append("<div class='message " + messageClass + "'>" + HtmlEncoder.Encode(message) + "</div>");
                }

                // Footer
                sb.Append("<div class='footer'>");
                sb.Append(string.Format("&copy; {0} {1} | HLogger v1.0 | ", DateTime.Now.Year, ApplicationName));
                sb.Append(string.Format("Last Updated: {0:yyyy-MM-dd HH:mm:ss}", DateTime.Now));
                sb.Append("</div>");

                sb.Append("</div></body></html>");

                return sb.ToString();
            }

            #region Log Viewer HTML Builders

            /// <summary>
            /// Builds the log viewer configuration form with the Get Logs button
            /// </summary>
            private static string BuildLogViewerConfigForm(string baseUrl)
            {
                // The Get Logs link has no handler of its own. The page script attaches one, which
                // does nothing while auto-refresh is on.
                string logPath = HLogger.GetLogDirectory() ?? "(Not configured)";
                return @"
<div class='controls-row'>
    <a href='#' id='getLogsBtn' class='btn btn-primary'>Get Logs</a>
    <span class='log-path-info'><strong>Log Path:</strong> " + HtmlEncoder.Encode(logPath) + @"</span>
</div>";
            }

            /// <summary>
            /// Builds the log viewer display area (tail of configured log file)
            /// </summary>
            private static string BuildLogViewerDisplay()
            {
                // Only show logs if user has requested via Get Logs button
                if (!LogViewerConfig.ShowLogs)
                {
                    return "<div class='no-logs'>Click 'Get Logs' to display log entries.</div>";
                }
                string logDir = HLogger.GetLogDirectory();
                string baseFilename = HLogger.GetLogBaseFilename();
                int tailCount = TailLineCount;

                LogFileReader.LogReadResult result;
                // If the selected file cannot be read, the selection is cleared and the newest
                // file is shown instead.
                if (!string.IsNullOrEmpty(LogViewerConfig.SelectedLogFileName))
                {
                    // User selected a specific file - read it
                    result = LogFileReader.ReadSpecificFile(logDir, baseFilename, LogViewerConfig.SelectedLogFileName, tailCount);
                    if (!result.Success)
                    {
                        // Selected file not found, fall back to default
                        LogViewerConfig.SelectedLogFileName = null;
                        result = LogFileReader.ReadTail(logDir, baseFilename, tailCount);
                    }
                }
                else
                {
                    result = LogFileReader.ReadTail(logDir, baseFilename, tailCount);
                }
                StringBuilder sb = new StringBuilder();

                if (!result.Success)
                {
                    sb.Append("<div class='message message-info'>" + HtmlEncoder.Encode(result.ErrorMessage) + "</div>");
                    return sb.ToString();
                }

                // Get list of log files for the file browser
                var logFiles = LogFileReader.GetLogFileList(logDir, baseFilename);
                string latestFile = logFiles.Count > 0 ? logFiles[0].FileName : null;
                // The view counts as showing the latest file when nothing is selected, or when the
                // selected file is first in the list ordered by write time.
                bool isShowingLatest = string.IsNullOrEmpty(LogViewerConfig.SelectedLogFileName) ||
                                       result.LogFileName == latestFile;

                sb.Append("<div class='log-file-info'>");

                // File count badge (opens file browser)
                sb.Append("<button class='log-file-btn' onclick='openFileBrowser(); return false;' title='Browse log files'>");
                sb.Append("<svg xmlns='http://www.w3.org/2000/svg' viewBox='0 0 24 24'><path d='M10 4H4c-1.1 0-2 .9-2 2v12c0 1.1.9 2 2 2h16c1.1 0 2-.9 2-2V8c0-1.1-.9-2-2-2h-8l-2-2z'/></svg>");
                sb.Append($"Files: {result.TotalFilesFound}");
                sb.Append("</button>");

                // Open in Notepad button - highlighted when not showing the latest file
                string openBtnClass = isShowingLatest ? "" : " not-latest";
                string openBtnTitle = isShowingLatest ? "Open in Notepad" : "Open in Notepad (Not the latest file)";
                sb.Append("<button class='log-file-btn" + openBtnClass + "' onclick='navigateWithState(\"OpenLogFile\"); return false;' title='" + openBtnTitle + "'>");
                sb.Append("<svg xmlns='http://www.w3.org/2000/svg' viewBox='0 0 24 24'><path d='M14 2H6a2 2 0 0 0-2 2v16a2 2 0 0 0 2 2h12a2 2 0 0 0 2-2V8l-6-6zm4 18H6V4h7v5h5v11zM8 12h8v2H8v-2zm0 4h8v2H8v-2z'/></svg>");
                sb.Append(HtmlEncoder.Encode(result.LogFileName) ?? "");
                sb.Append("</button>");

                sb.Append($"<span class='log-file-badge'>Entries: {result.Entries.Count}</span>");

                // Spacer for right-side items
                sb.Append("<span class='log-file-info-spacer'></span>");

                // Clear button - only works for latest file
                string clearBtnClass = isShowingLatest ? "" : " disabled";
                // ClearLogFile truncates whatever file the logger has open, not the file being
                // displayed. The button is therefore enabled only while the newest file is shown.
                string clearBtnTitle = isShowingLatest ? "Clear log file content" : "Cannot clear: not the latest file";
                string clearBtnDisabled = isShowingLatest ? "" : " disabled";
                sb.Append("<button class='log-file-btn" + clearBtnClass + "' onclick='navigateWithState(\"ClearLogFile\"); return false;' title='" + clearBtnTitle + "'" + clearBtnDisabled + ">");
                sb.Append("<svg xmlns='http://www.w3.org/2000/svg' viewBox='0 0 24 24'><path d='M6 19c0 1.1.9 2 2 2h8c1.1 0 2-.9 2-2V7H6v12zM19 4h-3.5l-1-1h-5l-1 1H5v2h14V4z'/></svg>");
                sb.Append("Clear Log File");
                sb.Append("</button>");

                sb.Append("</div>");

                // File browser modal
                sb.Append("<div id='fileBrowserModal' class='file-modal-overlay'>");
                sb.Append("<div class='file-modal'>");
                sb.Append("<div class='file-modal-header'>");
                sb.Append("<span class='file-modal-title'>Select Log File</span>");
                sb.Append("<button class='file-modal-close' onclick='closeFileBrowser()'>&times;</button>");
                sb.Append("</div>");
                sb.Append("<div class='file-modal-body'>");
                sb.Append("<ul class='file-list'>");
                foreach (var file in logFiles)
                {
                    string activeClass = file.FileName == result.LogFileName ? " active" : "";
                    string dateStr = file.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
                    // Clicking an item calls selectLogFile, which sends the name as the file
                    // parameter of a SelectLogFile request.
                    sb.Append("<li class='file-list-item" + activeClass + "' onclick='selectLogFile(\"" + HtmlEncoder.Encode(file.FileName) + "\")'>");
                    sb.Append("<svg xmlns='http://www.w3.org/2000/svg' viewBox='0 0 24 24'><path d='M14 2H6a2 2 0 0 0-2 2v16a2 2 0 0 0 2 2h12a2 2 0 0 0 2-2V8l-6-6zm4 18H6V4h7v5h5v11z'/></svg>");
                    sb.Append("<div class='file-list-item-info'>");
                    sb.Append("<span class='file-list-item-name'>" + HtmlEncoder.Encode(file.FileName) + "</span>");
                    sb.Append("<span class='file-list-item-date'>" + dateStr + "</span>");
                    sb.Append("</div>");
                    sb.Append("</li>");
                }
                sb.Append("</ul>");
                sb.Append("</div>");
                sb.Append("</div>");
                sb.Append("</div>");

                sb.Append("<div class='log-viewer'>");

                if (result.Entries.Count == 0)
                {
                    sb.Append("<div class='no-logs'>No log entries found in the file.</div>");
                }
                else
                {
                    foreach (var entry in result.Entries)
                    {
                        string cssClass = string.IsNullOrEmpty(entry.SeverityClass) ? "" : " " + entry.SeverityClass;
                        // Each line is encoded, so log text that contains markup is shown
                        // literally.
                        sb.Append("<div class='log-entry" + cssClass + "'>" + HtmlEncoder.Encode(entry.Line) + "</div>");
                    }
                }

                sb.Append("</div>");

                return sb.ToString();
            }

            /// <summary>
            /// Opens the current log file in Notepad for reading
            /// </summary>
            private static (string message, string type) OpenCurrentLogFileInEditor()
            {
                // Uses the same rule as the viewer: the selected file if it resolves inside the
                // log directory and exists, otherwise the newest file.
                try
                {
                    string logDir = HLogger.GetLogDirectory();
                    string baseFilename = HLogger.GetLogBaseFilename();

                    if (string.IsNullOrEmpty(logDir) || !Directory.Exists(logDir))
                    {
                        return ("Log directory not configured or does not exist.", "info");
                    }

                    // Determine which file to open
                    string filePath;
                    if (!string.IsNullOrEmpty(LogViewerConfig.SelectedLogFileName))
                    {
                        // A selection that no longer resolves or exists is cleared, so the viewer
                        // also falls back to the newest file on the next request.
                        string specificPath = ResolveInsideDirectory(logDir, LogViewerConfig.SelectedLogFileName);
                        if (specificPath != null && File.Exists(specificPath))
                        {
                            filePath = specificPath;
                        }
                        else
                        {
                            // Selected file not found, fall back to default
                            LogViewerConfig.SelectedLogFileName = null;
                            filePath = GetMostRecentLogFile(logDir, baseFilename);
                        }
                    }
                    else
                    {
                        filePath = GetMostRecentLogFile(logDir, baseFilename);
                    }

                    if (string.IsNullOrEmpty(filePath))
                    {
                        return ("No log files found.", "info");
                    }

                    // Open in Notepad
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = "notepad.exe",
                        Arguments = "\"" + filePath + "\"",
                        UseShellExecute = true
                    });

                    // UseShellExecute lets the shell find notepad.exe. The quotes around the path
                    // keep file names with spaces together as one argument.
                    return ("Opened: " + Path.GetFileName(filePath), "success");
                }
                catch (Exception ex)
                {
                    return ("Failed to open log file: " + ex.Message, "info");
                }
            }

            /// <summary>
            /// Makes the same choice as ReadTail: the newest file by last write time among
            /// base_*.log, or among every .log file when no base name is set. Returns null when
            /// there are none.
            /// </summary>
            private static string GetMostRecentLogFile(string logPath, string baseFilename)
            {
                string searchPattern = string.IsNullOrEmpty(baseFilename) ? "*.log" : baseFilename + "_*.log";
                string[] files = Directory.GetFiles(logPath, searchPattern, SearchOption.TopDirectoryOnly);
                if (files.Length == 0) return null;

                return files
                    .Select(f => new FileInfo(f))
                    .OrderByDescending(fi => fi.LastWriteTime)
                    .First().FullName;
            }

            #endregion
            #endregion

        }
        #endregion

        #region Web Server
        /// <summary>
        /// Serves a dashboard page on the loopback address from one thread, one connection at a
        /// time. Each request is read once, answered with a fixed 200 header and the HTML produced
        /// by a callback, and then closed.
        /// </summary>
        public static class WebServer
        {
            #region Constants
            /// <summary>
            /// A fixed header block ending in "Content-Length: ". The body length, a blank line and
            /// the body are sent after it, each as a separate Send.
            /// </summary>
            const string httpHeader = "HTTP/1.1 200 OK\nContent-Encoding: text\nAge: 1, must-revalidate\nCache-Control: max-age=1\nContent-Type: text/html; charset=UTF-8\nLast-Modified: Fri, 15 Feb 2022 13:14:15 GMT\nDate: Fri, 15 Feb 2022 13:14:15 GMT\nExpires: Fri, 15 Feb 2022 13:15:15 GMT\nServer: Apache\nVary: Accept-Encoding\nConnection: close\nX-Cache: HIT\nContent-Length: ";
            #endregion

            #region Member Variables
            private static Thread _WebServerThread = null;
            private static bool _IsQuitThreadRequested = false;

            private static System.Net.Sockets.Socket _SocketListener = null;

            private static readonly string css =
                    "\r\ntable,\r\nth, td \r\n{ \r\n  border: 1px solid black;\r\n  border-collapse: collapse;\r\n}\r\n#green\r\n{\r\n   background-color: green;\r\n}\r\n#yellow\r\n{\r\n   background-color: yellow;\r\n}\r\n";

            /// <summary>
            /// timedRefresh(1000) reloads the page every second while the checkbox is ticked.
            /// </summary>
            private static readonly string jsRefreshBody = " onload=\"JavaScript:timedRefresh(1000);\"";
            private static readonly string jsRefreshCheckbox = "<div><input type=\"checkbox\" checked=\"checked\" id=\"autoRefreshCheckboxes\" >Auto Refresh</input></div>";
            /// <summary>
            /// XXX_BASEURL_XXX is replaced with the quoted base URL in
            /// DefaultCallbackHandleGetRequest, and the result is cached as jsCachedRefreshScript.
            /// </summary>
            private static string jsRefreshScript = "\r\n<script language=\"javascript\">\r\nfunction timedRefresh(timeoutPeriod) {    var interval = setInterval(refreshPage, timeoutPeriod); }\r\n\r\nfunction refreshPage()\r\n{\r\n    var cb = document.getElementById(\"autoRefreshCheckboxes\");\r\n    if (cb!=null && cb.checked)\r\n    {\r\n        window.location.href = XXX_BASEURL_XXX;\r\n      //  window.location.reload(true);\r\n    }\r\n}\r\n</script>\r\n";

            private static int _PortNumber;
            private static string _PageName;

            public delegate string CallbackHandleGetRequest(string baseURL, string requestData);
            #endregion
            private static CallbackHandleGetRequest _callbackHandleGetRequest; // handle for the callback to produce Html for display

            /// <summary>
            /// A portNumber of 0 picks random ports, while a non-zero port is tried only once.
            /// Without a callback, DefaultCallbackHandleGetRequest builds the page. Returns false
            /// if no socket could be bound.
            /// </summary>
            public static bool Start(string pageName, int portNumber = 0, CallbackHandleGetRequest callbackHandleGetRequest = null)
            {
                _PageName = pageName;
                _callbackHandleGetRequest = (callbackHandleGetRequest == null) ? DefaultCallbackHandleGetRequest : callbackHandleGetRequest;

                // create a socket for this process; grab a random port in the 49152–65535 range
                Random rnd = new Random();
                bool loopAround = true;
                int retryCount = 0;
                while (loopAround)
                {
                    // Random.Next treats its upper bound as exclusive, so the chosen ports range
                    // from 49152 to 65534.
                    int sock = ((portNumber == 0) ? rnd.Next(49152, 65535) : portNumber);
                    try
                    {
                        System.Net.IPAddress localIPAddress = System.Net.IPAddress.Parse("127.0.0.1");
                        System.Net.IPEndPoint localEndpoint = new System.Net.IPEndPoint(localIPAddress, sock);

                        // Create a TCP/IP socket.
                        _SocketListener = new System.Net.Sockets.Socket(localIPAddress.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                        _SocketListener.Bind(localEndpoint);
                        _PortNumber = sock;

                        loopAround = false;
                    }
                    catch (System.Net.Sockets.SocketException initExc)
                    {
                        // A port chosen by the caller gets a single attempt. Random ports are
                        // retried: the first failure logs the exception, failures 2 to 9 log a
                        // short warning, and the tenth failure logs an Alert and returns false.
                        if (sock == portNumber)
                        {
                            Error($"Error creating/binding listener socket on caller specified port: {sock}.  Not retrying.  Socket exception: {HLogger.FormatException(initExc)}");
                            return false;
                        }
                        else
                        {
                            retryCount++;
                            if (retryCount == 1)
                            {
                                Warning($"Error creating/binding listener socket on port: {sock}.  Retrying.  RetryCount: {retryCount}.  Socket exception: {HLogger.FormatException(initExc)}");
                            }
                            else if (retryCount < 10)
                            {
                                Warning($"Error creating/binding listener socket on port: {sock}.  Retrying.  RetryCount: {retryCount}");
                            }
                            else
                            {
                                Alert($"Retry count exceeded while creating/binding listener socket.  Debug web server will not be started.");
                                return false;
                            }
                        }
                    }
                }

                // Print chosen port number to console
                Information($"Internal web server is using port: {_PortNumber}");
                // The port is also emitted as a Meta event under the component wwwport. That event
                // passes any threshold from Meta upward, so it reaches the file regardless of the
                // level.
                Metadata($"{_PortNumber}", "wwwport");

                // Start thread
                _WebServerThread = new Thread(() => TalvitraWebServerThreadBody());
                _WebServerThread.IsBackground = true;
                // The quit flag is cleared before the thread starts, so a flag left by an earlier
                // Stop does not end the new loop on its first socket error.
                _IsQuitThreadRequested = false;
                _WebServerThread.Start();

                return true;
            }


            /// <summary>
            /// (private) this is the thread body for the TalvitraWebServer
            /// </summary>
            private static void TalvitraWebServerThreadBody()
            {
                // The header bytes are built once per thread, and the receive buffer is reused for
                // every connection.
                byte[] arrayResultHeader = System.Text.Encoding.ASCII.GetBytes(httpHeader);
                byte[] arrayRxBuffer = new byte[16 * 1024];

                string baseURL = "http://127.0.0.1:" + _PortNumber.ToString();

                while (true)
                {
                    System.Net.Sockets.Socket socketInstance = null;
                    try
                    {
                        // listen for queued connections from a block
                        // the argument is the size of the connection queue
                        // although we expect 1 at a time, queue up to 5 for slow clients
                        _SocketListener.Listen(5);

                        // Accept() pulls a connection to the listener from the queue
                        // once a connection is available
                        socketInstance = _SocketListener.Accept();

                        // A single Receive is taken as the whole request. Anything beyond 16 KB,
                        // or arriving in a later segment, is not read, but the handlers only use
                        // the request line.
                        int incomingDataLen = socketInstance.Receive(arrayRxBuffer);  // read input socket buffer, this is blocking
                        // A connection that sends nothing is closed without a reply. The continue
                        // still runs the finally block, which closes the socket.
                        if (incomingDataLen == 0)
                        {
                            // no incoming data
                            continue;
                        }

                        string requestBuffer = System.Text.Encoding.ASCII.GetString(arrayRxBuffer, 0, incomingDataLen);

                        // filter out favicon.ico; this is our default web page
                        if (requestBuffer.StartsWith("GET /favicon.ico", true, null))
                        {
                            // Favicon requests are closed without a response, so they neither run
                            // the callback nor change any dashboard state.
                            continue;
                        }

                        string response = _callbackHandleGetRequest.Invoke(baseURL, requestBuffer);
                        socketInstance.Send(arrayResultHeader);
                        // response.Length counts characters. ASCII encoding produces one byte per
                        // character, so this matches the number of body bytes sent.
                        socketInstance.Send(System.Text.Encoding.ASCII.GetBytes(response.Length.ToString()));
                        socketInstance.Send(System.Text.Encoding.ASCII.GetBytes("\n\n"));
                        socketInstance.Send(System.Text.Encoding.ASCII.GetBytes(response));
                        continue;
                    }
                    catch (System.Net.Sockets.SocketException exc)
                    {
                        Debug($"WebServer - Socket exception: {exc}");
                        // Socket errors are logged at Debug level. The loop ends only once Stop
                        // has set the quit flag; otherwise it keeps accepting connections.
                        if (_IsQuitThreadRequested)
                        {
                            break;
                        }
                    }
                    finally
                    {
                        // shutdown an individual connection
                        if (socketInstance != null)
                        {
                            // shutdown and end connection
                            // shutdown both sending and receiving
                            // this does not close the socket
                            try
                            {
                                socketInstance.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                            }
                            catch
                            {
                            }

                            // Each connection is closed after one response, which matches the
                            // Connection: close in the header.
                            socketInstance.Close();
                        }
                    }

                }
            }

            /// <summary>
            /// default callback handler to produce api for "StartWebServer".
            /// The caller can produce there own callback instead
            /// </summary>
            /// <param name="baseUrl"></param>
            /// <param name="request"></param>
            /// <returns></returns>
            public static string DefaultCallbackHandleGetRequest(string baseUrl, string request)
            {
                string html = "";

                // Validate and cache the baseUrl for efficiency
                if (!(string.IsNullOrEmpty(baseUrl)))
                {
                    // The script and buttons are rebuilt only when baseUrl changes. Until a
                    // non-empty baseUrl has been seen, cachedHtmlButtons is null, and string
                    // concatenation treats it as empty.
                    if (cachedBaseUrl.CompareTo(baseUrl) != 0)
                    {
                        jsCachedRefreshScript = jsRefreshScript.Replace("XXX_BASEURL_XXX", "\"" + baseUrl + "\"");

                        // rebuild the buttons
                        cachedBaseUrl = baseUrl;
                        cachedHtmlButtons = "<div>Set log severity level to:</p>"
                        + "<form>"
                        + "<a href=\"" + baseUrl + "/?cmd=SetLogLevel=Normal\"><input type = \"button\" value=\"Release\"></a>"
                        + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;"
                        + "<a href=\"" + baseUrl + "/?cmd=SetLogLevel=Error\"><input type = \"button\" value=\"Error\"></a>"
                        + "<a href=\"" + baseUrl + "/?cmd=SetLogLevel=Warning\"><input type = \"button\" value=\"Warning\"></a>"
                        + "<a href=\"" + baseUrl + "/?cmd=SetLogLevel=Notice\"><input type = \"button\" value=\"Notice\"></a>"
                        + "<a href=\"" + baseUrl + "/?cmd=SetLogLevel=Info\"><input type = \"button\" value=\"Info\"></a>"
                        + "<a href=\"" + baseUrl + "/?cmd=SetLogLevel=Debug\"><input type = \"button\" value=\"Debug\"></a>"
                        + "<a href=\"" + baseUrl + "/?cmd=SetLogLevel=Trace\"><input type = \"button\" value=\"Trace\"></a>"
                        + "</form></div>";
                    }
                }

                // The page is assembled before the request is handled, so the level and statistics
                // it shows are from before this request's command. After Reset Statistics, for
                // example, the old counts appear until the next refresh.
                html = "<html><head>"
                    + "<style>" + css + "</style>"
                    + jsCachedRefreshScript
                    + "</head>"
                    + "<body " + jsRefreshBody + ">"   // set auto respond timer
                    + "<h1><a href=\"" + baseUrl + "\">Talvitra CloudworX - " + _PageName + "</a></h1>"
                    + jsRefreshCheckbox + "<br>";

                if (string.IsNullOrEmpty(baseUrl))
                {
                    html += "<br>Invalid base url" + "<br>";
                }

                Severity severity = GetLogSeverityThreshold();
                HLogger.GetStatistics(out int eventsProcessed, out int errorsDicarded, out int maxQueue);

                string statistics = "<div>"
                    + "LogLevel: " + severity.ToString()
                    + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;"
                    + "Log Events Processed: " + eventsProcessed.ToString()
                    + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;"
                    + "Events discarded: " + errorsDicarded.ToString()
                    + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;"
                    + "Max Queue Depth: " + maxQueue.ToString()
                    + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;"
                    + "<a href=\"" + baseUrl + "/?cmd=ResetStatistics\"><input type = \"button\" value=\"Reset Statistics\"></a>"
                    + "</div>";

                html = html + cachedHtmlButtons + "<br>" + statistics + "<br>";

                string replyString = "Unknown request";
                // The default page test compares with case. The command tests below pass true to
                // ignore case.
                if (request.StartsWith("GET / "))
                {
                    replyString = string.Empty;
                }
                else if (request.StartsWith("GET /?cmd=ResetStatistics", true, null))
                {
                    ResetStatistics();
                    replyString = "<br>Statistics have been reset";
                }
                else if (request.StartsWith("GET /?cmd=SetLogLevel=Normal", true, null))
                {
                    // Normal is mapped to Information and is labelled Release on its button.
                    SetLogSeverityThreshold(Severity.Information);
                    replyString = "Log Level set to Release (Info)!";
                }
                else if (request.StartsWith("GET /?cmd=SetLogLevel=Trace", true, null))
                {
                    SetLogSeverityThreshold(Severity.Trace);
                    replyString = "Log Level set to Trace!";
                }
                else if (request.StartsWith("GET /?cmd=SetLogLevel=Debug", true, null))
                {
                    SetLogSeverityThreshold(Severity.Debug);
                    replyString = "Log Level set to Debug!";
                }
                else if (request.StartsWith("GET /?cmd=SetLogLevel=Information", true, null))
                {
                    SetLogSeverityThreshold(Severity.Information);
                    replyString = "Log Level set to Info!";
                }
                else if (request.StartsWith("GET /?cmd=SetLogLevel=Notice", true, null))
                {
                    SetLogSeverityThreshold(Severity.Notice);
                    replyString = "Log Level set to Notice!";
                }
                else if (request.StartsWith("GET /?cmd=SetLogLevel=Warning", true, null))
                {
                    SetLogSeverityThreshold(Severity.Warning);
                    replyString = "Log Level set to Warning!";
                }
                else if (request.StartsWith("GET /?cmd=SetLogLevel=Error", true, null))
                {
                    SetLogSeverityThreshold(Severity.Error);
                    replyString = "Log Level set to Error!";
                }

                html = html + replyString + "</body></html>";

                return html;
            }

            /// <summary>
            /// Returns at once if Start never created a listener.
            /// </summary>
            public static void Stop()
            {
                if (_SocketListener == null)
                {
                    return;
                }

                // The flag is set before the listener is touched, so a SocketException raised in
                // the server thread after this point ends its loop instead of being retried.
                _IsQuitThreadRequested = true;

                try
                {
                    // shutdown and end connection
                    if (_SocketListener.IsBound)
                    {
                        // Shutdown the listener socket
                        _SocketListener.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                    }
                    _SocketListener.Close();
                }
                catch
                {
                }
            }
            #region Private module variables
            /// <summary>
            /// Starting from an empty string means the first non-empty baseUrl always differs,
            /// which triggers the initial build of the cached script and buttons.
            /// </summary>
            private static string cachedBaseUrl = string.Empty;
            private static string cachedHtmlButtons;
            private static string jsCachedRefreshScript = "";
            #endregion
        }
        #endregion

        #region Statistics
        /// <summary>
        /// Per-severity counters that the logging thread updates from each processed line. Meta and
        /// any value outside Emergency to Trace go to logUnknown and rxInvalidLogData.
        /// </summary>
        public class Statistics
        {
            public Statistics()
            {
                Reset();
            }
            public void IncrementInvalidDataCount()
            {
                rxInvalidLogData++;
            }
            public void Increment(char s)
            {
                // Goes through CharToSeverity, so an unrecognised letter such as '?' counts as
                // Information, and only 'M' lines reach logUnknown.
                Increment(CharToSeverity(s));
            }

            /// <summary>
            /// Every recognised severity also increments rxValidLogData, so that total equals the
            /// sum of the nine named counters since construction.
            /// </summary>
            public void Increment(Severity s)
            {
                switch (s)
                {
                    case Severity.Emergency: { logEmergency++; rxValidLogData++; break; }
                    case Severity.Alert: { logAlerts++; rxValidLogData++; break; }
                    case Severity.Critical: { logCritical++; rxValidLogData++; break; }
                    case Severity.Error: { logErrors++; rxValidLogData++; break; }
                    case Severity.Warning: { logWarnings++; rxValidLogData++; break; }
                    case Severity.Notice: { logNotice++; rxValidLogData++; break; }
                    case Severity.Information: { logInformation++; rxValidLogData++; break; }
                    case Severity.Debug: { logDebug++; rxValidLogData++; break; }
                    case Severity.Trace: { logTrace++; rxValidLogData++; break; }
                    case Severity.Unknown: default: { logUnknown++; rxInvalidLogData++; break; }
                }
            }
            public void Reset()
            {
                // Reset clears the per-severity counts but not rxValidLogData or rxInvalidLogData,
                // which keep growing across resets.
                logEmergency = logAlerts = logCritical = logErrors = logWarnings = logNotice =
                    logInformation = logDebug = logTrace = logUnknown = 0;
            }

            public int rxValidLogData;
            public int rxInvalidLogData;
            public int logEmergency;
            public int logAlerts;
            public int logCritical;
            public int logErrors;
            public int logWarnings;
            public int logNotice;
            public int logInformation;
            public int logDebug;
            public int logTrace;
            public int logUnknown;
        }
        #endregion

        /// <summary>
        /// Component names under which areas of the application log.
        /// </summary>
        public static class Categories
        {
            /// <summary>
            /// These strings are meant to be passed as the component argument of the logging
            /// methods, and they appear in the AREA column of each row.
            /// </summary>
            public const string Design = "Design";
        }

        #region severity levels - matches same enum asNanolog (except no "fatal")
        /// <summary>
        /// Lower values are more severe. An event is kept when its value is at or below the
        /// threshold, so a threshold of Unknown (9) keeps everything and a threshold of Meta (-1)
        /// keeps only Meta events.
        /// </summary>
        public enum Severity
        {
            Meta = -1,
            Emergency = 0,
            Alert = 1,
            Critical = 2,
            Error = 3,
            Warning = 4,
            Notice = 5,
            Information = 6,
            Debug = 7,
            Trace = 8,
            Unknown = 9
        }
        #endregion
    }
}
