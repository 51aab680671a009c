namespace HiQnetLib.Packet
{
    using HiQnetLib.Packet.Payload;

    /// <summary>
    /// One HiQnet message waiting to be sent: what kind it is and its payload bytes.
    /// </summary>
    public class HiQPacket
    {
        public HiQPayloadType PayloadType;
        public byte[] Payload;
    }
}
