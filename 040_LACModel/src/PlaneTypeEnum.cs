namespace LACModel
{
    /// <summary>
    /// Listening is 0, so a new VenuePlaneModel starts as a listening plane.
    /// </summary>
    public enum PlaneTypeEnum
    {
        Listening,
        Virtual,
        Architectural
    }
}
