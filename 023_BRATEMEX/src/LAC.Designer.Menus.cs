using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Xml.Serialization;
using System.ServiceModel;


using System.Resources;

using System.ServiceModel.PeerResolvers;


namespace BRATEMEX
{
    public partial class LAC : Form
    {

		private void InitializeComponentPart7()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LAC));
			lblFrame5.TabIndex = 127;
			lblFrame5.Text = "Label";
			lblFrame5.Visible = false;
			lblFrame4.AutoSize = true;
			lblFrame4.Location = new System.Drawing.Point(304, 246);
			lblFrame4.Name = "lblFrame4";
			lblFrame4.Size = new System.Drawing.Size(33, 13);
			lblFrame4.TabIndex = 126;
			lblFrame4.Text = "Label";
			lblFrame4.Visible = false;
			lblFrame3.AutoSize = true;
			lblFrame3.Location = new System.Drawing.Point(304, 227);
			lblFrame3.Name = "lblFrame3";
			lblFrame3.Size = new System.Drawing.Size(33, 13);
			lblFrame3.TabIndex = 125;
			lblFrame3.Text = "Label";
			lblFrame3.Visible = false;
			lblFrame2.AutoSize = true;
			lblFrame2.Location = new System.Drawing.Point(304, 207);
			lblFrame2.Name = "lblFrame2";
			lblFrame2.Size = new System.Drawing.Size(33, 13);
			lblFrame2.TabIndex = 124;
			lblFrame2.Text = "Label";
			lblFrame2.Visible = false;
			lblFrame1.AutoSize = true;
			lblFrame1.Location = new System.Drawing.Point(304, 188);
			lblFrame1.Name = "lblFrame1";
			lblFrame1.Size = new System.Drawing.Size(33, 13);
			lblFrame1.TabIndex = 123;
			lblFrame1.Text = "Label";
			lblFrame1.Visible = false;
			lblRev2.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			lblRev2.AutoSize = true;
			lblRev2.BackColor = System.Drawing.Color.Transparent;
			lblRev2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblRev2.ForeColor = System.Drawing.SystemColors.Desktop;
			lblRev2.Location = new System.Drawing.Point(171, 620);
			lblRev2.Name = "lblRev2";
			lblRev2.Size = new System.Drawing.Size(36, 12);
			lblRev2.TabIndex = 214;
			lblRev2.Text = "5/13/10";
			lblRev2.Visible = false;
			lblRev1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			lblRev1.AutoSize = true;
			lblRev1.BackColor = System.Drawing.Color.Transparent;
			lblRev1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblRev1.ForeColor = System.Drawing.SystemColors.Desktop;
			lblRev1.Location = new System.Drawing.Point(47, 621);
			lblRev1.Name = "lblRev1";
			lblRev1.Size = new System.Drawing.Size(73, 12);
			lblRev1.TabIndex = 213;
			lblRev1.Text = "Version 1.3.0.0";
			btn1degUpA.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btn1degUpA.Location = new System.Drawing.Point(197, 146);
			btn1degUpA.Name = "btn1degUpA";
			btn1degUpA.Size = new System.Drawing.Size(16, 17);
			btn1degUpA.TabIndex = 30;
			btn1degUpA.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			btn1degUpA.UseVisualStyleBackColor = true;
			btn1degUpA.Click += new System.EventHandler(btn1degUpA_Click);
			grbNote.Controls.Add(this.lblNote2);
			grbNote.Controls.Add(this.lblNote1);
			grbNote.Location = new System.Drawing.Point(95, 38);
			grbNote.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			grbNote.Name = "grbNote";
			grbNote.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
			grbNote.Size = new System.Drawing.Size(383, 72);
			grbNote.TabIndex = 0;
			grbNote.TabStop = false;
			grbNote.Text = "Note:";
			lblNote2.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblNote2.Location = new System.Drawing.Point(182, 17);
			lblNote2.Name = "lblNote2";
			lblNote2.Size = new System.Drawing.Size(197, 50);
			lblNote2.TabIndex = 1;
			lblNote2.Text = "Technology Loudspeaker Enclosures Intended for Overhead Suspension), Section 5.3" +
    ".4, specifies minimum 5:1 design factor. Consult a qualified rigger.";
			lblNote1.BackColor = System.Drawing.Color.Transparent;
			lblNote1.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblNote1.Location = new System.Drawing.Point(5, 16);
			lblNote1.Name = "lblNote1";
			lblNote1.Size = new System.Drawing.Size(170, 50);
			lblNote1.TabIndex = 0;
			lblNote1.Text = "Double-point suspension with even load distribution on array frame is recommended" +
    " for minimized risk. ANSI Standard E1.8-2005 (Entertainment ";
			btnSetAll.Location = new System.Drawing.Point(47, 138);
			btnSetAll.Name = "btnSetAll";
			btnSetAll.Size = new System.Drawing.Size(90, 21);
			btnSetAll.TabIndex = 3;
			btnSetAll.Text = "Set All Boxes";
			btnSetAll.UseVisualStyleBackColor = true;
			btnSetAll.Click += new System.EventHandler(btnSetAll_Click);
			btnSetAll.MouseEnter += new System.EventHandler(btnSetAll_MouseEnter);
			panelTopFrame.BackColor = System.Drawing.Color.Silver;
			panelTopFrame.Controls.Add(this.label110);
			panelTopFrame.Location = new System.Drawing.Point(595, 6);
			panelTopFrame.Name = "panelTopFrame";
			panelTopFrame.Size = new System.Drawing.Size(386, 70);
			panelTopFrame.TabIndex = 921;
			panelTopFrame.Paint += new System.Windows.Forms.PaintEventHandler(panelTopFrame_Paint);
			label110.AutoSize = true;
			label110.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label110.Location = new System.Drawing.Point(89, 0);
			label110.Name = "label110";
			label110.Size = new System.Drawing.Size(187, 15);
			label110.TabIndex = 0;
			label110.Text = "Top Frame Attachment Location";
			cntMenu.AutoSize = true;
			cntMenu.BackColor = System.Drawing.SystemColors.Window;
			cntMenu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			cntMenu.Enabled = false;
			cntMenu.Location = new System.Drawing.Point(57, 47);
			cntMenu.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			cntMenu.Name = "cntMenu";
			cntMenu.Size = new System.Drawing.Size(141, 59);
			cntMenu.TabIndex = 963;
			cntMenu.Visible = false;
			panelGroup.BackColor = System.Drawing.Color.Transparent;
			panelGroup.Location = new System.Drawing.Point(3, 166);
			panelGroup.Name = "panelGroup";
			panelGroup.Size = new System.Drawing.Size(8, 455);
			panelGroup.TabIndex = 964;
			panelGroup.Paint += new System.Windows.Forms.PaintEventHandler(panelGroup_Paint);
			panelGroup.MouseClick += new System.Windows.Forms.MouseEventHandler(panelGroup_MouseClick);
			lbBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			lbBox.Enabled = false;
			lbBox.FormattingEnabled = true;
			lbBox.Location = new System.Drawing.Point(238, 26);
			lbBox.Name = "lbBox";
			lbBox.Size = new System.Drawing.Size(117, 30);
			lbBox.TabIndex = 962;
			lbBox.Visible = false;
			lbBox.MouseClick += new System.Windows.Forms.MouseEventHandler(lbBox_MouseClick);
			lbBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(lbBox_DrawItem);
			lbBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(lbBox_KeyPress);
			lbBox.Leave += new System.EventHandler(lbBox_Leave);
			lbBox.MouseEnter += new System.EventHandler(lbBox_MouseEnter);
			lbBox.MouseMove += new System.Windows.Forms.MouseEventHandler(lbBox_MouseMove);
			lbBoxA.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			lbBoxA.Enabled = false;
			lbBoxA.FormattingEnabled = true;
			lbBoxA.Location = new System.Drawing.Point(216, 34);
			lbBoxA.Name = "lbBoxA";
			lbBoxA.Size = new System.Drawing.Size(117, 30);
			lbBoxA.TabIndex = 1;
			lbBoxA.Visible = false;
			lbBoxA.MouseClick += new System.Windows.Forms.MouseEventHandler(lbBoxA_MouseClick);
			lbBoxA.DrawItem += new System.Windows.Forms.DrawItemEventHandler(lbBox_DrawItem);
			lbBoxA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(lbBoxA_KeyPress);
			lbBoxA.Leave += new System.EventHandler(lbBoxA_Leave);
			lbBoxA.MouseEnter += new System.EventHandler(lbBox_MouseEnter);
			lbBoxA.MouseMove += new System.Windows.Forms.MouseEventHandler(lbBoxA_MouseMove);
			menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
			menuStrip1.Location = new System.Drawing.Point(0, 0);
			menuStrip1.Name = "menuStrip1";
			menuStrip1.Size = new System.Drawing.Size(1018, 24);
			menuStrip1.TabIndex = 1;
			menuStrip1.Text = "menuStrip1";
			fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator12,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator13,
            this.printToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.toolStripSeparator18,
            this.exitToolStripMenuItem});
			fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			fileToolStripMenuItem.Text = "&File";
			newToolStripMenuItem.Name = "newToolStripMenuItem";
			newToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			newToolStripMenuItem.Text = "New";
			newToolStripMenuItem.Click += new System.EventHandler(newToolStripMenuItem_Click);

			openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
			openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			openToolStripMenuItem.Name = "openToolStripMenuItem";
			openToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
			openToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			openToolStripMenuItem.Text = "&Open...";
			openToolStripMenuItem.Click += new System.EventHandler(openToolStripMenuItem_Click);
			toolStripSeparator12.Name = "toolStripSeparator12";
			toolStripSeparator12.Size = new System.Drawing.Size(152, 6);
			//
			// saveToolStripMenuItem
			//
			saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
			saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			saveToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control;
			saveToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			saveToolStripMenuItem.Text = "&Save";
			saveToolStripMenuItem.Click += new System.EventHandler(saveToolStripMenuItem_Click);
			//
			// saveAsToolStripMenuItem
			//
			saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			saveAsToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			saveAsToolStripMenuItem.Text = "Save &As...";
			saveAsToolStripMenuItem.Click += new System.EventHandler(saveAsToolStripMenuItem_Click);
			//
			// toolStripSeparator13
			//
			toolStripSeparator13.Name = "toolStripSeparator13";
			toolStripSeparator13.Size = new System.Drawing.Size(152, 6);
			//
			// printToolStripMenuItem
			//
			printToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripMenuItem.Image")));
			printToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			printToolStripMenuItem.Name = "printToolStripMenuItem";
			printToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control;
			printToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			printToolStripMenuItem.Text = "&Print...";
			printToolStripMenuItem.Click += new System.EventHandler(printToolStripMenuItem_Click);
			//
			// printPreviewToolStripMenuItem
			//
			printPreviewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printPreviewToolStripMenuItem.Image")));
			printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
			printPreviewToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			printPreviewToolStripMenuItem.Text = "Print Pre&view";
			printPreviewToolStripMenuItem.Click += new System.EventHandler(printPreviewToolStripMenuItem_Click);
			//
			// toolStripSeparator18
			//
			toolStripSeparator18.Name = "toolStripSeparator18";
			toolStripSeparator18.Size = new System.Drawing.Size(152, 6);
			//
			// exitToolStripMenuItem
			//
			exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			exitToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			exitToolStripMenuItem.Text = "E&xit";
			exitToolStripMenuItem.Click += new System.EventHandler(exitToolStripMenuItem_Click);
			//
			// editToolStripMenuItem
			//
			editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyAcoustMapToClipboardToolStripMenuItem,
            this.copyFrRespToClipboardToolStripMenuItem,
            this.copySuspToClipboardToolStripMenuItem});
			editToolStripMenuItem.Name = "editToolStripMenuItem";
			editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
			editToolStripMenuItem.Text = "&Edit";
			//
			// copyAcoustMapToClipboardToolStripMenuItem
			//
			copyAcoustMapToClipboardToolStripMenuItem.Name = "copyAcoustMapToClipboardToolStripMenuItem";
			copyAcoustMapToClipboardToolStripMenuItem.Size = new System.Drawing.Size(316, 22);
			copyAcoustMapToClipboardToolStripMenuItem.Text = "Copy Acoustical Mapping plot to Clipboard";
			copyAcoustMapToClipboardToolStripMenuItem.Click += new System.EventHandler(copyAcoustMapToClipboardToolStripMenuItem_Click);
			//
			// copyFrRespToClipboardToolStripMenuItem
			//
			copyFrRespToClipboardToolStripMenuItem.Name = "copyFrRespToClipboardToolStripMenuItem";
			copyFrRespToClipboardToolStripMenuItem.Size = new System.Drawing.Size(316, 22);
			copyFrRespToClipboardToolStripMenuItem.Text = "Copy Frequency Response graph to Clipboard";
			copyFrRespToClipboardToolStripMenuItem.Click += new System.EventHandler(copyFrRespToClipboardToolStripMenuItem_Click);
			//
			// copySuspToClipboardToolStripMenuItem
			//
			copySuspToClipboardToolStripMenuItem.Name = "copySuspToClipboardToolStripMenuItem";
			copySuspToClipboardToolStripMenuItem.Size = new System.Drawing.Size(316, 22);
			copySuspToClipboardToolStripMenuItem.Text = "Copy Suspension Detail view to Clipboard";
			copySuspToClipboardToolStripMenuItem.Click += new System.EventHandler(copySuspToClipboardToolStripMenuItem_Click);
			//
			// toolsToolStripMenuItem
			//
			toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
			toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
			toolsToolStripMenuItem.Text = "&Tools";
			//
			// optionsToolStripMenuItem
			//
			optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			optionsToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			optionsToolStripMenuItem.Text = "&Options";
			optionsToolStripMenuItem.Click += new System.EventHandler(optionsToolStripMenuItem_Click);
			//
			// helpToolStripMenuItem
			//
			helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.helpToolStripMenuItem1,
            this.helpIndexToolStripMenuItem,
            this.helpSearchToolStripMenuItem,
            this.toolStripSeparator17,
            this.checkForUpdatesToolStripMenuItem,
            this.contactToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem});
			helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			helpToolStripMenuItem.Text = "&Help";
			contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
			contentsToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			contentsToolStripMenuItem.Text = "User's Guide";
			contentsToolStripMenuItem.Visible = false;
			contentsToolStripMenuItem.Click += new System.EventHandler(contentsToolStripMenuItem_Click);
			helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
			helpToolStripMenuItem1.Size = new System.Drawing.Size(170, 22);
			helpToolStripMenuItem1.Text = "Contents...";
			helpToolStripMenuItem1.Click += new System.EventHandler(helpToolStripMenuItem1_Click);
			//
			// helpIndexToolStripMenuItem
			//
			helpIndexToolStripMenuItem.Name = "helpIndexToolStripMenuItem";
			helpIndexToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			helpIndexToolStripMenuItem.Text = "Index...";
			helpIndexToolStripMenuItem.Click += new System.EventHandler(helpIndexToolStripMenuItem_Click);
			//
			// helpSearchToolStripMenuItem
			//
			helpSearchToolStripMenuItem.Name = "helpSearchToolStripMenuItem";
			helpSearchToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			helpSearchToolStripMenuItem.Text = "Search...";
			helpSearchToolStripMenuItem.Click += new System.EventHandler(helpSearchToolStripMenuItem_Click);
			//
			// toolStripSeparator17
			//
			toolStripSeparator17.Name = "toolStripSeparator17";
			toolStripSeparator17.Size = new System.Drawing.Size(167, 6);
			//
			// checkForUpdatesToolStripMenuItem
			//
			checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
			checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			checkForUpdatesToolStripMenuItem.Text = "Check for updates";
			checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(checkForUpdatesToolStripMenuItem_Click);
			//
			// contactToolStripMenuItem
			//
			contactToolStripMenuItem.Name = "contactToolStripMenuItem";
			contactToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			contactToolStripMenuItem.Text = "Contact...";
			contactToolStripMenuItem.Click += new System.EventHandler(contactToolStripMenuItem_Click);
			//
			// toolStripSeparator1
			//
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(167, 6);
			//
			// aboutToolStripMenuItem
			//
			aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			aboutToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			aboutToolStripMenuItem.Text = "&About...";
			aboutToolStripMenuItem.Click += new System.EventHandler(aboutToolStripMenuItem_Click);
			//
			// openFileDialog1
			//
			openFileDialog1.DefaultExt = "LineAC";
			openFileDialog1.Filter = "LineAC Files (*.lineac)|*.lineac";
			openFileDialog1.Title = "Open Project File";
			//
			// saveFileDialog1
			//
			saveFileDialog1.DefaultExt = "LineAC";
			saveFileDialog1.Filter = "LineAC Files (*.lineac)|*.lineac";
			saveFileDialog1.Title = "Save Project File";
			//
			// bgWorker
			//
			bgWorker.WorkerReportsProgress = true;
			bgWorker.WorkerSupportsCancellation = true;
			bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(bgWorker_DoWork);
			bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bgWorker_ProgressChanged);
			bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
			//
			// contMenuFR1
			//
			contMenuFR1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showFRToolStripMenuItem,
            this.hideFRToolStripMenuItem,
            this.hideAllFRToolStripMenuItem,
            this.toolStripSeparator6,
            this.addPlaneToolStripMenuItem1,
            this.deletePlaneToolStripMenuItem});
			contMenuFR1.Name = "contextMenuStrip1";
			contMenuFR1.Size = new System.Drawing.Size(203, 120);
			//
			// showFRToolStripMenuItem
			//
			showFRToolStripMenuItem.Name = "showFRToolStripMenuItem";
			showFRToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			showFRToolStripMenuItem.Text = "Add Freq. Probe";
			showFRToolStripMenuItem.Click += new System.EventHandler(showFRToolStripMenuItem_Click);
			//
			// hideFRToolStripMenuItem
			//
			hideFRToolStripMenuItem.Name = "hideFRToolStripMenuItem";
			hideFRToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			hideFRToolStripMenuItem.Text = "Remove Freq. Probe";
			hideFRToolStripMenuItem.Click += new System.EventHandler(hideFRToolStripMenuItem_Click);
			//
			// hideAllFRToolStripMenuItem
			//
			hideAllFRToolStripMenuItem.Name = "hideAllFRToolStripMenuItem";
			hideAllFRToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			hideAllFRToolStripMenuItem.Text = "Remove All Freq. Probes";
			hideAllFRToolStripMenuItem.Click += new System.EventHandler(hideAllFRToolStripMenuItem_Click);
			//
			// toolStripSeparator6
			//
			toolStripSeparator6.Name = "toolStripSeparator6";
			toolStripSeparator6.Size = new System.Drawing.Size(199, 6);
			//
			// addPlaneToolStripMenuItem1
			//
			addPlaneToolStripMenuItem1.Name = "addPlaneToolStripMenuItem1";
			addPlaneToolStripMenuItem1.Size = new System.Drawing.Size(202, 22);
			addPlaneToolStripMenuItem1.Text = "Add Plane";
			addPlaneToolStripMenuItem1.Click += new System.EventHandler(addPlaneToolStripMenuItem1_Click);
			//
			// deletePlaneToolStripMenuItem
			//
			deletePlaneToolStripMenuItem.Name = "deletePlaneToolStripMenuItem";
			deletePlaneToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			deletePlaneToolStripMenuItem.Text = "Remove Plane";
			deletePlaneToolStripMenuItem.Click += new System.EventHandler(deletePlaneToolStripMenuItem_Click);
			//
			// bgWorkerIso
			//
			bgWorkerIso.WorkerReportsProgress = true;
			bgWorkerIso.WorkerSupportsCancellation = true;
			bgWorkerIso.DoWork += new System.ComponentModel.DoWorkEventHandler(bgWorkerIso_DoWork);
			bgWorkerIso.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bgWorkerIso_ProgressChanged);
			bgWorkerIso.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgWorkerIso_RunWorkerCompleted);
			//
			// bgWorkerSPL
			//
			bgWorkerSPL.WorkerReportsProgress = true;
			bgWorkerSPL.WorkerSupportsCancellation = true;
			bgWorkerSPL.DoWork += new System.ComponentModel.DoWorkEventHandler(bgWorkerSPL_DoWork);
			bgWorkerSPL.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bgWorkerSPL_ProgressChanged);
			bgWorkerSPL.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgWorkerSPL_RunWorkerCompleted);
			//
			// numericUpDown1
			//
			numericUpDown1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			numericUpDown1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			numericUpDown1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			numericUpDown1.Location = new System.Drawing.Point(151, 72);
			numericUpDown1.Name = "numericUpDown1";
			numericUpDown1.Size = new System.Drawing.Size(15, 31);
			numericUpDown1.TabIndex = 67;
			//
			// label112
			//
			label112.AutoSize = true;
			label112.Location = new System.Drawing.Point(113, 80);
			label112.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			label112.Name = "label112";
			label112.Size = new System.Drawing.Size(29, 13);
			label112.TabIndex = 6;
			label112.Text = "0 lbs";
			//
			// label113
			//
			label113.AutoSize = true;
			label113.Location = new System.Drawing.Point(16, 80);
			label113.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			label113.Name = "label113";
			label113.Size = new System.Drawing.Size(96, 13);
			label113.TabIndex = 5;
			label113.Text = "Add Cable Weight:";
			//
			// radioButton6
			//
			radioButton6.AutoSize = true;
			radioButton6.Location = new System.Drawing.Point(89, 44);
			radioButton6.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			radioButton6.Name = "radioButton6";
			radioButton6.Size = new System.Drawing.Size(43, 17);
			radioButton6.TabIndex = 4;
			radioButton6.TabStop = true;
			radioButton6.Text = "Yes";
			radioButton6.UseVisualStyleBackColor = true;
			//
			// radioButton7
			//
			radioButton7.AutoSize = true;
			radioButton7.Location = new System.Drawing.Point(49, 44);
			radioButton7.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			radioButton7.Name = "radioButton7";
			radioButton7.Size = new System.Drawing.Size(39, 17);
			radioButton7.TabIndex = 3;
			radioButton7.TabStop = true;
			radioButton7.Text = "No";
			radioButton7.UseVisualStyleBackColor = true;
			//
			// label114
			//
			label114.AutoSize = true;
			label114.Location = new System.Drawing.Point(34, 24);
			label114.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			label114.Name = "label114";
			label114.Size = new System.Drawing.Size(111, 13);
			label114.TabIndex = 0;
			label114.Text = "Single Point Suspend:";
			//
			// label109
			//
			label109.AutoSize = true;
			label109.Font = new System.Drawing.Font("Arial Black", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label109.Location = new System.Drawing.Point(66, 8);
			label109.Name = "label109";
			label109.Size = new System.Drawing.Size(243, 18);
			label109.TabIndex = 0;
			label109.Text = "Top Frame Attachment Location";
			//
			// contMenuPlanes
			//
			contMenuPlanes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPlaneToolStripMenuItem,
            this.toolStripSeparator16,
            this.copyToClipboardToolStripMenuItem});
			contMenuPlanes.Name = "contMenuPlanes";
			contMenuPlanes.Size = new System.Drawing.Size(172, 54);
			//
			// addPlaneToolStripMenuItem
			//
			addPlaneToolStripMenuItem.Name = "addPlaneToolStripMenuItem";
			addPlaneToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			addPlaneToolStripMenuItem.Text = "Add Plane";
			addPlaneToolStripMenuItem.Click += new System.EventHandler(addPlaneToolStripMenuItem_Click);
			//
			// toolStripSeparator16
			//
			toolStripSeparator16.Name = "toolStripSeparator16";
			toolStripSeparator16.Size = new System.Drawing.Size(168, 6);
			//
			// copyToClipboardToolStripMenuItem
			//
			copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
			copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			copyToClipboardToolStripMenuItem.Text = "Copy to Clipboard";
			copyToClipboardToolStripMenuItem.Click += new System.EventHandler(copyToClipboardToolStripMenuItem_Click);
			//
			// radioButton1
			//
			radioButton1.AutoSize = true;
			radioButton1.Location = new System.Drawing.Point(13, 46);
			radioButton1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			radioButton1.Name = "radioButton1";
			radioButton1.Size = new System.Drawing.Size(50, 17);
			radioButton1.TabIndex = 1;
			radioButton1.TabStop = true;
			radioButton1.Text = "m/kg";
			radioButton1.UseVisualStyleBackColor = true;
			//
			// radioButton2
			//
			radioButton2.AutoSize = true;
			radioButton2.Location = new System.Drawing.Point(13, 21);
			radioButton2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			radioButton2.Name = "radioButton2";
			radioButton2.Size = new System.Drawing.Size(44, 17);
			radioButton2.TabIndex = 0;
			radioButton2.TabStop = true;
			radioButton2.Text = "ft/lb";
			radioButton2.UseVisualStyleBackColor = true;
			//
			// bgWorkerFR
			//
			bgWorkerFR.WorkerReportsProgress = true;
			bgWorkerFR.WorkerSupportsCancellation = true;
			bgWorkerFR.DoWork += new System.ComponentModel.DoWorkEventHandler(bgWorkerFR_DoWork);
			bgWorkerFR.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bgWorkerFR_ProgressChanged);
			bgWorkerFR.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgWorkerFR_RunWorkerCompleted);
			//
			// bgWorkerIPC
			//
			bgWorkerIPC.WorkerSupportsCancellation = true;
			bgWorkerIPC.DoWork += new System.ComponentModel.DoWorkEventHandler(bgWorkerIPC_DoWork);
			bgWorkerIPC.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgWorkerIPC_RunWorkerCompleted);
			//
			// contMenuGroup
			//
			contMenuGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addGroupToolStripMenuItem,
            this.removeGroupToolStripMenuItem,
            this.clearSelectionToolStripMenuItem});
			contMenuGroup.Name = "contMenuGroup";
			contMenuGroup.Size = new System.Drawing.Size(154, 70);
			//
			// addGroupToolStripMenuItem
			//
			addGroupToolStripMenuItem.Name = "addGroupToolStripMenuItem";
			addGroupToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
			addGroupToolStripMenuItem.Text = "Add Group";
			addGroupToolStripMenuItem.Click += new System.EventHandler(addGroupToolStripMenuItem_Click);
			//
			// removeGroupToolStripMenuItem
			//
			removeGroupToolStripMenuItem.Name = "removeGroupToolStripMenuItem";
			removeGroupToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
			removeGroupToolStripMenuItem.Text = "Remove Group";
			removeGroupToolStripMenuItem.Click += new System.EventHandler(removeGroupToolStripMenuItem_Click);
			//
			// clearSelectionToolStripMenuItem
			//
			clearSelectionToolStripMenuItem.Name = "clearSelectionToolStripMenuItem";
			clearSelectionToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
			clearSelectionToolStripMenuItem.Text = "Clear Selection";
			clearSelectionToolStripMenuItem.Click += new System.EventHandler(clearSelectionToolStripMenuItem_Click);
			//
			// btnOK
			//
			btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			btnOK.Enabled = false;
			btnOK.ForeColor = System.Drawing.Color.White;
			btnOK.Location = new System.Drawing.Point(851, 26);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(75, 32);
			btnOK.TabIndex = 5;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = false;
			btnOK.Visible = false;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			//
			// btnCancel
			//
			btnCancel.BackColor = System.Drawing.Color.Red;
			btnCancel.Enabled = false;
			btnCancel.ForeColor = System.Drawing.Color.White;
			btnCancel.Location = new System.Drawing.Point(931, 26);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 32);
			btnCancel.TabIndex = 6;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = false;
			btnCancel.Visible = false;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			//
			// lblTestOnly
			//
			lblTestOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblTestOnly.Location = new System.Drawing.Point(356, 26);
			lblTestOnly.Name = "lblTestOnly";
			lblTestOnly.Size = new System.Drawing.Size(226, 32);
			lblTestOnly.TabIndex = 7;
			lblTestOnly.Text = "DRADETIA Professional LAC II V 1.2.12 - TEST Only!";
			lblTestOnly.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			lblTestOnly.Visible = false;
			//
			// contMenuPresets
			//
			contMenuPresets.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.v4ToolStripMenuItem,
            this.v5ToolStripMenuItem});
			contMenuPresets.Name = "contMenuPresets";
			contMenuPresets.Size = new System.Drawing.Size(88, 48);
			contMenuPresets.Opening += new System.ComponentModel.CancelEventHandler(this.contMenuPresets_Opening);
			//
			// v4ToolStripMenuItem
			//
			v4ToolStripMenuItem.Name = "v4ToolStripMenuItem";
			v4ToolStripMenuItem.Size = new System.Drawing.Size(87, 22);
			v4ToolStripMenuItem.Text = "V4";
			v4ToolStripMenuItem.Click += new System.EventHandler(v4ToolStripMenuItem_Click);
			//
			// v5ToolStripMenuItem
			//
			v5ToolStripMenuItem.Name = "v5ToolStripMenuItem";
			v5ToolStripMenuItem.Size = new System.Drawing.Size(87, 22);
			v5ToolStripMenuItem.Text = "V5";
			v5ToolStripMenuItem.Click += new System.EventHandler(v5ToolStripMenuItem_Click);
			//
			// contMenu87Presets
			//
			contMenu87Presets.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DFtoolStripMenuItem,
            this.STtoolStripMenuItem,
            this.sepToolStripMenuItem,
            this.v5ToolStripMenuItem1});
			contMenu87Presets.Name = "contMenu87Presets";
			contMenu87Presets.Size = new System.Drawing.Size(113, 76);
			contMenu87Presets.Opening += new System.ComponentModel.CancelEventHandler(this.contMenu87Presets_Opening);
			//
			// DFtoolStripMenuItem
			//
			DFtoolStripMenuItem.Name = "DFtoolStripMenuItem";
			DFtoolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			DFtoolStripMenuItem.Text = "V4 / DF";
			DFtoolStripMenuItem.Click += new System.EventHandler(DFtoolStripMenuItem_Click);
			//
			// STtoolStripMenuItem
			//
			STtoolStripMenuItem.Name = "STtoolStripMenuItem";
			STtoolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			STtoolStripMenuItem.Text = "V4 / ST";
			STtoolStripMenuItem.Click += new System.EventHandler(STtoolStripMenuItem_Click);
			//
			// sepToolStripMenuItem
			//
			sepToolStripMenuItem.Name = "sepToolStripMenuItem";
			sepToolStripMenuItem.Size = new System.Drawing.Size(109, 6);
			//
			// v5ToolStripMenuItem1
			//
			v5ToolStripMenuItem1.Name = "v5ToolStripMenuItem1";
			v5ToolStripMenuItem1.Size = new System.Drawing.Size(112, 22);
			v5ToolStripMenuItem1.Text = "V5";
			v5ToolStripMenuItem1.Click += new System.EventHandler(v5ToolStripMenuItem1_Click);
			//
			// tableLayoutPanBoxes
			//
			tableLayoutPanBoxes.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			tableLayoutPanBoxes.ColumnCount = 3;
			tableLayoutPanBoxes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52F));
			tableLayoutPanBoxes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23F));
			tableLayoutPanBoxes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			tableLayoutPanBoxes.Enabled = false;
			tableLayoutPanBoxes.Location = new System.Drawing.Point(583, 26);
			tableLayoutPanBoxes.Name = "tableLayoutPanBoxes";
			tableLayoutPanBoxes.RowCount = 1;
			tableLayoutPanBoxes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanBoxes.Size = new System.Drawing.Size(221, 33);
			tableLayoutPanBoxes.TabIndex = 8;
			tableLayoutPanBoxes.Visible = false;
			//
			// doubleBufferPanel1
			//
			doubleBufferPanel1.BackColor = System.Drawing.Color.Silver;
			doubleBufferPanel1.Controls.Add(this.doubleBufferPanel2);
			doubleBufferPanel1.Controls.Add(this.label45);
			doubleBufferPanel1.Controls.Add(this.label46);
			doubleBufferPanel1.Controls.Add(this.vScrollBar1);
			doubleBufferPanel1.Controls.Add(this.label47);
			doubleBufferPanel1.Location = new System.Drawing.Point(4, 17);
			doubleBufferPanel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			doubleBufferPanel1.Name = "doubleBufferPanel1";
			doubleBufferPanel1.Size = new System.Drawing.Size(569, 582);
			doubleBufferPanel1.TabIndex = 1;
			//
			// doubleBufferPanel2
			//
			doubleBufferPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			doubleBufferPanel2.Location = new System.Drawing.Point(132, 23);
			doubleBufferPanel2.Name = "doubleBufferPanel2";
			doubleBufferPanel2.Size = new System.Drawing.Size(416, 520);
			doubleBufferPanel2.TabIndex = 5;
			//
			// label45
			//
			label45.Location = new System.Drawing.Point(4, 24);
			label45.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			label45.Name = "label45";
			label45.Size = new System.Drawing.Size(52, 66);
			label45.TabIndex = 2;
			label45.Text = "Note: Grey line denotes CG axis.";
			//
			// label46
			//
			label46.AutoSize = true;
			label46.Location = new System.Drawing.Point(4, 453);
			label46.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			label46.Name = "label46";
			label46.Size = new System.Drawing.Size(42, 13);
			label46.TabIndex = 4;
			label46.Text = "(ft or m)";
			//
			// vScrollBar1
			//
			vScrollBar1.LargeChange = 8;
			vScrollBar1.Location = new System.Drawing.Point(17, 167);
			vScrollBar1.Maximum = 71;
			vScrollBar1.Minimum = 8;
			vScrollBar1.Name = "vScrollBar1";
			vScrollBar1.Size = new System.Drawing.Size(21, 252);
			vScrollBar1.SmallChange = 2;
			vScrollBar1.TabIndex = 0;
			vScrollBar1.Value = 42;
			//
			// label47
			//
			label47.Location = new System.Drawing.Point(4, 427);
			label47.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			label47.Name = "label47";
			label47.Size = new System.Drawing.Size(45, 30);
			label47.TabIndex = 3;
			label47.Text = "Vertical scale";
			label47.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// helpButton
			//
			helpButton.BackColor = System.Drawing.Color.Gainsboro;
			helpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("helpButton.BackgroundImage")));
			helpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			helpButton.Location = new System.Drawing.Point(814, 26);
			helpButton.Name = "helpButton";
			helpButton.Size = new System.Drawing.Size(32, 32);
			helpButton.TabIndex = 963;
			helpButton.UseVisualStyleBackColor = false;
			helpButton.Click += new System.EventHandler(helpButton_Click);
			//
			// LAC
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(1018, 709);
			this.Controls.Add(helpButton);
			this.Controls.Add(lbBox);
			this.Controls.Add(lbBoxA);
			this.Controls.Add(tableLayoutPanBoxes);
			this.Controls.Add(lblTestOnly);
			this.Controls.Add(btnCancel);
			this.Controls.Add(btnOK);
			this.Controls.Add(tabCntrMain);
			this.Controls.Add(menuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.MaximizeBox = false;
			this.Name = StrLAC;
			this.RightToLeftLayout = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DRADETIA Line Array Calculator II";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LAC_FormClosing);
			this.Load += new System.EventHandler(this.LAC_Load);
			this.Shown += new System.EventHandler(this.LAC_Shown);
			tabCntrMain.ResumeLayout(false);
			tabMapping.ResumeLayout(false);
			tabMapping.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
			grbAtt.ResumeLayout(false);
			grbAtt.PerformLayout();
			grbRoomDef.ResumeLayout(false);
			grbRoomDef.PerformLayout();
			groupBox6.ResumeLayout(false);
			grbUnitsM.ResumeLayout(false);
			grbUnitsM.PerformLayout();
			grbFreq.ResumeLayout(false);
			grbFreq.PerformLayout();
			grbGrType.ResumeLayout(false);
			grbGrType.PerformLayout();
			panelLegendText.ResumeLayout(false);
			panFRtxt.ResumeLayout(false);
			panFRtxt.PerformLayout();
			contMenuFrResp.ResumeLayout(false);
			panelText.ResumeLayout(false);
			panelRoom.ResumeLayout(false);
			panelRoom.PerformLayout();
			tabArrayConf.ResumeLayout(false);
			tabArrayConf.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
			grbUnits.ResumeLayout(false);
			grbUnits.PerformLayout();
			grbSusp.ResumeLayout(false);
			panelTextA.ResumeLayout(false);
			panelTextA.PerformLayout();
			panelPlotA.ResumeLayout(false);
			panelPlotA.PerformLayout();
			contMenuSusp.ResumeLayout(false);
			grbFrame.ResumeLayout(false);
			grbFrame.PerformLayout();
			grbCable.ResumeLayout(false);
			grbCable.PerformLayout();
			grbArray.ResumeLayout(false);
			grbArray.PerformLayout();
			grbSinglePnt.ResumeLayout(false);
			grbSinglePnt.PerformLayout();
			grbRevTopFr.ResumeLayout(false);
			grbRevTopFr.PerformLayout();
			grbDFact.ResumeLayout(false);
			grbDFact.PerformLayout();
			grbClust.ResumeLayout(false);
			grbNote.ResumeLayout(false);
			panelTopFrame.ResumeLayout(false);
			panelTopFrame.PerformLayout();
			menuStrip1.ResumeLayout(false);
			menuStrip1.PerformLayout();
			contMenuFR1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(numericUpDown1)).EndInit();
			contMenuPlanes.ResumeLayout(false);
			contMenuGroup.ResumeLayout(false);
			contMenuPresets.ResumeLayout(false);
			contMenu87Presets.ResumeLayout(false);
			doubleBufferPanel1.ResumeLayout(false);
			doubleBufferPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
