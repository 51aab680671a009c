namespace Foundation.Interfaces
{
    /// <summary>
    /// Tells subscribers when the shape of a room changes.
    /// </summary>
    public interface IRoomShapeUpdater
    {
        void SubscribeForRoomUpdates(IVenueElementKey key, RoomShapeChangedDelegate changeDelegate);

        void UnsubscribeFromRoomUpdates(IVenueElementKey key, RoomShapeChangedDelegate changeDelegate);

        void NotifyOfShapeChange(IVenueElementKey roomKey);
    }
}
