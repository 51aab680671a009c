using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// Translates enum values to the application's modes; reset when the file is closed.
    /// </summary>
    public interface IEnumToModeTranslator : IHaveDefaultState
    {
    }
}
