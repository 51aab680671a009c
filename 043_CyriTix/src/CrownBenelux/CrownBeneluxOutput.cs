using System.Windows.Forms;

namespace CrownBenelux
{
    /// <summary>
    /// An output strip of a Benelux amplifier's product panel.
    /// </summary>
    public class CrownBeneluxOutput : UserControl
    {
    }
}
