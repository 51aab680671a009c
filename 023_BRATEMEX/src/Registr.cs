/*
 * Runs a modal activation dialog that shows how much of the grace period before the `activate`
 * deadline is left, collects a key typed into four four-character boxes, and on OK passes the
 * joined key to the SqlInfo given by SetSql to check it and record the activation. The field nCase
 * is set in Registr_Load and decides how the second button is labelled and what it returns.
 * ActivateSW fills in bActivation and bReactivation, and btnCancel_Click fills in bRemind, so the
 * caller can read these public flags after the dialog closes. SetSql must be called before the
 * user can press OK, and Registr_Load must run before ButtonReset, because Registr_Load stores the
 * OK button's starting position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace BRATEMEX
{
	/// <summary>
	/// Summary description for Registr.
	/// </summary>
	internal class Registr : System.Windows.Forms.Form
	{
		/// <summary>
		/// Deadline that the caller sets before the dialog is shown; Registr_Load compares it with
		/// the current time to choose nCase and the message shown.
		/// </summary>
		public DateTime activate;
		/// <summary>
		/// Holds 1 while the deadline is still ahead and 2 once it is reached. It decides whether
		/// the second button reads "Later" or "Cancel" and whether closing with it returns OK or
		/// Cancel.
		/// </summary>
		int nCase = 1;
		/// <summary>
		/// Set to true only after both activation writes succeed, after which btnOK_Click closes
		/// the dialog instead of trying to activate again.
		/// </summary>
		public bool bActivation;
		public bool bReactivation;
		public string ActVersion;
		/// <summary>
		/// Position of btnOK captured in Registr_Load, so ButtonReset can move the button back
		/// after ActivateSW has centred it.
		/// </summary>
		private System.Drawing.Point LocOK;
		private SqlInfo sql;
		/// <summary>
		/// Set to true when the user picks "Later" while still inside the grace period.
		/// </summary>
		public bool bRemind;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox tbActKey1;
		private System.Windows.Forms.TextBox tbActKey2;
		private System.Windows.Forms.TextBox tbActKey3;
		private System.Windows.Forms.TextBox tbActKey4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblActivated;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.LinkLabel linkLabel1;    
        
        public Registr()
		{
			InitializeComponent();
		}

		public void SetSql(SqlInfo sql0)
		{
			this.sql = sql0;
		}

		/// <summary>
		/// Puts the two buttons back as they were before an attempt, undoing the centred single-OK
		/// layout that ActivateSW leaves behind.
		/// </summary>
		private void ButtonReset()
		{
			btnOK.Text = "Activate Now";
			btnOK.Location = LocOK;
			if(nCase == 2)
				btnCancel.Text = "Cancel";
			else
				btnCancel.Text = "Later";
			btnCancel.Enabled = true;
			btnCancel.Visible = true;
		}

		/// <summary>
		/// A key press in the first box clears the other three boxes, so the key is entered again
		/// from the start; the other boxes only clear the status message.
		/// </summary>
		private void tbActKey1_KeyDown(object sender, KeyEventArgs e)
		{
			lblText.Text = "";
			linkLabel1.Enabled = false;
			linkLabel1.Visible = false;
			ButtonReset();
			tbActKey2.Text = "";
			tbActKey3.Text = "";
			tbActKey4.Text = "";
		}
		private void tbActKey2_KeyDown(object sender, KeyEventArgs e)
		{
			lblText.Text = "";
			linkLabel1.Enabled = false;
			linkLabel1.Visible = false;
			ButtonReset();
		}
		private void tbActKey3_KeyDown(object sender, KeyEventArgs e)
		{
			lblText.Text = "";
			linkLabel1.Enabled = false;
			linkLabel1.Visible = false;
			ButtonReset();
		}
		private void tbActKey4_KeyDown(object sender, KeyEventArgs e)
		{
			lblText.Text = "";
			linkLabel1.Enabled = false;
			linkLabel1.Visible = false;
			ButtonReset();
		}
		/// <summary>
		/// Cuts the box to four characters and moves focus on when it holds exactly four, so the
		/// key can be typed straight through. For example, pasting "ABCDE" leaves "ABCD" and jumps
		/// to the second box.
		/// </summary>
		private void tbActKey1_KeyUp(object sender, KeyEventArgs e)
		{
			if(tbActKey1.Text.Length > 4)
				tbActKey1.Text = tbActKey1.Text.Remove(4);
			if(tbActKey1.Text.Length == 4)
				tbActKey2.Focus();
		}

		private void tbActKey2_KeyUp(object sender, KeyEventArgs e)
		{
			if(tbActKey2.Text.Length > 4)
				tbActKey2.Text = tbActKey2.Text.Remove(4);
			if(tbActKey2.Text.Length == 4)
				tbActKey3.Focus();
		}

		private void tbActKey3_KeyUp(object sender, KeyEventArgs e)
		{
			if(tbActKey3.Text.Length > 4)
				tbActKey3.Text = tbActKey3.Text.Remove(4);
			if(tbActKey3.Text.Length == 4)
				tbActKey4.Focus();
		}

		private void tbActKey4_KeyUp(object sender, KeyEventArgs e)
		{
			if(tbActKey4.Text.Length > 4)
				tbActKey4.Text = tbActKey4.Text.Remove(4);
			if(tbActKey4.Text.Length == 4)
				btnOK.Focus();
		}

		private void ActivateSW()
		{
			//try to connect to the DB and insert a record with the Activation Key
			if(tbActKey1.Text.Length != 4 || tbActKey2.Text.Length != 4 || tbActKey3.Text.Length != 4 || tbActKey4.Text.Length != 4)
			{
				MessageBox.Show("Please enter valid Activation Key");
				return;
			}
			if(tbActKey1.Text == "0000" && tbActKey2.Text == "0000" && tbActKey3.Text == "0000" && tbActKey4.Text == "0000")
			{
				MessageBox.Show("Please enter valid Activation Key");
				return;
			}
			this.lblText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			lblText.Text = "...ACTIVATION IN PROGRESS...";
			// Forces a repaint so the progress text is visible before the database calls, which
			// block the UI thread.
			this.Update();

			// Produces a key in the form "AB12-CD34-EF56-GH78", which SqlInfo then uses in its
			// statements.
			sql.strActivationKey = tbActKey1.Text + "-" + tbActKey2.Text + "-" + tbActKey3.Text + "-" + tbActKey4.Text;

			bool bSuccess;
			bSuccess = sql.ConnectionExists(true);

            if (!bSuccess)
            {
                bActivation = false;
                lblText.Text = "ACTIVATION FAILED";
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            // Repeats the lookup while SelectStatement fails and sql.bRetry stays true; it leaves
            // the loop on success, on an invalid key, or when no retry is offered.
            while (true)
            {
                bool bUsed;
                // bUsed reports whether the key is already tied to another installation.
                bSuccess = sql.SelectStatement(out bUsed);
                this.Update();
                if (bSuccess)
                {
                    this.Cursor = Cursors.Default;
                    if (!bUsed)
                    {
                        // insert row in Activation table
                        while (!sql.UpdateActivationStatement())
                        {
                            if (!sql.bRetry)
                            {
                                bActivation = false;
                                lblText.Text = "ACTIVATION FAILED";
                                Cursor = Cursors.Default;
                                return;
                            }
                        }
                        this.Update();

                        sql.UpdateStatement(this.ActVersion);
                        while (!sql.UpdateStatement(this.ActVersion))
                        {
                            if (!sql.bRetry)
                            {
                                bActivation = false;
                                lblText.Text = "ACTIVATION FAILED";
                                Cursor = Cursors.Default;
                                return;
                            }
                        }
                        this.Update();

                        lblText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                        lblText.Text = "ACTIVATION SUCCESSFULLY COMPLETED";
                        this.bActivation = true;
                        linkLabel1.Enabled = false;
                        linkLabel1.Visible = false;
                        btnOK.Text = "OK";
                        // Centres the lone OK button horizontally at x = (Width - btnOK.Width) /
                        // 2; with the 94-pixel button on a 450-pixel-wide form this gives 178.
                        btnOK.Location = new Point((this.Width - btnOK.Width) / 2, btnOK.Location.Y);
                        btnCancel.Enabled = false;
                        btnCancel.Visible = false;
                    }
                    else
                    {
                        lblText.Text = "This activation key has been used to activate an installation of DRADETIA LAC II on another computer.";
                        linkLabel1.Enabled = true;
                        linkLabel1.Visible = true;
                        // bActivation stays false on this path, so a later OK press runs
                        // ActivateSW again.
                        bReactivation = true;
                    }
                    // Inside the grace period, any completed lookup, including one for a used key,
                    // reduces the buttons to a single OK. btnOK_Click still acts on bActivation,
                    // not on the button caption.
                    if (nCase == 1)
                    {
                        btnOK.Text = "OK";
                        btnOK.Location = new Point((this.Width - btnOK.Width) / 2, btnOK.Location.Y);
                        btnCancel.Enabled = false;
                        btnCancel.Visible = false;
                    }
                    break;
                }
                else
                {
                    Owner.Update();

                    // An invalid key ends the attempt at once and shows the link to get new keys;
                    // bActivation is left unchanged.
                    if (sql.bInvalidKey)
                    {
                        lblText.Text = "Activation Key is not valid. Please enter a valid key";
                        linkLabel1.Enabled = true;
                        linkLabel1.Visible = true;
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    if (!sql.bRetry)
                    {
                        bActivation = false;
                        lblText.Text = "ACTIVATION FAILED";
                        break;
                    }
                    this.Cursor = Cursors.WaitCursor;
                }
            }
            this.Cursor = Cursors.Default;
        }

		/// <summary>
		/// The same button both starts activation and, once bActivation is true, closes the dialog
		/// with OK.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(bActivation)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
			else
				ActivateSW();
		}

		private void Registr_Load(object sender, System.EventArgs e)
		{
			// Diff.Days keeps only whole days, so 3 days and 20 hours left is shown as 3. Reaching
			// the deadline exactly counts as expired.
			DateTime DNow = System.DateTime.Now;
			if(DNow < activate)
			{
				TimeSpan Diff = activate - DNow;
				int Days = Diff.Days;
				lblActivated.Text = "You have " + Days.ToString() + " days remaining to activate your installation of DRADETIA LAC II software.\n\n";
			}
			else
			{
				lblActivated.Text = "The 15 day software activation period has ended. Please activate your installation now to continue to use DRADETIA LAC II software.\n\n";
				nCase = 2;
				btnCancel.Text = "Cancel";
			}
			LocOK = this.btnOK.Location;

		}

		private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
				System.Diagnostics.Process.Start("www.av.example/LAC");
		}

		/// <summary>
		/// Inside the grace period, closing with this button still returns OK and sets bRemind, so
		/// the caller can carry on; after the deadline it returns Cancel.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if(nCase == 1)
			{
				bRemind = true;
				DialogResult = DialogResult.OK;
			}
			else
				DialogResult = DialogResult.Cancel;

			Close();

		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Only a left click opens the site in the default handler for that address.
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
				System.Diagnostics.Process.Start("www.av.example/LAC");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.tbActKey1 = new System.Windows.Forms.TextBox();
			this.tbActKey2 = new System.Windows.Forms.TextBox();
			this.tbActKey3 = new System.Windows.Forms.TextBox();
			this.tbActKey4 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblActivated = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.lblText = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// tbActKey1
			// 
			this.tbActKey1.Location = new System.Drawing.Point(122, 152);
			this.tbActKey1.Name = "tbActKey1";
			this.tbActKey1.Size = new System.Drawing.Size(38, 20);
			this.tbActKey1.TabIndex = 0;
			this.tbActKey1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbActKey1_KeyDown);
			this.tbActKey1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbActKey1_KeyUp);
			// 
			// tbActKey2
			// 
			this.tbActKey2.Location = new System.Drawing.Point(174, 152);
			this.tbActKey2.Name = "tbActKey2";
			this.tbActKey2.Size = new System.Drawing.Size(38, 20);
			this.tbActKey2.TabIndex = 1;
			this.tbActKey2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbActKey2_KeyDown);
			this.tbActKey2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbActKey2_KeyUp);
			// 
			// tbActKey3
			// 
			this.tbActKey3.Location = new System.Drawing.Point(226, 152);
			this.tbActKey3.Name = "tbActKey3";
			this.tbActKey3.Size = new System.Drawing.Size(38, 20);
			this.tbActKey3.TabIndex = 2;
			this.tbActKey3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbActKey3_KeyDown);
			this.tbActKey3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbActKey3_KeyUp);
			// 
			// tbActKey4
			// 
			this.tbActKey4.Location = new System.Drawing.Point(278, 152);
			this.tbActKey4.Name = "tbActKey4";
			this.tbActKey4.Size = new System.Drawing.Size(38, 20);
			this.tbActKey4.TabIndex = 3;
			this.tbActKey4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbActKey4_KeyDown);
			this.tbActKey4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbActKey4_KeyUp);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(162, 154);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(12, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "-";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(214, 154);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(12, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "-";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(266, 154);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(12, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "-";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(166, 125);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(106, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Enter Activation Key:";
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(238, 259);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Later";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(126, 259);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(94, 23);
			this.btnOK.TabIndex = 11;
			this.btnOK.Text = "Activate Now";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblActivated
			// 
			this.lblActivated.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblActivated.Location = new System.Drawing.Point(12, 9);
			this.lblActivated.Name = "lblActivated";
			this.lblActivated.Size = new System.Drawing.Size(414, 33);
			this.lblActivated.TabIndex = 12;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 51);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(414, 34);
			this.label5.TabIndex = 13;
			this.label5.Text = "Your activation key was sent in an email from software@av.example when you first " +
				"registered the software.";
            // 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(12, 85);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(400, 36);
			this.label7.TabIndex = 16;
			this.label7.Text = "The activation key is valid for installation of LAC II software on one computer o" +
				"nly. To obtain additional activation keys visit ";
			// 
			// linkLabel2
			// 
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Location = new System.Drawing.Point(207, 98);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(107, 13);
			this.linkLabel2.TabIndex = 17;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "www.av.example/LAC";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(19, 185);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(400, 28);
			this.lblText.TabIndex = 20;
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Enabled = false;
			this.linkLabel1.LinkArea = new System.Windows.Forms.LinkArea(14, 18);
			this.linkLabel1.Location = new System.Drawing.Point(25, 225);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(388, 17);
			this.linkLabel1.TabIndex = 21;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Please visit  www.av.example/LAC to obtain new or additional activation keys.";
			this.linkLabel1.UseCompatibleTextRendering = true;
			this.linkLabel1.Visible = false;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// Registr
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(438, 297);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.linkLabel2);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lblActivated);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbActKey4);
			this.Controls.Add(this.tbActKey3);
			this.Controls.Add(this.tbActKey2);
			this.Controls.Add(this.tbActKey1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Registr";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Activation";
			this.Load += new System.EventHandler(this.Registr_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
