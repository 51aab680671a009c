using PMShell;

namespace ModeManager
{
    /// <summary>
    /// Translates enum values to the application's modes. It keeps no state of its own, so there
    /// is nothing to reset.
    /// </summary>
    public class EnumToModeTranslator : IEnumToModeTranslator
    {
        public void RevertToDefault()
        {
        }
    }
}
