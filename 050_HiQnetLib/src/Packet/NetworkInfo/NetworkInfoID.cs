/*
 * Lists the kinds of network link, with NONE as the zero value.
 */
namespace HiQnetLib.Packet.NetworkInfo
{
    public enum NetworkInfoID
    {
        NONE,
        TCPIP,
        RS485,
        TSeriesUSB,
        RS232,
        USBP2P,
    } ;
}
