namespace LACModel
{
    /// <summary>
    /// Listening is 0, so a new VenuePlaneModel starts as a listening plane.
    /// </summary>
    public enum PlaneTypeEnum
    {
        Listening,
        Virtual,
        Architectural,
        // Files before version 11 store only a roof flag: a floor is where listeners are, a roof
        // is architecture.
        Floor = Listening,
        Roof = Architectural
    }
}
