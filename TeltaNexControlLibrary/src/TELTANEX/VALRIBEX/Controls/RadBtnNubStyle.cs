namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>How a radio button's nub is drawn.</summary>
    public enum RadBtnNubStyle
    {
        Round,
        ROUND = Round,
        Radiobutton = Round,
        Image
    }
}
