namespace Foundation.Interfaces
{
    /// <summary>
    /// Called with the key of the room whose shape changed.
    /// </summary>
    public delegate void RoomShapeChangedDelegate(IVenueElementKey roomKey);
}
