/*
 * Builds an editor form for one analyzer object: 31 vertical meters, a frequency graph, and
 * controls for run/hold, input, scale, rate and gain. Each control is bound to a parameter of the
 * object through its state variable items. The constructor lays out the controls, changes settings
 * on the graph, meters and Revert button, and then attaches every control to the object. It then
 * ties the display range to state variable 3, so the range follows that variable. Dispose removes
 * that subscription again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using VALVAVEL.telvero.UberRack;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.AccessControl;
namespace VALVAVEL.telvero.UberRack.Editors {
	public class RTANormal : VALVAVEL.telvero.UberRack.dbxControlForm {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexBtnList teltaNexBtnList1;
        private System.Windows.Forms.Label label5;
        private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox teltaNexComboBox1;
        private System.Windows.Forms.Label label6;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSliderH teltaNexSliderH1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox teltaNexTextBox1;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Bound to parameter 3, the same state variable whose changes the constructor routes to
        /// ScaleChanged.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox ScaleComboBox;
        private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox teltaNexComboBox3;
        private dbxGraph Graph;
        /// <summary>
        /// Meter N is bound to parameter N+4 and sits 17 pixels right of meter N-1, starting at
        /// x=37. For example, RTAMeter1 reads parameter 5 at x=37, and RTAMeter31 reads parameter
        /// 35 at x=37+30*17=547.
        /// </summary>
        private dbxGradMeter RTAMeter1;
        private dbxGradMeter RTAMeter3;
        private dbxGradMeter RTAMeter4;
        private dbxGradMeter RTAMeter5;
        private dbxGradMeter RTAMeter6;
        private dbxGradMeter RTAMeter7;
        private dbxGradMeter RTAMeter8;
        private dbxGradMeter RTAMeter16;
        private dbxGradMeter RTAMeter15;
        private dbxGradMeter RTAMeter14;
        private dbxGradMeter RTAMeter13;
        private dbxGradMeter RTAMeter12;
        private dbxGradMeter RTAMeter11;
        private dbxGradMeter RTAMeter10;
        private dbxGradMeter RTAMeter9;
        private dbxGradMeter RTAMeter24;
        private dbxGradMeter RTAMeter23;
        private dbxGradMeter RTAMeter22;
        private dbxGradMeter RTAMeter21;
        private dbxGradMeter RTAMeter20;
        private dbxGradMeter RTAMeter19;
        private dbxGradMeter RTAMeter18;
        private dbxGradMeter RTAMeter17;
        private dbxGradMeter RTAMeter31;
        private dbxGradMeter RTAMeter30;
        private dbxGradMeter RTAMeter29;
        private dbxGradMeter RTAMeter28;
        private dbxGradMeter RTAMeter27;
        private dbxGradMeter RTAMeter26;
        private dbxGradMeter RTAMeter25;
        private dbxGradMeter RTAMeter2;
        /// <summary>
        /// Has an empty StateVariableItems array, so it reads no parameter; its click goes to
        /// Revert_Click.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Revert;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public RTANormal(TELTANEX.VALRIBEX.Storage.Object o)
            : base(o)
        {
            InitializeComponent();
            SetHelpPage("RTA_-_4800.htm");
            // Only Revert, Graph and the 31 meters get OverrideAlert set and dragging turned off;
            // the combo boxes, slider, text box and run/hold button keep their designer settings.
            this.Revert.OverrideAlert = true;
            this.Revert._IsDragable = false;
            this.Graph.OverrideAlert = true;
            this.Graph._IsDragable = false;
            this.RTAMeter1.OverrideAlert = true;
            this.RTAMeter1._IsDragable = false;
            this.RTAMeter2.OverrideAlert = true;
            this.RTAMeter2._IsDragable = false;
            this.RTAMeter3.OverrideAlert = true;
            this.RTAMeter3._IsDragable = false;
            this.RTAMeter4.OverrideAlert = true;
            this.RTAMeter4._IsDragable = false;
            this.RTAMeter5.OverrideAlert = true;
            this.RTAMeter5._IsDragable = false;
            this.RTAMeter6.OverrideAlert = true;
            this.RTAMeter6._IsDragable = false;
            this.RTAMeter7.OverrideAlert = true;
            this.RTAMeter7._IsDragable = false;
            this.RTAMeter8.OverrideAlert = true;
            this.RTAMeter8._IsDragable = false;
            this.RTAMeter9.OverrideAlert = true;
            this.RTAMeter9._IsDragable = false;
            this.RTAMeter10.OverrideAlert = true;
            this.RTAMeter10._IsDragable = false;
            this.RTAMeter11.OverrideAlert = true;
            this.RTAMeter11._IsDragable = false;
            this.RTAMeter12.OverrideAlert = true;
            this.RTAMeter12._IsDragable = false;
            this.RTAMeter13.OverrideAlert = true;
            this.RTAMeter13._IsDragable = false;
            this.RTAMeter14.OverrideAlert = true;
            this.RTAMeter14._IsDragable = false;
            this.RTAMeter15.OverrideAlert = true;
            this.RTAMeter15._IsDragable = false;
            this.RTAMeter16.OverrideAlert = true;
            this.RTAMeter16._IsDragable = false;
            this.RTAMeter17.OverrideAlert = true;
            this.RTAMeter17._IsDragable = false;
            this.RTAMeter18.OverrideAlert = true;
            this.RTAMeter18._IsDragable = false;
            this.RTAMeter19.OverrideAlert = true;
            this.RTAMeter19._IsDragable = false;
            this.RTAMeter20.OverrideAlert = true;
            this.RTAMeter20._IsDragable = false;
            this.RTAMeter21.OverrideAlert = true;
            this.RTAMeter21._IsDragable = false;
            this.RTAMeter22.OverrideAlert = true;
            this.RTAMeter22._IsDragable = false;
            this.RTAMeter23.OverrideAlert = true;
            this.RTAMeter23._IsDragable = false;
            this.RTAMeter24.OverrideAlert = true;
            this.RTAMeter24._IsDragable = false;
            this.RTAMeter25.OverrideAlert = true;
            this.RTAMeter25._IsDragable = false;
            this.RTAMeter26.OverrideAlert = true;
            this.RTAMeter26._IsDragable = false;
            this.RTAMeter27.OverrideAlert = true;
            this.RTAMeter27._IsDragable = false;
            this.RTAMeter28.OverrideAlert = true;
            this.RTAMeter28._IsDragable = false;
            this.RTAMeter29.OverrideAlert = true;
            this.RTAMeter29._IsDragable = false;
            this.RTAMeter30.OverrideAlert = true;
            this.RTAMeter30._IsDragable = false;
            this.RTAMeter31.OverrideAlert = true;
            this.RTAMeter31._IsDragable = false;
            // Runs after InitializeComponent, because it works on the controls and the state
            // variable items created there.
            base.AttachControls((TELTANEX.VALRIBEX.Storage.Object)_O);
            _O.StateVariables[(ushort)3].SvChanged += new SvChangeHandler(ScaleChanged);
            // Calls the handler once by hand, marked Connected, so the meters and graph match the
            // current scale before any change arrives. Without this call they would keep the -30
            // range set in the designer.
            ScaleChanged(this, _O.StateVariables[(ushort)3], Foundation.eSvChangeType.Connected);
        }
        public override void UpdateTitle()
        {
            // Leaves the title unchanged when no object is held.
            if (_O != null)
            {
                // Gives, for example, "RTA1 : 12 - Rack A - Online"; the last part is "Offline"
                // when the node is not online.
                this.Text = String.Format("{0} : {1} - {2} - {3}", _O.Name, _O.Node.Address, _O.Node.Name, _O.Node.Online ? "Online" : "Offline");
            }
        }


        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing  )
        {
            // A new delegate with the same target and method removes the handler added in the
            // constructor, because delegates compare equal by target and method. After this,
            // changes to the scale variable no longer reach this form.
            _O.StateVariables[(ushort)3].SvChanged -= new SvChangeHandler(ScaleChanged);
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem1 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem2 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem3 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem4 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem5 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem6 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem20 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem19 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem18 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem17 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem16 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem15 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem14 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem13 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem12 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem11 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem10 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem9 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem8 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem7 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem21 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem22 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem23 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem24 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem25 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem26 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem5 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RTANormal));
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem6 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem27 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem28 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem29 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem30 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem31 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem32 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem33 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem34 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem35 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem36 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem37 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem7 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem8 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            this.RTAMeter1 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter2 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter3 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter4 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter5 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter6 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter7 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter8 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter16 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter15 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter14 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter13 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter12 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter11 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter10 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter9 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter24 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter23 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter22 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter21 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter20 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter19 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter18 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter17 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter31 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter30 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter29 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter28 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter27 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter26 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.RTAMeter25 = new VALVAVEL.telvero.UberRack.Editors.dbxGradMeter();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.teltaNexBtnList1 = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
            this.teltaNexComboBox1 = new TELTANEX.VALRIBEX.Controls.TeltaNexComboBox();
            this.teltaNexSliderH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderH();
            this.teltaNexTextBox1 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.ScaleComboBox = new TELTANEX.VALRIBEX.Controls.TeltaNexComboBox();
            this.teltaNexComboBox3 = new TELTANEX.VALRIBEX.Controls.TeltaNexComboBox();
            this.Graph = new VALVAVEL.telvero.UberRack.Editors.dbxGraph();
            this.Revert = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexBtnList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexSliderH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexTextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScaleComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Graph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Revert)).BeginInit();
            this.SuspendLayout();
            // 
            // RTAMeter1
            // 
            this.RTAMeter1.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter1.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter1.ConvertToCustomDelegate = null;
            this.RTAMeter1.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter1.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter1.ForeColor = System.Drawing.Color.White;
            this.RTAMeter1.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter1.Grouping = "Un-grouped";
            this.RTAMeter1.LiveControl = true;
            this.RTAMeter1.Location = new System.Drawing.Point(37, 25);
            this.RTAMeter1.MaxValue = 0;
            this.RTAMeter1.Min = ((float)(-30));
            this.RTAMeter1.MinValue = 0;
            this.RTAMeter1.Name = "RTAMeter1";
            this.RTAMeter1.PeakDecayRate = 1500;
            this.RTAMeter1.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter1.ShowTicks = false;
            this.RTAMeter1.Size = new System.Drawing.Size(16, 250);
            stateVariableItem1.NodeAddr = ((ushort)(0));
            stateVariableItem1.NubID = ((ushort)(0));
            stateVariableItem1.ObjectAddrStr = "0.0.0";
            stateVariableItem1.ParamID = ((ushort)(5));
            stateVariableItem1.VDAddr = ((byte)(0));
            this.RTAMeter1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem1};
            this.RTAMeter1.TabIndex = 1;
            this.RTAMeter1.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter1.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter1.TickSpacing = 1;
            this.RTAMeter1.ToolTipText = null;
            this.RTAMeter1.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter1.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter1.Value = ((float)(-30));
            this.RTAMeter1.ValueChanged = null;
            this.RTAMeter1.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter2
            // 
            this.RTAMeter2.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter2.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter2.ConvertToCustomDelegate = null;
            this.RTAMeter2.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter2.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter2.ForeColor = System.Drawing.Color.White;
            this.RTAMeter2.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter2.Grouping = "Un-grouped";
            this.RTAMeter2.LiveControl = true;
            this.RTAMeter2.Location = new System.Drawing.Point(54, 25);
            this.RTAMeter2.MaxValue = 0;
            this.RTAMeter2.Min = ((float)(-30));
            this.RTAMeter2.MinValue = 0;
            this.RTAMeter2.Name = "RTAMeter2";
            this.RTAMeter2.PeakDecayRate = 1500;
            this.RTAMeter2.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter2.ShowTicks = false;
            this.RTAMeter2.Size = new System.Drawing.Size(16, 250);
            stateVariableItem10.NodeAddr = ((ushort)(0));
            stateVariableItem10.NubID = ((ushort)(0));
            stateVariableItem10.ObjectAddrStr = "0.0.0";
            stateVariableItem10.ParamID = ((ushort)(6));
            stateVariableItem10.VDAddr = ((byte)(0));
            this.RTAMeter2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem10};
            this.RTAMeter2.TabIndex = 2;
            this.RTAMeter2.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter2.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter2.TickSpacing = 1;
            this.RTAMeter2.ToolTipText = null;
            this.RTAMeter2.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter2.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter2.Value = ((float)(-30));
            this.RTAMeter2.ValueChanged = null;
            this.RTAMeter2.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter3
            // 
            this.RTAMeter3.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter3.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter3.ConvertToCustomDelegate = null;
            this.RTAMeter3.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter3.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter3.ForeColor = System.Drawing.Color.White;
            this.RTAMeter3.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter3.Grouping = "Un-grouped";
            this.RTAMeter3.LiveControl = true;
            this.RTAMeter3.Location = new System.Drawing.Point(71, 25);
            this.RTAMeter3.MaxValue = 0;
            this.RTAMeter3.Min = ((float)(-30));
            this.RTAMeter3.MinValue = 0;
            this.RTAMeter3.Name = "RTAMeter3";
            this.RTAMeter3.PeakDecayRate = 1500;
            this.RTAMeter3.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter3.ShowTicks = false;
            this.RTAMeter3.Size = new System.Drawing.Size(16, 250);
            stateVariableItem9.NodeAddr = ((ushort)(0));
            stateVariableItem9.NubID = ((ushort)(0));
            stateVariableItem9.ObjectAddrStr = "0.0.0";
            stateVariableItem9.ParamID = ((ushort)(7));
            stateVariableItem9.VDAddr = ((byte)(0));
            this.RTAMeter3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem9};
            this.RTAMeter3.TabIndex = 3;
            this.RTAMeter3.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter3.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter3.TickSpacing = 1;
            this.RTAMeter3.ToolTipText = null;
            this.RTAMeter3.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter3.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter3.Value = ((float)(-30));
            this.RTAMeter3.ValueChanged = null;
            this.RTAMeter3.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter4
            // 
            this.RTAMeter4.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter4.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter4.ConvertToCustomDelegate = null;
            this.RTAMeter4.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter4.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter4.ForeColor = System.Drawing.Color.White;
            this.RTAMeter4.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter4.Grouping = "Un-grouped";
            this.RTAMeter4.LiveControl = true;
            this.RTAMeter4.Location = new System.Drawing.Point(88, 25);
            this.RTAMeter4.MaxValue = 0;
            this.RTAMeter4.Min = ((float)(-30));
            this.RTAMeter4.MinValue = 0;
            this.RTAMeter4.Name = "RTAMeter4";
            this.RTAMeter4.PeakDecayRate = 1500;
            this.RTAMeter4.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter4.ShowTicks = false;
            this.RTAMeter4.Size = new System.Drawing.Size(16, 250);
            stateVariableItem8.NodeAddr = ((ushort)(0));
            stateVariableItem8.NubID = ((ushort)(0));
            stateVariableItem8.ObjectAddrStr = "0.0.0";
            stateVariableItem8.ParamID = ((ushort)(8));
            stateVariableItem8.VDAddr = ((byte)(0));
            this.RTAMeter4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem8};
            this.RTAMeter4.TabIndex = 4;
            this.RTAMeter4.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter4.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter4.TickSpacing = 1;
            this.RTAMeter4.ToolTipText = null;
            this.RTAMeter4.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter4.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter4.Value = ((float)(-30));
            this.RTAMeter4.ValueChanged = null;
            this.RTAMeter4.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter5
            // 
            this.RTAMeter5.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter5.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter5.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter5.ConvertToCustomDelegate = null;
            this.RTAMeter5.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter5.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter5.ForeColor = System.Drawing.Color.White;
            this.RTAMeter5.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter5.Grouping = "Un-grouped";
            this.RTAMeter5.LiveControl = true;
            this.RTAMeter5.Location = new System.Drawing.Point(105, 25);
            this.RTAMeter5.MaxValue = 0;
            this.RTAMeter5.Min = ((float)(-30));
            this.RTAMeter5.MinValue = 0;
            this.RTAMeter5.Name = "RTAMeter5";
            this.RTAMeter5.PeakDecayRate = 1500;
            this.RTAMeter5.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter5.ShowTicks = false;
            this.RTAMeter5.Size = new System.Drawing.Size(16, 250);
            stateVariableItem7.NodeAddr = ((ushort)(0));
            stateVariableItem7.NubID = ((ushort)(0));
            stateVariableItem7.ObjectAddrStr = "0.0.0";
            stateVariableItem7.ParamID = ((ushort)(9));
            stateVariableItem7.VDAddr = ((byte)(0));
            this.RTAMeter5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem7};
            this.RTAMeter5.TabIndex = 5;
            this.RTAMeter5.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter5.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter5.TickSpacing = 1;
            this.RTAMeter5.ToolTipText = null;
            this.RTAMeter5.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter5.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter5.Value = ((float)(-30));
            this.RTAMeter5.ValueChanged = null;
            this.RTAMeter5.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter6
            // 
            this.RTAMeter6.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter6.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter6.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter6.ConvertToCustomDelegate = null;
            this.RTAMeter6.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter6.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter6.ForeColor = System.Drawing.Color.White;
            this.RTAMeter6.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter6.Grouping = "Un-grouped";
            this.RTAMeter6.LiveControl = true;
            this.RTAMeter6.Location = new System.Drawing.Point(122, 25);
            this.RTAMeter6.MaxValue = 0;
            this.RTAMeter6.Min = ((float)(-30));
            this.RTAMeter6.MinValue = 0;
            this.RTAMeter6.Name = "RTAMeter6";
            this.RTAMeter6.PeakDecayRate = 1500;
            this.RTAMeter6.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter6.ShowTicks = false;
            this.RTAMeter6.Size = new System.Drawing.Size(16, 250);
            stateVariableItem2.NodeAddr = ((ushort)(0));
            stateVariableItem2.NubID = ((ushort)(0));
            stateVariableItem2.ObjectAddrStr = "0.0.0";
            stateVariableItem2.ParamID = ((ushort)(10));
            stateVariableItem2.VDAddr = ((byte)(0));
            this.RTAMeter6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem2};
            this.RTAMeter6.TabIndex = 6;
            this.RTAMeter6.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter6.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter6.TickSpacing = 1;
            this.RTAMeter6.ToolTipText = null;
            this.RTAMeter6.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter6.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter6.Value = ((float)(-30));
            this.RTAMeter6.ValueChanged = null;
            this.RTAMeter6.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter7
            // 
            this.RTAMeter7.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter7.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter7.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter7.ConvertToCustomDelegate = null;
            this.RTAMeter7.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter7.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter7.ForeColor = System.Drawing.Color.White;
            this.RTAMeter7.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter7.Grouping = "Un-grouped";
            this.RTAMeter7.LiveControl = true;
            this.RTAMeter7.Location = new System.Drawing.Point(139, 25);
            this.RTAMeter7.MaxValue = 0;
            this.RTAMeter7.Min = ((float)(-30));
            this.RTAMeter7.MinValue = 0;
            this.RTAMeter7.Name = "RTAMeter7";
            this.RTAMeter7.PeakDecayRate = 1500;
            this.RTAMeter7.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter7.ShowTicks = false;
            this.RTAMeter7.Size = new System.Drawing.Size(16, 250);
            stateVariableItem4.NodeAddr = ((ushort)(0));
            stateVariableItem4.NubID = ((ushort)(0));
            stateVariableItem4.ObjectAddrStr = "0.0.0";
            stateVariableItem4.ParamID = ((ushort)(11));
            stateVariableItem4.VDAddr = ((byte)(0));
            this.RTAMeter7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem4};
            this.RTAMeter7.TabIndex = 7;
            this.RTAMeter7.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter7.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter7.TickSpacing = 1;
            this.RTAMeter7.ToolTipText = null;
            this.RTAMeter7.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter7.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter7.Value = ((float)(-30));
            this.RTAMeter7.ValueChanged = null;
            this.RTAMeter7.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter8
            // 
            this.RTAMeter8.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter8.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter8.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter8.ConvertToCustomDelegate = null;
            this.RTAMeter8.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter8.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter8.ForeColor = System.Drawing.Color.White;
            this.RTAMeter8.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter8.Grouping = "Un-grouped";
            this.RTAMeter8.LiveControl = true;
            this.RTAMeter8.Location = new System.Drawing.Point(156, 25);
            this.RTAMeter8.MaxValue = 0;
            this.RTAMeter8.Min = ((float)(-30));
            this.RTAMeter8.MinValue = 0;
            this.RTAMeter8.Name = "RTAMeter8";
            this.RTAMeter8.PeakDecayRate = 1500;
            this.RTAMeter8.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter8.ShowTicks = false;
            this.RTAMeter8.Size = new System.Drawing.Size(16, 250);
            stateVariableItem6.NodeAddr = ((ushort)(0));
            stateVariableItem6.NubID = ((ushort)(0));
            stateVariableItem6.ObjectAddrStr = "0.0.0";
            stateVariableItem6.ParamID = ((ushort)(12));
            stateVariableItem6.VDAddr = ((byte)(0));
            this.RTAMeter8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem6};
            this.RTAMeter8.TabIndex = 8;
            this.RTAMeter8.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter8.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter8.TickSpacing = 1;
            this.RTAMeter8.ToolTipText = null;
            this.RTAMeter8.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter8.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter8.Value = ((float)(-30));
            this.RTAMeter8.ValueChanged = null;
            this.RTAMeter8.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter16
            // 
            this.RTAMeter16.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter16.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter16.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter16.ConvertToCustomDelegate = null;
            this.RTAMeter16.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter16.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter16.ForeColor = System.Drawing.Color.White;
            this.RTAMeter16.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter16.Grouping = "Un-grouped";
            this.RTAMeter16.LiveControl = true;
            this.RTAMeter16.Location = new System.Drawing.Point(292, 25);
            this.RTAMeter16.MaxValue = 0;
            this.RTAMeter16.Min = ((float)(-30));
            this.RTAMeter16.MinValue = 0;
            this.RTAMeter16.Name = "RTAMeter16";
            this.RTAMeter16.PeakDecayRate = 1500;
            this.RTAMeter16.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter16.ShowTicks = false;
            this.RTAMeter16.Size = new System.Drawing.Size(16, 250);
            stateVariableItem20.NodeAddr = ((ushort)(0));
            stateVariableItem20.NubID = ((ushort)(0));
            stateVariableItem20.ObjectAddrStr = "0.0.0";
            stateVariableItem20.ParamID = ((ushort)(20));
            stateVariableItem20.VDAddr = ((byte)(0));
            this.RTAMeter16.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem20};
            this.RTAMeter16.TabIndex = 16;
            this.RTAMeter16.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter16.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter16.TickSpacing = 1;
            this.RTAMeter16.ToolTipText = null;
            this.RTAMeter16.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter16.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter16.Value = ((float)(-30));
            this.RTAMeter16.ValueChanged = null;
            this.RTAMeter16.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter15
            // 
            this.RTAMeter15.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter15.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter15.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter15.ConvertToCustomDelegate = null;
            this.RTAMeter15.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter15.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter15.ForeColor = System.Drawing.Color.White;
            this.RTAMeter15.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter15.Grouping = "Un-grouped";
            this.RTAMeter15.LiveControl = true;
            this.RTAMeter15.Location = new System.Drawing.Point(275, 25);
            this.RTAMeter15.MaxValue = 0;
            this.RTAMeter15.Min = ((float)(-30));
            this.RTAMeter15.MinValue = 0;
            this.RTAMeter15.Name = "RTAMeter15";
            this.RTAMeter15.PeakDecayRate = 1500;
            this.RTAMeter15.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter15.ShowTicks = false;
            this.RTAMeter15.Size = new System.Drawing.Size(16, 250);
            stateVariableItem19.NodeAddr = ((ushort)(0));
            stateVariableItem19.NubID = ((ushort)(0));
            stateVariableItem19.ObjectAddrStr = "0.0.0";
            stateVariableItem19.ParamID = ((ushort)(19));
            stateVariableItem19.VDAddr = ((byte)(0));
            this.RTAMeter15.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem19};
            this.RTAMeter15.TabIndex = 15;
            this.RTAMeter15.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter15.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter15.TickSpacing = 1;
            this.RTAMeter15.ToolTipText = null;
            this.RTAMeter15.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter15.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter15.Value = ((float)(-30));
            this.RTAMeter15.ValueChanged = null;
            this.RTAMeter15.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter14
            // 
            this.RTAMeter14.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter14.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter14.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter14.ConvertToCustomDelegate = null;
            this.RTAMeter14.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter14.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter14.ForeColor = System.Drawing.Color.White;
            this.RTAMeter14.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter14.Grouping = "Un-grouped";
            this.RTAMeter14.LiveControl = true;
            this.RTAMeter14.Location = new System.Drawing.Point(258, 25);
            this.RTAMeter14.MaxValue = 0;
            this.RTAMeter14.Min = ((float)(-30));
            this.RTAMeter14.MinValue = 0;
            this.RTAMeter14.Name = "RTAMeter14";
            this.RTAMeter14.PeakDecayRate = 1500;
            this.RTAMeter14.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter14.ShowTicks = false;
            this.RTAMeter14.Size = new System.Drawing.Size(16, 250);
            stateVariableItem18.NodeAddr = ((ushort)(0));
            stateVariableItem18.NubID = ((ushort)(0));
            stateVariableItem18.ObjectAddrStr = "0.0.0";
            stateVariableItem18.ParamID = ((ushort)(18));
            stateVariableItem18.VDAddr = ((byte)(0));
            this.RTAMeter14.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem18};
            this.RTAMeter14.TabIndex = 14;
            this.RTAMeter14.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter14.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter14.TickSpacing = 1;
            this.RTAMeter14.ToolTipText = null;
            this.RTAMeter14.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter14.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter14.Value = ((float)(-30));
            this.RTAMeter14.ValueChanged = null;
            this.RTAMeter14.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter13
            // 
            this.RTAMeter13.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter13.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter13.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter13.ConvertToCustomDelegate = null;
            this.RTAMeter13.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter13.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter13.ForeColor = System.Drawing.Color.White;
            this.RTAMeter13.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter13.Grouping = "Un-grouped";
            this.RTAMeter13.LiveControl = true;
            this.RTAMeter13.Location = new System.Drawing.Point(241, 25);
            this.RTAMeter13.MaxValue = 0;
            this.RTAMeter13.Min = ((float)(-30));
            this.RTAMeter13.MinValue = 0;
            this.RTAMeter13.Name = "RTAMeter13";
            this.RTAMeter13.PeakDecayRate = 1500;
            this.RTAMeter13.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter13.ShowTicks = false;
            this.RTAMeter13.Size = new System.Drawing.Size(16, 250);
            stateVariableItem17.NodeAddr = ((ushort)(0));
            stateVariableItem17.NubID = ((ushort)(0));
            stateVariableItem17.ObjectAddrStr = "0.0.0";
            stateVariableItem17.ParamID = ((ushort)(17));
            stateVariableItem17.VDAddr = ((byte)(0));
            this.RTAMeter13.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem17};
            this.RTAMeter13.TabIndex = 13;
            this.RTAMeter13.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter13.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter13.TickSpacing = 1;
            this.RTAMeter13.ToolTipText = null;
            this.RTAMeter13.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter13.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter13.Value = ((float)(-30));
            this.RTAMeter13.ValueChanged = null;
            this.RTAMeter13.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter12
            // 
            this.RTAMeter12.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter12.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter12.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter12.ConvertToCustomDelegate = null;
            this.RTAMeter12.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter12.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter12.ForeColor = System.Drawing.Color.White;
            this.RTAMeter12.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter12.Grouping = "Un-grouped";
            this.RTAMeter12.LiveControl = true;
            this.RTAMeter12.Location = new System.Drawing.Point(224, 25);
            this.RTAMeter12.MaxValue = 0;
            this.RTAMeter12.Min = ((float)(-30));
            this.RTAMeter12.MinValue = 0;
            this.RTAMeter12.Name = "RTAMeter12";
            this.RTAMeter12.PeakDecayRate = 1500;
            this.RTAMeter12.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter12.ShowTicks = false;
            this.RTAMeter12.Size = new System.Drawing.Size(16, 250);
            stateVariableItem16.NodeAddr = ((ushort)(0));
            stateVariableItem16.NubID = ((ushort)(0));
            stateVariableItem16.ObjectAddrStr = "0.0.0";
            stateVariableItem16.ParamID = ((ushort)(16));
            stateVariableItem16.VDAddr = ((byte)(0));
            this.RTAMeter12.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem16};
            this.RTAMeter12.TabIndex = 12;
            this.RTAMeter12.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter12.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter12.TickSpacing = 1;
            this.RTAMeter12.ToolTipText = null;
            this.RTAMeter12.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter12.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter12.Value = ((float)(-30));
            this.RTAMeter12.ValueChanged = null;
            this.RTAMeter12.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter11
            // 
            this.RTAMeter11.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter11.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter11.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter11.ConvertToCustomDelegate = null;
            this.RTAMeter11.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter11.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter11.ForeColor = System.Drawing.Color.White;
            this.RTAMeter11.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter11.Grouping = "Un-grouped";
            this.RTAMeter11.LiveControl = true;
            this.RTAMeter11.Location = new System.Drawing.Point(207, 25);
            this.RTAMeter11.MaxValue = 0;
            this.RTAMeter11.Min = ((float)(-30));
            this.RTAMeter11.MinValue = 0;
            this.RTAMeter11.Name = "RTAMeter11";
            this.RTAMeter11.PeakDecayRate = 1500;
            this.RTAMeter11.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter11.ShowTicks = false;
            this.RTAMeter11.Size = new System.Drawing.Size(16, 250);
            stateVariableItem15.NodeAddr = ((ushort)(0));
            stateVariableItem15.NubID = ((ushort)(0));
            stateVariableItem15.ObjectAddrStr = "0.0.0";
            stateVariableItem15.ParamID = ((ushort)(15));
            stateVariableItem15.VDAddr = ((byte)(0));
            this.RTAMeter11.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem15};
            this.RTAMeter11.TabIndex = 11;
            this.RTAMeter11.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter11.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter11.TickSpacing = 1;
            this.RTAMeter11.ToolTipText = null;
            this.RTAMeter11.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter11.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter11.Value = ((float)(-30));
            this.RTAMeter11.ValueChanged = null;
            this.RTAMeter11.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter10
            // 
            this.RTAMeter10.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter10.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter10.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter10.ConvertToCustomDelegate = null;
            this.RTAMeter10.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter10.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter10.ForeColor = System.Drawing.Color.White;
            this.RTAMeter10.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter10.Grouping = "Un-grouped";
            this.RTAMeter10.LiveControl = true;
            this.RTAMeter10.Location = new System.Drawing.Point(190, 25);
            this.RTAMeter10.MaxValue = 0;
            this.RTAMeter10.Min = ((float)(-30));
            this.RTAMeter10.MinValue = 0;
            this.RTAMeter10.Name = "RTAMeter10";
            this.RTAMeter10.PeakDecayRate = 1500;
            this.RTAMeter10.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter10.ShowTicks = false;
            this.RTAMeter10.Size = new System.Drawing.Size(16, 250);
            stateVariableItem14.NodeAddr = ((ushort)(0));
            stateVariableItem14.NubID = ((ushort)(0));
            stateVariableItem14.ObjectAddrStr = "0.0.0";
            stateVariableItem14.ParamID = ((ushort)(14));
            stateVariableItem14.VDAddr = ((byte)(0));
            this.RTAMeter10.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem14};
            this.RTAMeter10.TabIndex = 10;
            this.RTAMeter10.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter10.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter10.TickSpacing = 1;
            this.RTAMeter10.ToolTipText = null;
            this.RTAMeter10.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter10.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter10.Value = ((float)(-30));
            this.RTAMeter10.ValueChanged = null;
            this.RTAMeter10.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter9
            // 
            this.RTAMeter9.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter9.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter9.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter9.ConvertToCustomDelegate = null;
            this.RTAMeter9.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter9.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter9.ForeColor = System.Drawing.Color.White;
            this.RTAMeter9.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter9.Grouping = "Un-grouped";
            this.RTAMeter9.LiveControl = true;
            this.RTAMeter9.Location = new System.Drawing.Point(173, 25);
            this.RTAMeter9.MaxValue = 0;
            this.RTAMeter9.Min = ((float)(-30));
            this.RTAMeter9.MinValue = 0;
            this.RTAMeter9.Name = "RTAMeter9";
            this.RTAMeter9.PeakDecayRate = 1500;
            this.RTAMeter9.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter9.ShowTicks = false;
            this.RTAMeter9.Size = new System.Drawing.Size(16, 250);
            stateVariableItem3.NodeAddr = ((ushort)(0));
            stateVariableItem3.NubID = ((ushort)(0));
            stateVariableItem3.ObjectAddrStr = "0.0.0";
            stateVariableItem3.ParamID = ((ushort)(13));
            stateVariableItem3.VDAddr = ((byte)(0));
            this.RTAMeter9.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem3};
            this.RTAMeter9.TabIndex = 9;
            this.RTAMeter9.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter9.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter9.TickSpacing = 1;
            this.RTAMeter9.ToolTipText = null;
            this.RTAMeter9.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter9.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter9.Value = ((float)(-30));
            this.RTAMeter9.ValueChanged = null;
            this.RTAMeter9.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter24
            // 
            this.RTAMeter24.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter24.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter24.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter24.ConvertToCustomDelegate = null;
            this.RTAMeter24.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter24.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter24.ForeColor = System.Drawing.Color.White;
            this.RTAMeter24.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter24.Grouping = "Un-grouped";
            this.RTAMeter24.LiveControl = true;
            this.RTAMeter24.Location = new System.Drawing.Point(428, 25);
            this.RTAMeter24.MaxValue = 0;
            this.RTAMeter24.Min = ((float)(-30));
            this.RTAMeter24.MinValue = 0;
            this.RTAMeter24.Name = "RTAMeter24";
            this.RTAMeter24.PeakDecayRate = 1500;
            this.RTAMeter24.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter24.ShowTicks = false;
            this.RTAMeter24.Size = new System.Drawing.Size(16, 250);
            stateVariableItem23.NodeAddr = ((ushort)(0));
            stateVariableItem23.NubID = ((ushort)(0));
            stateVariableItem23.ObjectAddrStr = "0.0.0";
            stateVariableItem23.ParamID = ((ushort)(28));
            stateVariableItem23.VDAddr = ((byte)(0));
            this.RTAMeter24.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem23};
            this.RTAMeter24.TabIndex = 24;
            this.RTAMeter24.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter24.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter24.TickSpacing = 1;
            this.RTAMeter24.ToolTipText = null;
            this.RTAMeter24.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter24.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter24.Value = ((float)(-30));
            this.RTAMeter24.ValueChanged = null;
            this.RTAMeter24.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter23
            // 
            this.RTAMeter23.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter23.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter23.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter23.ConvertToCustomDelegate = null;
            this.RTAMeter23.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter23.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter23.ForeColor = System.Drawing.Color.White;
            this.RTAMeter23.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter23.Grouping = "Un-grouped";
            this.RTAMeter23.LiveControl = true;
            this.RTAMeter23.Location = new System.Drawing.Point(411, 25);
            this.RTAMeter23.MaxValue = 0;
            this.RTAMeter23.Min = ((float)(-30));
            this.RTAMeter23.MinValue = 0;
            this.RTAMeter23.Name = "RTAMeter23";
            this.RTAMeter23.PeakDecayRate = 1500;
            this.RTAMeter23.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter23.ShowTicks = false;
            this.RTAMeter23.Size = new System.Drawing.Size(16, 250);
            stateVariableItem22.NodeAddr = ((ushort)(0));
            stateVariableItem22.NubID = ((ushort)(0));
            stateVariableItem22.ObjectAddrStr = "0.0.0";
            stateVariableItem22.ParamID = ((ushort)(27));
            stateVariableItem22.VDAddr = ((byte)(0));
            this.RTAMeter23.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem22};
            this.RTAMeter23.TabIndex = 23;
            this.RTAMeter23.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter23.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter23.TickSpacing = 1;
            this.RTAMeter23.ToolTipText = null;
            this.RTAMeter23.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter23.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter23.Value = ((float)(-30));
            this.RTAMeter23.ValueChanged = null;
            this.RTAMeter23.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter22
            // 
            this.RTAMeter22.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter22.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter22.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter22.ConvertToCustomDelegate = null;
            this.RTAMeter22.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter22.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter22.ForeColor = System.Drawing.Color.White;
            this.RTAMeter22.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter22.Grouping = "Un-grouped";
            this.RTAMeter22.LiveControl = true;
            this.RTAMeter22.Location = new System.Drawing.Point(394, 25);
            this.RTAMeter22.MaxValue = 0;
            this.RTAMeter22.Min = ((float)(-30));
            this.RTAMeter22.MinValue = 0;
            this.RTAMeter22.Name = "RTAMeter22";
            this.RTAMeter22.PeakDecayRate = 1500;
            this.RTAMeter22.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter22.ShowTicks = false;
            this.RTAMeter22.Size = new System.Drawing.Size(16, 250);
            stateVariableItem21.NodeAddr = ((ushort)(0));
            stateVariableItem21.NubID = ((ushort)(0));
            stateVariableItem21.ObjectAddrStr = "0.0.0";
            stateVariableItem21.ParamID = ((ushort)(26));
            stateVariableItem21.VDAddr = ((byte)(0));
            this.RTAMeter22.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem21};
            this.RTAMeter22.TabIndex = 22;
            this.RTAMeter22.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter22.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter22.TickSpacing = 1;
            this.RTAMeter22.ToolTipText = null;
            this.RTAMeter22.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter22.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter22.Value = ((float)(-30));
            this.RTAMeter22.ValueChanged = null;
            this.RTAMeter22.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter21
            // 
            this.RTAMeter21.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter21.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter21.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter21.ConvertToCustomDelegate = null;
            this.RTAMeter21.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter21.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter21.ForeColor = System.Drawing.Color.White;
            this.RTAMeter21.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter21.Grouping = "Un-grouped";
            this.RTAMeter21.LiveControl = true;
            this.RTAMeter21.Location = new System.Drawing.Point(377, 25);
            this.RTAMeter21.MaxValue = 0;
            this.RTAMeter21.Min = ((float)(-30));
            this.RTAMeter21.MinValue = 0;
            this.RTAMeter21.Name = "RTAMeter21";
            this.RTAMeter21.PeakDecayRate = 1500;
            this.RTAMeter21.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter21.ShowTicks = false;
            this.RTAMeter21.Size = new System.Drawing.Size(16, 250);
            stateVariableItem26.NodeAddr = ((ushort)(0));
            stateVariableItem26.NubID = ((ushort)(0));
            stateVariableItem26.ObjectAddrStr = "0.0.0";
            stateVariableItem26.ParamID = ((ushort)(25));
            stateVariableItem26.VDAddr = ((byte)(0));
            this.RTAMeter21.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem26};
            this.RTAMeter21.TabIndex = 21;
            this.RTAMeter21.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter21.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter21.TickSpacing = 1;
            this.RTAMeter21.ToolTipText = null;
            this.RTAMeter21.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter21.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter21.Value = ((float)(-30));
            this.RTAMeter21.ValueChanged = null;
            this.RTAMeter21.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter20
            // 
            this.RTAMeter20.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter20.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter20.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter20.ConvertToCustomDelegate = null;
            this.RTAMeter20.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter20.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter20.ForeColor = System.Drawing.Color.White;
            this.RTAMeter20.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter20.Grouping = "Un-grouped";
            this.RTAMeter20.LiveControl = true;
            this.RTAMeter20.Location = new System.Drawing.Point(360, 25);
            this.RTAMeter20.MaxValue = 0;
            this.RTAMeter20.Min = ((float)(-30));
            this.RTAMeter20.MinValue = 0;
            this.RTAMeter20.Name = "RTAMeter20";
            this.RTAMeter20.PeakDecayRate = 1500;
            this.RTAMeter20.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter20.ShowTicks = false;
            this.RTAMeter20.Size = new System.Drawing.Size(16, 250);
            stateVariableItem25.NodeAddr = ((ushort)(0));
            stateVariableItem25.NubID = ((ushort)(0));
            stateVariableItem25.ObjectAddrStr = "0.0.0";
            stateVariableItem25.ParamID = ((ushort)(24));
            stateVariableItem25.VDAddr = ((byte)(0));
            this.RTAMeter20.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem25};
            this.RTAMeter20.TabIndex = 20;
            this.RTAMeter20.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter20.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter20.TickSpacing = 1;
            this.RTAMeter20.ToolTipText = null;
            this.RTAMeter20.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter20.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter20.Value = ((float)(-30));
            this.RTAMeter20.ValueChanged = null;
            this.RTAMeter20.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter19
            // 
            this.RTAMeter19.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter19.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter19.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter19.ConvertToCustomDelegate = null;
            this.RTAMeter19.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter19.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter19.ForeColor = System.Drawing.Color.White;
            this.RTAMeter19.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter19.Grouping = "Un-grouped";
            this.RTAMeter19.LiveControl = true;
            this.RTAMeter19.Location = new System.Drawing.Point(343, 25);
            this.RTAMeter19.MaxValue = 0;
            this.RTAMeter19.Min = ((float)(-30));
            this.RTAMeter19.MinValue = 0;
            this.RTAMeter19.Name = "RTAMeter19";
            this.RTAMeter19.PeakDecayRate = 1500;
            this.RTAMeter19.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter19.ShowTicks = false;
            this.RTAMeter19.Size = new System.Drawing.Size(16, 250);
            stateVariableItem5.NodeAddr = ((ushort)(0));
            stateVariableItem5.NubID = ((ushort)(0));
            stateVariableItem5.ObjectAddrStr = "0.0.0";
            stateVariableItem5.ParamID = ((ushort)(23));
            stateVariableItem5.VDAddr = ((byte)(0));
            this.RTAMeter19.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem5};
            this.RTAMeter19.TabIndex = 19;
            this.RTAMeter19.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter19.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter19.TickSpacing = 1;
            this.RTAMeter19.ToolTipText = null;
            this.RTAMeter19.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter19.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter19.Value = ((float)(-30));
            this.RTAMeter19.ValueChanged = null;
            this.RTAMeter19.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter18
            // 
            this.RTAMeter18.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter18.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter18.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter18.ConvertToCustomDelegate = null;
            this.RTAMeter18.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter18.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter18.ForeColor = System.Drawing.Color.White;
            this.RTAMeter18.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter18.Grouping = "Un-grouped";
            this.RTAMeter18.LiveControl = true;
            this.RTAMeter18.Location = new System.Drawing.Point(326, 25);
            this.RTAMeter18.MaxValue = 0;
            this.RTAMeter18.Min = ((float)(-30));
            this.RTAMeter18.MinValue = 0;
            this.RTAMeter18.Name = "RTAMeter18";
            this.RTAMeter18.PeakDecayRate = 1500;
            this.RTAMeter18.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter18.ShowTicks = false;
            this.RTAMeter18.Size = new System.Drawing.Size(16, 250);
            stateVariableItem24.NodeAddr = ((ushort)(0));
            stateVariableItem24.NubID = ((ushort)(0));
            stateVariableItem24.ObjectAddrStr = "0.0.0";
            stateVariableItem24.ParamID = ((ushort)(22));
            stateVariableItem24.VDAddr = ((byte)(0));
            this.RTAMeter18.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem24};
            this.RTAMeter18.TabIndex = 18;
            this.RTAMeter18.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter18.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter18.TickSpacing = 1;
            this.RTAMeter18.ToolTipText = null;
            this.RTAMeter18.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter18.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter18.Value = ((float)(-30));
            this.RTAMeter18.ValueChanged = null;
            this.RTAMeter18.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter17
            // 
            this.RTAMeter17.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter17.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter17.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter17.ConvertToCustomDelegate = null;
            this.RTAMeter17.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter17.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter17.ForeColor = System.Drawing.Color.White;
            this.RTAMeter17.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter17.Grouping = "Un-grouped";
            this.RTAMeter17.LiveControl = true;
            this.RTAMeter17.Location = new System.Drawing.Point(309, 25);
            this.RTAMeter17.MaxValue = 0;
            this.RTAMeter17.Min = ((float)(-30));
            this.RTAMeter17.MinValue = 0;
            this.RTAMeter17.Name = "RTAMeter17";
            this.RTAMeter17.PeakDecayRate = 1500;
            this.RTAMeter17.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter17.ShowTicks = false;
            this.RTAMeter17.Size = new System.Drawing.Size(16, 250);
            stateVariableItem13.NodeAddr = ((ushort)(0));
            stateVariableItem13.NubID = ((ushort)(0));
            stateVariableItem13.ObjectAddrStr = "0.0.0";
            stateVariableItem13.ParamID = ((ushort)(21));
            stateVariableItem13.VDAddr = ((byte)(0));
            this.RTAMeter17.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem13};
            this.RTAMeter17.TabIndex = 17;
            this.RTAMeter17.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter17.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter17.TickSpacing = 1;
            this.RTAMeter17.ToolTipText = null;
            this.RTAMeter17.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter17.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter17.Value = ((float)(-30));
            this.RTAMeter17.ValueChanged = null;
            this.RTAMeter17.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter31
            // 
            this.RTAMeter31.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter31.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter31.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter31.ConvertToCustomDelegate = null;
            this.RTAMeter31.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter31.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter31.ForeColor = System.Drawing.Color.White;
            this.RTAMeter31.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter31.Grouping = "Un-grouped";
            this.RTAMeter31.LiveControl = true;
            this.RTAMeter31.Location = new System.Drawing.Point(547, 25);
            this.RTAMeter31.MaxValue = 0;
            this.RTAMeter31.Min = ((float)(-30));
            this.RTAMeter31.MinValue = 0;
            this.RTAMeter31.Name = "RTAMeter31";
            this.RTAMeter31.PeakDecayRate = 1500;
            this.RTAMeter31.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter31.ShowTicks = false;
            this.RTAMeter31.Size = new System.Drawing.Size(16, 250);
            stateVariableItem31.NodeAddr = ((ushort)(0));
            stateVariableItem31.NubID = ((ushort)(0));
            stateVariableItem31.ObjectAddrStr = "0.0.0";
            stateVariableItem31.ParamID = ((ushort)(35));
            stateVariableItem31.VDAddr = ((byte)(0));
            this.RTAMeter31.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem31};
            this.RTAMeter31.TabIndex = 31;
            this.RTAMeter31.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter31.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter31.TickSpacing = 1;
            this.RTAMeter31.ToolTipText = null;
            this.RTAMeter31.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter31.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter31.Value = ((float)(-30));
            this.RTAMeter31.ValueChanged = null;
            this.RTAMeter31.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter30
            // 
            this.RTAMeter30.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter30.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter30.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter30.ConvertToCustomDelegate = null;
            this.RTAMeter30.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter30.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter30.ForeColor = System.Drawing.Color.White;
            this.RTAMeter30.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter30.Grouping = "Un-grouped";
            this.RTAMeter30.LiveControl = true;
            this.RTAMeter30.Location = new System.Drawing.Point(530, 25);
            this.RTAMeter30.MaxValue = 0;
            this.RTAMeter30.Min = ((float)(-30));
            this.RTAMeter30.MinValue = 0;
            this.RTAMeter30.Name = "RTAMeter30";
            this.RTAMeter30.PeakDecayRate = 1500;
            this.RTAMeter30.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter30.ShowTicks = false;
            this.RTAMeter30.Size = new System.Drawing.Size(16, 250);
            stateVariableItem30.NodeAddr = ((ushort)(0));
            stateVariableItem30.NubID = ((ushort)(0));
            stateVariableItem30.ObjectAddrStr = "0.0.0";
            stateVariableItem30.ParamID = ((ushort)(34));
            stateVariableItem30.VDAddr = ((byte)(0));
            this.RTAMeter30.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem30};
            this.RTAMeter30.TabIndex = 30;
            this.RTAMeter30.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter30.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter30.TickSpacing = 1;
            this.RTAMeter30.ToolTipText = null;
            this.RTAMeter30.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter30.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter30.Value = ((float)(-30));
            this.RTAMeter30.ValueChanged = null;
            this.RTAMeter30.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter29
            // 
            this.RTAMeter29.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter29.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter29.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter29.ConvertToCustomDelegate = null;
            this.RTAMeter29.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter29.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter29.ForeColor = System.Drawing.Color.White;
            this.RTAMeter29.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter29.Grouping = "Un-grouped";
            this.RTAMeter29.LiveControl = true;
            this.RTAMeter29.Location = new System.Drawing.Point(513, 25);
            this.RTAMeter29.MaxValue = 0;
            this.RTAMeter29.Min = ((float)(-30));
            this.RTAMeter29.MinValue = 0;
            this.RTAMeter29.Name = "RTAMeter29";
            this.RTAMeter29.PeakDecayRate = 1500;
            this.RTAMeter29.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter29.ShowTicks = false;
            this.RTAMeter29.Size = new System.Drawing.Size(16, 250);
            stateVariableItem29.NodeAddr = ((ushort)(0));
            stateVariableItem29.NubID = ((ushort)(0));
            stateVariableItem29.ObjectAddrStr = "0.0.0";
            stateVariableItem29.ParamID = ((ushort)(33));
            stateVariableItem29.VDAddr = ((byte)(0));
            this.RTAMeter29.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem29};
            this.RTAMeter29.TabIndex = 29;
            this.RTAMeter29.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter29.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter29.TickSpacing = 1;
            this.RTAMeter29.ToolTipText = null;
            this.RTAMeter29.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter29.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter29.Value = ((float)(-30));
            this.RTAMeter29.ValueChanged = null;
            this.RTAMeter29.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter28
            // 
            this.RTAMeter28.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter28.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter28.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter28.ConvertToCustomDelegate = null;
            this.RTAMeter28.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter28.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter28.ForeColor = System.Drawing.Color.White;
            this.RTAMeter28.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter28.Grouping = "Un-grouped";
            this.RTAMeter28.LiveControl = true;
            this.RTAMeter28.Location = new System.Drawing.Point(496, 25);
            this.RTAMeter28.MaxValue = 0;
            this.RTAMeter28.Min = ((float)(-30));
            this.RTAMeter28.MinValue = 0;
            this.RTAMeter28.Name = "RTAMeter28";
            this.RTAMeter28.PeakDecayRate = 1500;
            this.RTAMeter28.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter28.ShowTicks = false;
            this.RTAMeter28.Size = new System.Drawing.Size(16, 250);
            stateVariableItem28.NodeAddr = ((ushort)(0));
            stateVariableItem28.NubID = ((ushort)(0));
            stateVariableItem28.ObjectAddrStr = "0.0.0";
            stateVariableItem28.ParamID = ((ushort)(32));
            stateVariableItem28.VDAddr = ((byte)(0));
            this.RTAMeter28.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem28};
            this.RTAMeter28.TabIndex = 28;
            this.RTAMeter28.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter28.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter28.TickSpacing = 1;
            this.RTAMeter28.ToolTipText = null;
            this.RTAMeter28.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter28.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter28.Value = ((float)(-30));
            this.RTAMeter28.ValueChanged = null;
            this.RTAMeter28.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter27
            // 
            this.RTAMeter27.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter27.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter27.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter27.ConvertToCustomDelegate = null;
            this.RTAMeter27.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter27.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter27.ForeColor = System.Drawing.Color.White;
            this.RTAMeter27.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter27.Grouping = "Un-grouped";
            this.RTAMeter27.LiveControl = true;
            this.RTAMeter27.Location = new System.Drawing.Point(479, 25);
            this.RTAMeter27.MaxValue = 0;
            this.RTAMeter27.Min = ((float)(-30));
            this.RTAMeter27.MinValue = 0;
            this.RTAMeter27.Name = "RTAMeter27";
            this.RTAMeter27.PeakDecayRate = 1500;
            this.RTAMeter27.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter27.ShowTicks = false;
            this.RTAMeter27.Size = new System.Drawing.Size(16, 250);
            stateVariableItem27.NodeAddr = ((ushort)(0));
            stateVariableItem27.NubID = ((ushort)(0));
            stateVariableItem27.ObjectAddrStr = "0.0.0";
            stateVariableItem27.ParamID = ((ushort)(31));
            stateVariableItem27.VDAddr = ((byte)(0));
            this.RTAMeter27.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem27};
            this.RTAMeter27.TabIndex = 27;
            this.RTAMeter27.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter27.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter27.TickSpacing = 1;
            this.RTAMeter27.ToolTipText = null;
            this.RTAMeter27.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter27.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter27.Value = ((float)(-30));
            this.RTAMeter27.ValueChanged = null;
            this.RTAMeter27.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter26
            // 
            this.RTAMeter26.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter26.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter26.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter26.ConvertToCustomDelegate = null;
            this.RTAMeter26.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter26.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter26.ForeColor = System.Drawing.Color.White;
            this.RTAMeter26.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter26.Grouping = "Un-grouped";
            this.RTAMeter26.LiveControl = true;
            this.RTAMeter26.Location = new System.Drawing.Point(462, 25);
            this.RTAMeter26.MaxValue = 0;
            this.RTAMeter26.Min = ((float)(-30));
            this.RTAMeter26.MinValue = 0;
            this.RTAMeter26.Name = "RTAMeter26";
            this.RTAMeter26.PeakDecayRate = 1500;
            this.RTAMeter26.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter26.ShowTicks = false;
            this.RTAMeter26.Size = new System.Drawing.Size(16, 250);
            stateVariableItem11.NodeAddr = ((ushort)(0));
            stateVariableItem11.NubID = ((ushort)(0));
            stateVariableItem11.ObjectAddrStr = "0.0.0";
            stateVariableItem11.ParamID = ((ushort)(30));
            stateVariableItem11.VDAddr = ((byte)(0));
            this.RTAMeter26.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem11};
            this.RTAMeter26.TabIndex = 26;
            this.RTAMeter26.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter26.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter26.TickSpacing = 1;
            this.RTAMeter26.ToolTipText = null;
            this.RTAMeter26.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter26.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter26.Value = ((float)(-30));
            this.RTAMeter26.ValueChanged = null;
            this.RTAMeter26.ValueWeights = new string[] {
        "1"};
            // 
            // RTAMeter25
            // 
            this.RTAMeter25.BackColor = System.Drawing.Color.Transparent;
            this.RTAMeter25.ColorStyle = VALVAVEL.telvero.UberRack.Editors.GradientColorStyle.Dynamic;
            this.RTAMeter25.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.RTAMeter25.ConvertToCustomDelegate = null;
            this.RTAMeter25.Cursor = System.Windows.Forms.Cursors.Cross;
            this.RTAMeter25.FillStyle = VALVAVEL.telvero.UberRack.Editors.GradientFillStyle.FillFromMin;
            this.RTAMeter25.ForeColor = System.Drawing.Color.White;
            this.RTAMeter25.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.RTAMeter25.Grouping = "Un-grouped";
            this.RTAMeter25.LiveControl = true;
            this.RTAMeter25.Location = new System.Drawing.Point(445, 25);
            this.RTAMeter25.MaxValue = 0;
            this.RTAMeter25.Min = ((float)(-30));
            this.RTAMeter25.MinValue = 0;
            this.RTAMeter25.Name = "RTAMeter25";
            this.RTAMeter25.PeakDecayRate = 1500;
            this.RTAMeter25.PeakStyle = VALVAVEL.telvero.UberRack.Editors.PeakDrawStyle.Hold;
            this.RTAMeter25.ShowTicks = false;
            this.RTAMeter25.Size = new System.Drawing.Size(16, 250);
            stateVariableItem12.NodeAddr = ((ushort)(0));
            stateVariableItem12.NubID = ((ushort)(0));
            stateVariableItem12.ObjectAddrStr = "0.0.0";
            stateVariableItem12.ParamID = ((ushort)(29));
            stateVariableItem12.VDAddr = ((byte)(0));
            this.RTAMeter25.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem12};
            this.RTAMeter25.TabIndex = 25;
            this.RTAMeter25.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.RTAMeter25.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
            this.RTAMeter25.TickSpacing = 1;
            this.RTAMeter25.ToolTipText = null;
            this.RTAMeter25.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Red};
            this.RTAMeter25.TransitionValues = new string[] {
        "-25",
        "-2"};
            this.RTAMeter25.Value = ((float)(-30));
            this.RTAMeter25.ValueChanged = null;
            this.RTAMeter25.ValueWeights = new string[] {
        "1"};
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(79, 343);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 19);
            this.label1.TabIndex = 40;
            this.label1.Text = "Input:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(79, 366);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 19);
            this.label2.TabIndex = 41;
            this.label2.Text = "Scale:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(61, 389);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 19);
            this.label3.TabIndex = 42;
            this.label3.Text = "RTA Gain:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(32, 319);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 19);
            this.label4.TabIndex = 43;
            this.label4.Text = "Real-Time Analyzer";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Location = new System.Drawing.Point(451, 295);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 19);
            this.label5.TabIndex = 44;
            this.label5.Text = "Rate:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label6.Location = new System.Drawing.Point(75, 295);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 19);
            this.label6.TabIndex = 45;
            this.label6.Text = "Run/Hold";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // teltaNexBtnList1
            // 
            this.teltaNexBtnList1.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Toggle;
            this.teltaNexBtnList1.BackColor = System.Drawing.Color.Black;
            this.teltaNexBtnList1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.teltaNexBtnList1.ConvertToCustomDelegate = null;
            this.teltaNexBtnList1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teltaNexBtnList1.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.teltaNexBtnList1.Grouping = "Un-grouped";
            this.teltaNexBtnList1.LiveControl = true;
            this.teltaNexBtnList1.Location = new System.Drawing.Point(27, 295);
            this.teltaNexBtnList1.Name = "teltaNexBtnList1";
            this.teltaNexBtnList1.Size = new System.Drawing.Size(38, 20);
            stateIndicationItem5.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem5.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem1.BackingImage")));
            stateIndicationItem5.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem5.ObsoleteStateValue = "0";
            stateIndicationItem5.StateName = "0";
            stateIndicationItem6.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem6.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem2.BackingImage")));
            stateIndicationItem6.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem6.ObsoleteStateValue = "1";
            stateIndicationItem6.StateName = "1";
            this.teltaNexBtnList1.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem5,
        stateIndicationItem6};
            this.teltaNexBtnList1.StateValuesCanMirror = true;
            this.teltaNexBtnList1.StateValuesMirrored = true;
            stateVariableItem32.Adjunct = ((object)(new string[] {
                    "0",
                    "1"}));
            stateVariableItem32.NodeAddr = ((ushort)(0));
            stateVariableItem32.NubID = ((ushort)(0));
            stateVariableItem32.ObjectAddrStr = "0.0.0";
            stateVariableItem32.ParamID = ((ushort)(4));
            stateVariableItem32.VDAddr = ((byte)(0));
            this.teltaNexBtnList1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem32};
            this.teltaNexBtnList1.TabIndex = 8;
            this.teltaNexBtnList1.ToolTipText = null;
            this.teltaNexBtnList1.ValueChanged = null;
            // 
            // teltaNexComboBox1
            // 
            this.teltaNexComboBox1.BackColor = System.Drawing.Color.Black;
            this.teltaNexComboBox1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.teltaNexComboBox1.ConvertToCustomDelegate = null;
            this.teltaNexComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.teltaNexComboBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teltaNexComboBox1.ForeColor = System.Drawing.Color.White;
            this.teltaNexComboBox1.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.teltaNexComboBox1.Grouping = "Un-grouped";
            this.teltaNexComboBox1.LiveControl = true;
            this.teltaNexComboBox1.Location = new System.Drawing.Point(137, 342);
            this.teltaNexComboBox1.Name = "teltaNexComboBox1";
            this.teltaNexComboBox1.Size = new System.Drawing.Size(121, 21);
            stateVariableItem33.NodeAddr = ((ushort)(0));
            stateVariableItem33.NubID = ((ushort)(0));
            stateVariableItem33.ObjectAddrStr = "0.0.0";
            stateVariableItem33.ParamID = ((ushort)(0));
            stateVariableItem33.VDAddr = ((byte)(0));
            this.teltaNexComboBox1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem33};
            this.teltaNexComboBox1.TabIndex = 2;
            this.teltaNexComboBox1.ToolTipText = null;
            this.teltaNexComboBox1.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[0];
            this.teltaNexComboBox1.ValueChanged = null;
            // 
            // teltaNexSliderH1
            // 
            this.teltaNexSliderH1.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("teltaNexSliderH1.AutoValueLocation")));
            this.teltaNexSliderH1.BackColor = System.Drawing.Color.Transparent;
            this.teltaNexSliderH1.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("teltaNexSliderH1.BumpDnImage")));
            this.teltaNexSliderH1.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("teltaNexSliderH1.BumpDnPImage")));
            this.teltaNexSliderH1.BumpLocH = TELTANEX.VALRIBEX.Controls.BumpLocationH.Right;
            this.teltaNexSliderH1.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("teltaNexSliderH1.BumpUpImage")));
            this.teltaNexSliderH1.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("teltaNexSliderH1.BumpUpPImage")));
            this.teltaNexSliderH1.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.NotchRight;
            this.teltaNexSliderH1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.teltaNexSliderH1.ConvertToCustomDelegate = null;
            this.teltaNexSliderH1.DisplayTicks = false;
            this.teltaNexSliderH1.ExtendedSensitivity = TELTANEX.VALRIBEX.Controls.FaderHotSpot.Knob;
            this.teltaNexSliderH1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.teltaNexSliderH1.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.teltaNexSliderH1.Grouping = "Un-grouped";
            this.teltaNexSliderH1.Increment = 1;
            this.teltaNexSliderH1.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.Both;
            this.teltaNexSliderH1.KnobImage = ((System.Drawing.Image)(resources.GetObject("teltaNexSliderH1.KnobImage")));
            this.teltaNexSliderH1.KnobSize = new System.Drawing.Size(41, 28);
            this.teltaNexSliderH1.LiveControl = true;
            this.teltaNexSliderH1.Location = new System.Drawing.Point(135, 386);
            this.teltaNexSliderH1.Name = "teltaNexSliderH1";
            this.teltaNexSliderH1.RelativePos = 0.5;
            this.teltaNexSliderH1.Run = 190;
            this.teltaNexSliderH1.Size = new System.Drawing.Size(308, 24);
            this.teltaNexSliderH1.Span = 24;
            stateVariableItem34.NodeAddr = ((ushort)(0));
            stateVariableItem34.NubID = ((ushort)(0));
            stateVariableItem34.ObjectAddrStr = "0.0.0";
            stateVariableItem34.ParamID = ((ushort)(1));
            stateVariableItem34.VDAddr = ((byte)(0));
            this.teltaNexSliderH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem34};
            this.teltaNexSliderH1.TabIndex = 4;
            this.teltaNexSliderH1.TickLabels = false;
            this.teltaNexSliderH1.ToolTipText = null;
            this.teltaNexSliderH1.ValueChanged = null;
            // 
            // teltaNexTextBox1
            // 
            this.teltaNexTextBox1.BackColor = System.Drawing.Color.Black;
            this.teltaNexTextBox1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.teltaNexTextBox1.ConvertToCustomDelegate = null;
            this.teltaNexTextBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teltaNexTextBox1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.teltaNexTextBox1.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.teltaNexTextBox1.Grouping = "Un-grouped";
            this.teltaNexTextBox1.LiveControl = true;
            this.teltaNexTextBox1.Location = new System.Drawing.Point(448, 387);
            this.teltaNexTextBox1.Name = "teltaNexTextBox1";
            this.teltaNexTextBox1.SelectionLength = 0;
            this.teltaNexTextBox1.SelectionStart = 0;
            this.teltaNexTextBox1.Size = new System.Drawing.Size(57, 21);
            stateVariableItem35.NodeAddr = ((ushort)(0));
            stateVariableItem35.NubID = ((ushort)(0));
            stateVariableItem35.ObjectAddrStr = "0.0.0";
            stateVariableItem35.ParamID = ((ushort)(1));
            stateVariableItem35.VDAddr = ((byte)(0));
            this.teltaNexTextBox1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem35};
            this.teltaNexTextBox1.TabIndex = 5;
            this.teltaNexTextBox1.Text = "0 dB";
            this.teltaNexTextBox1.ToolTipText = null;
            this.teltaNexTextBox1.ValueChanged = null;
            // 
            // ScaleComboBox
            // 
            this.ScaleComboBox.BackColor = System.Drawing.Color.Black;
            this.ScaleComboBox.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.ScaleComboBox.ConvertToCustomDelegate = null;
            this.ScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ScaleComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScaleComboBox.ForeColor = System.Drawing.Color.White;
            this.ScaleComboBox.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ScaleComboBox.Grouping = "Un-grouped";
            this.ScaleComboBox.LiveControl = true;
            this.ScaleComboBox.Location = new System.Drawing.Point(137, 365);
            this.ScaleComboBox.Name = "ScaleComboBox";
            this.ScaleComboBox.Size = new System.Drawing.Size(66, 21);
            stateVariableItem36.NodeAddr = ((ushort)(0));
            stateVariableItem36.NubID = ((ushort)(0));
            stateVariableItem36.ObjectAddrStr = "0.0.0";
            stateVariableItem36.ParamID = ((ushort)(3));
            stateVariableItem36.VDAddr = ((byte)(0));
            this.ScaleComboBox.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem36};
            this.ScaleComboBox.TabIndex = 3;
            this.ScaleComboBox.ToolTipText = null;
            this.ScaleComboBox.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[0];
            this.ScaleComboBox.ValueChanged = null;
            // 
            // teltaNexComboBox3
            // 
            this.teltaNexComboBox3.BackColor = System.Drawing.Color.Black;
            this.teltaNexComboBox3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.teltaNexComboBox3.ConvertToCustomDelegate = null;
            this.teltaNexComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.teltaNexComboBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teltaNexComboBox3.ForeColor = System.Drawing.Color.White;
            this.teltaNexComboBox3.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.teltaNexComboBox3.Grouping = "Un-grouped";
            this.teltaNexComboBox3.LiveControl = true;
            this.teltaNexComboBox3.Location = new System.Drawing.Point(492, 294);
            this.teltaNexComboBox3.Name = "teltaNexComboBox3";
            this.teltaNexComboBox3.Size = new System.Drawing.Size(78, 21);
            stateVariableItem37.NodeAddr = ((ushort)(0));
            stateVariableItem37.NubID = ((ushort)(0));
            stateVariableItem37.ObjectAddrStr = "0.0.0";
            stateVariableItem37.ParamID = ((ushort)(2));
            stateVariableItem37.VDAddr = ((byte)(0));
            this.teltaNexComboBox3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem37};
            this.teltaNexComboBox3.TabIndex = 1;
            this.teltaNexComboBox3.ToolTipText = null;
            this.teltaNexComboBox3.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[0];
            this.teltaNexComboBox3.ValueChanged = null;
            // 
            // Graph
            // 
            this.Graph.BackColor = System.Drawing.Color.Transparent;
            this.Graph.CenterLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.Graph.ControlPointDiameter = 8;
            this.Graph.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.Graph.ConvertToCustomDelegate = null;
            this.Graph.Cursor = System.Windows.Forms.Cursors.Cross;
            this.Graph.DrawSumCurve = false;
            this.Graph.ForeColor = System.Drawing.Color.White;
            this.Graph.GraphHeight = 250;
            this.Graph.GraphWidth = 526;
            this.Graph.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.Graph.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.Graph.Grouping = "Un-grouped";
            this.Graph.HorizontalTicks = new string[] {
        "20",
        "31",
        "50",
        "80",
        "125",
        "200",
        "315",
        "500",
        "800",
        "1.25k",
        "2k",
        "3.15k",
        "5k",
        "8k",
        "12.5k",
        "20k"};
            this.Graph.LiveControl = true;
            this.Graph.Location = new System.Drawing.Point(21, 10);
            this.Graph.MarginHeight = 15;
            this.Graph.MarginWidth = 15;
            this.Graph.MaxFrequency = ((float)(22000));
            this.Graph.MaxGain = ((float)(0));
            this.Graph.MinFrequency = ((float)(18));
            this.Graph.MinGain = ((float)(-30));
            this.Graph.Name = "Graph";
            this.Graph.ShowGrid = true;
            this.Graph.Size = new System.Drawing.Size(556, 280);
            this.Graph.SumCurveThickness = 1F;
            this.Graph.SumType = VALVAVEL.telvero.UberRack.Editors.SumCurveType.Cascading;
            this.Graph.TabIndex = 39;
            this.Graph.TickColor = System.Drawing.Color.White;
            this.Graph.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
            this.Graph.ToolTipText = null;
            this.Graph.ValueChanged = null;
            this.Graph.VerticalTicks = new string[] {
        "0",
        "-3",
        "-6",
        "-9",
        "-12",
        "-15",
        "-18",
        "-21",
        "-24",
        "-27",
        "-30"};
            // 
            // Revert
            // 
            this.Revert.BackColor = System.Drawing.Color.Transparent;
            this.Revert.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.Revert.ConvertToCustomDelegate = null;
            this.Revert.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Revert.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.Revert.Grouping = "Un-grouped";
            this.Revert.LiveControl = true;
            this.Revert.Location = new System.Drawing.Point(214, 430);
            this.Revert.Name = "Revert";
            this.Revert.Size = new System.Drawing.Size(165, 20);
            stateIndicationItem7.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem7.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem3.BackingImage")));
            stateIndicationItem7.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem7.LabelText = "Revert";
            stateIndicationItem7.ObsoleteStateValue = "0";
            stateIndicationItem7.StateName = "Revert";
            stateIndicationItem8.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem8.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem4.BackingImage")));
            stateIndicationItem8.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem8.LabelText = "Revert";
            stateIndicationItem8.ObsoleteStateValue = "";
            stateIndicationItem8.StateName = "Revert";
            this.Revert.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem7,
        stateIndicationItem8};
            this.Revert.StateValuesCanMirror = true;
            this.Revert.StateValuesMirrored = true;
            this.Revert.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.Revert.TabIndex = 231;
            this.Revert.ToolTipText = null;
            this.Revert.ValueChanged = null;
            this.Revert.Click += new System.EventHandler(this.Revert_Click);
            // 
            // RTANormal
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScrollMinSize = new System.Drawing.Size(292, 266);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(596, 458);
            this.Controls.Add(this.teltaNexComboBox3);
            this.Controls.Add(this.ScaleComboBox);
            this.Controls.Add(this.teltaNexTextBox1);
            this.Controls.Add(this.teltaNexSliderH1);
            this.Controls.Add(this.teltaNexComboBox1);
            this.Controls.Add(this.teltaNexBtnList1);
            this.Controls.Add(this.RTAMeter31);
            this.Controls.Add(this.RTAMeter30);
            this.Controls.Add(this.RTAMeter29);
            this.Controls.Add(this.RTAMeter28);
            this.Controls.Add(this.RTAMeter27);
            this.Controls.Add(this.RTAMeter26);
            this.Controls.Add(this.RTAMeter25);
            this.Controls.Add(this.RTAMeter24);
            this.Controls.Add(this.RTAMeter23);
            this.Controls.Add(this.RTAMeter22);
            this.Controls.Add(this.RTAMeter21);
            this.Controls.Add(this.RTAMeter20);
            this.Controls.Add(this.RTAMeter19);
            this.Controls.Add(this.RTAMeter18);
            this.Controls.Add(this.RTAMeter17);
            this.Controls.Add(this.RTAMeter16);
            this.Controls.Add(this.RTAMeter15);
            this.Controls.Add(this.RTAMeter14);
            this.Controls.Add(this.RTAMeter13);
            this.Controls.Add(this.RTAMeter12);
            this.Controls.Add(this.RTAMeter11);
            this.Controls.Add(this.RTAMeter10);
            this.Controls.Add(this.RTAMeter9);
            this.Controls.Add(this.RTAMeter8);
            this.Controls.Add(this.RTAMeter7);
            this.Controls.Add(this.RTAMeter6);
            this.Controls.Add(this.RTAMeter5);
            this.Controls.Add(this.RTAMeter4);
            this.Controls.Add(this.RTAMeter3);
            this.Controls.Add(this.RTAMeter2);
            this.Controls.Add(this.RTAMeter1);
            this.Controls.Add(this.Graph);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Revert);
            this.Name = "RTANormal";
            this.Text = "RTANormal";
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RTAMeter25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexBtnList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexSliderH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexTextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScaleComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Graph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Revert)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
        private void Revert_Click(object sender, EventArgs e) {
            // The revert work is done by OnRevert in the base form; this handler only passes the
            // click on.
            OnRevert();
        }
        /// <summary>
        /// Runs for every change of the scale variable, and once by hand (as Connected) at attach.
        /// </summary>
        private void ScaleChanged(object Sender, StateVariable sv, Foundation.eSvChangeType type) {
            // A UnitValue of exactly 0 selects the narrow range with a -15 floor; any other value
            // selects the -30 floor.
            if (sv.UnitValue == 0) {
                Graph.MinGain = -15;
                // All 31 meters are added straight to this form's Controls in InitializeComponent,
                // so this scan reaches every one of them.
                foreach (Control c in Controls) {
                    if (c is dbxGradMeter) {
                        dbxGradMeter gm = (dbxGradMeter)c;
                        gm.Min = -15;
                        // The colour thresholds move with the floor: -12 and -1 on the -15 range,
                        // against -25 and -2 on the -30 range.
                        gm.TransitionValues = new string[]{"-12", "-1"};
                    }
                }
            } else {
                // These values are the same as the designer defaults, so a nonzero scale gives the
                // layout the form was built with.
                Graph.MinGain = -30;
                foreach (Control c in Controls) {
                    if (c is dbxGradMeter) {
                        dbxGradMeter gm = (dbxGradMeter)c;
                        gm.Min = -30;
                        gm.TransitionValues = new string[] { "-25", "-2" };
                    }
                }
            }
            // Runs after either branch, once the new Min and TransitionValues are set on every
            // meter.
            UpdateControls();
        }
    }
}
