using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A context-menu item of the panel controls.</summary>
    public class TeltaNexMenuItem : MenuItem
    {
        public TeltaNexMenuItem()
        {
        }

        public TeltaNexMenuItem(string text)
            : base(text)
        {
        }
    }
}
