/*
 * Shared numeric limits for HiQnet traffic, used to size socket send and receive buffers and to
 * bind the listener port.
 */
namespace HiQnetListener
{ 
	public class SockConst
	{
		public const int	ETHERNET_MTU_SIZE = 1526;		// HiQnet v.1.03    3.1.1.2     Max Message Size          1526 bytes
		public const ushort	MIN_VALID_NODEADDR = 1;
		/// <summary>
		/// Valid node addresses run from 1 to 65534; 0 falls outside that range, and 65535 is the
		/// broadcast address.
		/// </summary>
		public const ushort	MAX_VALID_NODEADDR = 65534;
		public const ushort	BROADCAST_NODEADDR = 65535;
		public const uint	BROADCAST_IPADDR = 0xFFFFFFFF;	
		public const ushort	HIQNET_PORT = 3804;
		public const int	HIQNET_HEADERLEN = 25;
		public const int	HIQNET_SRC_IDX = 6;
		public const int	HIQNET_DST_IDX = 12;
        public const int    HIQNET_VERSION = 2;
	}
}
