/*
 * Shows a small control form with an enable on/off button and a two-choice channel radio selector
 * on a background panel. The node constructor builds the layout, sets the titles, registers both
 * controls with ids 501 and 500, then links them to the node's first virtual device.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CrownDRADETIACommon;
using CyriTix;

using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Controls;

namespace BriteRa
{
    public class PIPFoldBackFormLB : CrownControlForm
    {
        /// <summary>
        /// Builds only the layout; no node is bound and nothing is linked.
        /// </summary>
        public PIPFoldBackFormLB()
            : base()
        {

            InitializeComponent();

            return;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PIPFoldBackFormLB));
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem1 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem2 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem3 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem4 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.DiscreteItem discreteItem1 = new TELTANEX.VALRIBEX.Controls.DiscreteItem();
            TELTANEX.VALRIBEX.Controls.DiscreteItem discreteItem2 = new TELTANEX.VALRIBEX.Controls.DiscreteItem();
            this.pnlBackground = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.btnListenBusEnable = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.rbListenBusChan = new TELTANEX.VALRIBEX.Controls.TeltaNexRadBtns();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnListenBusEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbListenBusChan)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(191, 23);
            this.lblTitle.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblTitle.TabIndex = 0;
            // 
            // pnlBackground
            // 
            this.pnlBackground.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.pnlBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBackground.BackgroundImage")));
            this.pnlBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlBackground.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlBackground.BorderDraw = false;
            this.pnlBackground.Controls.Add(this.btnListenBusEnable);
            this.pnlBackground.Controls.Add(this.rbListenBusChan);
            this.pnlBackground.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.NONE;
            this.pnlBackground.ConvertToCustomDelegate = null;
            this.pnlBackground.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlBackground.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlBackground.Location = new System.Drawing.Point(0, 24);
            this.pnlBackground.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(191, 136);
            this.pnlBackground.TabIndex = 1;
            // 
            // btnListenBusEnable
            // 
            this.btnListenBusEnable.BackColor = System.Drawing.Color.Transparent;
            this.btnListenBusEnable.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.NONE;
            this.btnListenBusEnable.EnableFlashing = false;
            this.btnListenBusEnable.FlashInPhase = true;
            stateIndicationItem1.BackingImage = null;
            stateIndicationItem1.LabelText = null;
            stateIndicationItem1.ObsoleteStateValue = "1";
            stateIndicationItem1.StateName = "Flash Off";
            this.btnListenBusEnable.FlashOffStateIndicationItem = stateIndicationItem1;
            stateIndicationItem2.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem2.BackingImage = null;
            stateIndicationItem2.LabelText = null;
            stateIndicationItem2.ObsoleteStateValue = "1";
            stateIndicationItem2.StateName = "Flash On";
            this.btnListenBusEnable.FlashOnStateIndicationItem = stateIndicationItem2;
            this.btnListenBusEnable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnListenBusEnable.Location = new System.Drawing.Point(24, 68);
            this.btnListenBusEnable.Name = "btnListenBusEnable";
            stateIndicationItem3.BackingColor = System.Drawing.Color.Gray;
            stateIndicationItem3.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem3.BackingImage")));
            stateIndicationItem3.LabelColor = System.Drawing.Color.White;
            stateIndicationItem3.LabelText = "Enable";
            stateIndicationItem3.ObsoleteStateValue = "1";
            stateIndicationItem3.StateName = "Off";
            this.btnListenBusEnable.OffStateIndicationItem = stateIndicationItem3;
            stateIndicationItem4.BackingColor = System.Drawing.Color.Lime;
            stateIndicationItem4.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem4.BackingImage")));
            stateIndicationItem4.LabelColor = System.Drawing.Color.White;
            stateIndicationItem4.LabelText = "Enabled";
            stateIndicationItem4.ObsoleteStateValue = "1";
            stateIndicationItem4.StateName = "On";
            this.btnListenBusEnable.OnStateIndicationItem = stateIndicationItem4;
            this.btnListenBusEnable.Size = new System.Drawing.Size(57, 20);
            this.btnListenBusEnable.StateButtonIndicationItem = stateIndicationItem4;
            this.btnListenBusEnable.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnListenBusEnable.TabIndex = 48;
            this.btnListenBusEnable.TextOffset = new System.Drawing.Point(8, 2);
            this.btnListenBusEnable.TimerInterval = 0;
            this.btnListenBusEnable.ToolTipText = null;
            // 
            // rbListenBusChan
            // 
            this.rbListenBusChan.Alignment = TELTANEX.VALRIBEX.Controls.RadBtnAlignment.LEFT;
            this.rbListenBusChan.ButtonFont = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbListenBusChan.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbListenBusChan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbListenBusChan.Location = new System.Drawing.Point(88, 52);
            this.rbListenBusChan.Name = "rbListenBusChan";
            this.rbListenBusChan.NubDiameter = 12;
            this.rbListenBusChan.NubStyle = TELTANEX.VALRIBEX.Controls.RadBtnNubStyle.ROUND;
            this.rbListenBusChan.Size = new System.Drawing.Size(72, 56);
            this.rbListenBusChan.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.rbListenBusChan.TabIndex = 1;
            this.rbListenBusChan.TabStop = false;
            this.rbListenBusChan.ToolTipText = "";
            discreteItem1.Label = "Channel 1";
            discreteItem1.Value = "Channel 1";
            discreteItem2.Label = "Channel 2";
            discreteItem2.Value = "Channel 2";
            this.rbListenBusChan.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[] {
        discreteItem1,
        discreteItem2};
            // 
            // PIPFoldBackFormLB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(191, 160);
            this.Controls.Add(this.pnlBackground);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PIPFoldBackFormLB";
            this.Controls.SetChildIndex(this.pnlBackground, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnListenBusEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbListenBusChan)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.ComponentModel.IContainer components;
        private TeltaNexPanel pnlBackground;
        private TeltaNexRadBtns rbListenBusChan;
        private TeltaNexOnOffButton btnListenBusEnable;

        public PIPFoldBackFormLB(Node node)
            : base(node)
        {
            InitializeComponent();

            // Only the first virtual device is used as the link target for both controls.
            TELTANEX.VALRIBEX.Storage.Object virtualDevice = node.VirtualDevices[0];

            this.lblTitle.Text = "Foldback Control";
            this.Text += " Foldback Control";

            InitSVIDs();

            // Runs after the controls are registered in InitSVIDs.
            LinkControls(virtualDevice, lm);

            // The as-cast yields null for a node that is not a CrownNode, so the call would then
            // throw.
            helpContents = (node as CrownNode).GetHelpFileName(31);

            return;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Sizes the form to fit the panel before the base load logic runs.
            TELTANEX.VALRIBEX.Controls.FormSizeForDPI.SetFormSize(this, pnlBackground, false);
            base.OnLoad(e);
        }


        private void InitSVIDs()
        {
            InitializeControl(btnListenBusEnable, true, 501);
            InitializeControl(rbListenBusChan, true, 500);

            return;
        }

        public override void Node_NodeNameChanged(Node nd, string oldName, string newName)
        {
            base.Node_NodeNameChanged(nd, oldName, newName);
            // The suffix is appended to whatever Text the base handler leaves.
            this.Text += " Foldback Control";
            return;
        }

        public override void Node_NodeAddressChanged(Node nd)
        {
            base.Node_NodeAddressChanged(nd);
            this.Text += " Foldback Control";
            return;
        }
    }
}
