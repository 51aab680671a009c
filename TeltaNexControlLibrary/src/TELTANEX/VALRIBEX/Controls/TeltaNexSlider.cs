namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Base of the faders (TeltaNexSliderV/H): where their scale labels sit.</summary>
    public class TeltaNexSlider : TeltaNexContinuousControl
    {
        /// <summary>The scale labels are drawn inside the fader's bounds.</summary>
        public bool LabelsInside { get; set; }

        /// <summary>Gap between the fader's edge and labels drawn inside.</summary>
        public float InsideMargin { get; set; }
    }
}
