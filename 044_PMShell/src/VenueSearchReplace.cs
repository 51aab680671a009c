using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Utilities.ImportExport
{
    /// <summary>
    /// Rewrites venue XML on import where keys had to change to avoid those already loaded.
    /// </summary>
    public static class VenueSearchReplace
    {
        /// <summary>
        /// The XML with every old device group key (dictionary key) replaced by its new one
        /// (value), in a new stream at position 0.
        /// </summary>
        public static MemoryStream ReplaceDeviceGroupGuids(MemoryStream stream, Dictionary<string, string> keys)
        {
            var encoding = new UTF8Encoding(false);
            var xml = new StringBuilder(encoding.GetString(stream.ToArray()));
            foreach (var pair in keys)
                xml.Replace(pair.Key, pair.Value);
            return new MemoryStream(encoding.GetBytes(xml.ToString()));
        }
    }
}
