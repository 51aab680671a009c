/*
 * Checks the room shape notifier. A subscriber registered twice for one room key is called once
 * per change, a change to another key does not reach it, and after unsubscribing it hears nothing.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Foundation.Interfaces;
using Rooms;
using Xunit;

namespace Tests.Foundation
{
    public class RoomShapeUpdaterTests
    {
        /// <summary>
        /// Both instances serialize identically, so the test passes only if the updater tells keys
        /// apart by instance and not by their XML.
        /// </summary>
        private class Key : IVenueElementKey
        {
            public XElement ToXml() { return new XElement("Key"); }
            public string ToXmlAttributeString() { return "key"; }
        }

        [Fact]
        public void CallsSubscriberOnShapeChangeAndNotAfterUnsubscribe()
        {
            var updater = new RoomShapeUpdater();
            var room = new Key();
            var other = new Key();
            var calls = new List<IVenueElementKey>();
            RoomShapeChangedDelegate d = k => calls.Add(k);

            updater.SubscribeForRoomUpdates(room, d);
            updater.SubscribeForRoomUpdates(room, d);
            updater.NotifyOfShapeChange(room);
            updater.NotifyOfShapeChange(other);
            Assert.Equal(new[] { room }, calls);

            updater.UnsubscribeFromRoomUpdates(room, d);
            updater.NotifyOfShapeChange(room);
            Assert.Single(calls);
        }
    }
}
