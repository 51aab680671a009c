namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Node manager attributes the application keeps in a device: the venue container it sits in
    /// (VenueData bytes), its position there and the preset data (cast to eNmAttributes to send).
    /// </summary>
    public enum NodeAttributes : ushort
    {
        // Placeholders: no part gives these attribute numbers; they follow the last eNmAttributes member.
        Container = 23,
        ContainerX = 24,
        ContainerY = 25,
        ContainerZ = 26,
        PresetData = 27,
    }
}
