using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// A device panel over one or more nodes. AttachNodeSVsToControls binds every state-variable
    /// control on it to the variables its items address on the panel's first node.
    /// </summary>
    public class MasterControlPanel : TeltaNexFormBase
    {
        public MasterControlPanel()
            : this(new List<PanelNode>())
        {
        }

        public MasterControlPanel(List<PanelNode> nodes)
        {
            Nodes = nodes ?? new List<PanelNode>();
        }

        public List<PanelNode> Nodes { get; private set; }

        public string DisplayName { get; set; }

        /// <summary>The first node of the panel that is still in the venue.</summary>
        public Node FirstNode
        {
            get { return Nodes.Select(n => n.GetNode()).FirstOrDefault(n => n != null); }
        }

        /// <summary>Binds each item of the control to its variable on the node and attaches the control.</summary>
        public virtual void AttachNodeSVsToControl(TeltaNexSVControl control)
        {
            Node node = FirstNode;
            foreach (StateVariableItem item in control.StateVariableItems)
                SetStateVariableItemToNode(item, node);
            control.Attach();
        }

        public virtual void AttachNodeSVsToControls()
        {
            foreach (TeltaNexSVControl c in SVControls(Controls)) AttachNodeSVsToControl(c);
        }

        public void SetStateVariableItemToNode(StateVariableItem item, Node node)
        {
            item.SV = item.Resolve(node);
        }

        private static IEnumerable<TeltaNexSVControl> SVControls(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is TeltaNexSVControl) yield return (TeltaNexSVControl)c;
                foreach (TeltaNexSVControl inner in SVControls(c.Controls)) yield return inner;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            foreach (TeltaNexSVControl c in SVControls(Controls)) c.Detach();
            base.OnFormClosed(e);
        }
    }
}
