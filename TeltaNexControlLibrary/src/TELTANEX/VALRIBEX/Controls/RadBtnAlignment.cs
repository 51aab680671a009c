namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Layout of radio buttons.</summary>
    public enum RadBtnAlignment
    {
        LEFT,
        Vertical
    }
}
