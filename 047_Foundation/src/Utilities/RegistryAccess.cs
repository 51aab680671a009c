using System;
using System.IO;
using Microsoft.Win32;

namespace Utilities
{
    /// <summary>
    /// The PM's values under HKEY_CURRENT_USER\Software\TeltaNex\PerformanceManager (recent
    /// files and the like). LACUtilities.RegistryAccess is LAC's own key.
    /// </summary>
    public static class RegistryAccess
    {
        private const string APP_KEY = @"Software\TeltaNex\PerformanceManager";

        public static string GetStringRegistryValue(string name, string defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(APP_KEY))
            {
                string value = key == null ? null : key.GetValue(name) as string;
                return value ?? defaultValue;
            }
        }

        public static void SetStringRegistryValue(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(APP_KEY))
                key.SetValue(name, value);
        }

        /// <summary>The folder the program runs from.</summary>
        public static string GetInstallDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
