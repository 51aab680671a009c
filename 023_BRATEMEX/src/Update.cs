/*
 * Shows a small always-on-top window with one message line, which SetText replaces, above a fixed
 * waiting hint. It has no control box or buttons, so the code that shows it must also close it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRATEMEX
{
	/// <summary>
	/// Summary description for frmMessage.
	/// </summary>
	internal class Update : System.Windows.Forms.Form
           {
           public bool bShown = false;
		private System.Windows.Forms.Label lblMessage;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label2;
		
		public Update()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Replaces the default "Checking for updates..." text; lblMessage only exists after the
		/// constructor has run InitializeComponent.
		/// </summary>
		public void SetText(string Message)
			{
			lblMessage.Text = Message;
			}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on explicit disposal, not on the finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.lblMessage.Location = new System.Drawing.Point(12, 26);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(263, 23);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "Checking for updates...";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.label2.Location = new System.Drawing.Point(12, 57);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(263, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "[Please allow for 15 seconds to complete]";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(287, 123);
			this.ControlBox = false;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblMessage);
			this.Name = "Update";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Update";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
