namespace Foundation
{
    /// <summary>Compares two version strings ("1.2.3") by their numbers (VersionComparer's order).</summary>
    public static class VersionCompare
    {
        private static readonly VersionComparer _comparer = new VersionComparer();

        public static bool IsGreaterThan(string version, string other)
        {
            return _comparer.Compare(version, other) > 0;
        }
    }
}
