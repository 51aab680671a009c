namespace Foundation
{
    /// <summary>
    /// Marks an audio signal carried over an Ethernet AVB stream.
    /// </summary>
    public interface IEthernetAVBSignal
    {
    }
}
