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

        /// <summary>The device, virtual device and object the form shows.</summary>
        public Utilities.FormId FormId { get; set; }

        /// <summary>
        /// Reads a saved panel (the reader on its Panel element): its name, title and size; the
        /// elements inside it are passed over.
        /// </summary>
        public virtual void FromXml(System.Xml.XmlReader r)
        {
            string name = r.GetAttribute("Name");
            if (!string.IsNullOrEmpty(name)) SetFormName(name);
            string text = r.GetAttribute("Text");
            if (text != null) Text = text;
            int w, h;
            if (int.TryParse(r.GetAttribute("Width"), out w) && int.TryParse(r.GetAttribute("Height"), out h))
                ClientSize = new System.Drawing.Size(w, h);
            r.Skip();
        }
    }
}
