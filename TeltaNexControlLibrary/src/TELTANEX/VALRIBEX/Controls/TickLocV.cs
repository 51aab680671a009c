namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Side of a vertical slider its ticks are drawn on.</summary>
    public enum TickLocV
    {
        LeftSide,
        RightSide
    }
}
