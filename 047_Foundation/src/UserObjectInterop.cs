using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Foundation
{
    /// <summary>
    /// The Windows USER objects (windows, menus, cursors …) this process holds. Windows gives a
    /// process 10,000 by default; opening more windows near that limit fails, so the shell stops
    /// before SafeWindowsUserObjectLimit.
    /// </summary>
    public static class UserObjectInterop
    {
        public const int SafeWindowsUserObjectLimit = 9000;

        private const uint GR_USEROBJECTS = 1;

        [DllImport("user32.dll")]
        private static extern uint GetGuiResources(IntPtr hProcess, uint uiFlags);

        /// <summary>This process's USER object count (0 where the system has no such count).</summary>
        public static int GetUserObjectCount()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return 0;
            }

            using (Process process = Process.GetCurrentProcess())
            {
                return (int)GetGuiResources(process.Handle, GR_USEROBJECTS);
            }
        }

        /// <summary>True while the process is below the safe USER object limit.</summary>
        public static bool HaveAvailableUserResources()
        {
            return GetUserObjectCount() < SafeWindowsUserObjectLimit;
        }
    }
}
