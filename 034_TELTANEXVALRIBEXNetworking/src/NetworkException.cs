namespace TELTANEX.VALRIBEX.Networking {
	using System;

	/// <summary>A failure in the networking layers, named by its code.</summary>
	public class NetworkException : Exception {
		/// <summary>What went wrong.</summary>
		public enum CODES {
			/// <summary>A phy could not give a handle (stream) of the kind asked for.</summary>
			PHY_HANDLE_ERROR,
			/// <summary>Reading, writing or connecting failed.</summary>
			PHY_IO_ERROR,
		}

		private CODES code;

		public NetworkException(CODES code)
			: base("Network error " + code.ToString()) {
			this.code = code;
		}

		public CODES Code {
			get { return code; }
		}
	}
}
