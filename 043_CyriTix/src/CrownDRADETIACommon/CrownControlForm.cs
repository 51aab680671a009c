using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace CrownDRADETIACommon
{
    /// <summary>
    /// Base of a Crown/DRADETIA node's control windows: a title label over the window, the
    /// state-variable ids given to the controls (InitializeControl) and their binding to an
    /// object of the node (LinkControls). The window's title follows the node's name.
    /// </summary>
    public class CrownControlForm : TeltaNexControlForm
    {
        protected Node node;
        protected ControlLinkManager lm;
        protected string helpContents;
        protected TeltaNexLabel lblTitle;

        public CrownControlForm()
        {
            InitializeComponent();
        }

        public CrownControlForm(Node node)
            : base(new List<PanelNode> { new PanelNode(node) })
        {
            this.node = node;
            lm = ControlLinkManager.Instance;
            InitializeComponent();
            Text = node.Name;
            node.NodeNameChanged += Node_NodeNameChanged;
            node.NodeAddressChanged += Node_NodeAddressChanged;
        }

        private void InitializeComponent()
        {
            lblTitle = new TeltaNexLabel();
            ((System.ComponentModel.ISupportInitialize)lblTitle).BeginInit();
            SuspendLayout();
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 23;
            lblTitle.Name = "lblTitle";
            lblTitle.ForeColor = System.Drawing.Color.White;
            lblTitle.BackColor = System.Drawing.Color.DimGray;
            Controls.Add(lblTitle);
            ((System.ComponentModel.ISupportInitialize)lblTitle).EndInit();
            ResumeLayout(false);
        }

        /// <summary>The node is an I-Tech amplifier.</summary>
        protected bool IsItech { get { return node is CrownNode && ((CrownNode)node).IsItech; } }

        #region Controls

        protected void InitializeControl(TeltaNexSVControl ctrl, bool visible, ushort svid)
        {
            ctrl.Visible = visible;
            if (!visible)
            {
                ctrl.OverrideAlert = true;
                return;
            }
            ctrl.StateVariableItems = new StateVariableItem[] { new StateVariableItem { svID = svid } };
        }

        /// <summary>The control takes svid1 on channel 1 (or 0) and svid2 on any other.</summary>
        protected void InitializeControl(TeltaNexSVControl ctrl, bool visible, int ch, ushort svid1, ushort svid2)
        {
            InitializeControl(ctrl, visible, (ch == 0 || ch == 1) ? svid1 : svid2);
        }

        /// <summary>Binds every state-variable control of the window to its ids on the object.</summary>
        protected void LinkControls(Object obj, ControlLinkManager linkManager)
        {
            foreach (TeltaNexSVControl ctrl in BraveRia.GetControlsOfType<TeltaNexSVControl>(this).Where(c => c.StateVariableItems.Length != 0))
                ctrl.Attach(obj);
        }

        protected void InitializeGraphDefaults(TeltaNexEQGraph graph)
        {
            BraveRiaGraphs.InitializeGraphDefaults(graph);
        }

        protected void InitializeSelectorDefaults(TeltaNexSelectorPanel panel)
        {
            BraveRiaGraphs.InitializeSelectorDefaults(panel);
        }

        #endregion

        #region Node events

        /// <summary>Hooks the window's own handlers on the node's state variables; on load.</summary>
        public virtual void InitializeChangeHandlers()
        {
        }

        /// <summary>Unhooks what InitializeChangeHandlers hooked; on close.</summary>
        public virtual void UnInitializeChangeHandlers()
        {
        }

        public virtual void Node_NodeNameChanged(Node nd, string oldName, string newName)
        {
            Text = nd.Name;
        }

        public virtual void Node_NodeAddressChanged(Node nd)
        {
            Text = nd.Name;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (node != null)
                InitializeChangeHandlers();
        }

        protected override void OnClosed(EventArgs e)
        {
            if (node != null)
            {
                UnInitializeChangeHandlers();
                node.NodeNameChanged -= Node_NodeNameChanged;
                node.NodeAddressChanged -= Node_NodeAddressChanged;
            }
            base.OnClosed(e);
        }

        #endregion
    }
}
