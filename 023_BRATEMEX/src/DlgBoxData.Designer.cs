namespace BRATEMEX
{
    partial class DlgBoxData
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.vsbBoxAtt2 = new System.Windows.Forms.VScrollBar();
            this.tbAtt = new System.Windows.Forms.TextBox();
            this.vsbSA2A = new System.Windows.Forms.VScrollBar();
            this.tbAngle = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbBox = new System.Windows.Forms.ListBox();
            this.lblGain = new System.Windows.Forms.Label();
            this.lblAngle = new System.Windows.Forms.Label();
            this.lblDelay = new System.Windows.Forms.Label();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.tbDelay = new System.Windows.Forms.TextBox();
            this.lblPolar = new System.Windows.Forms.Label();
            this.vScrollBar2 = new System.Windows.Forms.VScrollBar();
            this.tbBoxAttEd2 = new System.Windows.Forms.TextBox();
            this.lblOrient = new System.Windows.Forms.Label();
            this.vScrollBar3 = new System.Windows.Forms.VScrollBar();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // vsbBoxAtt2
            // 
            this.vsbBoxAtt2.Location = new System.Drawing.Point(259, 56);
            this.vsbBoxAtt2.Maximum = 10;
            this.vsbBoxAtt2.Name = "vsbBoxAtt2";
            this.vsbBoxAtt2.Size = new System.Drawing.Size(33, 40);
            this.vsbBoxAtt2.TabIndex = 167;
            this.vsbBoxAtt2.Value = 10;
            // 
            // tbAtt
            // 
            this.tbAtt.Location = new System.Drawing.Point(220, 69);
            this.tbAtt.Margin = new System.Windows.Forms.Padding(0);
            this.tbAtt.Name = "tbAtt";
            this.tbAtt.Size = new System.Drawing.Size(36, 20);
            this.tbAtt.TabIndex = 165;
            this.tbAtt.Text = "0";
            this.tbAtt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // vsbSA2A
            // 
            this.vsbSA2A.Location = new System.Drawing.Point(259, 7);
            this.vsbSA2A.Maximum = 10;
            this.vsbSA2A.Name = "vsbSA2A";
            this.vsbSA2A.Size = new System.Drawing.Size(33, 40);
            this.vsbSA2A.TabIndex = 166;
            this.vsbSA2A.Value = 10;
            // 
            // tbAngle
            // 
            this.tbAngle.Location = new System.Drawing.Point(220, 20);
            this.tbAngle.Margin = new System.Windows.Forms.Padding(0);
            this.tbAngle.Name = "tbAngle";
            this.tbAngle.Size = new System.Drawing.Size(36, 20);
            this.tbAngle.TabIndex = 164;
            this.tbAngle.Text = "0";
            this.tbAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(234, 296);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 168;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(234, 325);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 169;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbBox
            // 
            this.lbBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbBox.FormattingEnabled = true;
            this.lbBox.Location = new System.Drawing.Point(12, 12);
            this.lbBox.Name = "lbBox";
            this.lbBox.Size = new System.Drawing.Size(117, 56);
            this.lbBox.TabIndex = 170;
            this.lbBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbBox_DrawItem);
            this.lbBox.SelectedIndexChanged += new System.EventHandler(this.lbBox_SelectedIndexChanged);
            // 
            // lblGain
            // 
            this.lblGain.AutoSize = true;
            this.lblGain.Location = new System.Drawing.Point(165, 73);
            this.lblGain.Name = "lblGain";
            this.lblGain.Size = new System.Drawing.Size(29, 13);
            this.lblGain.TabIndex = 171;
            this.lblGain.Text = "Gain";
            // 
            // lblAngle
            // 
            this.lblAngle.AutoSize = true;
            this.lblAngle.Location = new System.Drawing.Point(165, 24);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(34, 13);
            this.lblAngle.TabIndex = 172;
            this.lblAngle.Text = "Angle";
            // 
            // lblDelay
            // 
            this.lblDelay.AutoSize = true;
            this.lblDelay.Location = new System.Drawing.Point(165, 122);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(34, 13);
            this.lblDelay.TabIndex = 175;
            this.lblDelay.Text = "Delay";
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Location = new System.Drawing.Point(259, 105);
            this.vScrollBar1.Maximum = 10;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(33, 40);
            this.vScrollBar1.TabIndex = 174;
            this.vScrollBar1.Value = 10;
            // 
            // tbDelay
            // 
            this.tbDelay.Location = new System.Drawing.Point(220, 118);
            this.tbDelay.Margin = new System.Windows.Forms.Padding(0);
            this.tbDelay.Name = "tbDelay";
            this.tbDelay.Size = new System.Drawing.Size(36, 20);
            this.tbDelay.TabIndex = 173;
            this.tbDelay.Text = "0";
            this.tbDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblPolar
            // 
            this.lblPolar.AutoSize = true;
            this.lblPolar.Location = new System.Drawing.Point(165, 172);
            this.lblPolar.Name = "lblPolar";
            this.lblPolar.Size = new System.Drawing.Size(54, 13);
            this.lblPolar.TabIndex = 178;
            this.lblPolar.Text = "Polar.(+/-)";
            // 
            // vScrollBar2
            // 
            this.vScrollBar2.Location = new System.Drawing.Point(259, 155);
            this.vScrollBar2.Maximum = 10;
            this.vScrollBar2.Name = "vScrollBar2";
            this.vScrollBar2.Size = new System.Drawing.Size(33, 40);
            this.vScrollBar2.TabIndex = 177;
            this.vScrollBar2.Value = 10;
            // 
            // tbBoxAttEd2
            // 
            this.tbBoxAttEd2.Location = new System.Drawing.Point(220, 168);
            this.tbBoxAttEd2.Margin = new System.Windows.Forms.Padding(0);
            this.tbBoxAttEd2.Name = "tbBoxAttEd2";
            this.tbBoxAttEd2.Size = new System.Drawing.Size(36, 20);
            this.tbBoxAttEd2.TabIndex = 176;
            this.tbBoxAttEd2.Text = "0";
            this.tbBoxAttEd2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblOrient
            // 
            this.lblOrient.AutoSize = true;
            this.lblOrient.Location = new System.Drawing.Point(165, 220);
            this.lblOrient.Name = "lblOrient";
            this.lblOrient.Size = new System.Drawing.Size(57, 13);
            this.lblOrient.TabIndex = 181;
            this.lblOrient.Text = "Orient.F/R";
            // 
            // vScrollBar3
            // 
            this.vScrollBar3.Location = new System.Drawing.Point(259, 203);
            this.vScrollBar3.Maximum = 10;
            this.vScrollBar3.Name = "vScrollBar3";
            this.vScrollBar3.Size = new System.Drawing.Size(33, 40);
            this.vScrollBar3.TabIndex = 180;
            this.vScrollBar3.Value = 10;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(220, 216);
            this.textBox1.Margin = new System.Windows.Forms.Padding(0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(36, 20);
            this.textBox1.TabIndex = 179;
            this.textBox1.Text = "0";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // DlgBoxData
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(321, 360);
            this.Controls.Add(this.lblOrient);
            this.Controls.Add(this.vScrollBar3);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lblPolar);
            this.Controls.Add(this.vScrollBar2);
            this.Controls.Add(this.tbBoxAttEd2);
            this.Controls.Add(this.lblDelay);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.tbDelay);
            this.Controls.Add(this.lblAngle);
            this.Controls.Add(this.lblGain);
            this.Controls.Add(this.lbBox);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.vsbBoxAtt2);
            this.Controls.Add(this.tbAtt);
            this.Controls.Add(this.vsbSA2A);
            this.Controls.Add(this.tbAngle);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgBoxData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "DlgBoxData";
            this.Load += new System.EventHandler(this.DlgBoxData_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.VScrollBar vsbBoxAtt2;
        private System.Windows.Forms.TextBox tbAtt;
        private System.Windows.Forms.VScrollBar vsbSA2A;
        private System.Windows.Forms.TextBox tbAngle;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListBox lbBox;
        private System.Windows.Forms.Label lblGain;
        private System.Windows.Forms.Label lblAngle;
        private System.Windows.Forms.Label lblDelay;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.TextBox tbDelay;
        private System.Windows.Forms.Label lblPolar;
        private System.Windows.Forms.VScrollBar vScrollBar2;
        private System.Windows.Forms.TextBox tbBoxAttEd2;
        private System.Windows.Forms.Label lblOrient;
        private System.Windows.Forms.VScrollBar vScrollBar3;
        private System.Windows.Forms.TextBox textBox1;
    }
}
