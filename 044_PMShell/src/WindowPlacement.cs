/*
 * Saves and restores a window's size, position and show state by round-tripping the Win32
 * WINDOWPLACEMENT structure through XML. GetPlacement reads the structure from user32 and
 * serialises it to a UTF-8 string. SetPlacement parses such a string back and applies it to a
 * window handle. Both use the same static XmlSerializer built for that structure.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using System.Xml;
using System.Xml.Serialization;

namespace PMShell
{
    /// <summary>
    /// Store/load window placement to/from a string (Load/Save window size and location.)
    /// </summary>
    public static class WindowPlacement
    {
        [DllImport("user32.dll")]
        private static extern bool SetWindowPlacement(IntPtr hWnd, [In] ref WINDOWPLACEMENT lpwndpl);


        [DllImport("user32.dll")]
        private static extern bool GetWindowPlacement(IntPtr hWnd, out WINDOWPLACEMENT lpwndpl);


        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;

        private static Encoding encoding = new UTF8Encoding();
        private static XmlSerializer serializer = new XmlSerializer(typeof(WINDOWPLACEMENT));


        /// <summary>
        /// Restore window placement extracted from a placement string.
        /// </summary>
        /// <param name="windowHandle">Window to position.</param>
        /// <param name="placementXml">Placement string.</param>
        public static void SetPlacement(IntPtr windowHandle, string placementXml)
        {
            // A null or empty saved placement leaves the window where it is.
            if (string.IsNullOrEmpty(placementXml))
            {
                return;
            }

            WINDOWPLACEMENT placement;

            byte[] xmlBytes = encoding.GetBytes(placementXml);

            try
            {
                using (MemoryStream memoryStream = new MemoryStream(xmlBytes))
                {
                    placement = (WINDOWPLACEMENT)serializer.Deserialize(memoryStream);
                }

                // The Win32 call expects length to hold the structure's marshalled size, so it is
                // set here and not taken from the stored text.
                placement.length = Marshal.SizeOf(typeof(WINDOWPLACEMENT));
                placement.flags = 0;
                // A window saved while minimised is reopened in its normal state. Any other show
                // command is kept as stored.
                placement.showCmd = (placement.showCmd == SW_SHOWMINIMIZED ? SW_SHOWNORMAL : placement.showCmd);
                SetWindowPlacement(windowHandle, ref placement);
            }
            catch (System.InvalidOperationException invalidOpE)
            {
                // XmlSerializer.Deserialize reports malformed or mismatched text as
                // InvalidOperationException. The exception is reported here, and the window
                // placement is not changed.
                Foundation.ExceptionTracker.Send(invalidOpE);
            }
        }


        /// <summary>
        /// Store window placement in a string.
        /// </summary>
        /// <param name="windowHandle">Window to get placement from.</param>
        /// <returns>Placement info as a string.</returns>
        public static string GetPlacement(IntPtr windowHandle)
        {
            WINDOWPLACEMENT placement = new WINDOWPLACEMENT();
            GetWindowPlacement(windowHandle, out placement);

            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8))
                {
                    serializer.Serialize(xmlTextWriter, placement);
                    byte[] xmlBytes = memoryStream.ToArray();
                    return encoding.GetString(xmlBytes);
                }
            }
        }
    }
}
