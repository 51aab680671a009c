using System;
using System.Collections;
using System.Collections.Generic;

namespace Foundation
{
    /// <summary>
    /// Orders version strings, or folder paths whose last part is a version, from lowest to
    /// highest version; names that are not versions come first, in ordinal order.
    /// </summary>
    public class VersionComparer : IComparer, IComparer<string>
    {
        public int Compare(string x, string y)
        {
            Version vx = Parse(x);
            Version vy = Parse(y);
            if (vx != null && vy != null)
            {
                return vx.CompareTo(vy);
            }
            if (vx != null || vy != null)
            {
                return vx == null ? -1 : 1;
            }
            return string.CompareOrdinal(x, y);
        }

        public int Compare(object x, object y)
        {
            return Compare(x as string, y as string);
        }

        private static Version Parse(string value)
        {
            if (value == null)
            {
                return null;
            }
            string[] parts = value.TrimEnd('\\', '/').Split('\\', '/');
            Version version;
            return Version.TryParse(parts[parts.Length - 1], out version) ? version : null;
        }
    }
}
