using System;
using System.Linq;
using System.Windows.Forms;

namespace BRATEMEX
{
    class DlgOptionsN : Form
    {
        public event EventHandler Apply;
        public int nIsoMode; // isobars step
        public float Temp;
        public float Humid;

        public bool UnitsFeet
        {
            get { return (NUnits == 1); }
        }

        public bool bSnapGrid
        {
            set { chbSnap.Checked = value; }
            get { return chbSnap.Checked; }
        }

        public bool bAlterConn
        {
            set { chbAlterConn.Checked = value; }
            get { return chbAlterConn.Checked; }
        }

        public int nDefUnits
        {
            set
            {
                if (value == 1)
                    rbFtLb.Checked = true;
                else
                    rbMKg.Checked = true;
            }
            get
            {
                if (rbFtLb.Checked)
                    return 1;
                else
                    return 2;
            }
        }

        public bool BRaysSh
        {
            get { return this.chbRaysSh.Checked; }
            set { this.chbRaysSh.Checked = value; }
        }

        public bool BShowErr
        {
            get { return this.chbShowError.Checked; }
            set { this.chbShowError.Checked = value; }
        }
        public bool BEQgroup
        {
            get { return chbEQgroup.Checked; }
            set { chbEQgroup.Checked = value; }
        }

        public bool BUseParamEQ
        {
            get { return chbParamEQ.Checked; }
            set { chbParamEQ.Checked = value; }
        }

        public bool BUseGroupMsgs
        {
            get { return chbGroupMessages.Checked; }
            set { chbGroupMessages.Checked = value; }
        }

        public bool BAutoUpdate
        {
            get { return chbAutoUpdate.Checked; }
            set { chbAutoUpdate.Checked = value; }
        }

        public int NUnits = 1;
        public float SnapSize = 0.5f;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbIso3;
        private System.Windows.Forms.RadioButton rbIso2;
        private System.Windows.Forms.RadioButton rbIso1;
        private System.Windows.Forms.TextBox tbSnapGrid;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.CheckBox chbSnap;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chbRaysSh;
        private System.Windows.Forms.GroupBox gbUnits;
        private System.Windows.Forms.RadioButton rbMKg;
        private System.Windows.Forms.RadioButton rbFtLb;
        private System.Windows.Forms.CheckBox chbShowError;
        private System.Windows.Forms.CheckBox chbEQgroup;
        private System.Windows.Forms.Label lblGrid;
        private System.Windows.Forms.CheckBox chbAlterConn;
        private System.Windows.Forms.CheckBox chbParamEQ;
        private System.Windows.Forms.CheckBox chbGroupMessages;
        private System.Windows.Forms.CheckBox chbAutoUpdate;
        private System.Windows.Forms.GroupBox grbAir;
        private System.Windows.Forms.Label lblTemp;
        private System.Windows.Forms.TextBox tbTemp;
        private System.Windows.Forms.VScrollBar vsbTemp;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.TextBox tbHumid;
        private System.Windows.Forms.VScrollBar vsbHumid;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label label93;
        private string strBuf;
        public char NGS;
        public char chBad;

        public DlgOptionsN()
        {
            InitializeComponent();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                SnapSize = float.Parse(tbSnapGrid.Text);
                if (SnapSize <= 0)
                {
                    MessageBox.Show("Grid Size must be > 0");
                    tbSnapGrid.SelectAll();
                    tbSnapGrid.Focus();
                    return;
                }
            }
            catch (Exception ex1)
            {
                MessageBox.Show(ex1.Message);
                return;
            }
            
            if (rbIso1.Checked) nIsoMode = 1;
            else if (rbIso2.Checked) nIsoMode = 2;
            else if (rbIso3.Checked) nIsoMode = 3;

            if (Apply != null)
                Apply(this, new System.EventArgs());
        }

        private void DlgOptionsN_Load(object sender, EventArgs e)
        {
            if (SnapSize == 0)
                SnapSize = 0.5f;

            tbSnapGrid.Text = SnapSize.ToString();

            if (nIsoMode == 1)
                rbIso1.Checked = true;
            else if (nIsoMode == 2)
                rbIso2.Checked = true;
            else if (nIsoMode == 3)
                rbIso3.Checked = true;

            //create tooltip that will point specific time when options are saved
            ToolTip tip = new ToolTip();
            tip.SetToolTip(this.rbFtLb, "Changes default units next time LAC is\nrestarted or when a new document is created.\n\nTo change units in current document use units\nselection on main acoustical and array\nconfiguration tabs.");
            tip.SetToolTip(this.rbMKg, "Changes default units next time LAC is\nrestarted or when a new document is created.\n\nTo change units in current document use units\nselection on main acoustical and array\nconfiguration tabs.");
            tip.SetToolTip(this.chbAlterConn, "Leave set to default setting unless\nLAC software is unable to access the\ninternet to automatically complete software\nactivation updates.");


            if (UnitsFeet)
            {
                lblGrid.Text = "(ft)";
                lblTemp.Text = "(°F)";
                int t = (int)(Temp * 9.0f / 5.0f + 32.5f); // +0.5 (округление) -> +32.5
                tbTemp.Text = t.ToString();
            }
            else
            {
                lblGrid.Text = "(m)";
                lblTemp.Text = "(°C)";
                tbTemp.Text = ((int)Temp).ToString();
            }
            tbHumid.Text = ((int)Humid).ToString();

            chbAlterConn.Enabled = chbAutoUpdate.Checked;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            btnApply_Click(sender, e);
            float f;
            if (float.TryParse(tbSnapGrid.Text, out f) && f > 0)
                DialogResult = DialogResult.OK;
        }

        private void tbSnapGrid_Leave(object sender, EventArgs e)
        {
            try
            {
                SnapSize = float.Parse(tbSnapGrid.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                return;
            }
            if (SnapSize <= 0)
            {
                MessageBox.Show("Grid Size must be > 0");
                tbSnapGrid.SelectAll();
                tbSnapGrid.Focus();
            }
        }

        private void tbSnapGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbSnapGrid_Leave(sender, new System.EventArgs());
                e.Handled = true; // чтобы не было писка
            }
        }

        private void chbAutoUpdate_CheckedChanged(object sender, EventArgs e)
        {
            chbAlterConn.Enabled = chbAutoUpdate.Checked;
        }

        public void HideOptionsTM()
        {
            chbParamEQ.Enabled = false;
            chbParamEQ.Visible = false;
            chbAutoUpdate.Enabled = false;
            chbAutoUpdate.Visible = false;
            chbAlterConn.Enabled = false;
            chbAlterConn.Visible = false;
        }

        private void tbTemp_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbTemp_Leave(sender, new System.EventArgs());
                e.Handled = true;
            }
        }

        private void tbTemp_Leave(object sender, EventArgs e)
        {
            strBuf = tbTemp.Text;

            if (strBuf.Contains(NGS))
            {
                strBuf = strBuf.Replace(NGS, chBad);
            }

            float t;

            try
            {
                t = float.Parse(strBuf);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbTemp.Focus();
                tbTemp.SelectAll();
                return;
            }

            if (UnitsFeet)
            {
                Temp = (int)((t - 32) * 5 / 9);
                tbTemp.Text = ((int)(t + 0.5)).ToString();
            }
            else
            {
                Temp = (int)(t + 0.5);
                tbTemp.Text = ((int)Temp).ToString();
            }
        }

        private void vsbTemp_Scroll(object sender, ScrollEventArgs e)
        {
            strBuf = tbTemp.Text;

            if (strBuf.Contains(NGS))
            {
                strBuf = strBuf.Replace(NGS, chBad);
            }

            float t;

            try
            {
                t = float.Parse(strBuf);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbTemp.Focus();
                tbTemp.SelectAll();
                return;
            }

            if (e.Type == ScrollEventType.SmallDecrement)
            {
                t += 1;
            }
            else if (e.Type == ScrollEventType.SmallIncrement)
            {
                t -= 1;
            }

            if (UnitsFeet)
            {
                Temp = (int)((t - 32) * 5 / 9);
                tbTemp.Text = ((int)(t + 0.5)).ToString();
            }
            else
            {
                Temp = (int)(t + 0.5);
                tbTemp.Text = ((int)Temp).ToString();
            }
        }

        private void tbHumid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbHumid_Leave(sender, new System.EventArgs());
                e.Handled = true;
            }
        }

        private void tbHumid_Leave(object sender, EventArgs e)
        {
            strBuf = tbHumid.Text;

            if (strBuf.Contains(NGS))
            {
                strBuf = strBuf.Replace(NGS, chBad);
            }

            float w;

            try
            {
                w = float.Parse(strBuf);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbHumid.Focus();
                tbHumid.SelectAll();
                return;
            }

            if (w < 0)
            {
                MessageBox.Show("Humidity cannot be below 0%. Please try again.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbHumid.Focus();
                tbHumid.SelectAll();
                return;
            }
            else if (w > 100)
            {
                MessageBox.Show("Humidity cannot be above 100%. Please try again.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbHumid.Focus();
                tbHumid.SelectAll();
                return;
            }

            Humid = w;
            tbHumid.Text = ((int)(Humid + 0.5)).ToString();
        }

        private void vsbHumid_Scroll(object sender, ScrollEventArgs e)
        {
            strBuf = tbHumid.Text;

            if (strBuf.Contains(NGS))
            {
                strBuf = strBuf.Replace(NGS, chBad);
            }

            float w;

            try
            {
                w = float.Parse(strBuf);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbHumid.Focus();
                tbHumid.SelectAll();
                return;
            }

            if (e.Type == ScrollEventType.SmallDecrement)
            {
                if (w < 100)
                    w += 1;
            }
            else if (e.Type == ScrollEventType.SmallIncrement)
            {
                if (w > 0)
                    w -= 1;
            }

            Humid = w;
            tbHumid.Text = ((int)(Humid + 0.5)).ToString();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgOptionsN));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbIso3 = new System.Windows.Forms.RadioButton();
            this.rbIso2 = new System.Windows.Forms.RadioButton();
            this.rbIso1 = new System.Windows.Forms.RadioButton();
            this.tbSnapGrid = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.chbSnap = new System.Windows.Forms.CheckBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblGrid = new System.Windows.Forms.Label();
            this.chbRaysSh = new System.Windows.Forms.CheckBox();
            this.gbUnits = new System.Windows.Forms.GroupBox();
            this.rbMKg = new System.Windows.Forms.RadioButton();
            this.rbFtLb = new System.Windows.Forms.RadioButton();
            this.chbShowError = new System.Windows.Forms.CheckBox();
            this.chbEQgroup = new System.Windows.Forms.CheckBox();
            this.chbAlterConn = new System.Windows.Forms.CheckBox();
            this.chbParamEQ = new System.Windows.Forms.CheckBox();
            this.chbGroupMessages = new System.Windows.Forms.CheckBox();
            this.chbAutoUpdate = new System.Windows.Forms.CheckBox();
            this.grbAir = new System.Windows.Forms.GroupBox();
            this.lblTemp = new System.Windows.Forms.Label();
            this.tbTemp = new System.Windows.Forms.TextBox();
            this.vsbTemp = new System.Windows.Forms.VScrollBar();
            this.label91 = new System.Windows.Forms.Label();
            this.tbHumid = new System.Windows.Forms.TextBox();
            this.vsbHumid = new System.Windows.Forms.VScrollBar();
            this.label92 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbUnits.SuspendLayout();
            this.grbAir.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbIso3);
            this.groupBox1.Controls.Add(this.rbIso2);
            this.groupBox1.Controls.Add(this.rbIso1);
            this.groupBox1.Location = new System.Drawing.Point(191, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(102, 93);
            this.groupBox1.TabIndex = 161;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Isobars (dB)";
            // 
            // rbIso3
            // 
            this.rbIso3.AutoSize = true;
            this.rbIso3.Location = new System.Drawing.Point(15, 63);
            this.rbIso3.Name = "rbIso3";
            this.rbIso3.Size = new System.Drawing.Size(67, 17);
            this.rbIso3.TabIndex = 2;
            this.rbIso3.TabStop = true;
            this.rbIso3.Text = "0, +1, +2";
            this.rbIso3.UseVisualStyleBackColor = true;
            // 
            // rbIso2
            // 
            this.rbIso2.AutoSize = true;
            this.rbIso2.Location = new System.Drawing.Point(15, 41);
            this.rbIso2.Name = "rbIso2";
            this.rbIso2.Size = new System.Drawing.Size(67, 17);
            this.rbIso2.TabIndex = 1;
            this.rbIso2.TabStop = true;
            this.rbIso2.Text = "0, +2, +4";
            this.rbIso2.UseVisualStyleBackColor = true;
            // 
            // rbIso1
            // 
            this.rbIso1.AutoSize = true;
            this.rbIso1.Location = new System.Drawing.Point(15, 19);
            this.rbIso1.Name = "rbIso1";
            this.rbIso1.Size = new System.Drawing.Size(67, 17);
            this.rbIso1.TabIndex = 0;
            this.rbIso1.TabStop = true;
            this.rbIso1.Text = "0, +3, +6";
            this.rbIso1.UseVisualStyleBackColor = true;
            // 
            // tbSnapGrid
            // 
            this.tbSnapGrid.Location = new System.Drawing.Point(66, 56);
            this.tbSnapGrid.Name = "tbSnapGrid";
            this.tbSnapGrid.Size = new System.Drawing.Size(40, 20);
            this.tbSnapGrid.TabIndex = 160;
            this.tbSnapGrid.Text = "1";
            this.tbSnapGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSnapGrid_KeyPress);
            this.tbSnapGrid.Leave += new System.EventHandler(this.tbSnapGrid_Leave);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(8, 59);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(52, 13);
            this.label39.TabIndex = 159;
            this.label39.Text = "Grid Size:";
            // 
            // chbSnap
            // 
            this.chbSnap.AutoSize = true;
            this.chbSnap.Location = new System.Drawing.Point(21, 26);
            this.chbSnap.Name = "chbSnap";
            this.chbSnap.Size = new System.Drawing.Size(85, 17);
            this.chbSnap.TabIndex = 158;
            this.chbSnap.Text = "Snap to Grid";
            this.chbSnap.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(209, 242);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 164;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(371, 242);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 163;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(290, 242);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 165;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblGrid);
            this.groupBox3.Controls.Add(this.tbSnapGrid);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.chbSnap);
            this.groupBox3.Location = new System.Drawing.Point(15, 11);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(150, 93);
            this.groupBox3.TabIndex = 166;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Grid Option";
            // 
            // lblGrid
            // 
            this.lblGrid.AutoSize = true;
            this.lblGrid.Location = new System.Drawing.Point(112, 59);
            this.lblGrid.Name = "lblGrid";
            this.lblGrid.Size = new System.Drawing.Size(19, 13);
            this.lblGrid.TabIndex = 161;
            this.lblGrid.Text = "(ft)";
            // 
            // chbRaysSh
            // 
            this.chbRaysSh.AutoSize = true;
            this.chbRaysSh.Checked = true;
            this.chbRaysSh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRaysSh.Location = new System.Drawing.Point(17, 164);
            this.chbRaysSh.Name = "chbRaysSh";
            this.chbRaysSh.Size = new System.Drawing.Size(104, 17);
            this.chbRaysSh.TabIndex = 167;
            this.chbRaysSh.Text = "Rays shadowing";
            this.chbRaysSh.UseVisualStyleBackColor = true;
            // 
            // gbUnits
            // 
            this.gbUnits.Controls.Add(this.rbMKg);
            this.gbUnits.Controls.Add(this.rbFtLb);
            this.gbUnits.Location = new System.Drawing.Point(319, 12);
            this.gbUnits.Name = "gbUnits";
            this.gbUnits.Size = new System.Drawing.Size(87, 93);
            this.gbUnits.TabIndex = 168;
            this.gbUnits.TabStop = false;
            this.gbUnits.Text = "Default Units";
            // 
            // rbMKg
            // 
            this.rbMKg.AutoSize = true;
            this.rbMKg.Location = new System.Drawing.Point(16, 55);
            this.rbMKg.Name = "rbMKg";
            this.rbMKg.Size = new System.Drawing.Size(50, 17);
            this.rbMKg.TabIndex = 158;
            this.rbMKg.TabStop = true;
            this.rbMKg.Text = "m/kg";
            this.rbMKg.UseVisualStyleBackColor = true;
            // 
            // rbFtLb
            // 
            this.rbFtLb.AutoSize = true;
            this.rbFtLb.Location = new System.Drawing.Point(16, 26);
            this.rbFtLb.Name = "rbFtLb";
            this.rbFtLb.Size = new System.Drawing.Size(44, 17);
            this.rbFtLb.TabIndex = 0;
            this.rbFtLb.TabStop = true;
            this.rbFtLb.Text = "ft/lb";
            this.rbFtLb.UseVisualStyleBackColor = true;
            // 
            // chbShowError
            // 
            this.chbShowError.AutoSize = true;
            this.chbShowError.Checked = true;
            this.chbShowError.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbShowError.Location = new System.Drawing.Point(153, 164);
            this.chbShowError.Name = "chbShowError";
            this.chbShowError.Size = new System.Drawing.Size(261, 17);
            this.chbShowError.TabIndex = 169;
            this.chbShowError.Text = "Show Error messages in Acoustical mapping page";
            this.chbShowError.UseVisualStyleBackColor = true;
            // 
            // chbEQgroup
            // 
            this.chbEQgroup.AutoSize = true;
            this.chbEQgroup.Location = new System.Drawing.Point(274, 125);
            this.chbEQgroup.Name = "chbEQgroup";
            this.chbEQgroup.Size = new System.Drawing.Size(156, 17);
            this.chbEQgroup.TabIndex = 170;
            this.chbEQgroup.Text = "Remeber EQ group settings";
            this.chbEQgroup.UseVisualStyleBackColor = true;
            this.chbEQgroup.Visible = false;
            // 
            // chbAlterConn
            // 
            this.chbAlterConn.AutoSize = true;
            this.chbAlterConn.Location = new System.Drawing.Point(187, 214);
            this.chbAlterConn.Name = "chbAlterConn";
            this.chbAlterConn.Size = new System.Drawing.Size(219, 17);
            this.chbAlterConn.TabIndex = 171;
            this.chbAlterConn.Text = "Use Alternate Activation/Update Method";
            this.chbAlterConn.UseVisualStyleBackColor = true;
            // 
            // chbParamEQ
            // 
            this.chbParamEQ.AutoSize = true;
            this.chbParamEQ.Checked = true;
            this.chbParamEQ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbParamEQ.Location = new System.Drawing.Point(17, 189);
            this.chbParamEQ.Name = "chbParamEQ";
            this.chbParamEQ.Size = new System.Drawing.Size(116, 17);
            this.chbParamEQ.TabIndex = 172;
            this.chbParamEQ.Text = "Use Parametric EQ";
            this.chbParamEQ.UseVisualStyleBackColor = true;
            // 
            // chbGroupMessages
            // 
            this.chbGroupMessages.Location = new System.Drawing.Point(17, 208);
            this.chbGroupMessages.Name = "chbGroupMessages";
            this.chbGroupMessages.Size = new System.Drawing.Size(156, 31);
            this.chbGroupMessages.TabIndex = 173;
            this.chbGroupMessages.Text = "Show Warning messages when creating Groups";
            this.chbGroupMessages.UseVisualStyleBackColor = true;
            // 
            // chbAutoUpdate
            // 
            this.chbAutoUpdate.AutoSize = true;
            this.chbAutoUpdate.Location = new System.Drawing.Point(187, 189);
            this.chbAutoUpdate.Name = "chbAutoUpdate";
            this.chbAutoUpdate.Size = new System.Drawing.Size(86, 17);
            this.chbAutoUpdate.TabIndex = 174;
            this.chbAutoUpdate.Text = "Auto Update";
            this.chbAutoUpdate.UseVisualStyleBackColor = true;
            this.chbAutoUpdate.CheckedChanged += new System.EventHandler(this.chbAutoUpdate_CheckedChanged);
            // 
            // grbAir
            // 
            this.grbAir.Controls.Add(this.lblTemp);
            this.grbAir.Controls.Add(this.tbTemp);
            this.grbAir.Controls.Add(this.vsbTemp);
            this.grbAir.Controls.Add(this.label91);
            this.grbAir.Controls.Add(this.tbHumid);
            this.grbAir.Controls.Add(this.vsbHumid);
            this.grbAir.Controls.Add(this.label92);
            this.grbAir.Controls.Add(this.label93);
            this.grbAir.Location = new System.Drawing.Point(15, 110);
            this.grbAir.Name = "grbAir";
            this.grbAir.Size = new System.Drawing.Size(251, 40);
            this.grbAir.TabIndex = 961;
            this.grbAir.TabStop = false;
            this.grbAir.Text = "Air Parameters";
            // 
            // lblTemp
            // 
            this.lblTemp.AutoSize = true;
            this.lblTemp.Location = new System.Drawing.Point(96, 18);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(23, 13);
            this.lblTemp.TabIndex = 453;
            this.lblTemp.Text = "(°F)";
            // 
            // tbTemp
            // 
            this.tbTemp.Location = new System.Drawing.Point(46, 15);
            this.tbTemp.Margin = new System.Windows.Forms.Padding(0);
            this.tbTemp.Name = "tbTemp";
            this.tbTemp.Size = new System.Drawing.Size(30, 20);
            this.tbTemp.TabIndex = 55;
            this.tbTemp.Text = "72";
            this.tbTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbTemp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbTemp_KeyPress);
            this.tbTemp.Leave += new System.EventHandler(this.tbTemp_Leave);
            // 
            // vsbTemp
            // 
            this.vsbTemp.Location = new System.Drawing.Point(76, 14);
            this.vsbTemp.Maximum = 10;
            this.vsbTemp.Name = "vsbTemp";
            this.vsbTemp.Size = new System.Drawing.Size(20, 20);
            this.vsbTemp.TabIndex = 56;
            this.vsbTemp.Value = 10;
            this.vsbTemp.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbTemp_Scroll);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(222, 19);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(21, 13);
            this.label91.TabIndex = 452;
            this.label91.Text = "(%)";
            // 
            // tbHumid
            // 
            this.tbHumid.Location = new System.Drawing.Point(171, 15);
            this.tbHumid.Margin = new System.Windows.Forms.Padding(0);
            this.tbHumid.Name = "tbHumid";
            this.tbHumid.Size = new System.Drawing.Size(30, 20);
            this.tbHumid.TabIndex = 57;
            this.tbHumid.Text = "50";
            this.tbHumid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbHumid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbHumid_KeyPress);
            this.tbHumid.Leave += new System.EventHandler(this.tbHumid_Leave);
            // 
            // vsbHumid
            // 
            this.vsbHumid.Location = new System.Drawing.Point(201, 15);
            this.vsbHumid.Maximum = 10;
            this.vsbHumid.Name = "vsbHumid";
            this.vsbHumid.Size = new System.Drawing.Size(20, 20);
            this.vsbHumid.TabIndex = 58;
            this.vsbHumid.Value = 10;
            this.vsbHumid.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbHumid_Scroll);
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(125, 18);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(47, 13);
            this.label92.TabIndex = 451;
            this.label92.Text = "Humidity";
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(6, 18);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(37, 13);
            this.label93.TabIndex = 450;
            this.label93.Text = "Temp.";
            // 
            // DlgOptionsN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(458, 277);
            this.Controls.Add(this.grbAir);
            this.Controls.Add(this.chbGroupMessages);
            this.Controls.Add(this.chbAutoUpdate);
            this.Controls.Add(this.chbParamEQ);
            this.Controls.Add(this.chbAlterConn);
            this.Controls.Add(this.chbShowError);
            this.Controls.Add(this.gbUnits);
            this.Controls.Add(this.chbRaysSh);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.chbEQgroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgOptionsN";
            this.ShowInTaskbar = false;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.DlgOptionsN_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbUnits.ResumeLayout(false);
            this.gbUnits.PerformLayout();
            this.grbAir.ResumeLayout(false);
            this.grbAir.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
