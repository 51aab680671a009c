namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A button of a selector panel: toggled on when its channel is the selected one.</summary>
    public class TeltaNexSelectorButton : TeltaNexOnOffButton
    {
        public int ChannelNumber { get; set; }

        /// <summary>The graph curve the button stands for.</summary>
        public TELTANEX.VALRIBEX.Graphs.TeltaNexEQCurve Curve { get; set; }

        /// <summary>A press selects the button's channel in its selector panel.</summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TeltaNexSelectorPanel panel = Parent as TeltaNexSelectorPanel;
            if (panel != null && e.Button == System.Windows.Forms.MouseButtons.Left)
                panel.SelectedChannel = ChannelNumber;
        }
    }
}
