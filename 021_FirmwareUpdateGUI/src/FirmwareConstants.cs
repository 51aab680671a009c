using System;

namespace FirmwareUpdateGUI
{
    /// <summary>
    /// All hardcoded constants used in Firmware Update go here like strings, hex numbers, object id.
    /// </summary>
    public static class FirmwareConstants
    {
        /// <summary>
        /// Name of the Widget in the grid which performs the Locate functionality.
        /// </summary>
        public static string LOCATE_COL = "Locate";

        /// <summary>
        /// Represents the String Blank
        /// </summary>
        public static string STRING_BLANK = "";

        /// <summary>
        /// Per-device status texts shown during an update. Callers show these exact strings, so
        /// editing one changes what the user sees.
        /// </summary>
        public static string STRING_WAITING_FOR_REBOOT = "Flashed - Waiting";

        public static string STRING_REBOOTING = "Rebooting";

        public static string STRING_UPLOADING = "Uploading";

        public static string STRING_LOCKED = "Locked";

        public static string STRING_ALREADY_FLASHING = "Already Flashing";

        public static string STRING_NEEDS_REBOOTING = "Needs Rebooting";

        public static string STRING_COMPLETED = "Completed";

        public static string STRING_ERROR = "Error";

        /// <summary>
        /// Upper case, unlike the other status texts.
        /// </summary>
        public static string STRING_LOCATING = "LOCATING";

        public static string STRING_NA = "N/A";

        /// <summary>
        /// ObjectId of the Launch Firmware Update element in the Service Setup Dialog. 0x0002
        /// </summary>
        public static UInt16 FIRMWAREUPDATE_OBJ_ID = 0x0002;
    }
}
