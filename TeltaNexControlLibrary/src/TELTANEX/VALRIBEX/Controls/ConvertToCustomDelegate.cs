using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Called for a control when its panel is converted to a custom panel.</summary>
    public delegate void ConvertToCustomDelegate(Control control);
}
