namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A vertical fader bound to a state variable.</summary>
    public class TeltaNexSliderV : TeltaNexSlider
    {
        public SliderOrientation Orientation { get; set; } = SliderOrientation.Vertical;
        public BumpLocationV BumpLocV { get; set; }
        public TickLocV TickLocationV { get; set; }
        public int TickCount { get; set; }

        /// <summary>The designer's other name for InterfaceType.</summary>
        public BumpInterface BumpInterface
        {
            get { return InterfaceType; }
            set { InterfaceType = value; }
        }

        protected override bool IsVertical { get { return Orientation == SliderOrientation.Vertical; } }
    }
}
