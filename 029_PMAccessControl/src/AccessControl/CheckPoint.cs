namespace AccessControl
{
    using Foundation;
    using PMAccessControl;

    /// <summary>
    /// The access checks the panels and ribbons ask before offering a function, answered from the
    /// access control manager's session: with access control off everything is allowed.
    /// </summary>
    public static class CheckPoint
    {
        public static bool IsAccessControlEnabled()
        {
            PMAccessControlManager pmacm = PMAccessControlManager.Instance;
            return pmacm != null && pmacm.IsAccessControlEnabled;
        }

        /// <summary>
        /// The venue's system engineer is the administrator; no current user means the system
        /// engineer's own session (the manager logs it as "Venue (System Engineer)").
        /// </summary>
        public static bool IsCurrentUserAdmin()
        {
            PMAccessControlManager pmacm = PMAccessControlManager.Instance;
            return pmacm != null && (pmacm.CurrentUser == null || pmacm.CurrentUser.UserType == PMUserType.SystemEngineer);
        }

        /// <summary>
        /// A GUI function is allowed with access control off or to the administrator; otherwise by
        /// the current user's permission of the same name (the application menu's spellings), and
        /// not at all when the permissions name no such function.
        /// </summary>
        public static bool IsAllowedGuiFunction(GuiFunctionIndexes index)
        {
            if (!IsAccessControlEnabled() || IsCurrentUserAdmin())
            {
                return true;
            }
            PMAccessFunctions function;
            return System.Enum.TryParse(index.ToString(), out function) && PMAccessControlHelper.IsGUIFunctionAllowed(function);
        }

        /// <summary>
        /// The session holds no per-device grants, so a device function is allowed when the current
        /// user may use device access at all.
        /// </summary>
        public static bool IsAllowedDeviceFunction(ushort nodeAddress, eNmPermissions permission)
        {
            if (!IsAccessControlEnabled() || IsCurrentUserAdmin())
            {
                return true;
            }
            return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.DeviceAccess);
        }
    }
}
