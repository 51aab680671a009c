namespace TELTANEX.VALRIBEX.Networking {
	/// <summary>
	/// Holds the guaranteed SV sets that answer the subscribe-all of going online, always, until
	/// ProcessSVsIntoStorage passes them on.
	/// </summary>
	public class SubscribeAllSVAggregator : SVAggregator {
		public SubscribeAllSVAggregator(IQMessaging messaging)
			: base(messaging) {
		}

		protected override bool Holding() {
			return true;
		}

		/// <summary>False when nothing was held.</summary>
		public new bool ProcessSVsIntoStorage() {
			return Flush();
		}
	}
}
