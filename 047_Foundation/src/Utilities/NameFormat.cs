namespace Utilities
{
    /// <summary>How GenerateUniqueNameHelper joins a name's base and its number.</summary>
    public enum NameFormat
    {
        /// <summary>The number follows the base directly ("Group-PT1").</summary>
        BaseNoSpace
    }
}
