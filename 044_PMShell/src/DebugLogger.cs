/*
 * Writes Caliburn.Micro's log messages for one type to the debug output, one line each, tagged
 * with the level and the type's full name.
 */
using System;
using System.Diagnostics;
using Caliburn.Micro;

namespace PMShell
{
    /// <summary>
    /// Caliburn.Micro's log for one type, written to the debug output with the type's name.
    /// </summary>
    public class DebugLogger : ILog
    {
        private readonly Type _type;

        public DebugLogger(Type type)
        {
            _type = type;
        }

        public void Info(string format, params object[] args)
        {
            Write("INFO", format, args);
        }

        public void Warn(string format, params object[] args)
        {
            Write("WARN", format, args);
        }

        public void Error(Exception exception)
        {
            Write("ERROR", "{0}", new object[] { exception });
        }

        private void Write(string level, string format, object[] args)
        {
            // The caller's text is formatted first and then inserted as an argument, so braces in
            // it are not read again; Info("{0} ready", "Shell") for PMShell.Shell prints "[INFO]
            // PMShell.Shell: Shell ready".
            Debug.WriteLine(string.Format("[{0}] {1}: {2}", level, _type.FullName, string.Format(format, args)));
        }
    }
}
