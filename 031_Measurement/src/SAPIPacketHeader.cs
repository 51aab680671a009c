namespace Measurement
{
    /// <summary>
    /// Goes to server each time a command is send
    /// from client
    /// </summary>
    public class SAPIPacketHeader
    {
        /// <summary>
        /// Will be "Adam" (0x4164616D)
        /// </summary>
        public int Signature { get; set; }

        /// <summary>
        /// Size of the whole message
        /// </summary>
        public int MessageSize { get; set; }
    }
}
