namespace TELTANEX.VALRIBEX.Networking {
	/// <summary>Texts of the error codes an error frame's header carries (HiQnet codes 1-17, session 18).</summary>
	public class NETWORK_ERROR_CODES {
		private static readonly string[] Texts = {
			null, "Invalid Version", "Invalid Length", "Invalid Virtual Device", "Invalid Object",
			"Invalid Parameter", "Invalid Message ID", "Invalid Value", "Resource Unavailable",
			"Unsupported", "Invalid Virtual Device Class", "Invalid Object Class",
			"Invalid Parameter Class", "Invalid Attribute ID", "Invalid DataType",
			"Invalid Configuration", "Flash Error", "Not a Router", "Invalid Session",
		};

		/// <summary>Null for a code with no text.</summary>
		public static string ErrorCodeToString(byte code) {
			return code < Texts.Length ? Texts[code] : null;
		}
	}
}
