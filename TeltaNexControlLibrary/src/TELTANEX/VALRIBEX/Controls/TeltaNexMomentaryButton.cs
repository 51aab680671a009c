namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>An on/off button that is on only while pressed.</summary>
    public class TeltaNexMomentaryButton : TeltaNexOnOffButton
    {
        public TeltaNexMomentaryButton()
        {
            Action = ClickAction.Momentary;
        }
    }
}
