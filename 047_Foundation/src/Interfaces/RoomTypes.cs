namespace Foundation.Interfaces
{
    /// <summary>
    /// Kinds of room a venue file's "Room" collection names (RoomType attribute). No kind is
    /// known in this product, so a room in a file parses to none and is skipped.
    /// </summary>
    public enum RoomTypes
    {
    }
}
