namespace Foundation
{
    /// <summary>
    /// Application functions access control allows or denies per user (a session's
    /// IsAllowedGuiFunction).
    /// </summary>
    public enum GuiFunctionIndexes
    {
        FileMenu_Open,
        FileMenu_Save,
        EventLog,
        ChangeEventLogPrefsOrClearLog,
        UpdatePreferencesOption,
        UpdateNetworkOption,
        BulkReaddressingDlg,
        CIRCUITING,
        DEVICE_ACCESS_METHOD_MENU
    }
}
