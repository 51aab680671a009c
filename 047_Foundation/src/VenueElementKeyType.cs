namespace Foundation
{
    /// <summary>
    /// What a venue element key identifies.
    /// </summary>
    public enum VenueElementKeyType
    {
        Node,
        Bandpass,
        Presets,
        Synchronization,
        UberRackSRC
    }
}
