namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Where a vertical slider's bump buttons sit.</summary>
    public enum BumpLocationV
    {
        Center,
        left
    }
}
