namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A horizontal fader bound to a state variable.</summary>
    public class TeltaNexSliderH : TeltaNexSlider
    {
        public BumpLocationH BumpLocH { get; set; }

        protected override bool IsVertical { get { return false; } }
    }
}
