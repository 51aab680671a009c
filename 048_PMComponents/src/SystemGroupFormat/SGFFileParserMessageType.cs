/*
 * Success aliases None; both are 0, so they compare equal.
 */
namespace PMComponents.SystemGroupFormat
{
    public enum SGFFileParserMessageType
    {
        None,
        Success = None,
        Error,
        Warning
    }
}
