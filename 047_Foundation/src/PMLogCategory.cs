/*
 * Provides string constants naming log categories, each holding its own identifier as text, so
 * Preset holds "Preset".
 */
namespace Foundation
{
    /// <summary>
    /// Being const, these strings are copied into each calling assembly at compile time, so a
    /// changed value reaches other assemblies only after they are rebuilt.
    /// </summary>
    public static class PMLogCategory
    {
        public const string General = "General";
        public const string Event = "Event";
        public const string RibbonControl = "RibbonControl";
        public const string ModeManager = "ModeManager";
        public const string Toolbox = "Toolbox";
        public const string ImportDesign = "ImportDesign";
        public const string FileMenu = "FileMenu";
        public const string ApplicationOptions = "ApplicationOptions";
        public const string ArrayConfiguration = "ArrayConfiguration";
        public const string RepeatingArrayOptions = "RepeatingArrayOptions";
        public const string Preset = "Preset";
        public const string Cache = "Cache";

        public const string SignalGenrator = "SignalGenrator";

        public const string SystemGroup = "SystemGroup";
        public const string Inputs = "Inputs";
        public const string Tune = "Tune";
        public const string Connect = "Connect";
        public const string Test = "Test";

        public const string Design = "Design";
        public const string Show = "Show";
    }
}
