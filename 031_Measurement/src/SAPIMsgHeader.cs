/*
 * Holds one SAPI message header together with its parameter text; ErrorID is typed as the
 * SAPI_ERROR enum while the other ids stay plain integers.
 */
using Foundation;
using Foundation.Interfaces;

namespace Measurement
{
    /// <summary>
    /// SAPI message header
    /// </summary>
    public class SAPIMsgHeader
    {
        /// <summary>
        /// Header Version
        /// </summary>
        public int HaderVersion { get; set; }
        public int APIVersion { get; set; }
        public int MessageID { get; set; }
        public int CommandID { get; set; }
        public SAPI_ERROR ErrorID { get; set; }
        public int ParamsSize { get; set; }
        public string Parameters { get; set; }
    }
}
