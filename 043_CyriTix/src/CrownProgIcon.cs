using System;
using System.Linq;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Design;

namespace CyriTix {

#region class CrownProgIcon
    /// <summary>
    /// CrownProgIcon is an icon control that shows an off, on or locked background image
    /// according to the state feedback of the state variables associated with it.
    /// It supports copy/paste of the associated data through the context menu and
    /// through drag and drop between icons.
    /// </summary>
    public class CrownProgIcon : TeltaNexControl, IDrawFastControl {

    #region User controls methods
        public CrownProgIcon() {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, true);

            AllowDrop = true;
            _IsDragable = false;
            ConvertToCustomAction = ControlConvertCustom.Drag;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                miCopy.Click -= new EventHandler(miCopy_Click);
                miPaste.Click -= new EventHandler(miPaste_Click);
                // Unsubscribing from the SVs before the base dispose keeps SV events from reaching
                // a disposed control.
                this.DetachIconEnabledSVs();
                if ((components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// context menu with copy/paste options
        /// </summary>
        private ContextMenu contextMenu;

        /// <summary>
        /// copy menu item
        /// </summary>
        private MenuItem miCopy;

        /// <summary>
        /// paste menu item
        /// </summary>
        private MenuItem miPaste;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.contextMenu = new ContextMenu();
            this.miCopy = new MenuItem();
            this.miPaste = new MenuItem();
            this.SuspendLayout();
            //
            // contextMenu
            //
            this.contextMenu.MenuItems.AddRange(new MenuItem[] {
                this.miCopy,
                this.miPaste});
            this.contextMenu.Popup += new EventHandler(this.contextMenu_Popup);
            //
            // miCopy
            //
            this.miCopy.Index = 0;
            this.miCopy.Text = "Copy";
            this.miCopy.Click += new EventHandler(this.miCopy_Click);
            //
            // miPaste
            //
            this.miPaste.Index = 1;
            this.miPaste.Text = "Paste";
            this.miPaste.Click += new EventHandler(this.miPaste_Click);
            //
            // CrownProgIcon
            //
            this.ContextMenu = this.contextMenu;
            this.Name = "CrownProgIcon";
            this.Size = new Size(50, 50);
            this.ResumeLayout(false);
        }
        #endregion

        #region Copy / Paste

        /// <summary>
        /// allow copy/paste thru right click
        /// </summary>
        private bool allowCopyPaste;

        /// <summary>
        /// save original background data
        /// </summary>
        private Image savedBackgroundImage;
    #endregion
    #endregion

    #region Events
        /// <summary>
        /// icon is selected for copy action
        /// </summary>
        public event CopyPasteHandler CopySelected;

        /// <summary>
        /// copy event handler
        /// </summary>
        /// <param name="sender">sender</param>
        private void miCopy_Click(object sender, EventArgs e) {
            if (CopySelected != null) {
                CopySelected(this);
            }
        }

        /// <summary>
        /// icon is selected for paste action
        /// </summary>
        public event CopyPasteHandler PasteSelected;

        /// <summary>
        /// paste event handler
        /// </summary>
        /// <param name="sender">sender</param>
        private void miPaste_Click(object sender, EventArgs e) {
            if (PasteSelected != null) {
                PasteSelected(this);
            }
        }

        /// <summary>
        /// show/hide custom menu options based on allowCopyPaste flag
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void contextMenu_Popup(object sender, EventArgs e) {
            // show/hide the copy/paste menu items
            this.miCopy.Enabled = this.allowCopyPaste && !IsLocked;
            // Paste is offered only when the node reports that something of this icon's class can
            // be pasted.
            miPaste.Enabled = this.allowCopyPaste && !IsLocked && BraveRia.AllowPaste(node, this.CopyPasteClassID);
            // With both actions unavailable, the two items together read "Copy/Paste Not
            // Available".
            if (!this.miCopy.Enabled && !miPaste.Enabled) {
                miCopy.Text = "Copy/Paste";
                miPaste.Text = "Not Available";
            } else {
                miCopy.Text = this.miCopy.Enabled ? "Copy" : "Copy is not available";
                miPaste.Text = miPaste.Enabled ? "Paste" : "Paste is not available";
            }
        }
    #endregion

    #region Custom Methods

        /// <summary>
        /// SVs whose state toggles the icon image.
        /// </summary>
        private List<CrownBaseSV> iconEnabledSVList = new List<CrownBaseSV>();

        /// <summary>
        /// A record of SVs to monitor for toggling the icon image state
        /// with an optional index of bypass SVs that should be monitored.
        /// </summary>
        private List<MonitorSV> monitorSVs = new List<MonitorSV>();

        /// <summary>
        /// A list of bypass SVs that can be monitored and used as a gate condition
        /// when combined with a non-bypass SV.
        /// </summary>
        private List<MonitorBypassSV> monitorBypassSVs = new List<MonitorBypassSV>();
        public struct MonitorBypassSV {
            public CrownBaseSV monitorBypassSV;
            public MonitorBypassType bypassType;
        }

        /// <summary>
        /// Monitor SV associated with potential bypass SVs
        /// </summary>
        public struct MonitorSV {
            public CrownBaseSV monitorSV;

            /// <summary>
            /// Index of list of bypass SVs. Index -1 is none.
            /// </summary>
            public int associatedBypassIndex;
        }

        /// <summary>
        /// Monitoring options for bypass state variables.
        /// </summary>
        public enum MonitorBypassType {
            Default_ON,
            Default_OFF
        }

        /// <summary>
        /// Locking options for other SVs that may be part of an icon.
        /// Auto - default behavior.
        /// </summary>
        public enum LockType {
            Auto,
            Locked,
            Unlocked,
            // The designers' "no lock": never locked, as IsLocked treats it.
            None
        }
        public LockType LockStyle { get; set; }

        #region Properties

        #region overriden properties
        /// <summary>
        /// override base BackgroundImage property
        /// 1. hide from designer, since it will bring designer complications (ex: the
        /// compile error if the file does not existing at all, the redirection features)
        /// 2. if the files does exist, and also does not exist in the resource
        /// </summary>
        [Browsable(false)]
        public override Image BackgroundImage {
            get {
                return base.BackgroundImage;
            }
            set {
                base.BackgroundImage = value;
            }
        }

        /// <summary>
        /// Image (default offimage)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image Image {
            get {
                return this.BackgroundImage;
            }
            set {
                this.BackgroundImage = value;
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("Background Image OFF")]
        [Description("The background image while the SVs associated with this control are OFF.")]
        [Editor("TELTANEX.VALRIBEX.Controls.ImageEditor", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image BackgroundImageOFF {
            get {
                return this.BackgroundImage;
            }
            set {
                this.BackgroundImage = value;
            }
        }

        /// <summary>
        /// m_proOnImage - image in "on" status
        /// </summary>
        private Image onImage;

        /// <summary>
        /// OnImage - image in "on" status
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image OnImage {
            get {
                return onImage;
            }
            set {
                onImage = value;
            }
        }

        /// <summary>
        /// Background image that shows when things are on.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("Background Image ON")]
        [Description("The background image while the SVs associated with this control are ON.")]
        [Editor("TELTANEX.VALRIBEX.Controls.ImageEditor", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image BackgroundImageON {
            get {
                return onImage;
            }
            set {
                onImage = value;
            }
        }

        /// <summary>
        /// m_proLockImage - control for lock image
        /// </summary>
        private Image lockImage;

        /// <summary>
        /// LockImage - control for lock image
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image LockImage {
            get {
                return lockImage;
            }
            set {
                lockImage = value;
            }
        }

        /// <summary>
        /// control for lock image
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("Background Image LOCKED")]
        [Description("The background image while the SVs associated with this control are protected.")]
        [Editor("TELTANEX.VALRIBEX.Controls.ImageEditor", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image BackgroundImageLOCKED {
            get {
                return lockImage;
            }
            set {
                lockImage = value;
            }
        }

        /// <summary>
        /// display text
        /// </summary>
        private string text;

        /// <summary>
        /// TextDisplay - display text
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [DisplayName("Text")]
        public string TextDisplay {
            get {
                return text;
            }
            set {
                text = value;
            }
        }

        /// <summary>
        /// Version
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override double Version {
            get {
                return 1.2;
            }
        }

        /// <summary>
        /// used to show same iCon
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string HappyClassName {
            get {
                return "CrownProgIcon";
            }
        }
        #endregion

        /// <summary>
        /// m_proNode - to show Navigation Window
        /// </summary>
        private Node node;

        /// <summary>
        /// Node - to show Navigation Window
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Node Node {
            get {
                return node;
            }

            set {
                node = value;
            }
        }
    #endregion

    #region Overrides

        /// <summary>
        /// override draw method for std. graphics (non CRT)
        /// </summary>
        /// <param name="gr">graphics to paint on</param>
        public override void Draw(Graphics gr) {
            // Drawing goes into an off-screen 32-bit premultiplied bitmap and is then copied in
            // one call, so the background and text appear together without flicker.
            UndoExTransparentStyle();
            // add buffer - draw out to memory using bitmap
            Bitmap bmp = new Bitmap(this.Width, this.Height,
                               System.Drawing.Imaging.PixelFormat.Format32bppPArgb
                               );
            using (Graphics g = Graphics.FromImage(bmp)) {
                this.DrawBackground(bmp, g);
                DrawFast(g);

                // The bitmap is sized to Width and Height, matching ClientRectangle for this
                // borderless control, so the copy is unscaled.
                gr.DrawImageUnscaled(bmp, this.ClientRectangle);
            }

            // release the bitmap
            bmp.Dispose();
        }

        /// <summary>
        /// this should draw from status
        /// </summary>
        /// <param name="dc">dc to draw on</param>
        public void DrawFastBackground(Graphics dc) {
            // avoid things to happen when in loading phase
            if (!_inInitialization) {
                // first draw the background
                if (BackColor != Color.Transparent) {
                    using (SolidBrush brush = new SolidBrush(this.BackColor)) {
                        dc.FillRectangle(brush, ClientRectangle);
                    }
                }
                if (BackgroundImage != null) {
                    dc.DrawImage(BackgroundImage, 0, 0, this.Width, this.Height);
                }
            }
        }

        /// <summary>
        /// override draw fast method
        /// </summary>
        /// <param name="dc">dc to d raw compaitle</param>
        public void DrawFast(Graphics dc) {
            if (!DesignMode) {
                DrawFastBackground(dc);
                // A black one-pixel frame marks the icon that currently has focus; OnEnter and
                // OnLeave invalidate so the frame appears and disappears.
                if (ParentForm != null && ParentForm.ActiveControl == this)  {
                    //adorn
                    using (SolidBrush activeBrush = new SolidBrush(Color.Black)) {
                        using (Pen activePen = new Pen(activeBrush)) {
                            // Width - 1 and Height - 1 keep the frame's right and bottom edges
                            // inside the control; a 50 by 50 icon draws from 0,0 to 49,49.
                            dc.DrawRectangle(activePen, 0, 0, this.Width - 1, this.Height - 1);
                        }
                    }
                }
            }
            // use foreground color to draw text
            if (text != null) {
                // Text is drawn even in design mode, while the background and focus frame are
                // drawn only at run time.
                using (SolidBrush textBrush = new SolidBrush(AdjustColor(this.ForeColor, greyMatrix))) {
                    using (StringFormat textFormat = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center }) {
                        dc.DrawString(text, this.Font, textBrush, ClientRectangle, textFormat);
                    }
                }
            }
        }

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e">event argument</param>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e); // base will call DrawFast()
            this.AttachIconEnabledSVs();
        }

        /// <summary>
        /// OnEnter
        ///</summary>
        ///<param name="e">argument for event</param>
        protected override void OnEnter(EventArgs e) {
            InvalidateEx(); // will be true paint eventually
            base.OnEnter(e);
        }

        /// <summary>
        /// OnLeave
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnLeave(EventArgs e) {
            InvalidateEx(); // will eventually hit a draw
            base.OnLeave(e);
        }

        /// <summary>
        /// OnMouseDown - starts dragging the icon on a single left click
        /// </summary>
        /// <param name="e">The argument</param>
        protected override void OnMouseDown(MouseEventArgs e) {
            // A single left press starts a Link drag of this icon at once; double clicks do not
            // start one.
            if (e.Button == MouseButtons.Left && e.Clicks == 1) {
                DoDragDrop(this, DragDropEffects.Link);
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseMove"></see> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs"></see> that contains the event data. </param>
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Raises the <see cref="E:DragEnter"/> event.
        /// </summary>
        /// <param name="e">Contains the event data.</param>
        protected override void OnDragEnter(DragEventArgs e) {
            // GetData returns null when the dragged data is not a CrownProgIcon, and CanPaste then
            // refuses it.
            CrownProgIcon progIcon = (CrownProgIcon)e.Data.GetData(typeof(CrownProgIcon));
            e.Effect = CanPaste(progIcon) ? DragDropEffects.Link : DragDropEffects.None;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.DragOver"></see> event.
        /// </summary>
        /// <param name="drgevent">A <see cref="T:System.Windows.Forms.DragEventArgs"></see> that contains the event data. </param>
        protected override void OnDragOver(DragEventArgs drgevent) {
            // The effect chosen in OnDragEnter is kept through every DragOver so that base
            // handling or handlers cannot reset it.
            DragDropEffects originalEffect = drgevent.Effect;
            base.OnDragOver(drgevent);
            drgevent.Effect = originalEffect;
        }

        /// <summary>
        /// Raises the <see cref="E:DragDrop"></see> event.
        /// </summary>
        /// <param name="e">Contains the event data.</param>
        protected override void OnDragDrop(DragEventArgs e) {
            CrownProgIcon progIcon = (CrownProgIcon)e.Data.GetData(typeof(CrownProgIcon));
            // The drop pastes only when this icon has a CopySelected handler, and raises the
            // source's CopySelected, so the source must have a handler too.
            if (CopySelected != null && CanPaste(progIcon) && progIcon.CopySelected != null) {
                // Copy on the source must run before Paste on the target, so the pasted data is
                // the dragged icon's and not an earlier clipboard content.
                progIcon.CopySelected(progIcon); //copy data from source
                if (this.PasteSelected != null) {
                    this.PasteSelected(this);
                }
            }
        }

        /// <summary>
        /// Verifies if nodes can be copied.
        /// </summary>
        /// <param name="src">Source node.</param>
        /// <returns>True if nodes can be pasted, otherwise false.</returns>
        private bool CanPaste(CrownProgIcon src) {
            bool retVal = false;

            // Prevent source to be copied to a locked destination.
            if (IsLocked) {
                // A locked target never accepts a paste, by menu or by drag.
                return false;
            }

            // An icon cannot be pasted onto itself.
            if (src != null && src != this) {
                // When both icons carry a non-zero CopyPasteId, only the number of copy/paste SVs
                // has to match; both copyPasteSVList arrays must then be set or the Length reads
                // throw.
                if (src.copyPasteId != 0 && copyPasteId != 0) {
                    // Number of SVs must be the same.
                    if (this.copyPasteSVList.Length == src.copyPasteSVList.Length) {
                        retVal = true;
                    }
                } else if (this.CopyPasteObject != null) {
                    // Without ids on both sides, the class pair is checked by the node, and only
                    // when this icon has a copy object and its node is a CrownBaseNode.
                    var crownNode = node as CrownBaseNode;

                    if (crownNode != null && crownNode.CanPasteBetween(this.CopyPasteClassID, src.CopyPasteClassID)) {
                        return true;
                    }
                }
            }
            return retVal;
        }

        #endregion

        #region CopyPaste
        /// <summary>
        /// array of SVs in case the icon contains
        /// more than one
        /// </summary>
        private ushort[] copyPasteSVList;

        /// <summary>
        /// Objects associated with this icon, required to identify the Bypass SVs that are to be copied together.
        /// </summary>
        private TELTANEX.VALRIBEX.Storage.Object[] copyPasteObjects;

        /// <summary>
        /// CopyPasteID - allow copy/paste thru right click
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowCopyPaste {
            get {
                return allowCopyPaste;
            }
            set {
                allowCopyPaste = value;
            }
        }

        /// <summary>
        /// CopyPasteSVList - gets and sets the list of copy/paste state variables
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ushort[] CopyPasteSVList {
            get {
                return this.copyPasteSVList;
            }
            set {
                // Setting any copy/paste data turns on the right-click copy and paste, even when
                // the value set is null or zero.
                allowCopyPaste = true;
                this.copyPasteSVList = value;
            }
        }

        /// <summary>
        /// copyPasteID - copy/paste id, currently only support 1 sv for copy/paste
        /// </summary>
        private ushort copyPasteId;

        /// <summary>
        /// CopyPasteID - gets and sets copy/paste id, currently only support 1 sv for copy/paste
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ushort CopyPasteId {
            get {
                return copyPasteId;
            }
            set {
                allowCopyPaste = true;
                copyPasteId = value;
            }
        }

        /// <summary>
        /// CopyPasteClassID - gets and sets the copy paste class ID
        /// </summary>
        private ushort copyPasteClassID;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ushort CopyPasteClassID {
            get {
                return copyPasteClassID;
            }
            set {
                allowCopyPaste = true;
                copyPasteClassID = value;
            }
        }

        /// <summary>
        /// Set the CopyPasteClassID and the Node simultaneously
        /// </summary>
        public void SetCopyPasteClassID(ushort cpID, Node nd) {
            this.CopyPasteClassID = cpID;
            this.Node = nd;
        }

        /// <summary>
        /// CopyPasteID - gets and sets copy icon
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TELTANEX.VALRIBEX.Storage.Object CopyPasteObject {
            get {
                // Null is returned both for a missing array and for an empty one, so callers never
                // index an empty array.
                return (CopyPasteObjects == null || CopyPasteObjects.Length == 0) ? null : copyPasteObjects[0];
            }
            set {
                allowCopyPaste = true;
                // A one-slot array is created only when none exists; an existing longer array
                // keeps its other entries and only slot 0 is replaced.
                if (this.copyPasteObjects == null) {
                    this.copyPasteObjects = new TELTANEX.VALRIBEX.Storage.Object[1];
                }
                copyPasteObjects[0] = value;
                // A non-null object also sets the class ID from that object, but through the
                // field, so it replaces any class ID set before; a null leaves the class ID as it
                // was.
                if (value != null) {
                    copyPasteClassID = value.ClassID;
                }
            }
        }

        /// <summary>
        /// CopyPasteID - gets and sets copy icon
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TELTANEX.VALRIBEX.Storage.Object[] CopyPasteObjects {
            get {
                return copyPasteObjects;
            }
            set {
                allowCopyPaste = true;
                copyPasteObjects = value;
            }
        }

        #endregion

        #region IconEnabled

        /// <summary>
        /// IconSVList - gets and sets the iconEnabledSVList value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<CrownBaseSV> IconEnabledSVList {
            get {
                return iconEnabledSVList;
            }
            set {
                iconEnabledSVList = value;
            }
        }

        /// <summary>
        /// AddIconSVs - add the SVs of an object to the iconEnabledSVList
        /// </summary>
        public void AddIconSVs(TELTANEX.VALRIBEX.Storage.Object obj) {
            foreach (CrownBaseSV sv in obj.StateVariables.IDOrderedCollection) {
                iconEnabledSVList.Add(sv);
                // Each added SV is subscribed as well, so its changes start updating the image
                // before OnLoad attaches the lists.
                sv.SvChanged += SVChanged;
            }
        }

        public void AddIconSVs(TELTANEX.VALRIBEX.Storage.Object obj, SVClasses filterClassID) {
            // Only SVs whose class ID matches the filter are added, in ID order; an object with
            // none adds nothing.
            var filteredSVs = from CrownBaseSV sv in obj.StateVariables.IDOrderedCollection where sv.ClassID == (ushort)filterClassID select sv;
            foreach (var sv in filteredSVs) {
                iconEnabledSVList.Add(sv);
                sv.SvChanged += SVChanged;
            }
        }
        #endregion

        #region Monitoring SVs

        /// <summary>
        /// A list of SVs to monitor for state feedback.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<MonitorSV> MonitorSVs {
            get {
                return monitorSVs;
            }
            set {
                monitorSVs = value;
            }
        }

        /// <summary>
        /// A list of bypass SVs used to determine if a monitor SV should send feedback.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<MonitorBypassSV> MonitorBypassSVs {
            get {
                return monitorBypassSVs;
            }
            set {
                monitorBypassSVs = value;
            }
        }

        public void AddMonitorSV(TELTANEX.VALRIBEX.Storage.Object obj, ushort svid) {
            // A missing svid or a non-CrownBaseSV value here throws or leaves null for the
            // overload below, which subscribes to it without a check.
            var csv = (CrownBaseSV)obj.StateVariables[svid];
            AddMonitorSV(csv);
        }

        /// <summary>
        /// Add SV to a list of SVs to monitor state feedback.
        /// </summary>
        public void AddMonitorSV(CrownBaseSV newSV) {
            // An index of -1 registers the SV with no bypass gate.
            AddMonitorSV(newSV, -1);
        }

        public void AddMonitorSV(TELTANEX.VALRIBEX.Storage.Object obj, ushort svid, int assocBypassIndex) {
            var csv = (CrownBaseSV)(obj.StateVariables[svid]);
            AddMonitorSV(csv, assocBypassIndex);
        }

        public void AddMonitorSV(CrownBaseSV newSV, int assocBypassIndex) {
            // The bypass index is stored as given and is checked against the bypass list only when
            // feedback is evaluated, so bypass SVs can be added before or after.
            var monitorSV = new MonitorSV() { monitorSV = newSV, associatedBypassIndex = assocBypassIndex};
            monitorSVs.Add(monitorSV);
            newSV.SvChanged += SVChanged;
        }

        public void AddMonitorBypassSV(TELTANEX.VALRIBEX.Storage.Object obj, ushort svid, MonitorBypassType bypassType) {
            var csv = (CrownBaseSV)obj.StateVariables[svid];
            AddMonitorBypassSV(csv, bypassType);
        }

        /// <summary>
        /// Add SV to a list of bypass SVs to use as a gate condition when mixed with another SV.
        /// </summary>
        /// <param name="newSV">The bypass SV.</param>
        /// <param name="bypassType">The type comparison to make to trigger the bypass.</param>
        public void AddMonitorBypassSV(CrownBaseSV newSV, MonitorBypassType bypassType) {
            var monitorBypassSV = new MonitorBypassSV() { monitorBypassSV = newSV, bypassType = bypassType };
            monitorBypassSVs.Add(monitorBypassSV);
            newSV.SvChanged += SVChanged;
        }
        #endregion

        #region State Tracking

        /// <summary>
        /// determines if microscript lock is on (i.e. grey lock out button on kiosk)
        /// if true it will not allow "ON" feedback, this should be true "only if all SVs are microscript locked.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLocked {
            get {
                switch (LockStyle) {
                    default:
                        // IsLocked is true here only for LockType.Locked, or for Auto when every
                        // watched SV is developer-only; LockType.Unlocked, like any value outside
                        // the enum, falls through to false.
                        return false;
                    case LockType.Locked:
                        return true;
                    case LockType.Auto:
                        // The three lists are gathered fresh on each read, so SVs added later
                        // through AddIconSVs, AddMonitorSV or AddMonitorBypassSV are taken into
                        // account at once.
                        var allSVs = new List<CrownBaseSV>[] { iconEnabledSVList, monitorSVs.Select(monitor => monitor.monitorSV).ToList(), monitorBypassSVs.Select(bypass => bypass.monitorBypassSV).ToList() };
                        var flatSVs = allSVs.SelectMany(svList => svList);
                        // With no SVs registered in any list, Auto reports unlocked; without this
                        // check All() on an empty sequence would return true and lock an icon that
                        // watches nothing.
                        if (!flatSVs.Any()) {
                            return false;
                        }
                        return flatSVs.All(sv => sv.IsDeveloperOnly);
                }
            }
        }

        /// <summary>
        /// IconEnabled - toggles icon image
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IconEnabled {
            set {
                if (DesignMode) {
                    return;
                }
                // The first image seen here is kept as the OFF image and is never refreshed
                // afterwards, so later writes to BackgroundImageOFF or Image do not change what an
                // OFF state shows once feedback has arrived.
                if (this.savedBackgroundImage == null) {
                    savedBackgroundImage = BackgroundImage;
                }
                //microscript lock always overrides illumination
                if (IsLocked && this.lockImage != null) {
                    this.BackgroundImage = this.lockImage;
                }
                else {
                    // If onImage is null an ON state clears the background, since the null is
                    // assigned as it stands.
                    this.BackgroundImage = value == true ? this.onImage : this.savedBackgroundImage;
                }
            }
        }

        /// <summary>
        /// Check bypass SV condition if defined for a non-bypass SV.
        /// </summary>
        /// <param name="assocBypassIndex">The index of the bypass SV to be checked.</param>
        /// <returns>Evaluation of bypass SV condition.</returns>
        private bool CheckMonitorBypassState(int assocBypassIndex) {
                // An index of -1, or one at or past the end of monitorBypassSVs, means no gate and
                // the monitored SV always counts; for example index 2 with only two bypass SVs
                // returns true.
                if (assocBypassIndex > -1 && monitorBypassSVs.Count > assocBypassIndex) {
                    var monitorBypassSV = monitorBypassSVs[assocBypassIndex];
                    switch (monitorBypassSV.bypassType) {
                        // Default_OFF lets the monitored SV count only while the bypass SV is away
                        // from its default value.
                        case MonitorBypassType.Default_OFF: {
                                return !monitorBypassSV.monitorBypassSV.IsDefault();
                        }
                        // Default_ON lets the monitored SV count only while the bypass SV is still
                        // at its default value.
                        case MonitorBypassType.Default_ON: {
                                return monitorBypassSV.monitorBypassSV.IsDefault();
                            }
                    }
                }
                return true;
        }

        /// <summary>
        /// SVChanged - track state feed back
        /// </summary>
        /// <param name="Sender">p_Sender</param>
        /// <param name="sv">sv</param>
        /// <param name="type">type of change</param>
        private void SVChanged(object Sender, StateVariable sv, Foundation.eSvChangeType type) {
            // Only the end of initialisation and state updates recompute the image; other change
            // types are ignored, so the picture is not redrawn for them.
            if (type == Foundation.eSvChangeType.svChangeInitFinished || type == Foundation.eSvChangeType.svChangeStateUpdated) {
                // The icon is ON if any icon-enabled SV is off its default; an empty list gives
                // false.
                var iconEnable = iconEnabledSVList.Any(csv => !csv.IsDefault());

                // Check that some monitored SV is on (using default as on) with bypasses OR with no bypass state set.
                if (monitorSVs.Where(monsv => CheckMonitorBypassState(monsv.associatedBypassIndex)).Any(monsv => !monsv.monitorSV.IsDefault())) {
                    iconEnable = true;
                }

                // The image is recomputed from scratch on every relevant change, so the result
                // depends only on current SV values and not on the order of events.
                IconEnabled = iconEnable;
            }
        }

        /// <summary>
        /// Register to internal events depending on state variables.
        /// </summary>
        private void AttachIconEnabledSVs() {
            // Every SV in all three lists is subscribed here; the subscription made by the Add
            // methods is removed first, so each listed SV holds one subscription.
            var allSVs = new List<CrownBaseSV>[] { iconEnabledSVList, monitorSVs.Select(monitor => monitor.monitorSV).ToList(), monitorBypassSVs.Select(bypass => bypass.monitorBypassSV).ToList()};
            var flatSVs = allSVs.SelectMany(svList => svList);
            foreach (var csv in flatSVs) {
                csv.SvChanged -= SVChanged;
                csv.SvChanged += SVChanged;
            }
            // Forcing one evaluation after subscribing sets the correct picture at load instead of
            // waiting for the first SV change; the sv argument is null, which SVChanged does not
            // use.
            SVChanged(this, null, Foundation.eSvChangeType.svChangeStateUpdated);
        }

        /// <summary>
        /// Unregister from internal events depending on state variables.
        /// </summary>
        private void DetachIconEnabledSVs() {
            // Detach removes one subscription per listed SV and is called from Dispose so the SVs
            // stop holding this control through their event.
            var allSVs = new List<CrownBaseSV>[] { iconEnabledSVList, monitorSVs.Select(monitor => monitor.monitorSV).ToList(), monitorBypassSVs.Select(bypass => bypass.monitorBypassSV).ToList() };
            var flatSVs = allSVs.SelectMany(svList => svList);
            foreach (var csv in flatSVs) {
                csv.SvChanged -= SVChanged;
            }
        }

        #endregion
    #endregion
    }
#endregion
}
