namespace Foundation.Interfaces {
	using Utilities;

	/// <summary>
	/// One subscription: the subscribee state variable (of the addressed object) reports to the
	/// subscriber's state variable at the subscriber's address, at most every Rate ms.
	/// </summary>
	public class SUBSCRIBE_DATA {
		public ushort SubscribeeID;
		public IQNetAddress SubscriberAddr = new IQNetAddress();
		public ushort SubscriberID;
		public ushort Rate;
	}
}
