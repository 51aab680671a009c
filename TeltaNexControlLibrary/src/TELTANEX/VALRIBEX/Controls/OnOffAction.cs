namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>The on/off button spelling of its ClickAction values.</summary>
    public static class OnOffAction
    {
        public const ClickAction Toggle = ClickAction.Toggle;
        public const ClickAction Pulse = ClickAction.Pulse;
    }
}
