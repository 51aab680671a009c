namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>How the user changes a spinner's value: text edit, bump buttons, arrow keys, touch.</summary>
    [System.Flags]
    public enum BumpInterface
    {
        None = 0,
        ValEdit = 1,
        Text = ValEdit,
        Manual = ValEdit,
        ButtonBump = 2,
        UpDown = ButtonBump,
        SpinnerOnly = ButtonBump,
        Both = ValEdit | ButtonBump,
        BumpEdited = Both,
        ArrowKeys = 4,
        LARGER_SMALLER = ArrowKeys,
        Touch = 8,
        Left = 16,
        StateVariable_0shelf = 32
    }
}
