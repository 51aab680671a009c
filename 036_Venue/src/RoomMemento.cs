using System;
using System.Runtime.Serialization;
using Foundation.Interfaces;

namespace Venue
{
    /// <summary>
    /// The snapshot of a room: a collection snapshot, kept apart so a removed or copied room
    /// comes back as a room.
    /// </summary>
    [Serializable]
    public class RoomMemento : CollectionMemento
    {
        public RoomMemento(INodeCollection room)
            : base(room)
        {
        }

        protected RoomMemento(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
