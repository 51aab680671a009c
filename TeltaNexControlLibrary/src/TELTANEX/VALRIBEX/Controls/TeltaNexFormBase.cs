using System.Windows.Forms;
using Foundation;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Base of the device forms: the kind of form it is (basic, advanced, trim …).</summary>
    public class TeltaNexFormBase : Form
    {
        public FormTypes FormType { get; set; }

        public FormTypes[] FormsAvailable { get; set; } = new FormTypes[0];
    }
}
