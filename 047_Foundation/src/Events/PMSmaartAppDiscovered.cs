using System.Net;

namespace Foundation.Events
{
    /// <summary>
    /// Published when an analyzer endpoint is found; SmaartAPI holds its address.
    /// </summary>
    public class PMSmaartAppDiscovered
    {
        /// <summary>
        /// Gets or sets IP to SPAAPI
        /// </summary>
        public IPEndPoint SmaartAPI { get; set; }
    }
}
