using System.Windows.Forms;
using Foundation;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Base of the device forms: the kind of form it is (basic, advanced, trim …).</summary>
    public class TeltaNexFormBase : Form
    {
        public FormTypes FormType { get; set; }

        public string PanelName { get; set; }

        /// <summary>Names the form and shows the name in its title.</summary>
        public virtual void SetFormName(string name)
        {
            PanelName = name;
            Text = name;
        }

        public FormTypes[] FormsAvailable { get; set; } = new FormTypes[0];
    }
}
