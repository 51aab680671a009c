namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using Foundation.Interfaces;

	/// <summary>Network info of a link that carries no network details: no bytes.</summary>
	public class FirewireNetInfo : INetInfo {
		public Int32 SizeOf() {
			return 0;
		}

		public void ToByteArray(Byte[] array, ref int c) {
		}

		public void FromByteArray(Byte[] array, ref int c) {
		}

		public void Twiddle() {
		}
	}
}
