namespace HiQnetServerMonitor
{
    /// <summary>A network card of this machine.</summary>
    public class NetworkAdapter
    {
        public string Name { get; set; }

        /// <summary>The card's MAC address in the form "00:01:02:03:04:FF".</summary>
        public string MACAddress { get; set; }
    }
}
