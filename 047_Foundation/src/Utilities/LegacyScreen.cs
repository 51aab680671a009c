using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// Base of the WinForms screens (control panels, release notes) the application shows in its
    /// panes or on their own; DisplayName is the screen's title.
    /// </summary>
    public class LegacyScreen : Form
    {
        public string DisplayName
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
