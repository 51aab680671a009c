namespace Foundation
{
    /// <summary>Whether a wireless device's audio is analog or digital.</summary>
    public enum enumAnalogDigital
    {
        Analog,
        Digital,
    }
}
