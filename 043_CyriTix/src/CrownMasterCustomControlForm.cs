using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Caliburn.Micro;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Raize.CodeSiteLogging;
using Utilities;

namespace CyriTix
{
    /// <summary>
    /// This is a Master control form that links its controls to one or more nodes.
    /// </summary>
    public class CrownMasterCustomControlForm : CustomControlPanel
    {
        protected List<PanelNode> _NodeList;
        protected List<PanelNodeChannel> ChannelNodeList;
        protected CrownBaseNode firstValidNode;

        private Cursor oldCursor;
        protected string hlpChmName, hlpPrefix, hlpPageName;
        protected string titleText;
        protected byte selChannel;

        /// <summary>
        /// Property to get and set the title text
        /// </summary>
        public string TitleText
        {
            get { return titleText; }
            set { titleText = value; }
        }

        /// <summary>
        /// gets the channel. When not supported it returns 0
        /// </summary>
        public byte Channel
        {
            get { return selChannel; }
        }

        private bool _supportsChannels;

        /// <summary>
        /// If the panel is channel based, this will be true
        /// automatically by virtue of the loading event
        /// </summary>
        public bool SupportsChannels
        {
            get { return _supportsChannels; }
            protected set { _supportsChannels = value; }
        }

        /// <summary>
        /// Loads a custom panel and assigns it to the VALRIBEXApplication
        /// </summary>
        /// <typeparam name="T">Type that inherits from CustomControlPanel</typeparam>
        /// <param name="nodes">List of Nodes to link to the panel</param>
        /// <param name="panelName">Panel name to load</param>
        /// <param name="classID">Class ID</param>
        /// <param name="formId">Form ID (in RTI or PRO format)</param>
        /// <param name="channel">Channel - Defaults to 0 - may be used to load multiple master panels</param>
        /// <param name="formType">Optional FormType overload </param>
        /// <param name="presets">Optional PresetCollection</param>
        /// <returns>Form</returns>
        public static Form LoadCustomPanel<T>(List<PanelNode> nodes, string panelName, ushort classID, FormId formId,
            byte channel = 0, FormTypes formType = FormTypes.Trim, PresetCollection presets = null)
            where T : CrownMasterCustomControlForm
        {
            // GetCallingAssembly is used so the panel resource is read from the assembly that
            // called this method, not from this library; calling it through a helper method would
            // change which assembly that is.
            Assembly me = Assembly.GetCallingAssembly();
            string baseName = me.GetName().Name;
            // The resource name follows the embedded-resource pattern
            // "<assembly>.Resources.Panels.<panelName>.panel", so the file must be stored under
            // that folder as an embedded resource.
            string resourceName = string.Format("{0}.Resources.Panels.{1}.panel", baseName, panelName);

            // Failure to load this panel will likely crash the program
            var controlPanel = Activator.CreateInstance(typeof (T), nodes, channel) as T;
            BraveRia.LoadCustomPanel(ref controlPanel, me, resourceName, classID, formId, channel, formType);
            // Controls must exist before their state variables can be linked, so this has to
            // follow the panel load; the stored panel name is copied to titleText before Name is
            // overwritten below.
            controlPanel.AttachNodeSVsToControls();
            controlPanel.titleText = controlPanel.Name;
            // Channel 0 means no channel, so only a channel above 0 adds the " (CH n)" suffix,
            // e.g. "[MASTER] Gain (CH 2)".
            controlPanel.Name = string.Format("[{0}] {1}", "MASTER",
                                              controlPanel.titleText) + ((channel > 0) ? string.Format(" (CH {0})", channel) : string.Empty);

            // preset updates
            if (presets != null)
            {
                var newPresets = new PresetCollection();
                foreach (PanelPreset pp in presets)
                {
                    var newPreset = new PanelPreset(pp.PanelId, pp.Number, pp.Name);
                    foreach (PanelPreset.PresetItem pi in pp)
                    {
                        // assign the new nodes
                        foreach (var pn in nodes.Where(pn => pn != null && pn.GetNode() is CrownBaseNode))
                        {
                            newPreset.AddItem(new IQNetAddress(pn.Address, pi.Address.Obj),
                                              pi.NodeClassID, pi.SVID, pi.SVClassID, pi.Value,
                                              pi.DataType);
                        }
                    }
                    newPresets.Add(newPreset);
                }
                PresetCollection newPresetCollection = new PresetCollection(newPresets, formId);
                BraveRia.UpdateLastStoredPresetName(newPresetCollection);
                controlPanel.PanelPresets = newPresetCollection;
            }

            return controlPanel;
        }

        /// <summary>
        /// Loads a custom panel and assigns it to the VALRIBEXApplication
        /// </summary>
        /// <typeparam name="T">Type that inherits from CustomControlPanel</typeparam>
        /// <param name="nodes">List of PanelNode which inherit from Node, containing channels</param>
        /// <param name="panelName">Panel name to load</param>
        /// <param name="classID">Class ID</param>
        /// <param name="formId">Form ID (in RTI or PRO format)</param>
        /// <param name="formType">Optional FormType overload </param>
        /// <param name="presets">Optional PresetCollection</param>
        /// <returns>Form</returns>
        public static Form LoadCustomPanel<T>(List<PanelNodeChannel> nodes, string panelName, ushort classID, FormId formId,
            FormTypes formType = FormTypes.Trim, PresetCollection presets = null)
            where T : CrownMasterCustomControlForm
        {
            Assembly me = Assembly.GetCallingAssembly();
            string baseName = me.GetName().Name;
            string resourceName = string.Format("{0}.Resources.Panels.{1}.panel", baseName, panelName);

            // Failure to load this panel will likely crash the program
            var controlPanel = Activator.CreateInstance(typeof (T), nodes) as T;

            // Channel 1 is passed here, matching the constructor that starts channel panels on
            // channel 1.
            BraveRia.LoadCustomPanel(ref controlPanel, me, resourceName, classID, formId, 1, formType);
            controlPanel.AttachNodeSVsToControls();
            controlPanel.titleText = controlPanel.Name;
            controlPanel.Name = string.Format("[{0}] {1}", "CHANNEL MASTER", controlPanel.titleText);

            // preset updates
            if (presets != null)
            {
                var newPresets = new PresetCollection();
                foreach (PanelPreset pp in presets)
                {
                    var newPreset = new PanelPreset(pp.PanelId, pp.Number, pp.Name);
                    foreach (PanelPreset.PresetItem pi in pp)
                    {
                        // Search nodes in this panel
                        foreach (var pn in nodes.Where(pn => pn != null && pn.GetNode() is CrownBaseNode))
                        {
                            var node = pn.GetNode() as CrownBaseNode;
                            if (node == null)
                                continue;

                            byte panelID, objID, ch;
                            uint presetObject = pi.Address.Obj;
                            // The object address packs a panel ID, an object ID and a channel; a
                            // channel of 0 marks an item that is not channel specific and is
                            // copied unchanged.
                            BraveRia.SplitObjectAddress(presetObject, out panelID, out objID, out ch);
                            if (ch == 0) // everything is normal here
                                newPreset.AddItem(new IQNetAddress(pn.Address, presetObject),
                                                  pi.NodeClassID, pi.SVID, pi.SVClassID, pi.Value,
                                                  pi.DataType);
                            else // if this is a channel master == eg 253068042
                            {
                                // system channel numbers
                                //     this grabs the channel number from the name, only if it's valid and within range (1 -> node.NumberOfChannels)
                                // combine into object addresses
                                // separates old panel preset information as well, since we can't guess that
                                foreach (uint objectAddress in pn.Channels.Select(channel => BraveRia.GetChannelNumberFromName(channel.Name))
                                    .Where(ch1 => ch1 > 0 && ch1 <= node.NumberOfChannels)
                                    .Select(ch1 => BraveRia.MakeObjectAddress(panelID, objID, (byte)ch1)))
                                {
                                    newPreset.AddItem(new IQNetAddress(pn.Address, objectAddress),
                                                  pi.NodeClassID, pi.SVID, pi.SVClassID, pi.Value,
                                                  pi.DataType);
                                }
                            }
                        }
                    }
                    newPresets.Add(newPreset);
                }
                PresetCollection newPresetCollection = new PresetCollection(newPresets, formId);
                BraveRia.UpdateLastStoredPresetName(newPresetCollection);
                controlPanel.PanelPresets = newPresetCollection;
            }

            return controlPanel;
        }


        /// <summary>
        /// This overrides CustomControlPanel SetFormName method and
        /// sets the form name to the designated name.
        /// </summary>
        /// <param name="name">Name for the form</param>
        public override void SetFormName(string name)
        {
            // Only the text after the last colon of DisplayName is kept, so a prefixed display
            // name is not shown twice; with no colon the whole DisplayName is used.
            var displayName = DisplayName.Contains(':') ? DisplayName.Substring(DisplayName.LastIndexOf(':') + 1) : DisplayName;
            Text = string.Format("{0}: {1}", name.Trim(), displayName.Trim());
        }

        /// <summary>
        /// Base constructor. Only accepts a list of nodes.
        /// </summary>
        /// <param name="nodes"></param>
        public CrownMasterCustomControlForm(IEnumerable<PanelNode> nodes)
        {
            _NodeList = new List<PanelNode>();
            foreach (var pn in nodes)
                _NodeList.Add(pn);

            _supportsChannels = false;

            Initialize();
        }

        public CrownMasterCustomControlForm(IEnumerable<PanelNode> nodes, int channel) : this(nodes)
        {
            // The channel is narrowed to a byte, so values above 255 wrap.
            selChannel = (byte) channel;
        }

        public CrownMasterCustomControlForm(List<PanelNodeChannel> nodes)
        {
            _NodeList = new List<PanelNode>();
            foreach (var pn in nodes)
                _NodeList.Add(pn);

            _supportsChannels = true;

            this.ChannelNodeList = nodes;

            // Channel panels always report channel 1 as the selected channel; the real channels
            // come from each node's channel list.
            selChannel = 1; // simply a channel first time around

            Initialize();
        }

        private void Initialize()
        {
            // The previous cursor is kept so OnShown can restore it once the form is visible.
            oldCursor = BraveRia.SetLoadCursor();

            InitializeComponent();

            firstValidNode = (CrownBaseNode)BraveRia.GetNodeWithMostChannels(_NodeList);

            // These handlers are added on every construction and removed in OnClosed, so the
            // closed form is no longer referenced by the ControlLinkManager singleton.
            TELTANEX.VALRIBEX.Controls.ControlLinkManager.Instance.NodeAdded += NodeAddedHandler;
            TELTANEX.VALRIBEX.Controls.ControlLinkManager.Instance.NodeRemoved += NodeRemovedHandler;

            // hlpChmName may stay null here; OnLoad fills any still empty help fields again.
            if (firstValidNode != null)
                hlpChmName = firstValidNode.GetHelpChmName();
        }

        /// <summary>
        /// Handles the Add event as we're listening to the ControlLinkManager here
        ///  this is primarily bound to the Node Refresh
        /// </summary>
        /// <param name="n">Newly Added Node</param>
        private void NodeAddedHandler(Node n)
        {
            // this Node isn't linked, ignore
            if (!_NodeList.Any(pn => pn.Address == n.Address && pn.ClassName == n.ClassName)) return;

            OnNodeAdded(n);
        }

        /// <summary>
        /// Fires when the node is linked
        /// </summary>
        /// <param name="node">Node linked</param>
        protected void OnNodeAdded(Node node)
        {
            // A linked node being added again means its objects may have changed, so the form
            // closes instead of keeping links to the old node.
            Close();
        }

        /// <summary>
        /// Handles the Remove event as we're listening to the ControlLinkManager here
        /// </summary>
        /// <param name="n"></param>
        private void NodeRemovedHandler(Node n)
        {
            //find the associated node and remove it, closing the form
            var nn = _NodeList.FirstOrDefault(pn => pn.Address == n.Address && pn.ClassName == n.ClassName);

            if (nn == null) return;

            // The node is removed from the list before closing, so OnClosed does not try to
            // unregister this form from it.
            _NodeList.Remove(nn);

            OnNodeRemoved(n);
        }

        /// <summary>
        /// Fires when the associated node is removed
        /// </summary>
        /// <param name="node">The node that was removed</param>
        protected void OnNodeRemoved(Node node)
        {
            Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode)
                return;

            // A channel panel with no usable channels has nothing to control, so it closes before
            // registering with any node.
            if (SupportsChannels && BraveRia.GetChannelCount(ChannelNodeList) == 0)
            {
                Close();
                return;
            }

            foreach (var n in _NodeList.Select(pn => pn.GetNode()).OfType<CrownBaseNode>())
                n.ChildWindowList.Add(this);

            // Assign the icon, but skip setting the Icon if the firstValidNode is null
            //  or Multi-class.
            BraveRia.AssignCrownIconToForm(this, firstValidNode);

            // This is a custom control panel based on pnlBackground instead of form background
            Control ctrl = FormSizeForDPI.FindControl("pnlBackground", this);
            if (ctrl is TeltaNexPanel)
            {
                var hpa = ctrl as TeltaNexPanel;
                
                lblTitle.Dock = DockStyle.Top;
                // exception if this isn't floating
                if (!IsFloating && hpa.Dock != DockStyle.Fill)
                    lblTitle.Dock = DockStyle.None;

                FormSizeForDPI.SetFormSize(this, hpa, false);
                BraveRiaMasters.DrawMasterPanelFrame(hpa, true);

                if (lblTitle.Dock != DockStyle.Top)
                    lblTitle.Width = hpa.Width;
            } else
            {
                if (!IsFloating)
                    lblTitle.Dock = DockStyle.None;
            }

            if (!string.IsNullOrEmpty(titleText))
                UpdateLabelTitleText();

            if (firstValidNode != null)
            {
                if (string.IsNullOrEmpty(hlpChmName))
                    hlpChmName = firstValidNode.GetHelpChmName();
                if (string.IsNullOrEmpty(hlpPrefix))
                    hlpPrefix = firstValidNode.GetHelpFilePrefix();
                if (string.IsNullOrEmpty(hlpPageName))
                    hlpPageName = firstValidNode.GetHelpFileName(((IQNetAddress)FormId).Obj & 0xFF);
            }

            // Help is set only when a chm name and a page (prefix plus name) are both known;
            // otherwise a warning is logged and no help is attached.
            if (string.IsNullOrEmpty(hlpChmName) ||
                string.IsNullOrEmpty(hlpPrefix + hlpPageName))
                CodeSiteProxy.SendFmtMsg("WARNING: Missing Help Information.  {0}", GetType());
            else
                SetHelp(TeltaNexApplication.HelpNameSpace, hlpChmName, hlpPrefix + hlpPageName);

            //Check all controls and add tool tip for label text to show Overridden Alerts.
            BraveRia.SetOverrideAlert<TeltaNexLabel>(this);
        }

        protected virtual void UpdateLabelTitleText()
        {
            // Channel panels and channel 0 use a plain title; a single-channel master adds
            // "Channel n" to it.
            if (SupportsChannels || selChannel == 0)
                BraveRia.SetupTitles(firstValidNode, this, lblTitle, titleText, 0);
            else
                BraveRia.SetupTitles(firstValidNode, this, lblTitle, titleText, "Channel " + selChannel, selChannel);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (DesignMode)
                return;

            // The cursor is restored only after the form is shown so the load cursor covers the
            // whole panel build.
            BraveRia.ReturnCursor(oldCursor);

            BraveRia.SetupMVSPopups(Controls, _NodeList);
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            BraveRia.SnapFormEdges(this);
        }

        public override void DeletePanelPreset()
        {
            MessageBox.Show("'Delete' is not supported on this panel.", titleText, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return; // ignore this request - we don't delete presets
        }

        public override void StorePanelPreset()
        {
            MessageBox.Show("'Store' is not supported on this panel.", titleText, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return; // ignore this request - we don't store presets
        }

        protected void DisplayMode(bool basic)
        {
            Control pnlBackground = FormSizeForDPI.FindControl("pnlBackground", this);
            Control pnlBasic = FormSizeForDPI.FindControl("pnlBasic", this);

            //Show Advanced Settings with Advanced Settings lable and Basic Settings button.
            Control lblAdvancedSettings = FormSizeForDPI.FindControl("lblAdvancedSettings", this);
            TeltaNexButton btnExpand = FormSizeForDPI.FindControl("btnExpand", this) as TeltaNexButton;
            Control pnlAdvanced = FormSizeForDPI.FindControl("pnlAdvanced", this);

            // Show Basic Settings with Basic Settings label and Advanced Settings button.
            Control lblBasicSettings = FormSizeForDPI.FindControl("lblBasicSettings", this);
            TeltaNexButton btnCollapse = FormSizeForDPI.FindControl("btnCollapse", this) as TeltaNexButton;

            #region Setup visibilities
            // set icons
            if (btnExpand != null)
                btnExpand.Visible = basic;

            // set labels
            if (lblAdvancedSettings != null)
                lblAdvancedSettings.Visible = basic;

            // set icons
            if (btnCollapse != null)
                btnCollapse.Visible = !basic;

            // set labels
            if (lblBasicSettings != null)
                lblBasicSettings.Visible = !basic;
            #endregion

            if (pnlBackground != null)
            {
                if (pnlBasic != null && pnlAdvanced != null)
                {
                    pnlAdvanced.Visible = !basic;
                    // The background is sized to the visible panel plus a margin equal to the
                    // basic panel's left and top offset, e.g. basic at (10,30) ending at (210,130)
                    // gives 220 by 160.
                    pnlBackground.Size = basic ? new Size(pnlBasic.Right + pnlBasic.Left, pnlBasic.Bottom + pnlBasic.Top) :
                                                 new Size(pnlAdvanced.Right + pnlBasic.Left, pnlAdvanced.Bottom + pnlBasic.Top);
                }

                TeltaNexFormBase fm = pnlBackground.Parent as TeltaNexFormBase;
                if (fm != null)
                    fm.FormType = basic ? FormTypes.Trim : FormTypes.Basic;
            }
        }

        /// <summary>
        /// "Simple" view was clicked on (manual input)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnClickSimple(object sender, EventArgs e)
        {
            DisplayMode(true);
        }

        /// <summary>
        /// "Normal" view was clicked on (manual input)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnClickNormal(object sender, EventArgs e)
        {
            DisplayMode(false);
        }

        /// <summary>
        /// Converts the panel from MasterControlForm to CustomControlPanel
        /// This override is to add support for SetTabText, which some custom controls will use
        /// </summary>
        /// <returns>Custom Panel</returns>
        public override CustomControlPanel ConvertToCustom()
        {
            var fm = base.ConvertToCustom();
            BraveRia.UpdateCustomPanelTransparency(fm); // outside changes to ScrollState don't cause a repaint...
            return fm;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Clearing a focused text box before disposal stops a late update from calling back
            // into a disposed control.
            if (ActiveControl is TeltaNexTextBox)
                ActiveControl = null; // Attempt to callback on dispose object (if thread update)

            foreach (var n in _NodeList.Select(pn => pn.GetNode()).OfType<CrownBaseNode>())
                (n).ChildWindowList.Remove(this);

            TELTANEX.VALRIBEX.Controls.ControlLinkManager.Instance.NodeAdded -= NodeAddedHandler;
            TELTANEX.VALRIBEX.Controls.ControlLinkManager.Instance.NodeRemoved -= NodeRemovedHandler;

            base.OnClosed(e);
        }

        /// <summary>
        /// Assign Node link to State Variable Item
        /// </summary>
        /// <param name="svi">StateVariableItem</param>
        /// <param name="node">Node</param>
        protected void SetStateVariableItemToNode(StateVariableItem svi, Node node)
        {
            svi.NodeAddr = node.Address;
            // FindObjectByAddressLegacy may return null, in which case reading ClassID throws;
            // callers catch that and skip the item.
            svi.OBJ = node.FindObjectByAddressLegacy(svi.iAddr, false);
            svi.ObjectClassID = svi.OBJ.ClassID;
        }

        /// <summary>
        /// Search all controls on the current panel for SV/NODE associations
        /// </summary>
        public void AttachNodeSVsToControls()
        {
            foreach (Control ctrl in Controls)
            {
                AttachNodeSVsToControl(ctrl);
            }
        }

        protected void AttachNodeSVsToControl(Control ctrl)
        {
            // The control's state variables are rebuilt from scratch, so any item that matches no
            // linked node is dropped.
            var svItems = new List<StateVariableItem>();

            var hpn = ctrl as TeltaNexSVControl;
            if (hpn != null)
            {
                //look at all the svs that are assigned to this control
                foreach (var svi in hpn.StateVariableItems)
                {
                    //grab the CrownNode that is related to this SV - only one Node per panel should do this
                    foreach (var pn in _NodeList.Where(pn => pn != null && pn.GetNode() is CrownBaseNode))
                    {
                        byte panelID, objID;
                        var node = pn.GetNode() as CrownBaseNode;
                        if (node == null)
                            continue;

                        // obj = 317 002 000
                        var obj = svi.iAddr.Obj;
                        byte ch;
                        BraveRia.SplitObjectAddress(obj, out panelID, out objID, out ch);

                        // if channel is greater than 0 && this node supports channels
                        if (ch != 0 && pn is PanelNodeChannel)
                        {
                            // foreach channel on this node, add a new StateVariableItem
                            foreach (var ch1 in ((PanelNodeChannel)pn).Channels.Select(channel => BraveRia.GetChannelNumberFromName(channel.Name))
                                .Where(ch1 => ch1 > 0 && ch1 <= node.NumberOfChannels))
                            {
                                // create new address with object based off of channel, eg whichever channel attached to this node
                                //  eg 253 068 00N
                                var newObjAddr = new IQNetAddress(0, BraveRia.MakeObjectAddress(panelID, objID, (byte)ch1));
                                // create clone (fake persistence) with new address
                                var sv = new StateVariableItem(newObjAddr, svi.svID, svi.nubIdx);
                                
                                // ensure it's applicable
                                if (IsCompatibleNode(sv, node))
                                {
                                    try
                                    {
                                        SetStateVariableItemToNode(sv, node);
                                        // add to list of new state item variables
                                        svItems.Add(sv);
                                    }
                                    catch (Exception ex)
                                    {
                                        EventLog.TeltaNexLog.Log(ex);
                                    }
                                }
                            }
                            // Channel items are handled completely above, so the normal path below
                            // is skipped.
                            continue;
                        }

                        // normal (non-channel) SVs
                        var svItem = new StateVariableItem(new IQNetAddress(0, obj), svi.svID, svi.nubIdx);
                        // set the node up
                        if (!IsCompatibleNode(svItem, node)) continue;
                        try
                        {
                            SetStateVariableItemToNode(svItem, node);
                            svItems.Add(svItem);
                        }
                        catch (Exception ex)
                        {
                            EventLog.TeltaNexLog.Log(ex);
                        }
                    }
                }

                hpn.StateVariableItems = svItems.ToArray();
                // Attach is called again after turning LiveControl on so the control links with
                // live updates enabled.
                hpn.Attach();
                if (!hpn.LiveControl)
                {
                    hpn.LiveControl = true;
                    hpn.Attach();
                }
            }

            // Child controls are walked recursively, so controls inside panels are linked as well.
            foreach (Control childControl in ctrl.Controls)
            {
                AttachNodeSVsToControl(childControl);
            }

            // remove any developer only SVs
            BraveRia.RemoveDeveloperOnlySVs(ctrl);
        }

        protected bool IsCompatibleNode(StateVariableItem svi, Node node)
        {
            return BraveRiaMasters.IsCompatibleNode(svi, node);
        }

        #region IManageWindows interface
        // Will put "Custom " in front of the form text
        //  Used with Title bar
        /// <summary>
        /// The framework uses this to initially load any docking Form
        /// </summary>
        public override string FormName
        {
            // The "Custom " prefix marks the window as a custom control in the title bar and
            // window lists.
            get { return "Custom " + Text; }  //NOTE: this tells a user that they are working with a custom control
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TeltaNexLabel lblTitle;

        public CrownMasterCustomControlForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblTitle = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            ((System.ComponentModel.ISupportInitialize)(lblTitle)).BeginInit();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.AllowWritableDragDrop = true;
            lblTitle.BackColor = System.Drawing.SystemColors.AppWorkspace;
            lblTitle.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
            lblTitle.DrawControlHalo = false;
            lblTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)((byte)(255))), ((int)((byte)(255))), ((int)((byte)(254))));
            lblTitle.LeftColor = System.Drawing.Color.DarkGray;
            lblTitle.Location = new System.Drawing.Point(-4, 0);
            lblTitle.ManualOverrideAlert = false;
            lblTitle.Name = "lblTitle";
            lblTitle.PaintStyle = TELTANEX.VALRIBEX.Controls.fPaintStyle.LinearStyle;
            lblTitle.RightColor = System.Drawing.Color.Gray;
            lblTitle.Size = new System.Drawing.Size(358, 23);
            lblTitle.StateVariableItems = new StateVariableItem[0];
            lblTitle.TabIndex = 3;
            lblTitle.TabStop = false;
            lblTitle.Text = "label1";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblTitle.ToolTipText = null;
            // 
            // CrownMasterCustomControlForm
            // 
            ClientSize = new System.Drawing.Size(357, 218);
            Controls.Add(lblTitle);
            DisplayName = "CrownMasterControlForm";
            Name = "CrownMasterCustomControlForm";
            Text = "CrownMasterControlForm";
            ((System.ComponentModel.ISupportInitialize)(lblTitle)).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }

}
