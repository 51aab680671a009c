namespace WelneTix
{
    /// <summary>Digital source of the input router while its mode is digital.</summary>
    public enum DigitalSources : byte
    {
        AES = 0,
        EthernetAV = 1,
    }
}
