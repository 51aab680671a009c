using System.Windows.Forms;
using System.Xml.Linq;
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
        /// Reads a saved panel (the reader on its Panel element): its name, title and size, and
        /// for each StateVariableItem inside it a row below the form's own controls: the item's
        /// name and a control bound to the SV SVID of the object at NodeID and AddressObject (the
        /// virtual device in its top byte). A block SV is shown, other SVs are edited as text.
        /// Other elements inside it are passed over.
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
            int y = 4;
            foreach (Control c in Controls) y = System.Math.Max(y, c.Bottom + 4);
            foreach (XElement e in ((XElement)XNode.ReadFrom(r)).Descendants("StateVariableItem"))
            {
                Utilities.IQNetAddress at = new Utilities.IQNetAddress((ushort)(int)e.Attribute("NodeID"), (uint)e.Attribute("AddressObject"));
                ushort svID = (ushort)(int)e.Attribute("SVID");
                TELTANEX.VALRIBEX.Storage.Object o = ControlLinkManager.Instance.Object(at);
                StateVariableItem item = o != null ? new StateVariableItem(o, svID) : new StateVariableItem(at, svID, 0);
                TeltaNexSVControl control = item.SV != null && item.SV.DataType == eSvValueTypes.Block ? (TeltaNexSVControl)new TeltaNexLabel() : new TeltaNexTextBox();
                Controls.Add(new TeltaNexAnnotation { Text = (string)e.Attribute("Name"), TextAlign = System.Drawing.ContentAlignment.MiddleLeft, Bounds = new System.Drawing.Rectangle(8, y, 120, 20) });
                control.Bounds = new System.Drawing.Rectangle(132, y, 160, 20);
                Controls.Add(control);
                control.Attach(new[] { item });
                y += 24;
            }
        }
    }
}
