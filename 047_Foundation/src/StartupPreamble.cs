using System;
using System.Threading;

namespace Foundation
{
    /// <summary>
    /// Steps a program takes first at start: whether another instance already runs, and logging
    /// of exceptions nothing caught.
    /// </summary>
    public static class StartupPreamble
    {
        /// <summary>
        /// Creates (and holds) a named mutex for the application. isFirstInstance is true when
        /// no other running instance holds it.
        /// </summary>
        public static Mutex IsOtherAppRunning(out bool isFirstInstance, string appName)
        {
            return new Mutex(true, "TeltaNex." + appName + ".IsRunning", out isFirstInstance);
        }

        /// <summary>Logs every exception no code caught before the process goes down.</summary>
        public static void SetupUnhandledExceptionCatcher()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                Exception ex = e.ExceptionObject as Exception;
                HLogger.Error(ex != null ? HLogger.FormatException(ex) : Convert.ToString(e.ExceptionObject), "UnhandledException");
            };
        }
    }
}
