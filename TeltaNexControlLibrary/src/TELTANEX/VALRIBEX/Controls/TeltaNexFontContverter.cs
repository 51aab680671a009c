using System.Drawing;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Type converter of the controls' font properties (name kept as the callers spell it).</summary>
    public class TeltaNexFontContverter : FontConverter
    {
    }
}
