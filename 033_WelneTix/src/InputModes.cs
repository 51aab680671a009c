namespace WelneTix
{
    /// <summary>Input router mode: an analog input or a digital source.</summary>
    public enum InputModes : byte
    {
        Analog = 0,
        Digital = 1,
    }
}
