namespace BRATEMEX
{
    partial class DlgDownload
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
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblMessage1 = new System.Windows.Forms.Label();
            this.prbDL = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblDLprogr = new System.Windows.Forms.Label();
            this.lblDLB = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chbShowMess = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(154, 187);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(91, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "Download Now";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(263, 187);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Later";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblMessage1
            // 
            this.lblMessage1.Location = new System.Drawing.Point(12, 64);
            this.lblMessage1.Name = "lblMessage1";
            this.lblMessage1.Size = new System.Drawing.Size(468, 47);
            this.lblMessage1.TabIndex = 14;
            this.lblMessage1.Text = "Message1";
            // 
            // prbDL
            // 
            this.prbDL.Location = new System.Drawing.Point(105, 139);
            this.prbDL.Name = "prbDL";
            this.prbDL.Size = new System.Drawing.Size(282, 20);
            this.prbDL.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(468, 20);
            this.label1.TabIndex = 17;
            this.label1.Text = "DRADETIA LAC II version x.x.x.x is now available for download";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 115);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(454, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Select “Download Now” to download the latest version now, or click Later to be reminded later.";
            // 
            // lblDLprogr
            // 
            this.lblDLprogr.AutoSize = true;
            this.lblDLprogr.Location = new System.Drawing.Point(163, 166);
            this.lblDLprogr.Name = "lblDLprogr";
            this.lblDLprogr.Size = new System.Drawing.Size(166, 13);
            this.lblDLprogr.TabIndex = 19;
            this.lblDLprogr.Text = "...DOWNLOAD IN PROGRESS...";
            this.lblDLprogr.Visible = false;
            // 
            // lblDLB
            // 
            this.lblDLB.AutoSize = true;
            this.lblDLB.Location = new System.Drawing.Point(178, 143);
            this.lblDLB.Name = "lblDLB";
            this.lblDLB.Size = new System.Drawing.Size(35, 13);
            this.lblDLB.TabIndex = 20;
            this.lblDLB.Text = "label3";
            this.lblDLB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblDLB.Visible = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(468, 20);
            this.label2.TabIndex = 21;
            this.label2.Text = "DRADETIA LAC II version x.x.x.x is now available for download";
            // 
            // chbShowMess
            // 
            this.chbShowMess.AutoSize = true;
            this.chbShowMess.Location = new System.Drawing.Point(15, 141);
            this.chbShowMess.Name = "chbShowMess";
            this.chbShowMess.Size = new System.Drawing.Size(182, 17);
            this.chbShowMess.TabIndex = 22;
            this.chbShowMess.Text = "Do not show this message again.";
            this.chbShowMess.UseVisualStyleBackColor = true;
            this.chbShowMess.Visible = false;
            // 
            // DlgDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 219);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblDLB);
            this.Controls.Add(this.lblDLprogr);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.prbDL);
            this.Controls.Add(this.lblMessage1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chbShowMess);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgDownload";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download";
            this.Load += new System.EventHandler(this.DlgDownload_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblMessage1;
        private System.Windows.Forms.ProgressBar prbDL;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDLprogr;
        private System.Windows.Forms.Label lblDLB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chbShowMess;
    }
}
