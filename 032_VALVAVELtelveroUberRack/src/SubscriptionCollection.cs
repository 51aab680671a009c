using System;
using System.Collections.Generic;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The subscriptions of a program, in the order they are stored in the preset.</summary>
	public class SubscriptionCollection : List<Subscription>
	{
		/// <summary>The subscriptions whose subscribee is the object at this address (a new list, so callers may remove while iterating).</summary>
		public SubscriptionCollection FindSubscribee(UInt32 objectAddress)
		{
			SubscriptionCollection found = new SubscriptionCollection();
			foreach (Subscription sub in this)
			{
				if (sub.SubscribeeObject == objectAddress)
					found.Add(sub);
			}
			return found;
		}
	}
}
