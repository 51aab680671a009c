/*
 * Keeps a set of shape-change callbacks for each room key and calls every callback for a room when
 * that room's change is announced.
 */
using System.Collections.Generic;
using Foundation.Interfaces;
using Utilities.Tools;

namespace Rooms
{
	public class RoomShapeUpdater : IRoomShapeUpdater
	{
		public void SubscribeForRoomUpdates(IVenueElementKey key, RoomShapeChangedDelegate changeDelegate)
		{
			_subscribers.AddToSetInDictionary(key, changeDelegate);
		}

		public void UnsubscribeFromRoomUpdates(IVenueElementKey key, RoomShapeChangedDelegate changeDelegate)
		{
			_subscribers.RemoveFromSetInDictionary(key, changeDelegate);
		}

		public void NotifyOfShapeChange(IVenueElementKey roomKey)
		{
			// A room with no subscribers is skipped silently, and each callback receives the
			// changed room's key.
			if (_subscribers.ContainsKey(roomKey))
				foreach (RoomShapeChangedDelegate d in _subscribers[roomKey])
					d(roomKey);
		}

		/// <summary>
		/// Because each key maps to a HashSet, a delegate registered twice for one key is stored
		/// once.
		/// </summary>
		Dictionary<IVenueElementKey, HashSet<RoomShapeChangedDelegate>> _subscribers =
			new Dictionary<IVenueElementKey, HashSet<RoomShapeChangedDelegate>>();
	}
}
