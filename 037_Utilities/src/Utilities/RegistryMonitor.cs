/*
 * Splits a registry key path into a hive and a subkey, then runs a background thread that has
 * Windows signal an event on each value change and relays it through RegChanged. Stop signals the
 * thread's own stop event, and the thread disposes that event when it exits.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace Utilities
{
    /// <summary>
    /// Watches one registry key (full path, such as HKEY_CURRENT_USER\SOFTWARE\...) on a background
    /// thread and raises RegChanged, with the notify filter, each time a value under it is written.
    /// Stop ends the watch; Start after Stop watches again.
    /// </summary>
    public class RegistryMonitor
    {
        public delegate void RegChangedEventHandler(int filter);

        /// <summary>
        /// Raised on the monitor thread, not on the caller's thread.
        /// </summary>
        public event RegChangedEventHandler RegChanged;

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegNotifyChangeKeyValue(SafeRegistryHandle hKey, bool bWatchSubtree, RegChangeNotifyFilter dwNotifyFilter, SafeWaitHandle hEvent, bool fAsynchronous);

        private const RegChangeNotifyFilter Filter = RegChangeNotifyFilter.Value;
        private readonly RegistryHive _hive;
        private readonly string _subKey;
        private ManualResetEvent _stopEvent;
        private Thread _thread;

        public RegistryMonitor(string keyPath)
        {
            // Example: HKEY_CURRENT_USER\SOFTWARE\X puts the first backslash at 17, so the hive
            // text is CURRENT_USER, which parses (case-insensitively, underscore removed) as
            // CurrentUser; a path with no backslash makes Substring throw.
            int slash = keyPath.IndexOf('\\');
            _hive = (RegistryHive)Enum.Parse(typeof(RegistryHive), keyPath.Substring(5, slash - 5).Replace("_", ""), true);
            _subKey = keyPath.Substring(slash + 1);
        }

        public void Start()
        {
            if (_thread != null)
                return;
            _stopEvent = new ManualResetEvent(false);
            _thread = new Thread(Monitor) { IsBackground = true, Name = "RegistryMonitor" };
            // The event is passed as thread state, so a thread started after Stop waits on its own
            // new event, not the old one.
            _thread.Start(_stopEvent);
        }

        public void Stop()
        {
            _stopEvent?.Set();
            _thread = null;
        }

        private void Monitor(object state)
        {
            var stopEvent = (ManualResetEvent)state;
            using (var key = RegistryKey.OpenBaseKey(_hive, RegistryView.Default).OpenSubKey(_subKey))
            using (var changed = new AutoResetEvent(false))
            {
                if (key == null)
                    return;
                // A registration fires only once, so each pass renews it; the loop ends when
                // registration returns non-zero or when WaitAny returns 0, the stop event. Only
                // the key itself is watched, not its subkeys.
                while (RegNotifyChangeKeyValue(key.Handle, false, Filter, changed.SafeWaitHandle, true) == 0
                       && WaitHandle.WaitAny(new WaitHandle[] { stopEvent, changed }) == 1)
                {
                    RegChanged?.Invoke((int)Filter);
                }
            }
            stopEvent.Dispose();
        }
    }
}
