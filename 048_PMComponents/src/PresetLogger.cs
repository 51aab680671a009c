/*
 * Builds log text for the "Preset" component only when HLogger reports that the severity is
 * enabled, by invoking the supplied delegate after the WillLog check and then forwarding the
 * result with the caller name, line number and file path that the compiler fills in at the call
 * site.
 */
using Foundation;
using System;
using System.Runtime.CompilerServices;

namespace PMComponents
{
    /// <summary>
    /// A wrapper around HLogger that only builds a message when it will be logged.
    /// </summary>
    static class PresetLogger
    {
        /// <summary>
        /// Callers pass a lambda so that formatting is skipped when Debug output is off; the three
        /// caller parameters should be left at their defaults so the compiler supplies them.
        /// </summary>
        public static void Debug(Func<string> messageFactory,
            [CallerMemberName] string callerName = "",
            [CallerLineNumber] int callerLineNumber = 0,
            [CallerFilePath] string callerFilePath = "")
        {
            if (HLogger.WillLog(HLogger.Severity.Debug))
            {
                HLogger.Debug(messageFactory(), component: "Preset", callerName: callerName,
                    callerLinenumber: callerLineNumber, callerFilePath: callerFilePath);
            }
        }

        public static void Trace(Func<string> messageFactory,
            [CallerMemberName] string callerName = "",
            [CallerLineNumber] int callerLineNumber = 0,
            [CallerFilePath] string callerFilePath = "")
        {
            if (HLogger.WillLog(HLogger.Severity.Trace))
            {
                HLogger.Trace(messageFactory(), component: "Preset", callerName: callerName,
                    callerLinenumber: callerLineNumber, callerFilePath: callerFilePath);
            }
        }
    }
}
