namespace TELTANEX.VALRIBEX.Networking {
	using System.Net;

	/// <summary>A static route: a device's IP address at the HiQnet TCP port.</summary>
	public class StaticRouteItem : IStaticRouteItem {
		public StaticRouteItem(string ip, bool isActive) {
			IP = ip;
			IsActive = isActive;
			EP = new IPEndPoint(IPAddress.Parse(ip), PhyAddress.IQNET_TCP_PORT);
		}

		public string IP { get; private set; }

		public IPEndPoint EP { get; private set; }

		public bool IsActive { get; set; }

		public override string ToString() {
			return IP;
		}
	}
}
