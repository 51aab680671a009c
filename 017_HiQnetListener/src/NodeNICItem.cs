using System.Net;

namespace HiQnetListener
{
	/// <summary>
	/// Data for an item contained in a list of connected node's NIC IP addresses.
	/// </summary>
	public class NodeNICItem
	{
		private ushort				_nodeAddress;
		private IPAddress			_ipAddress;

		/// <summary>
		/// Valid node addresses are 1 to 65534; 65535 means broadcast.
		/// </summary>
		public ushort				NodeAddress
		{
			get {return _nodeAddress;}
		}
		public IPAddress			IpAddress
		{
			get {return _ipAddress;}
		}
		public long					IpV4
		{
			// IPAddress.Address is valid for IPv4 only and throws for IPv6; it also throws on a
			// null address.
			get{return _ipAddress.Address;}
		}
	
		public							NodeNICItem(ushort nodeAddress, IPAddress ipAddress)
		{
			_nodeAddress = nodeAddress;
			_ipAddress = ipAddress;
		}
	}
}
