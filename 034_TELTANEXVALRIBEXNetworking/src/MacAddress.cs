namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using System.Text;

	/// <summary>Text forms of a MAC address.</summary>
	public static class MacAddress {
		/// <summary>Upper-case hex pairs joined by the separator, e.g. "00-1A-2B-3C-4D-5E"; "" for null.</summary>
		public static string FormatMacAddress(byte[] mac, char separator) {
			if (mac == null)
				return "";
			StringBuilder sb = new StringBuilder();
			foreach (byte b in mac) {
				if (sb.Length > 0)
					sb.Append(separator);
				sb.AppendFormat("{0:X2}", b);
			}
			return sb.ToString();
		}

		/// <summary>The address with ':' between the pairs.</summary>
		public static string ToString(byte[] mac) {
			return FormatMacAddress(mac, ':');
		}
	}
}
