/*
 * Holds the fixed error texts reported when networking preferences fail to load or configure, or
 * when a serial, USB, Ethernet or proxy connection cannot be opened.
 */
namespace TELTANEX.VALRIBEX.Networking
{
	public class NetMessage
	{
		public static string ERROR_STRING_LOADPREFERENCES = "Unable to load the preferences file";

		public static string ERROR_STRING_NETWORKCONFIG = "An error occurred while attempting to configure the networking preferences";

		/// <summary>
		/// This text and the TCP and proxy texts end in a colon and space, so a name can follow;
		/// the USB text does not.
		/// </summary>
		public static string ERROR_STRING_OPENCOMPORT = "Error opening the following serial port: ";
        public static string ERROR_STRING_OPENUSB20 = "Error opening USB";
		public static string ERROR_STRING_OPENTCP = "Error opening the following Ethernet Interface: ";
		public static string ERROR_STRING_OPENPROXYTCP = "Error opening the following Proxy Connection: ";

        public NetMessage()
        {}
	}
}
