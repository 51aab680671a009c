namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A button of a selector panel: toggled on when its channel is the selected one.</summary>
    public class TeltaNexSelectorButton : TeltaNexOnOffButton
    {
        public int ChannelNumber { get; set; }

        /// <summary>The graph curve the button stands for.</summary>
        public TELTANEX.VALRIBEX.Graphs.TeltaNexEQCurve Curve { get; set; }
    }
}
