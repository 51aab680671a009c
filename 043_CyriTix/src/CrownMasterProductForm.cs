/*
 * Runs a master panel that controls a group of device nodes together. When it loads, it looks up
 * named controls (the preset buttons, the preset label, the help labels and the background panel)
 * and wires them up. It then hooks change handlers onto each CrownBaseNode's preset state
 * variables, so the preset label shows the shared preset and the store button's colors show
 * whether every node's presets are valid. Handlers added in OnLoad and OnNodeAdded are removed
 * again in OnClosed and OnNodeRemoved. Preset store and recall apply one dialog choice to every
 * node, after checking permission on each node. Copy and paste move clipboard objects from
 * CrownProgIcon controls into matching objects on each node, and channelized objects are spread
 * over each selected channel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;

using AccessControl;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using Foundation;
using Foundation.Interfaces;
using Utilities;
using EventLog;
using Raize.CodeSiteLogging;
using ControlPanels;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace CyriTix
{
    [Guid("ECD65D03-04D9-4681-ABC0-5F72E54282E1")]
    public class CrownMasterProductForm : TELTANEX.VALRIBEX.Controls.MasterChannelPanel
    {
        /// <summary>
        /// Nodes together with their channel selections. Only the channel constructor sets this;
        /// when the form is built from plain PanelNodes it stays null. OnLoad uses it for the
        /// channel-count warning, and it is handed to InitSVIDs after the channel dialog.
        /// </summary>
        protected List<TELTANEX.VALRIBEX.Controls.PanelNodeChannel> ChannelNodeList;
        /// <summary>
        /// The node with the most channels in _NodeList, picked in Initialize. It supplies the help
        /// names, the form icon, the class ID used for prog icon setup and the paste compatibility
        /// check. Null means no devices: the preset buttons do nothing, prog icons are left alone
        /// and a warning is shown.
        /// </summary>
        protected CrownBaseNode firstValidNode;
        /// <summary>
        /// Cursor returned when Initialize sets the load cursor; OnShown restores it once the form
        /// is visible.
        /// </summary>
        private Cursor oldCursor;
        private bool isItech = false;
        /// <summary>
        /// Preset label when the control named lblPresetSelect is a TeltaNexLabel.
        /// UpdateCurrentPresetName writes here first and uses _lblPresetSelectA only when this is
        /// null.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel _lblPresetSelect;
        /// <summary>
        /// Preset label when the control named lblPresetSelect is a TeltaNexAnnotation; its text
        /// goes into TextLines instead of Text.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexAnnotation _lblPresetSelectA;
        /// <summary>
        /// Located by name in OnLoad. PresetValidSVChanged passes it to the color update, so it can
        /// be null if the layout has no such button.
        /// </summary>
        protected TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton _btnPresetStore;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton _btnPresetRecall;
        /// <summary>
        /// Updated from the unit value of each Set on a last-preset state variable.
        /// </summary>
        private ushort currentPresetNr = 0;
        protected string hlpProvider;
        /// <summary>
        /// Help file name, topic prefix and page name, read from firstValidNode in Initialize.
        /// OnLoad joins prefix and page into the help topic.
        /// </summary>
        protected string hlpChmName;
        protected string hlpPrefix;
        protected string hlpPageName;
        private System.ComponentModel.IContainer components = null;

        #region constructors

        /// <summary>
        /// This is only used by the designer!  DO NOT USE!
        /// </summary>
        public CrownMasterProductForm() : base()
        {
            // The designer path skips Initialize, so firstValidNode stays null and no cursor or
            // help data is set up.
            InitializeComponent();
            // An empty list lets the loops over _NodeList in this class run without a null check
            // in the designer.
            _NodeList = new List<TELTANEX.VALRIBEX.Controls.PanelNode>();

        }

        /// <summary>
        /// Plain-node constructor: ChannelNodeList stays null and no NodeRemoved subscription is
        /// made, so only the channel constructor reacts to global node removal.
        /// </summary>
        public CrownMasterProductForm(List<TELTANEX.VALRIBEX.Controls.PanelNode> nodes) : base(nodes)
        {
            Initialize();
        }

        public CrownMasterProductForm(List<TELTANEX.VALRIBEX.Controls.PanelNodeChannel> nodes) : base(nodes)
        {
            // Trims each node's channel selection to what the device has. A node reporting 4
            // channels keeps Output1 to Output4 of the eight channels from GetDefaultChannels. A
            // node whose GetNode returns null keeps all of its channels.
            foreach (TELTANEX.VALRIBEX.Controls.PanelNodeChannel node in nodes)
            {
                Node n = node.GetNode();
                if (n != null)
                {
                    // The first ToList takes a snapshot, so removing from node.Channels inside the
                    // loop does not change the sequence being enumerated.
                    foreach (TELTANEX.VALRIBEX.Storage.Channel chan in node.Channels.ToList().Where(channel => channel.Number > n.NumberOfChannels).ToList())
                    {
                        node.Channels.Remove(chan);
                    }
                }
            }
            // Assigned after trimming and before Initialize, so later uses see only channels the
            // device supports.
            this.ChannelNodeList = nodes;
            Initialize();

            // Global subscription, removed again in OnClosed. Delegate removal matches on target
            // and method, so a new delegate instance still unsubscribes.
            ControlLinkManager.Instance.NodeRemoved += new NodeEventDelegate(NodeRemovedHandler);
        }

        private void Initialize()
        {
            // The load cursor is set before the components are built. It stays active until
            // OnShown hands oldCursor back.
            oldCursor = BraveRia.SetLoadCursor();
            InitializeComponent();

            // The node with the most channels becomes the reference node. If none is found, the
            // help fields stay null, and OnLoad then logs a help warning and shows the no-devices
            // message.
            firstValidNode = (CrownBaseNode)BraveRia.GetNodeWithMostChannels(_NodeList);
            if (firstValidNode == null)
                return;

            // Help names come only from the reference node, so a panel that mixes device types
            // shows that node's help.
            hlpChmName = firstValidNode.GetHelpChmName();
            hlpPrefix = firstValidNode.GetHelpFilePrefix();
            hlpPageName = firstValidNode.GetHelpFileName(9999);
        }

        public override List<TELTANEX.VALRIBEX.Storage.Channel> GetDefaultChannels()
        {
            // Eight output channels named Output1 to Output8 and numbered 1 to 8. The channel
            // constructor removes any above a node's NumberOfChannels.
            return Enumerable.ToList(Enumerable.Select(new int[] { 1, 2, 3, 4, 5, 6, 7, 8 }, c => new TELTANEX.VALRIBEX.Storage.Channel("Output" + c, c, eChannelType.Output)));
        }

        #endregion
  
        #region overridden methods

        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, so the base class setup is done before this form looks up
            // its named controls.
            base.OnLoad(e);

            // In the designer, none of the node, help or control wiring below runs.
            if (DesignMode)
                return;

            // Warns only for channel-capable panels whose selections hold no OutputN channel.
            // GetChannelCount counts only the names Output1 to Output8, with or without a space.
            if(this.SupportsChannels && BraveRia.GetChannelCount(ChannelNodeList) == 0)
                MessageBox.Show("WARNING: No channels selected.");

            //add this form as a child to all of the nodes
            foreach (CrownBaseNode node in _NodeList.Select(pn => pn.GetNode()).OfType<CrownBaseNode>())
                node.ChildWindowList.Add(this);

            // Icon chosen from the reference node, which may be null at this point.
            BraveRia.AssignCrownIconToForm(this, firstValidNode);

            // Prefix and page are checked combined, so either one being non-empty is enough. A
            // missing help file name alone triggers the log warning.
            if (string.IsNullOrEmpty(hlpChmName) || string.IsNullOrEmpty(hlpPrefix + hlpPageName))
            {
                CodeSiteProxy.SendFmtMsg("WARNING: Missing Help Information.  {0}", this.GetType());
            }
            else
            {
                // Help topic is the prefix with the page name appended.
                base.SetHelp(Utilities.TeltaNexApplication.HelpNameSpace, hlpChmName, hlpPrefix + hlpPageName);
            }


            // In tablet mode, each top-level control of the form is passed to the fader helper.
            if (InTabletMode)
                foreach (Control ctrl in this.Controls)
                    BraveRia.ExtendFaderSensitivity(ctrl);


            // Controls are found by name, so a layout without a given control just skips it. Only
            // a TeltaNexOnOffButton is wired; it is made non-draggable and OverrideAlert is set.
            Control ctrl_ = FormSizeForDPI.FindControl("btnPresetStore", this);
            if (ctrl_ is TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton)
            {
                _btnPresetStore = ctrl_ as TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton;
                _btnPresetStore._IsDragable = false;
                _btnPresetStore.OverrideAlert = true;
                _btnPresetStore.Click += new EventHandler(btnPresetStore_Click);
            }

            // Same wiring for recall. Its click handler checks PRESET_READ rather than
            // PRESET_WRITE.
            ctrl_ = FormSizeForDPI.FindControl("btnPresetRecall", this);
            if (ctrl_ is TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton)
            {
                _btnPresetRecall = ctrl_ as TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton;
                _btnPresetRecall._IsDragable = false;
                _btnPresetRecall.OverrideAlert = true;
                _btnPresetRecall.Click += new EventHandler(btnPresetRecall_Click);
            }

            // lable shows current preset to be used (lable can be either TeltanexLabel(MasterPanel) or TeltaNexAnnotation(MasterPanel_Mx4))
                Control lblPresetSel = FormSizeForDPI.FindControl("lblPresetSelect", this);

                // if lable exists, make it visible
                if (lblPresetSel != null)
                {
                    // The label is made visible whichever of the two types it turns out to be.
                    lblPresetSel.Visible = true;

                    // Mastepanel
                    if (lblPresetSel is TeltaNexLabel)
                    {
                        // TeltaNexLabel variant, set through Text.
                        _lblPresetSelect = lblPresetSel as TeltaNexLabel;
                        _lblPresetSelect._IsDragable = false;
                        _lblPresetSelect.Text = "Master Preset Control";
                    }
                    
                    // Mastepanel_Mx4
                    if (lblPresetSel is TeltaNexAnnotation)
                    {
                        // TeltaNexAnnotation variant, set through TextLines as a single line.
                        _lblPresetSelectA = lblPresetSel as TeltaNexAnnotation;
                        _lblPresetSelectA._IsDragable = false;
                        _lblPresetSelectA.TextLines = new string[] { "Master Preset Control" };
                    }
                }

            // Both lblHelp and lblModelName open the panel configuration dialog on double-click.
            // Only the TeltaNexLabel form is locked against dragging.
            Control ctrl1 = FormSizeForDPI.FindControl("lblHelp", this);

            if (ctrl1 != null)
            {
                ctrl1.DoubleClick += new EventHandler(lblHelp_DoubleClick);
                if (ctrl1 is TeltaNexLabel)
                {
                    ((TeltaNexLabel)ctrl1)._IsDragable = false;
                }
            }

            ctrl1 = FormSizeForDPI.FindControl("lblModelName", this);

            if (ctrl1 != null)
            {
                ctrl1.DoubleClick += new EventHandler(lblHelp_DoubleClick);
                if (ctrl1 is TeltaNexLabel)
                {
                    ((TeltaNexLabel)ctrl1)._IsDragable = false;
                }
            }

            // DPI sizing runs only when the background is a TeltaNexPanel; otherwise the form
            // keeps its designer size.
            Control pnlBackground_ = FormSizeForDPI.FindControl("pnlBackground", this);
            if (pnlBackground_ is TeltaNexPanel)
            {
                TeltaNexPanel pnlBackground = pnlBackground_ as TeltaNexPanel;
                // set the background bmp to the requested DPI.
                FormSizeForDPI.SetFormSize(this, pnlBackground, false);
            }
   
            // Must come after the label lookup above, so the no-devices text lands on whichever
            // label variant was found.
            if (firstValidNode == null)
            {
                if (_lblPresetSelect != null)
                {
                    _lblPresetSelect.Text = "No Devices Connected.";
                }
                else if (_lblPresetSelectA != null)
                {
                    _lblPresetSelectA.TextLines = new string[] { "No Devices Connected." };
                }

                BraveRia.ShowWarningMessage(this, "There are no devices connected to this Master Panel.");
            }
            

            //create a change handler, that is attached to all the different nodes.
            InitializeChangeHandlers();

            //Setup CrownProgIcons
            foreach (Control c in this.Controls)
            {
                // Recurses into child controls, so icons nested in panels are set up too. This and
                // InitConvertToCustom, which follows, rely on the preset and help controls already
                // having been located above.
                InitializeCrownProgIcon(c);
                
            }

            // Custom panel conversion
            InitConvertToCustom();

            // Set control override alert
            BraveRia.SetOverrideAlert<TeltaNexLabel>(this);

            // attaches control to devices SVs.
            BraveRia.AttachControls(this);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (DesignMode)
                return;

            // The window title comes from the panel's stored name, replacing the empty Text set in
            // InitializeComponent.
            this.Text = _Name;

            // Restores the cursor saved in Initialize now that loading is visibly finished.
            BraveRia.ReturnCursor(oldCursor);

            // Builds a message with Msg 0x85 for this window and sends it straight to
            // base.WndProc, so any WndProc override in this class or a subclass is skipped.
            Message m = new Message();
            m.Msg = 0x85;
            m.HWnd = this.Handle;
            base.WndProc(ref m);

            // Popups are set up over top-level controls against the current node list.
            BraveRia.SetupMVSPopups(this.Controls, _NodeList);
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            // After a user resize, the form's edges are snapped.
            BraveRia.SnapFormEdges(this);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Unhooks preset handlers from every node still in _NodeList before the form leaves
            // the nodes' child lists.
            UninitializeChangeHandlers();
            ControlLinkManager.Instance.NodeRemoved -= new NodeEventDelegate(NodeRemovedHandler);

            //remove this form from all of the nodes
            foreach (CrownBaseNode node in _NodeList.Select(pn => pn.GetNode()).OfType<CrownBaseNode>())
                node.ChildWindowList.Remove(this);

            // Detaches this form's close handler from each child form still listed.
            foreach (TeltaNexFormBase form in _childForms)
                form.FormClosed -= new FormClosedEventHandler(ChildFormClosed);

            // The base close runs last, after all detaching above.
            base.OnClosed(e);
        }

        #endregion

        #region node setup code

        /// <summary>
        /// Hooks preset handlers for each CrownBaseNode in _NodeList; other node types and null
        /// nodes are filtered out by OfType.
        /// </summary>
        protected virtual void InitializeChangeHandlers()
        {
            foreach (CrownBaseNode node in _NodeList.Select(pn => pn.GetNode()).OfType<CrownBaseNode>())
                InitChangeHandlersForOneNode(node);
        }

        /// <summary>
        /// A node added later gets the same preset handlers as nodes present at load, but only if
        /// it is a CrownBaseNode.
        /// </summary>
        protected override void OnNodeAdded(Node node)
        {
            base.OnNodeAdded(node);

            CrownBaseNode cbNode = node as CrownBaseNode;
            if (cbNode != null)
            {
                InitChangeHandlersForOneNode(cbNode);

            }
        }

        /// <summary>
        /// Nodes without a preset object get no handlers. Each handler is called once right after
        /// it is attached, with eSvChangeType.Set, so the label and button colors reflect current
        /// values without waiting for a device change.
        /// </summary>
        protected virtual void InitChangeHandlersForOneNode(CrownBaseNode node)
        {
            Object presetObject = node.GetPresetObject();
            if (presetObject == null)
                return;

            //attach change handler to LastPresetSV
            if (presetObject.StateVariables.Contains(node.GetLastPresetSVID()))
            {
                // Last-preset handler, followed by an immediate call that refreshes the preset
                // label.
                presetObject.StateVariables[node.GetLastPresetSVID()].SvChanged += new SvChangeHandler(LastPresetSVChanged);
                LastPresetSVChanged(this, presetObject.StateVariables[node.GetLastPresetSVID()], eSvChangeType.Set);
            }

            //attach change handlers to the PresetNameSV's
            ushort[] presetNameIDs = node.GetPresetNameIDs();
            // A null ID array skips name handlers. IDs that the preset object does not hold are
            // filtered out, so lookups by index cannot miss.
            if (presetNameIDs != null)
            {
                foreach (ushort index in presetNameIDs.Where(index => presetObject.StateVariables.Contains(index)))
                    presetObject.StateVariables[index].SvChanged += new SvChangeHandler(PresetNameSVChanged);
            }

            //attach change handler to PresetValidSV
            if (presetObject.StateVariables.Contains(node.GetPresetValidSVID()))
            {
                // Validity handler, followed by an immediate call that recolors the store button
                // from all nodes.
                presetObject.StateVariables[node.GetPresetValidSVID()].SvChanged += new SvChangeHandler(PresetValidSVChanged);
                this.PresetValidSVChanged(this, presetObject.StateVariables[node.GetPresetValidSVID()], eSvChangeType.Set);
            }
        }

        /// <summary>
        /// Mirror of InitializeChangeHandlers over the current _NodeList.
        /// </summary>
        protected virtual void UninitializeChangeHandlers()
        {
            foreach (CrownBaseNode node in _NodeList.Select(pn => pn.GetNode()).OfType<CrownBaseNode>())
                UninitChangeHandersForOneNode(node);
        }

        /// <summary>
        /// Reacts only to nodes on this panel, matched by key. The node is dropped from _NodeList
        /// first, so later loops no longer see it. base.OnNodeRemoved is called directly, so this
        /// class's OnNodeRemoved override (unhook and Close) is not reached from here.
        /// </summary>
        private void NodeRemovedHandler(Node n)
        {
            PanelNode pn = _NodeList.FirstOrDefault(p => n.Key.Equals(p.NodeKey));
            if (pn != null)
            {
                _NodeList.Remove(pn);
                base.OnNodeRemoved(n);
            }
        }

        protected override void OnNodeRemoved(Node node)
        {
            // Base handling first, then this node's handlers are removed and the form closes. Any
            // node leaving therefore ends the panel, and OnClosed unhooks the rest.
            base.OnNodeRemoved(node);

            CrownBaseNode cbNode = node as CrownBaseNode;
            if (cbNode != null)
            {
                UninitChangeHandersForOneNode(cbNode);
            }

            Close();
        }

        /// <summary>
        /// Removes exactly the handlers that InitChangeHandlersForOneNode adds, with the same ID
        /// checks, so it is harmless on a node that never had them attached.
        /// </summary>
        protected virtual void UninitChangeHandersForOneNode(CrownBaseNode node)
        {
            Object presetObject = node.GetPresetObject();
            if (presetObject != null)
            {
                //unattach change handler to LastPresetSV
                if (presetObject.StateVariables.Contains(node.GetLastPresetSVID()))
                {
                    presetObject.StateVariables[node.GetLastPresetSVID()].SvChanged -= new SvChangeHandler(LastPresetSVChanged);
                }

                //unattach change handlers to the PresetNameSV's
                ushort[] presetNameIDs = node.GetPresetNameIDs();
                if (presetNameIDs != null)
                    foreach (ushort index in presetNameIDs.Where(index => presetObject.StateVariables.Contains(index)))
                            presetObject.StateVariables[index].SvChanged -= new SvChangeHandler(PresetNameSVChanged);

                //unattach change handler to PresetValidSV
                if (presetObject.StateVariables.Contains(node.GetPresetValidSVID()))
                    presetObject.StateVariables[node.GetPresetValidSVID()].SvChanged -= new SvChangeHandler(PresetValidSVChanged);
            }
        }

        #endregion
              
        #region Crown Namespace Utility functions
        
        public void InitializeCrownProgIcon(Control c)
        {
            // With no reference node, the method returns before recursing, so nested icons are
            // left as they are.
            if (this.firstValidNode == null)
                return;

            if (c is CrownProgIcon)
            {
                CrownProgIcon crownProgIcon = c as CrownProgIcon;
                // The reference node's class ID decides the setup. Classes listed here get copy
                // and paste handlers and the reference node. Any other class has copy and paste
                // turned off on the icon.
                switch (this.firstValidNode.NodeManager.ClassID)
                {
                    case 32:
                    case 33:
                    case 46:
                    case 47:
                    case 48:
                    case 76:
                    case 134:
                    case 135:
                    case 137:
                    case 138:
                    case 140:
                    case 142:
                    case 143:
                    case 147:
                    case 209:
                    case 218:
                    case 219:
                    case 224:
                    case 225:
                    case 226:
                    case 227:
                    case 231:
                        crownProgIcon.CopySelected += new CopyPasteHandler(CopyCrownObject);
                        crownProgIcon.PasteSelected += new CopyPasteHandler(PasteCrownObject);

                        crownProgIcon.Node = this.firstValidNode;
                        break;
                    default:
                        crownProgIcon.AllowCopyPaste = false;
                        break;
                }
            }

            // Walks the whole control tree. Non-icon controls are passed through so their children
            // are still visited.
            foreach (Control c_ in c.Controls)
                this.InitializeCrownProgIcon(c_);
        }

        #endregion

        #region virtual methods for Custom Panels

        /// <summary>
        /// Override this method to provide initialization of the SVIDs
        /// </summary>
        protected virtual void InitSVIDs()
        {
        }

        /// <summary>
        /// Override this method to provide initialization of the SVIDs
        /// </summary>
        /// <param name="nodes"></param>
        protected virtual void InitSVIDs(List<PanelNodeChannel> nodes)
        {
        }

        /// <summary>
        /// Override this method to provide the full screen popup for this custom panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void lblHelp_DoubleClick(object sender, EventArgs e)
        {
            // True when access control is off, or when it is on and the current user is an admin.
            if ((AccessControl.CheckPoint.IsAccessControlEnabled() && AccessControl.CheckPoint.IsCurrentUserAdmin()) || !AccessControl.CheckPoint.IsAccessControlEnabled())
            {
                if (this.SupportsChannels)
                {
                    // Channel panels open the channel picker; on OK, InitSVIDs gets the channel
                    // node list.
                    MasterControlPanelChannelForm f = new MasterControlPanelChannelForm(this.PanelName);

                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        InitSVIDs(this.ChannelNodeList);
                    }
                }
                else
                {
                    // Device-only panels open the device picker; on OK, the no-argument InitSVIDs
                    // runs.
                    MasterControlPanelDevices f = new MasterControlPanelDevices(base.PanelName, MasterPanelPresenter.Instance);

                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        InitSVIDs();
                    }
                }

            }

        }

        /// <summary>
        /// Update current preset name labels. For legacy and Mx4 panels.
        /// </summary>
        protected void UpdateCurrentPresetName()
        {
            // presetNr 0 and an empty presetName mean "not set yet". The first node with a preset
            // object fills them, and later nodes are compared against it.
            string presetName = "";
            ushort presetNr = 0;
            bool diffNr = false;
            bool diffName = false;
            foreach (TELTANEX.VALRIBEX.Controls.PanelNode pn in _NodeList)
            {
                CrownBaseNode node = pn.GetNode() as CrownBaseNode;
                if (node != null)
                {
                    Object presetObject = node.GetPresetObject();
                    if (presetObject != null)
                    {
                        ushort lastPresetSVID = node.GetLastPresetSVID();
                        // Value is unboxed as a byte and then widened, so this state variable must
                        // hold a byte. The preset number then selects the name variable through
                        // PresetNameID.
                        ushort _lastPresetNr = (byte)presetObject.StateVariables[lastPresetSVID].Value;
                        ushort presetNameSVID = node.PresetNameID(_lastPresetNr);
                        string _presetName = (string)presetObject.StateVariables[presetNameSVID].Value;

                        // For example, two nodes both on preset 3 named "Show" give "3: Show". If
                        // the second is on preset 5, the result is "<Multiple Presets>". Both on 3
                        // but named "A" and "B" gives "3: <Multiple Names>". No node with a preset
                        // object gives "0: ".
                        if (presetNr == 0)
                        {
                            presetNr = _lastPresetNr;
                        }
                        else if (_lastPresetNr != presetNr)
                        {
                            diffNr = true;
                        }
                        if (presetName == "")
                        {
                            presetName = _presetName;
                        }
                        else if (_presetName != presetName)
                        {
                            diffName = true;
                        }
                    }
                }
            }
            // A preset-number mismatch takes precedence, so the name check only matters when all
            // numbers agree.
            string txt = diffNr ? "<Multiple Presets>" : string.Format("{0}: {1}", presetNr, diffName ? "<Multiple Names>" : presetName);

            // Masterpanel control
            if (_lblPresetSelect != null)
            {
                // Font size is adjusted for the text before it is assigned, for whichever label
                // variant exists.
                BraveRiaPresets.SetPresetNameFontSize(_lblPresetSelect, txt);
                _lblPresetSelect.Text = txt;
            }
            // Masterpanel_Mx4 control
            else if (_lblPresetSelectA != null)
            {
                BraveRiaPresets.SetPresetNameFontSize(_lblPresetSelectA, txt);
                _lblPresetSelectA.TextLines = new string[] { txt };
            }
        }

        /// <summary>
        /// StateVariable change handler for LastPresetSVID, method is common for the legacy and Mx4 panels.
        /// </summary>
        protected virtual void LastPresetSVChanged(object Sender, StateVariable sv, eSvChangeType type)
        {
            // Only Set changes count. The label is rebuilt from all nodes, not just the sender.
            if (type == eSvChangeType.Set)
            {
                this.currentPresetNr = (ushort)sv.UnitValue;
                UpdateCurrentPresetName();
            }
        }

        /// <summary>
        /// StateVariable change handler for PresetNameSV's, method is common for the legacy and Mx4 panels.
        /// </summary>
        protected void PresetNameSVChanged(object Sender, StateVariable sv, eSvChangeType type)
        {
            // A name change on any node rebuilds the combined label text.
            if (type == eSvChangeType.Set)
            {
                UpdateCurrentPresetName();
            }
        }

        /// <summary>
        /// StateVariable change handler for PresetValidSVID.
        /// </summary>
        protected virtual void PresetValidSVChanged(object Sender, StateVariable sv, eSvChangeType type)
        {
            // Validity is recomputed across all nodes rather than taken from the single sv that
            // changed.
            if (type == eSvChangeType.Set)
            {
                //determine if all the nodes have valid presets
                bool allTHeNodesHaveValidPresets = true;
                foreach (CrownBaseNode node in _NodeList.Select(pn => pn.GetNode()).OfType<CrownBaseNode>())
                {
                    Object presetObject = node.GetPresetObject();
                    if (presetObject != null)
                    {
                        ushort presetValidSVID = node.GetPresetValidSVID();
                        // A node is valid only when its validity value, unboxed as a byte, equals
                        // 1. Once the result is false, the && stops reading the remaining nodes.
                        // Nodes without a preset object are left out.
                        allTHeNodesHaveValidPresets = allTHeNodesHaveValidPresets && (byte)presetObject.StateVariables[presetValidSVID].Value == 1;
                    }
                }

                //update the button colors
                BraveRiaPresets.UpdateButtonColorsOnPresetValid(_btnPresetStore, allTHeNodesHaveValidPresets);

            }
        }

        /// <summary>
        /// Attaches the state variables of all the nodes to their controls.
        /// </summary>
        public override void AttachNodeSVsToControls()
        {
            // Only top-level controls are passed; this class's AttachNodeSVsToControl override
            // also strips developer-only state variables from each one.
            foreach (Control c in this.Controls)
                base.AttachNodeSVsToControl(c);
        }

        /// <summary>
        /// Moves the first OMNIDRIVE_CN node to index 0 by reordering the list in place. For
        /// example, [A, B, CN, D] becomes [CN, A, B, D]. Returns false and leaves the order
        /// unchanged when there is none. nodes[0] is read first, so the list needs at least one
        /// entry.
        /// </summary>
        public bool SupportCN(ref List<TELTANEX.VALRIBEX.Controls.PanelNode> nodes)
        {
            if(nodes[0].ClassID == (uint)eProductTypes.OMNIDRIVE_CN)
                return true;
            for (int i = 1; i < nodes.Count; i++)
            {
                if (nodes[i].ClassID == (uint)eProductTypes.OMNIDRIVE_CN)
                {
                    PanelNode temp = nodes[i];
                    nodes.RemoveAt(i);
                    nodes.Insert(0, temp);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same reordering as the PanelNode overload, applied to channel nodes.
        /// </summary>
        public bool SupportCN(ref List<TELTANEX.VALRIBEX.Controls.PanelNodeChannel> nodes)
        {
            if (nodes[0].ClassID == (uint)eProductTypes.OMNIDRIVE_CN)
                return true;
            for (int i = 1; i < nodes.Count; i++)
            {
                if (nodes[i].ClassID == (uint)eProductTypes.OMNIDRIVE_CN)
                {
                    PanelNodeChannel temp = nodes[i];
                    nodes.RemoveAt(i);
                    nodes.Insert(0, temp);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Initializes a control with the channel specified.
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="visible"></param>
        /// <param name="ch"></param>
        /// <param name="svid1"></param>
        /// <param name="svid2"></param>
        protected void InitializeControl(TeltaNexSVControl ctrl, bool visible, int ch, ushort svid1, ushort svid2)
        {
            // Channel 0 or 1 uses svid1; any other channel uses svid2.
            if (ch == 0 || ch == 1)
            {
                InitializeControl(ctrl, visible, svid1);
            }
            else
            {
                InitializeControl(ctrl, visible, svid2);
            }
        }

        protected void InitializeControl(TeltaNexSVControl ctrl, bool visible, ushort svid)
        {
            // A hidden control gets OverrideAlert and returns early, keeping whatever
            // StateVariableItems it already had.
            ctrl.Visible = visible;

            if (!visible)
            {
                ctrl.OverrideAlert = true;
                return;
            }

            TELTANEX.VALRIBEX.Controls.StateVariableItem svi;
            svi = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            svi.svID = svid;

            // Replaces the control's items with a single item that carries only the SV ID and no
            // object address.
            ctrl.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[1] { svi };
        }

        /// <summary>
        /// Initializes a control with the specified object and svid.
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="obj"></param>
        /// <param name="svid"></param>
        protected void InitializeControl(TeltaNexSVControl ctrl, Object obj, ushort svid)
        {
            //set up variables dependant upon svid
            ctrl.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[1] { new TELTANEX.VALRIBEX.Controls.StateVariableItem(obj, svid, 0) };
        }

        #endregion

        #region Form loading

        #region Master Control panel form loading

        /// <summary>
        /// Returns null here; subclasses that build child panels override it.
        /// </summary>
        public virtual TeltaNexFormBase PanelFactory(byte panel, int channel)
        {
            return null;
        }

        /// <summary>
        /// Returns null here; subclasses override it.
        /// </summary>
        public override MasterControlPanel FormFactory(FormId frmID)
        {
            return null;
        }

        protected override void AttachNodeSVsToControl(Control ctrl)
        {
            // Base binding first, then developer-only state variables are removed from the
            // control.
            base.AttachNodeSVsToControl(ctrl);

            BraveRia.RemoveDeveloperOnlySVs(ctrl);
        }

        protected override bool IsCompatibleNode(StateVariableItem svi, Node node)
        {
            // Node compatibility is decided by the shared master-panel rule, not the base class.
            return BraveRiaMasters.IsCompatibleNode(svi, node);
        }

        /// <summary>
        /// Displays a child form under a generated screen FormId, names it after this panel and
        /// registers it as a child. Any exception is logged and not rethrown.
        /// </summary>
        public void LaunchForm(TeltaNexFormBase childForm, int thisFormID, int channel)
        {
            try
            {
                if (childForm != null)
                {
                    //note: thisFormID must be 16 bits
                    int hostAddress = (int)(FormId.obj & 0xff);
                    // Adds three parts: the low byte of FormId.obj shifted left 16, the channel
                    // shifted left 8, and thisFormID. For example, 5, channel 2 and ID 3 give
                    // 327680 + 512 + 3 = 328195.
                    int formNum = thisFormID + (hostAddress << 16) + (channel << 8);
                    FormId frmId = new FormId(0, (byte)Utilities.enQNetLib.OBJ_TYPE.SCREEN, (uint)formNum);

                    // The proxy carries the child's available forms and type to the display panel.
                    FormProxy proxy = new FormProxy(childForm, frmId, childForm.FormsAvailable, childForm.FormType);
                    Utilities.TeltaNexApplication.IDisplayPanel.DisplayPanel(proxy);

                    // Both control form kinds take this panel's name so their titles follow it.
                    if(childForm is CrownMasterControlForm)
                        (childForm as CrownMasterControlForm).SetFormName(this.PanelName);

                    if (childForm is CrownMasterCustomControlForm)
                        (childForm as CrownMasterCustomControlForm).SetFormName(this.PanelName);

                    // Registers the form as a child of this panel. NameChanged and OnClosed work
                    // over _childForms.
                    AddChildForm(childForm);
                }
            }
            catch (Exception ex)
            {
                TeltaNexLog.Log(ex);
            }
        }

        #region Custom panel conversion support

        /// <summary>
        /// Launches a child form with the master panel source.
        /// Used only by custom panels to launch their custom forms
        /// </summary>
        /// <param name="childForm">TeltaNexFormBase format for any child form.</param>
        public override void LaunchForm(TeltaNexFormBase childForm)
        {
            // Unlike the three-argument overload, this one builds no FormId and does not call
            // DisplayPanel. It only names and registers the form.
            try
            {
                if (childForm != null)
                {
                    if (childForm is CrownMasterControlForm)
                        (childForm as CrownMasterControlForm).SetFormName(this.PanelName);

                    if (childForm is CrownMasterCustomControlForm)
                        (childForm as CrownMasterCustomControlForm).SetFormName(this.PanelName);

                    AddChildForm(childForm);
                }
            }
            catch (Exception ex)
            {
                TeltaNexLog.Log(ex);
            }
        }

        #endregion

        /// <summary>
        /// Plain accessor for isItech; nothing in this class reads it.
        /// </summary>
        protected bool IsItech
        {
            get { return isItech; }
            set { isItech = value; }
        }


        #endregion

        #endregion

        #region PRESET stuff

        /// <summary>
        /// Button tells all drivers to store their current product to the selected preset.
        /// </summary>
        private void btnPresetStore_Click(object sender, EventArgs e)
        {
            // With no reference node the button does nothing, not even opening the dialog.
            if (firstValidNode != null)
            {
                PresetStoreRecallDialog dialog = new PresetStoreRecallDialog(this._NodeList, true);
                dialog.ShowDialog(this);

                if (dialog.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The dialog index is zero-based and presets start at 1, so SelectedIndex 0
                    // stores preset 1.
                    ushort preset = (ushort)(dialog.SelectedIndex + 1);
                    
                    bool failed = false;
                    foreach (CrownBaseNode node in _NodeList.Select(pn => pn.GetNode()).OfType<CrownBaseNode>())
                    {
                        // Checked per node. A denied node is logged and skipped, the others still
                        // store, and one message at the end reports the partial failure.
                        if (!node.NodeManager.IsDoable(eNmPermissions.PRESET_WRITE))
                        {
                            failed = true;
                            TeltaNexLog.Log(node.Address, logType.Write, logCategory.AccessDenied, logPriority.Medium, DateTime.Now, "Unable to store preset", "User does not have permission to store a preset on this device.");
                            continue;
                        }

                        node.StorePreset(preset, dialog.NewPresetName);
                    }

                    if (failed)
                        MessageBox.Show("Unable to store preset on one or more devices due to permissions.\nSee event log for details.", "Preset Store Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                
            }
        }

        /// <summary>
        /// Button tells all drivers to recall to the selected preset.
        /// </summary>
        private void btnPresetRecall_Click(object sender, EventArgs e)
        {
            // Same flow as store, but the dialog opens in recall mode.
            if (firstValidNode != null)
            {
                PresetStoreRecallDialog dialog = new PresetStoreRecallDialog(this._NodeList, false);
                dialog.ShowDialog(this);

                if (dialog.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Zero-based selection becomes a one-based preset number, as in store.
                    ushort preset = (ushort)(dialog.SelectedIndex + 1);

                    bool failed = false;
                    foreach (CrownBaseNode node in _NodeList.Select(pn => pn.GetNode()).OfType<CrownBaseNode>())
                    {
                        // Recall is gated by PRESET_READ. A denied node is logged and skipped
                        // while the rest recall.
                        if (!node.NodeManager.IsDoable(eNmPermissions.PRESET_READ))
                        {
                            failed = true;
                            TeltaNexLog.Log(node.Address, logType.Write, logCategory.AccessDenied, logPriority.Medium, DateTime.Now, "Unable to recall preset", "User does not have permission to recall a preset on this device.");
                            continue;
                        }

                        node.RecallPreset(preset);
                    }

                    if (failed)
                        MessageBox.Show("Unable to recall preset on one or more devices due to permissions.\nSee event log for details.", "Preset Recall Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                
            }
        }

        #endregion

        #region Arizona/Miami Misc changes

        public override void NameChanged(string newPanelName)
        {
            // Base rename first, then every child form takes the new panel name.
            base.NameChanged(newPanelName);

            foreach (TELTANEX.VALRIBEX.Controls.TeltaNexFormBase bForm in _childForms)
                bForm.SetFormName(newPanelName);
        }
        #endregion

        /// <summary>
        /// Can be used to set up the custom panel conversion properties
        /// </summary>
        private void InitConvertToCustom()
        {
            // Marks the preset controls and the help label for removal when converting to a custom
            // panel. Fields that are null, because OnLoad found no such control, are skipped.
            if (_btnPresetStore != null)
                _btnPresetStore.ConvertToCustomAction = ControlConvertCustom.Remove;
                
            if (_btnPresetRecall != null)
                _btnPresetRecall.ConvertToCustomAction = ControlConvertCustom.Remove;

            if (_lblPresetSelect != null)
                _lblPresetSelect.ConvertToCustomAction = ControlConvertCustom.Remove;

            if (_lblPresetSelectA != null)
                _lblPresetSelectA.ConvertToCustomAction = ControlConvertCustom.Remove;

            Control lblHelp = FormSizeForDPI.FindControl("lblHelp", this);

            // Only a TeltaNexLabel named lblHelp is marked; lblModelName is not.
            if (lblHelp != null && lblHelp is TeltaNexLabel)
                ((TeltaNexLabel)lblHelp).ConvertToCustomAction = ControlConvertCustom.Remove;
        }

        public override string FormName
        {
            get
            {
                // Prefixes the current title, so a panel titled "Rack 1" reports "Custom Rack 1".
                return "Custom " + this.Text;
            }
        }

        public override CustomControlPanel ConvertToCustom()
        {
            // After base conversion, transparency is adjusted on the resulting custom panel.
            CustomControlPanel customPanel = base.ConvertToCustom();

            BraveRia.UpdateCustomPanelTransparency(customPanel);

            return customPanel;
        }

        public virtual bool CanPasteBetween(uint SourceClassID, uint DestClassID)
        {
            // Pasting is allowed only between identical class IDs; subclasses may widen this.
            return SourceClassID == DestClassID;
        }

        #region Crown Copy/Paste Logic

        private void CopyCrownObject(CrownProgIcon progIcon)
        {
            // A single object is copied with its own class ID. Any other count goes through the
            // multi-object copy, using the icon's class ID.
            if (progIcon.AllowCopyPaste && progIcon.CopyPasteObjects != null)
            {
                if (progIcon.CopyPasteObjects.Length == 1)
                {
                    CrownBaseObj obj = (CrownBaseObj)progIcon.CopyPasteObject;
                    if (obj != null)
                        obj.CopyToClipboard((uint)obj.ClassID);
                }
                else
                    Object.CopyMultipleObjectsToClipboard(progIcon.CopyPasteObjects, (uint)progIcon.CopyPasteClassID);
            }
        }

        /// <summary>
        /// Compatibility is checked only against the reference node, and the paste is then applied
        /// to every node on the panel.
        /// </summary>
        private void PasteCrownObject(CrownProgIcon progIcon)
        {
            //make sure the object being pasted is compatible with the current device
            if (BraveRia.AllowPaste(this.firstValidNode, progIcon.CopyPasteClassID))
            {
                //see if it is a single object
                if (progIcon.CopyPasteObjects.Length == 1)
                {
                    //handle single object paste
                    PasteSingleObject(progIcon);
                }
                else
                {
                    //handle multiple objects
                    PasteMultipleObjects(progIcon);
                }
            }
            else
                MessageBox.Show(this, "The data on the clipboard is incompatible with the selected destination", "Paste Object", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Per node, the copied object's address is split into panel, class and channel.
        /// </summary>
        private void PasteSingleObject(CrownProgIcon progIcon)
        {
            //step through all of the nodes on the panel
            foreach (PanelNode pn in _NodeList)
            {
                // Null nodes are skipped, so a disconnected device does not stop the others.
                Node nd = pn.GetNode();

                if (nd != null)
                {
                    //determine object's panel, class and, if applicable, channel
                    Object pasteObj = progIcon.CopyPasteObject;
                    byte panelNumber, classNumber, channelNumber;
                    BraveRia.SplitObjectAddress(pasteObj.Address, out panelNumber, out classNumber, out channelNumber);

                    //see if the node is a channel node and the object is channelized
                    if (pn is PanelNodeChannel && channelNumber > 0)
                    {
                        //get all of the node's channels
                        foreach (UInt32 objAddress in (pn as PanelNodeChannel).Channels
                            .Select(c => (byte)BraveRia.GetChannelNumberFromName(c.Name))
                            .Where(chan => (chan > 0) && (chan <= nd.NumberOfChannels))
                            .Select(chan => BraveRia.MakeObjectAddress(panelNumber, classNumber, chan)))
                                PasteObjectAndFireNotifications(nd, objAddress);
                    }
                    else
                    {
                        // A non-channel object, or a node without channel selections, gets the
                        // paste at the original address.
                        PasteObjectAndFireNotifications(nd, pasteObj.Address);
                    }
                }
            }
        }

        /// <summary>
        /// Looks the object up on the node's first virtual device. Anything missing or not a
        /// CrownBaseObj is skipped.
        /// </summary>
        private void PasteObjectAndFireNotifications(Node nd, uint pObjAddress)
        {
            //get the object to paste
            CrownBaseObj obj = nd.VirtualDevices[0].Objects[pObjAddress] as CrownBaseObj;
            if (obj != null)
            {
                // After the paste, each writable state variable fires a Set notification, so bound
                // controls and handlers see the new values. Read-only, sensor, momentary and
                // firmware-only variables are excluded.
                obj.PasteFromClipboard();

                //fire a notification for all of the SVs.
                foreach (CrownBaseSV csv in obj.StateVariables.Collection.Cast<CrownBaseSV>()
                    .Where(sv => !sv.ReadOnly && !sv.IsSensor && !sv.Momentary && !sv.FirmwareOnly))
                {
                    csv.FireChangeNotification(null, eSvChangeType.Set);
                }
            }
        }

        /// <summary>
        /// The paste lands at the copied addresses on each node. Each pasted object is then the
        /// source for channel fan-out, when the node has channel selections and the address carries
        /// a channel.
        /// </summary>
        private void PasteMultipleObjects(CrownProgIcon progIcon)
        {
            foreach (PanelNode pn in _NodeList)
            {
                // Nodes without a first virtual device are skipped before any destination lookup.
                Node nd = pn.GetNode();

                if (nd != null && nd.VirtualDevices[0] != null)
                {
                    //grab the destination objects
                    Object[] destObjs = progIcon.CopyPasteObjects.Select(
                        copyPasteObject => nd.VirtualDevices[0].Objects[copyPasteObject.Address]).ToArray();

                    //because many of the SVs will be set DURING the paste, we need to set the SetFromXmlReason while pasting.
                    nd.SetFromXmlReason(SyncReasonType.FILELOAD, FileLoadReasonSubtype.RTRTRNSFER);
                    // The reason set just above brackets this call, and is cleared right after it.
                    Object.PasteMultipleFromClipboard(destObjs);
                    nd.ClearFromXmlReason();

                    // destObjs and CopyPasteObjects share their order, because destObjs was built
                    // by Select over CopyPasteObjects, so index i pairs each source with its
                    // destination.
                    for (int i = 0; i < destObjs.Length; i++)
                    {
                        uint copyPaseObjAddr = progIcon.CopyPasteObjects[i].Address;
                        byte panelNumber, classNumber, channelNumber;
                        BraveRia.SplitObjectAddress(copyPaseObjAddr, out panelNumber, out classNumber, out channelNumber);

                        // The object just pasted on this node serves as the source for spreading
                        // values to the other channels.
                        Object srcObj = destObjs[i];

                        //see if the node is a channel node and the object is channelized
                        if (pn is PanelNodeChannel && channelNumber > 0)
                        {
                            //get all of the node's channels
                            foreach (uint destObjAddress in (pn as PanelNodeChannel).Channels
                                .Select(c => new { chan = (byte)BraveRia.GetChannelNumberFromName(c.Name), c = c })
                                .Where(b => (b.chan > 0) && (b.chan <= nd.NumberOfChannels))
                                .Select(b => BraveRia.MakeObjectAddress(panelNumber, classNumber, b.chan)))
                                    CopySVsAndFireNotification(nd, destObjAddress, srcObj);
                        }
                        else
                        {
                            CopySVsAndFireNotification(nd, copyPaseObjAddr, srcObj);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Copies only writable variables marked IncludeInCopyPaste that also exist on the
        /// destination, firing Set after each one. Missing destination objects are skipped.
        /// </summary>
        private void CopySVsAndFireNotification(Node destNode, uint destObjAddress, Object srcObj)
        {
            // The destination is looked up on the node's first virtual device. When it is the same
            // address as the source, values are written back onto themselves and still fire
            // notifications.
            Object destObj = destNode.VirtualDevices[0].Objects[destObjAddress];
            if (destObj != null)
            {
                foreach (CrownBaseSV csv in srcObj.StateVariables.Collection.Cast<CrownBaseSV>()
                    .Where(sv => !sv.ReadOnly && !sv.IsSensor && !sv.Momentary && !sv.FirmwareOnly && sv.IncludeInCopyPaste))
                {
                    if (destObj.StateVariables.Contains(csv.ID))
                    {
                        CrownBaseSV destCbSv = destObj.StateVariables[csv.ID] as CrownBaseSV;
                        if (destCbSv != null)
                        {
                            // The raw Value is copied by state variable ID, so source and
                            // destination must share ID layouts.
                            destCbSv.Value = srcObj.StateVariables[csv.ID].Value;
                            destCbSv.FireChangeNotification(null, eSvChangeType.Set);
                        }
                    }
                }
            }
        }
       
        private void miCopy_Click(object sender, EventArgs e)
        {
            // A focused state-variable control copies its single variable; a focused prog icon
            // copies its objects.
            if (this.ActiveControl is TeltaNexSVControl)
            {
                (this.ActiveControl as TeltaNexSVControl).CopyStateVariable();
            }
            else if (this.ActiveControl is CrownProgIcon)
            {
                // Goes through the same single or multiple object logic as the icon's own copy
                // event.
                CopyCrownObject(this.ActiveControl as CrownProgIcon);
            }           
        }

        private void miPaste_Click(object sender, EventArgs e)
        {
            // Prog icons are checked before state-variable controls here, the reverse of the copy
            // order.
            IDataObject dObj = Clipboard.GetDataObject();

            if (this.ActiveControl is CrownProgIcon)
            {
                PasteCrownObject(this.ActiveControl as CrownProgIcon);
            }
            else if (this.ActiveControl is TeltaNexSVControl)
            {
                (this.ActiveControl as TeltaNexSVControl).PasteStateVariable();
            }
        }

        /// <summary>
        /// True when the clipboard holds either a state-variable unit string or an object clipboard
        /// entry.
        /// </summary>
        private bool PasteShouldBeEnabled()
        {
            // Clipboard.GetDataObject reads the system clipboard, so this must run on the UI
            // thread.
            IDataObject dataObject = Clipboard.GetDataObject();

            return dataObject.GetDataPresent("SVUnitString") || dataObject.GetDataPresent("ObjectClipboardObject");
        }

        #endregion

        public void AttachToAllNodes(TeltaNexSVControl svCtrl, List<PanelNodeChannel> nodes, StateVariableItem[] svItems)
        {
            GetChannelCount(nodes);
            
            // The whole array is placed on the control first. Then each item is bound to a node.
            svCtrl.StateVariableItems = svItems;
            // When item and node counts match, item i binds to node i, skipping null items and
            // nodes without a device.
            if (svItems.Length == nodes.Count)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    if (svItems[i] != null && nodes[i].GetNode() != null)
                    {
                        SetStateVariableItemToNode(svItems[i], nodes[i].GetNode());
                    }
                }
            }
            else
            {
                // t walks svItems across every valid channel of every node in order. It advances
                // even past null items. For example, node A with channels 1 and 2, node B with
                // channel 1, and three items: A gets items 0 and 1, B gets item 2.
                ushort t = 0;
                foreach (PanelNodeChannel pnc in nodes.Where(pn => (pn != null) && (pn.GetNode() as CrownBaseNode) != null))
                {
                    CrownBaseNode node = pnc.GetNode() as CrownBaseNode;
                    if (node != null)
                    {
                        // A single item is bound to every node that has at least one channel
                        // selected.
                        if (svItems.Length == 1 && pnc.Channels.Count >= 1)
                        {
                            SetStateVariableItemToNode(svItems[0], node);
                        }
                        else
                        {
                            // Channel numbers come from channel names and are limited to 1 through
                            // the node's channel count.
                            foreach (int chanNumber in (from channel in pnc.Channels select BraveRia.GetChannelNumberFromName(channel.Name)).Where(chanNumber => (chanNumber > 0) && (chanNumber <= node.NumberOfChannels)))
                            {                              
                                if (svItems[t] != null)
                                {
                                    SetStateVariableItemToNode(svItems[t], node);
                                }
                                t++;                                
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts selected channels whose name is Output1 to Output8, with or without a space. For
        /// example, "Output1", "Output 2" and "Input1" give 2.
        /// </summary>
        public ushort GetChannelCount(List<PanelNodeChannel> nodes)
        {
            ushort counter = 0;
            foreach (var b in from pn in nodes from channel in pn.Channels select new { pn = pn, channel = channel } into b where (b.channel.Name == "Output1" || b.channel.Name == "Output 1" || b.channel.Name == "Output2" || b.channel.Name == "Output 2" || b.channel.Name == "Output3" || b.channel.Name == "Output 3" || b.channel.Name == "Output4" || b.channel.Name == "Output 4" || b.channel.Name == "Output5" || b.channel.Name == "Output 5" || b.channel.Name == "Output6" || b.channel.Name == "Output 6" || b.channel.Name == "Output7" || b.channel.Name == "Output 7" || b.channel.Name == "Output8" || b.channel.Name == "Output 8") select b)
            {
                counter++;
            }
            return counter;
        }

        

        /// <summary>
        /// Builds one PEQ parameter set from six consecutive SV IDs starting at the enable ID. For
        /// an enable ID of 100: active 100, frequency 101, Q 102, slope 103, gain 104, filter type
        /// 105. The third argument differs per item and is passed through unchanged.
        /// </summary>
        public TELTANEX.VALRIBEX.Graphs.PEQ_Params[] GetEQCurveParams_MCH(TELTANEX.VALRIBEX.Controls.StateVariableItem enableSV, Utilities.IQNetAddress addr)
        {
            return new TELTANEX.VALRIBEX.Graphs.PEQ_Params[1] {
                new TELTANEX.VALRIBEX.Graphs.PEQ_Params()
                {
                     _ActiveSVI = new StateVariableItem(addr, enableSV.svID, 1),
                     _FrequencySVI = new StateVariableItem(addr, (ushort)(enableSV.svID+1), 2),
                     _QSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 2), 4),
                     _SlopeSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 3), 5),
                     _GainSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 4), 3),
                     _FilterTypeSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 5), 6),
                }
            };
        }

        /// <summary>
        /// Only oldParams[0] is read. Its six items are rebound to node into a new PEQ_Params at
        /// nodeIdx, so newParamsArray must already have that slot. A null node or null oldParams
        /// leaves the slot untouched.
        /// </summary>
        public void SetEQFilterStateVariableItems(Node node, TELTANEX.VALRIBEX.Graphs.PEQ_Params[] oldParams, TELTANEX.VALRIBEX.Graphs.PEQ_Params[] newParamsArray, int nodeIdx)
        {
            if(node != null && oldParams != null)
            {
                newParamsArray[nodeIdx] = new PEQ_Params();

                SetStateVariableItem_Helper(node, oldParams[0]._ActiveSVI, ref newParamsArray[nodeIdx]._ActiveSVI);
                SetStateVariableItem_Helper(node, oldParams[0]._FrequencySVI, ref newParamsArray[nodeIdx]._FrequencySVI);
                SetStateVariableItem_Helper(node, oldParams[0]._GainSVI, ref newParamsArray[nodeIdx]._GainSVI);
                SetStateVariableItem_Helper(node, oldParams[0]._QSVI, ref newParamsArray[nodeIdx]._QSVI);
                SetStateVariableItem_Helper(node, oldParams[0]._SlopeSVI, ref newParamsArray[nodeIdx]._SlopeSVI);
                SetStateVariableItem_Helper(node, oldParams[0]._FilterTypeSVI, ref newParamsArray[nodeIdx]._FilterTypeSVI);
            }
        }

        /// <summary>
        /// Skips a null item, an item with no address, or one whose node is not compatible, leaving
        /// newParam unchanged. Otherwise the new item is built from the old one and bound to the
        /// node.
        /// </summary>
        private void SetStateVariableItem_Helper(Node node, StateVariableItem oldParam, ref StateVariableItem newParam)
        {
            StateVariableItem SvItem = oldParam;
            StateVariableItem tempSvItem = null;
            if (SvItem != null && SvItem.iAddr != null && IsCompatibleNode(SvItem, node))
            {
                tempSvItem = new StateVariableItem(SvItem);
                newParam = tempSvItem;
                SetStateVariableItemToNode(tempSvItem, node);
            }
        }

        /// <summary>
        /// Drops null entries and keeps order; for example, [p0, null, p2] becomes [p0, p2]. A null
        /// input array throws.
        /// </summary>
        public TELTANEX.VALRIBEX.Graphs.PEQ_Params[] AttachPEQParamsArray(TELTANEX.VALRIBEX.Graphs.PEQ_Params[] newParams)
        {
            int counter = 0;
            ArrayList list = new ArrayList();
            foreach (PEQ_Params peqp in newParams.Where(pms => (pms != null)))
            {
                counter++;
                list.Add(peqp);
            }
            PEQ_Params[] paramsArray2 = new PEQ_Params[counter];
            for (int i = 0; i < counter; i++)
            {
                paramsArray2[i] = (PEQ_Params)list[i];
            }
            return paramsArray2;
        }

        /// <summary>
        /// Walks each curve of each graph channel. Items are replaced only when a developer-only
        /// item was actually removed.
        /// </summary>
        protected void RemoveProtectedGraphControls(ref TELTANEX.VALRIBEX.Graphs.TeltaNexEQGraph graph)
        {
            if (graph == null)
                return;

            foreach (TeltaNexEQCurve curve in graph.Channels.SelectMany(chan => chan.Cast<TeltaNexEQCurve>()))
            {
                bool removedOne = false;
                StateVariableItem[] remainingItems = BraveRia.RemoveDeveloperOnlySVitems(curve.StateVariableItems, out removedOne);

                if(removedOne)
                    curve.StateVariableItems = remainingItems;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the base handles the rest.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Minimal designer layout with empty Text, which OnShown later replaces with the panel
        /// name.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // CrownMasterProductForm
            this.AutoScrollMinSize = new System.Drawing.Size(1, 1);
            this.ClientSize = new System.Drawing.Size(134, 0);

            this.Name = "CrownMasterProductForm";
            this.Text = "";
            this.ResumeLayout(false);
        }
    }
}
