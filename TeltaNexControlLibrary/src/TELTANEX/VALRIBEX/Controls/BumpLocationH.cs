namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Where a horizontal slider's bump buttons sit.</summary>
    public enum BumpLocationH
    {
        Below,
        Right
    }
}
