namespace Measurement
{
    /// <summary>
    /// Hands on one message received from the measurement application, without its packet header.
    /// </summary>
    public delegate void ReceivedDataHandler(byte[] data);
}
