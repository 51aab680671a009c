using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// A device panel over one or more nodes. AttachNodeSVsToControls binds every state-variable
    /// control on it to the variables its items address on the first compatible node of the panel.
    /// </summary>
    public class MasterControlPanel : TeltaNexFormBase
    {
        protected List<PanelNode> _NodeList;
        protected List<TeltaNexFormBase> _childForms = new List<TeltaNexFormBase>();

        public MasterControlPanel()
            : this(new List<PanelNode>())
        {
        }

        public MasterControlPanel(List<PanelNode> nodes)
        {
            _NodeList = nodes ?? new List<PanelNode>();
        }

        public List<PanelNode> Nodes { get { return _NodeList; } }

        public string DisplayName { get; set; }

        /// <summary>Name the panel is listed under.</summary>
        public virtual string FormName { get { return Text; } }

        /// <summary>False for panels that cannot be turned into a custom panel.</summary>
        public virtual bool CanConvertToCustom { get { return true; } }

        /// <summary>The channels a new panel of this product starts with.</summary>
        public virtual List<Channel> GetDefaultChannels()
        {
            return new List<Channel>();
        }

        /// <summary>The first node of the panel that is still in the venue.</summary>
        public Node FirstNode
        {
            get { return _NodeList.Select(n => n.GetNode()).FirstOrDefault(n => n != null); }
        }

        /// <summary>A node serves an item when the item's variable is found on it.</summary>
        protected virtual bool IsCompatibleNode(StateVariableItem svi, Node node)
        {
            return node != null && svi.Resolve(node) != null;
        }

        /// <summary>Binds each item of a state-variable control (and of the controls inside it) to its variable on the first compatible node and attaches it.</summary>
        protected virtual void AttachNodeSVsToControl(Control ctrl)
        {
            TeltaNexSVControl control = ctrl as TeltaNexSVControl;
            if (control != null)
            {
                foreach (StateVariableItem item in control.StateVariableItems)
                    SetStateVariableItemToNode(item, _NodeList.Select(n => n.GetNode()).FirstOrDefault(n => n != null && IsCompatibleNode(item, n)));
                control.Attach();
            }
            foreach (Control inner in ctrl.Controls) AttachNodeSVsToControl(inner);
        }

        public virtual void AttachNodeSVsToControls()
        {
            foreach (Control c in Controls) AttachNodeSVsToControl(c);
        }

        public void SetStateVariableItemToNode(StateVariableItem item, Node node)
        {
            item.SV = item.Resolve(node);
        }

        /// <summary>A node joined the panel: its variables are bound to the controls.</summary>
        protected virtual void OnNodeAdded(Node node)
        {
            AttachNodeSVsToControls();
        }

        /// <summary>A node left the panel: the controls are bound again to the nodes that remain.</summary>
        protected virtual void OnNodeRemoved(Node node)
        {
            AttachNodeSVsToControls();
        }

        /// <summary>The panel was renamed.</summary>
        public virtual void NameChanged(string newPanelName)
        {
            SetFormName(newPanelName);
        }

        /// <summary>Makes the child panel with this id over the panel's nodes; a plain panel has none.</summary>
        public virtual MasterControlPanel FormFactory(Utilities.FormId frmID)
        {
            return null;
        }

        /// <summary>Shows a child form of this panel; it is closed with the panel.</summary>
        public virtual void LaunchForm(TeltaNexFormBase childForm)
        {
            if (childForm == null) return;
            AddChildForm(childForm);
            childForm.Show();
            childForm.BringToFront();
        }

        /// <summary>The panel is a window of its own rather than docked in the application.</summary>
        public bool IsFloating { get { return TopLevel; } }

        /// <summary>Keeps a child form of this panel until it closes; it is closed with the panel.</summary>
        protected void AddChildForm(TeltaNexFormBase childForm)
        {
            if (childForm == null || _childForms.Contains(childForm)) return;
            _childForms.Add(childForm);
            childForm.FormClosed += ChildFormClosed;
        }

        protected void ChildFormClosed(object sender, FormClosedEventArgs e)
        {
            TeltaNexFormBase form = sender as TeltaNexFormBase;
            if (form == null) return;
            form.FormClosed -= ChildFormClosed;
            _childForms.Remove(form);
        }

        /// <summary>Stores the panel's settings as a panel preset; a panel without presets has nothing to store.</summary>
        public virtual void StorePanelPreset()
        {
        }

        /// <summary>Deletes a panel preset of this panel; a panel without presets has nothing to delete.</summary>
        public virtual void DeletePanelPreset()
        {
        }

        /// <summary>The user asked for the simple view of the panel.</summary>
        protected virtual void OnClickSimple(object sender, System.EventArgs e)
        {
            FormType = Foundation.FormTypes.Basic;
        }

        /// <summary>The user asked for the normal view of the panel.</summary>
        protected virtual void OnClickNormal(object sender, System.EventArgs e)
        {
            FormType = Foundation.FormTypes.Normal;
        }

        /// <summary>
        /// Moves the panel's controls onto a new custom panel over the same nodes; each control's
        /// ConvertToCustomAction says whether it goes, is hidden, or is left to its delegate.
        /// </summary>
        public virtual CustomControlPanel ConvertToCustom()
        {
            CustomControlPanel custom = new CustomControlPanel(_NodeList);
            custom.Text = Text;
            custom.DisplayName = DisplayName;
            custom.ClientSize = ClientSize;
            custom.BackColor = BackColor;
            custom.BackgroundImage = BackgroundImage;
            custom.FormType = FormType;
            foreach (Control c in Controls.Cast<Control>().ToList())
            {
                TeltaNexControl tc = c as TeltaNexControl;
                ControlConvertCustom action = tc != null ? tc.ConvertToCustomAction : ControlConvertCustom.Convert;
                if (action == ControlConvertCustom.Remove) continue;
                if (action == ControlConvertCustom.Hide) c.Visible = false;
                if (action == ControlConvertCustom.UseAssemblyDelegate && tc.ConvertToCustomDelegate != null) tc.ConvertToCustomDelegate(c);
                custom.Controls.Add(c);
            }
            return custom;
        }

        private static IEnumerable<TeltaNexSVControl> SVControls(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is TeltaNexSVControl) yield return (TeltaNexSVControl)c;
                foreach (TeltaNexSVControl inner in SVControls(c.Controls)) yield return inner;
            }
        }

        /// <summary>Marks the library images the panel's labels show as in use by the next save (ImageLibrarian's current tag).</summary>
        public void MarkImages()
        {
            foreach (TeltaNexLabel label in SVControls(Controls).OfType<TeltaNexLabel>())
                if (label.BackgroundImageInfo != null && label.BackgroundImageInfo.Handle != ImageInfoItem.BogusHandle)
                    ImageLibrarian.Instance.MarkItem(label.BackgroundImageInfo.Handle);
        }

        /// <summary>Writes the panel as FromXml reads it back: a Panel element with its name, title and size, then its nodes.</summary>
        public void ToXml(System.Xml.XmlWriter w)
        {
            ToXml(w, null, FormId);
        }

        /// <summary>As ToXml(w), under the panel id given and with the nodes given (null: the panel's own).</summary>
        public void ToXml(System.Xml.XmlWriter w, List<PanelNode> nodes, Utilities.FormId panelId)
        {
            w.WriteStartElement("Panel");
            w.WriteAttributeString("Type", GetType().FullName);
            w.WriteAttributeString("Name", _Name ?? FormName);
            w.WriteAttributeString("Text", Text);
            w.WriteAttributeString("Width", ClientSize.Width.ToString());
            w.WriteAttributeString("Height", ClientSize.Height.ToString());
            if (panelId != null) w.WriteAttributeString("FormId", panelId.ToString());
            foreach (PanelNode pn in nodes ?? _NodeList)
            {
                w.WriteStartElement("Node");
                w.WriteAttributeString("Address", pn.Address.ToString());
                w.WriteAttributeString("ClassID", pn.ClassID.ToString());
                w.WriteAttributeString("ClassName", pn.ClassName);
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            foreach (TeltaNexSVControl c in SVControls(Controls)) c.Detach();
            foreach (TeltaNexFormBase f in _childForms.ToList()) f.Close();
            base.OnFormClosed(e);
        }
    }
}
