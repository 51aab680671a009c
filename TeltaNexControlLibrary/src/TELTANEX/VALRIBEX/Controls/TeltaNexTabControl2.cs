using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>The tab control of the panels; its pages are TeltaNexTabPage2.</summary>
    public class TeltaNexTabControl2 : TabControl
    {
    }
}
