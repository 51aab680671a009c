using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;

namespace CrownBenelux
{
    /// <summary>
    /// An input strip of a Benelux amplifier's product panel: fader with its tick marks, label,
    /// mute and polarity buttons. A device's strip lays them out in its own InitializeComponent.
    /// </summary>
    public class CrownBeneluxInput : UserControl
    {
        protected TeltaNexOnOffButton btnMute;
        protected TeltaNexSliderV slFader;
        protected TeltaNexLabel lblLabel;
        protected TeltaNexTickMarker tmLevel;
        protected TeltaNexOnOffButton btnPolarity;

        /// <summary>The fader's new level is committed: the label shows it again.</summary>
        protected void slFader_Validated(object sender, System.EventArgs e)
        {
            if (lblLabel != null)
                lblLabel.StateVariableValueChanged();
        }
    }
}
