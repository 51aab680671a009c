using System;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// One state-variable subscription kept in a program: the subscriber (node, object, state
	/// variable) follows the subscribee. Node 0 stands for the device itself.
	/// </summary>
	public class Subscription
	{
		public UInt16 SubscriberNode;
		public UInt32 SubscriberObject;
		public UInt16 SubscriberSVID;
		public UInt16 SubscribeeNode;
		public UInt32 SubscribeeObject;
		public UInt16 SubscribeeSVID;

		/// <summary>The subscriber's virtual device: links run from the program's mixers.</summary>
		public UInt16 SubscriberVD = (UInt16)UberRackTables.eVD.VDProg;

		/// <summary>Grid column and row of each end, from the object addresses.</summary>
		public byte SubscriberCol { get { return UberRackObject.GetColumn(SubscriberObject); } }
		public byte SubscriberRow { get { return UberRackObject.GetRow(SubscriberObject); } }
		public byte SubscribeeCol { get { return UberRackObject.GetColumn(SubscribeeObject); } }
		public byte SubscribeeRow { get { return UberRackObject.GetRow(SubscribeeObject); } }

		public Subscription()
		{
		}

		public Subscription(UInt16 subscriberNode, UInt32 subscriberObject, UInt16 subscriberSVID,
			UInt16 subscribeeNode, UInt32 subscribeeObject, UInt16 subscribeeSVID)
		{
			SubscriberNode = subscriberNode;
			SubscriberObject = subscriberObject;
			SubscriberSVID = subscriberSVID;
			SubscribeeNode = subscribeeNode;
			SubscribeeObject = subscribeeObject;
			SubscribeeSVID = subscribeeSVID;
		}
	}
}
