using System.Windows.Forms;
using Foundation;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Base of the device forms: the kind of form it is (basic, advanced, trim …).</summary>
    public class TeltaNexFormBase : Form
    {
        public FormTypes FormType { get; set; }

        /// <summary>The name the form was given (SetFormName).</summary>
        protected string _Name;

        private HelpProvider _help;

        /// <summary>The form is shown for a tablet (touch) screen.</summary>
        protected bool InTabletMode { get { return FormType == FormTypes.Tablet; } }

        /// <summary>F1 on the form opens this page of the help file.</summary>
        public void SetHelp(string helpNamespace, string chmName, string pageName)
        {
            if (_help == null) _help = new HelpProvider();
            _help.HelpNamespace = chmName;
            _help.SetHelpKeyword(this, string.IsNullOrEmpty(helpNamespace) ? pageName : helpNamespace + "::" + pageName);
            _help.SetHelpNavigator(this, HelpNavigator.Topic);
            _help.SetShowHelp(this, true);
        }

        public string PanelName { get; set; }

        /// <summary>The panel may be reused for the next request of its kind; false keeps it as it is.</summary>
        public bool IsRecyclePoint { get; set; } = true;

        /// <summary>Names the form and shows the name in its title.</summary>
        public virtual void SetFormName(string name)
        {
            _Name = name;
            PanelName = name;
            Text = name;
        }

        /// <summary>The other forms the device offers beside this one.</summary>
        public Utilities.FormsAvailable FormsAvailable { get; set; } = new Utilities.FormsAvailable(0);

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
