using System.Diagnostics;
using System.IO;
using Foundation;

namespace Utilities
{
    public static class ProcessStarter
    {
        /// <summary>
        /// Starts the program fileName from the folder (which is also its working folder). A
        /// missing program is logged under its display name and nothing starts.
        /// </summary>
        public static void StartProcess(string folder, string fileName, string displayName)
        {
            string path = Path.Combine(folder, fileName);
            if (!File.Exists(path))
            {
                TelnetLog.Fail(displayName + " was not found: " + path);
                return;
            }
            Process.Start(new ProcessStartInfo(path) { WorkingDirectory = folder, UseShellExecute = true });
        }
    }
}
