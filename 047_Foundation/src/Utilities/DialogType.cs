namespace Utilities
{
    /// <summary>
    /// The kind of <see cref="Dialog{T}"/>, which picks its icon. Spellings of the same kind are
    /// aliases of one value. An alert is its own kind (036 gives it its own icon) and shows the
    /// warning icon here.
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
        ERROR_WARNING = WarningDialog,
        WARNING_QUERY,
        Error,
        ERROR_MESSAGE = Error,
        ErrorMessage = Error,
        AlertDialog
    }
}
