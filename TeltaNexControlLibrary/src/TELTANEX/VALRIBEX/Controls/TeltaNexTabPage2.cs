using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A page of a TeltaNexTabControl2.</summary>
    public class TeltaNexTabPage2 : TabPage
    {
    }
}
