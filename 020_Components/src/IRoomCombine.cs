namespace Components
{
    /// <summary>
    /// The owner of a room-combine state variable; its partitions may be changed only while it is
    /// attached to the venue's controls.
    /// </summary>
    public interface IRoomCombine
    {
        bool AttachedToVenueControls { get; }
    }
}
