namespace Utilities
{
    /// <summary>
    /// The kind of <see cref="Dialog{T}"/>, which picks its icon. Spellings of the same kind are
    /// aliases of one value.
    /// </summary>
    public enum DialogType
    {
        InformationDialog,
        Notification = InformationDialog,
        OK = InformationDialog,
        OkCancel = InformationDialog,
        Continue = InformationDialog,
        QuestionDialog,
        WarningDialog,
        AlertDialog = WarningDialog,
        ERROR_WARNING = WarningDialog,
        WARNING_QUERY,
        Error,
        ERROR_MESSAGE = Error,
        ErrorMessage = Error
    }
}
