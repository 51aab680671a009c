using System.Linq;
using FirmwareUpdate;

namespace Storage
{
    /// <summary>
    /// Compares firmware version strings ("2.10.1") part by part, numerically where both parts are
    /// numbers.
    /// </summary>
    public static class FirmwareVersions
    {
        /// <summary>The newest of the versions (null for none).</summary>
        public static string FindNewestVersion(this IFirmwareUpdateBundle bundles, params string[] versions)
        {
            return versions.Where(v => v != null).Aggregate((string)null, (newest, v) => newest == null || Compare(v, newest) > 0 ? v : newest);
        }

        public static int Compare(string a, string b)
        {
            string[] pa = a.Split('.'), pb = b.Split('.');
            for (int i = 0; i < System.Math.Max(pa.Length, pb.Length); i++)
            {
                string x = i < pa.Length ? pa[i] : "0", y = i < pb.Length ? pb[i] : "0";
                int nx, ny;
                int c = int.TryParse(x, out nx) && int.TryParse(y, out ny) ? nx.CompareTo(ny) : string.CompareOrdinal(x, y);
                if (c != 0) return c;
            }
            return 0;
        }
    }
}
