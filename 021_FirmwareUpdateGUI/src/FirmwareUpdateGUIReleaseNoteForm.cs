/*
 * WinForms dialog showing release notes in a rich text box that is public so its content can be
 * set from outside; the Close button closes the form, and Dispose also releases the designer
 * components container.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Utilities;

namespace FirmwareUpdateGUI
{
	public class FirmwareUpdateGUIReleaseNoteForm : LegacyScreen
	{
		private System.Windows.Forms.Button bClose;
        public System.Windows.Forms.RichTextBox richTextBox1;
		private System.ComponentModel.Container components = null;

		public FirmwareUpdateGUIReleaseNoteForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpdateGUIReleaseNoteForm));
			this.bClose = new System.Windows.Forms.Button();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// bClose
			// 
			this.bClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.bClose.Location = new System.Drawing.Point(159, 320);
			this.bClose.Name = "bClose";
			this.bClose.Size = new System.Drawing.Size(75, 23);
			this.bClose.TabIndex = 1;
			this.bClose.Text = "Close";
			this.bClose.Click += new System.EventHandler(this.bClose_Click);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.richTextBox1.Location = new System.Drawing.Point(8, 8);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(376, 304);
			this.richTextBox1.TabIndex = 2;
			this.richTextBox1.Text = "";
			// 
			// FirmwareUpdateGUIReleaseNoteForm
			// 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 350);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.bClose);
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.Name = "FirmwareUpdateGUIReleaseNoteForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Release Notes";
			this.ResumeLayout(false);

		}

		private void bClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
