namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Model values with a meaning of their own.
    /// </summary>
    public static class TheModels
    {
        /// <summary>The model a name no model carries parses to (see SpeakerModel(string)).</summary>
        public static readonly Model IllegalEnumClassInstance = Model.NONE;
    }
}
