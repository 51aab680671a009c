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
