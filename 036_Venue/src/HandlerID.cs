namespace Venue
{
    /// <summary>
    /// The sources the venue names in its event log entries (TeltaNexLog's node id).
    /// </summary>
    public enum HandlerID : ushort
    {
        // The venue application is no device: it logs as node 0, as the other application entries do (015 LoadSim).
        VenueHAP = 0
    }
}
