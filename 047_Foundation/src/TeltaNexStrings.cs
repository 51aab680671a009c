using System.IO;

namespace Foundation
{
    /// <summary>
    /// Application-wide names and folders. The shell sets the application's name, file extension
    /// and assembly name at start-up; the folders lie under the application's common data folder.
    /// </summary>
    public static class TeltaNexStrings
    {
        public static string APP_NAME { get; set; } = "TeltaNex";

        public static string APP_EXTENSION { get; set; } = string.Empty;

        public static string AppAssemblyName { get; set; } = string.Empty;

        public static string GENERIC_SPEAKER_DIRECTORY
        {
            get { return "GenericSpeakers"; }
        }

        public static string CommonAppDataPath
        {
            get { return System.Windows.Forms.Application.CommonAppDataPath; }
        }

        public static string GENERIC_SPEAKER_INFO_PATH
        {
            get { return Path.Combine(CommonAppDataPath, GENERIC_SPEAKER_DIRECTORY); }
        }

        public static string DEVICE_INFO_PATH
        {
            get { return Path.Combine(CommonAppDataPath, "DeviceInfo"); }
        }
    }
}
