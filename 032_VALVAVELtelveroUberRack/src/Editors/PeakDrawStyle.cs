namespace VALVAVEL.telvero.UberRack.Editors
{
    /// <summary>How a meter's peak marker behaves: it falls back at the decay rate, or holds the highest value.</summary>
    public enum PeakDrawStyle
    {
        Decay,
        Hold
    }
}
