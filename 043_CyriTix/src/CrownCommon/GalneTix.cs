using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CrownBenelux;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace CrownCommon
{
    /// <summary>
    /// The product window of one Crown amplifier: the product panel of the node with an Edit menu
    /// (copy/paste of the input and speaker processing) and a Tools menu, program icons that
    /// open their object's panel, and a timer that keeps the window's offline state shown.
    /// </summary>
    public class GalneTix : CrownBeneluxProductForm
    {
        protected Node node;
        protected FormTypes formType;
        /// <summary>The help page of the window.</summary>
        protected string helpContents;
        protected Timer offlineStoreTimer;
        protected MenuStrip msMenu;
        protected ToolStripMenuItem miEdit;
        protected ToolStripMenuItem miCopyInputProcessing;
        protected ToolStripMenuItem miPasteInputProcessing;
        protected ToolStripMenuItem miCopySpeaker;
        protected ToolStripMenuItem miPasteSpeakerProcessing;
        protected ToolStripMenuItem miTools;
        private bool displayCopyPasteSpeakerOnMenu;

        /// <summary>Builds the layout only: no node.</summary>
        public GalneTix()
        {
            CreateMenu();
        }

        public GalneTix(Node node, FormTypes formType)
            : base(new List<PanelNode> { new PanelNode(node) })
        {
            this.node = node;
            this.formType = formType;
            FormType = formType;
            CreateMenu();
        }

        private void CreateMenu()
        {
            miCopyInputProcessing = new ToolStripMenuItem("Copy Input Processing", null, miCopyInputProcessing_Click);
            miPasteInputProcessing = new ToolStripMenuItem("Paste Input Processing", null, miPasteInputProcessing_Click);
            miCopySpeaker = new ToolStripMenuItem("Copy Speaker Processing", null, miCopySpeaker_Click);
            miPasteSpeakerProcessing = new ToolStripMenuItem("Paste Speaker Processing", null, miPasteSpeaker_Click);
            miEdit = new ToolStripMenuItem("Edit");
            miEdit.DropDownItems.AddRange(new ToolStripItem[] { miCopyInputProcessing, miPasteInputProcessing, miCopySpeaker, miPasteSpeakerProcessing });
            miEdit.DropDownOpening += miEdit_DropDownOpening;
            miTools = new ToolStripMenuItem("Tools");
            msMenu = new MenuStrip();
            msMenu.Name = "msMenu";
            msMenu.Items.AddRange(new ToolStripItem[] { miEdit, miTools });
            Controls.Add(msMenu);
            MainMenuStrip = msMenu;
            DisplayCopyPasteSpeakerOnMenu = false;

            offlineStoreTimer = new Timer();
            offlineStoreTimer.Interval = 1000;
            offlineStoreTimer.Tick += offlineStoreTimer_Tick;
        }

        /// <summary>
        /// Shows the copy and paste items of the Edit menu; while it is not set they stay hidden
        /// and the drop-down leaves their state alone.
        /// </summary>
        public bool DisplayCopyPasteSpeakerOnMenu
        {
            get { return displayCopyPasteSpeakerOnMenu; }
            set
            {
                displayCopyPasteSpeakerOnMenu = value;
                miCopyInputProcessing.Visible = miPasteInputProcessing.Visible = value;
                miCopySpeaker.Visible = miPasteSpeakerProcessing.Visible = value;
            }
        }

        /// <summary>While the window is shown, its title follows the node going on- or offline.</summary>
        private void offlineStoreTimer_Tick(object sender, EventArgs e)
        {
            if (node != null && !IsDisposed)
                BraveRia.SetupTitles(node, this, null, node.Name, 0);
        }

        protected virtual void miEdit_DropDownOpening(object sender, EventArgs e)
        {
        }

        protected virtual void miCopyInputProcessing_Click(object sender, EventArgs e)
        {
        }

        protected virtual void miPasteInputProcessing_Click(object sender, EventArgs e)
        {
        }

        protected virtual void miCopySpeaker_Click(object sender, EventArgs e)
        {
        }

        protected virtual void miPasteSpeaker_Click(object sender, EventArgs e)
        {
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            offlineStoreTimer.Enabled = false;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && offlineStoreTimer != null)
                offlineStoreTimer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The amplifier information button tells which device the window shows.</summary>
        protected void AmpInfo_Click(object sender, EventArgs e) { lblLogo_DoubleClick(sender, e); }
        /// <summary>The signal generator button opens the panel of the object it is bound to.</summary>
        protected void SigGen_Click(object sender, EventArgs e) { LaunchBoundObjectPanel(sender); }
        /// <summary>The labels button opens the panel of the object holding the channel labels it is bound to.</summary>
        protected void Label_Clicked(object sender, EventArgs e) { LaunchBoundObjectPanel(sender); }
        protected void Amp_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void Input_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void InputEQ_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void ModeSelect_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void TuningName_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }

        /// <summary>Shows the panel of the object the first state variable of an SV control belongs to.</summary>
        protected void LaunchBoundObjectPanel(object sender)
        {
            TeltaNexSVControl ctrl = sender as TeltaNexSVControl;
            if (ctrl == null || ctrl.StateVariableItems == null || ctrl.StateVariableItems.Length == 0 || TeltaNexApplication.IDisplayPanel == null)
                return;
            StateVariable sv = ctrl.StateVariableItems[0].SV;
            TELTANEX.VALRIBEX.Storage.Object obj = sv != null ? sv.Parent as TELTANEX.VALRIBEX.Storage.Object : null;
            if (obj != null)
                TeltaNexApplication.IDisplayPanel.DisplayPanel(obj.Edit(TeltaNexApplication.ControlFormDisplayMode));
        }
    }
}
