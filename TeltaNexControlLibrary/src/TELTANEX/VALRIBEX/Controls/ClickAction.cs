namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>What a click on a button does: toggle, on while held, pulse on and back off, bump, invoke.</summary>
    public enum ClickAction
    {
        Toggle,
        Momentary,
        Pulse,
        Bumper,
        Invoke
    }
}
