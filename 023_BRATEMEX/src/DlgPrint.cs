/*
 * Modal printout dialog that holds project and notes text plus file-name and date/time check
 * boxes, each read and set through a property that passes straight to its control. OK and Cancel
 * close it through their DialogResult, while Preview raises the Preview event and then closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace BRATEMEX
{
    internal class DlgPrint : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblProjectAdv;
        private Label lblNotes;
        private CheckBox cbPrFileName;
        private CheckBox cbPrDate;
        public event EventHandler Preview;

        private Button btnPreview;
        private Button btnOK;
        private Button btnCancel;
        private TextBox tbProject;
        private TextBox tbNotes;
        public bool bPrFileName { get => cbPrFileName.Checked; set => cbPrFileName.Checked = value; }
        public bool bPrDate { get => cbPrDate.Checked; set => cbPrDate.Checked = value; }
        public string strProject { get => tbProject.Text; set => tbProject.Text = value; }
        public string strNotes { get => tbNotes.Text; set => tbNotes.Text = value; }

        public DlgPrint()
        {
            InitializeComponent();
            strNotes = "";
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // With no subscriber the button does nothing and the dialog stays open.
            if (Preview != null)
            {
                Preview(this, EventArgs.Empty);
                Close();
            }
        }

        private void tbNotes_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 13 is Enter; once the notes hold exactly three line breaks, as in
            // "a\r\nb\r\nc\r\nd", the key is swallowed, so typing stops at four lines.
            if (e.KeyChar == 13 && new Regex("\n", RegexOptions.Multiline).Matches(tbNotes.Text).Count == 3)
            {
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgPrint));
            this.lblProjectAdv = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.cbPrFileName = new System.Windows.Forms.CheckBox();
            this.cbPrDate = new System.Windows.Forms.CheckBox();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbProject = new System.Windows.Forms.TextBox();
            this.tbNotes = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblProjectAdv
            // 
            this.lblProjectAdv.AutoSize = true;
            this.lblProjectAdv.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProjectAdv.Location = new System.Drawing.Point(5, 27);
            this.lblProjectAdv.Name = "lblProjectAdv";
            this.lblProjectAdv.Size = new System.Drawing.Size(51, 15);
            this.lblProjectAdv.TabIndex = 142;
            this.lblProjectAdv.Text = "Project:";
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotes.Location = new System.Drawing.Point(13, 75);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(43, 15);
            this.lblNotes.TabIndex = 167;
            this.lblNotes.Text = "Notes:";
            this.lblNotes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbPrFileName
            // 
            this.cbPrFileName.AutoSize = true;
            this.cbPrFileName.Location = new System.Drawing.Point(62, 158);
            this.cbPrFileName.Name = "cbPrFileName";
            this.cbPrFileName.Size = new System.Drawing.Size(97, 17);
            this.cbPrFileName.TabIndex = 168;
            this.cbPrFileName.Text = "Print File Name";
            this.cbPrFileName.UseVisualStyleBackColor = true;
            // 
            // cbPrDate
            // 
            this.cbPrDate.AutoSize = true;
            this.cbPrDate.Location = new System.Drawing.Point(183, 158);
            this.cbPrDate.Name = "cbPrDate";
            this.cbPrDate.Size = new System.Drawing.Size(101, 17);
            this.cbPrDate.TabIndex = 169;
            this.cbPrDate.Text = "Print Date/Time";
            this.cbPrDate.UseVisualStyleBackColor = true;
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(34, 190);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 170;
            this.btnPreview.Text = "Preview";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(540, 190);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 171;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(621, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 172;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tbProject
            // 
            this.tbProject.BackColor = System.Drawing.Color.White;
            this.tbProject.Location = new System.Drawing.Point(62, 25);
            this.tbProject.Multiline = true;
            this.tbProject.Name = "tbProject";
            this.tbProject.Size = new System.Drawing.Size(326, 36);
            this.tbProject.TabIndex = 392;
            // 
            // tbNotes
            // 
            this.tbNotes.BackColor = System.Drawing.Color.White;
            this.tbNotes.Location = new System.Drawing.Point(62, 75);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.Size = new System.Drawing.Size(634, 72);
            this.tbNotes.TabIndex = 412;
            this.tbNotes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbNotes_KeyPress);
            // 
            // DlgPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 223);
            this.Controls.Add(this.tbNotes);
            this.Controls.Add(this.tbProject);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.cbPrDate);
            this.Controls.Add(this.cbPrFileName);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.lblProjectAdv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPrint";
            this.ShowInTaskbar = false;
            this.Text = "DRADETIA Line Array Calculator - Printout";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
