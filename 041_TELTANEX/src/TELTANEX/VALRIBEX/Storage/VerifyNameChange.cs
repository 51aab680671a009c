namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// How name changes are taken while data is loaded in bulk: a reader sets ReadOnly for its run
    /// and resets the default when done.
    /// </summary>
    public static class VerifyNameChange
    {
        public enum NameChangeType
        {
            Verify,
            ReadOnly
        }

        public static NameChangeType NameChangeSetting { get; set; }

        public static void ResetDefaultSettings()
        {
            NameChangeSetting = NameChangeType.Verify;
        }
    }
}
