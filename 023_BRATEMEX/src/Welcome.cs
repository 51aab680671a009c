/*
 * Shows a fixed-size dialog, centred on its parent, with notice text, two links, a check box and
 * an OK button. Each link, when left-clicked, opens its address through the system shell. OK
 * closes the dialog with DialogResult.OK. After it closes, callers read bNotShowWelcome to learn
 * whether the user ticked the box. Load does nothing, and Shown only repaints.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRATEMEX
{
	/// <summary>
	/// Summary description for frmWelcome.
	/// </summary>
	internal class Welcome : System.Windows.Forms.Form
		{
		/// <summary>
		/// True when the user ticked the box; the value is read live from the control and not
		/// stored.
		/// </summary>
		public bool bNotShowWelcome
			{
			get {return chbDoNotShow.Checked;}
			}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.LinkLabel llFeedBack;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.LinkLabel llJBLPRO;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chbDoNotShow;
		private System.Windows.Forms.Button btnOK;
		private System.ComponentModel.IContainer components;

		public Welcome()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		
		}

		private void llFeedBack_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Only a left click opens the page; other mouse buttons on the link do nothing.
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
				{
				System.Diagnostics.Process.Start("http://forums.vendor.example/login.aspx?ReturnUrl=/default.aspx");
				}
		}

		private void llJBLPRO_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
				{
				System.Diagnostics.Process.Start("www.vendor.example/LAC");
				}
		}



		private void Welcome_Load(object sender, System.EventArgs e)
			{
			}

		private void Welcome_Shown(object sender, System.EventArgs e)
			{
			// Forces an immediate repaint as soon as the dialog first appears.
			Refresh();
			}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.llFeedBack = new System.Windows.Forms.LinkLabel();
			this.label3 = new System.Windows.Forms.Label();
			this.llJBLPRO = new System.Windows.Forms.LinkLabel();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.chbDoNotShow = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(20, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(456, 38);
			this.label1.TabIndex = 0;
			this.label1.Text = "Welcome to the public beta release of DRADETIA Professional’s Line Array Calculator II" +
				" software for VERTEC® line array systems.";
			this.label2.Location = new System.Drawing.Point(20, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(456, 54);
			this.label2.TabIndex = 1;
			this.label2.Text = "DRADETIA hopes you will find the new LAC software a useful working tool for both predi" +
				"ctive analysis and field applications. We thank you for your interest and look f" +
				"orward to your feedback at:";
			this.llFeedBack.AutoSize = true;
			this.llFeedBack.Location = new System.Drawing.Point(85, 81);
			this.llFeedBack.Name = "llFeedBack";
			this.llFeedBack.Size = new System.Drawing.Size(291, 13);
			this.llFeedBack.TabIndex = 2;
			this.llFeedBack.TabStop = true;
			this.llFeedBack.Text = "http://forums.vendor.example/login.aspx?ReturnUrl=/default.aspx";
			this.llFeedBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llFeedBack_LinkClicked);
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 108);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(302, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "This beta release will expire on April 30th, 2010.  Please check";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.llJBLPRO.AutoSize = true;
			this.llJBLPRO.Location = new System.Drawing.Point(317, 108);
			this.llJBLPRO.Name = "llJBLPRO";
			this.llJBLPRO.Size = new System.Drawing.Size(160, 13);
			this.llJBLPRO.TabIndex = 4;
			this.llJBLPRO.TabStop = true;
			this.llJBLPRO.Text = " www.vendor.example/LAC";
			this.llJBLPRO.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llJBLPRO_LinkClicked);
			this.label4.Location = new System.Drawing.Point(20, 122);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(456, 36);
			this.label4.TabIndex = 5;
			this.label4.Text = "for updates. The general release V1.0 will be available on or before April 30th." +
				" To ensure no interruption in use of this software be sure to download V1.0 befo" +
				"re this date.";
			this.label5.Location = new System.Drawing.Point(20, 158);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(456, 57);
			this.label5.TabIndex = 6;
			this.label5.Text = "Caution: Always verify that array geometry configurations and system weights prov" +
				"ided by this beta release software do not exceed existing working load limits (" +
				"WLL) and system suspension guidelines.";
			this.chbDoNotShow.AutoSize = true;
			this.chbDoNotShow.Location = new System.Drawing.Point(20, 209);
			this.chbDoNotShow.Name = "chbDoNotShow";
			this.chbDoNotShow.Size = new System.Drawing.Size(196, 17);
			this.chbDoNotShow.TabIndex = 7;
			this.chbDoNotShow.Text = "Do not show me this message again";
			this.chbDoNotShow.UseVisualStyleBackColor = true;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(387, 210);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(495, 245);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.chbDoNotShow);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.llJBLPRO);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.llFeedBack);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Welcome";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DRADETIA LAC II";
			this.Load += new System.EventHandler(this.Welcome_Load);
			this.Shown += new System.EventHandler(this.Welcome_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
