/*
 * Declares enumerations for file version numbers, a flags value, and message box buttons, images
 * and results, several of which give more than one name to the same value.
 */
namespace Utilities
{
    public enum PMFileVersionHistory
    {
        ORIGINAL_VERSION = 4,
        EAGLES = 5,
        FOO_FIGHTERS = 6,
        /// <summary>
        /// Takes 7 implicitly, one past FOO_FIGHTERS.
        /// </summary>
        LATEST_VERSION_PLUS_ONE
    }

    [System.Flags]
    public enum RegChangeNotifyFilter
    {
        Value = 4
    }

    public enum WPFMessageBoxButtons
    {
        YesNo,
        YesNoCancel,
        OKCancel,
        OKClose,
        OK,
        Close,
        /// <summary>
        /// Aliases share the underlying value, so Ok and OK compare equal.
        /// </summary>
        Ok = OK,
        OkCancel = OKCancel,
        Continue,
        RetryCancel
    }

    public enum WPFMessageBoxImage
    {
        Information,
        Question,
        Error,
        OK,
        Alert,
        Default,
        /// <summary>
        /// Each alias reuses an earlier value, so Warning equals Alert.
        /// </summary>
        Warning = Alert,
        None = Default,
        WpfStyleAlert = Alert,
        WpfStyleWarning = Alert,
        WpfStyleInfo = Information,
        WpfStyleQuestion = Question,
        WpfStyleCriticalError = Error
    }

    public enum WPFMessageBoxResult
    {
        Yes,
        No,
        OK,
        Cancel,
        Close,
        Ok = OK
    }
}
