using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;

using System.Windows.Forms;

using Caliburn.Micro;

using Foundation.Interfaces;
using Utilities;

using Controls;
using Controls.UI;

namespace TELTANEX.VALRIBEX.Components
{
	public partial class ControlPanelForm : LegacyScreen, IDesignerPanel
	{
		#region Infragistics Visible Context Menu

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
					new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelForm));
			panelContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
			insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			pastePanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			pasteAsPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			importFromClipboardAsPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			runPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			helpPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();  

			controlsContextMenuStrip = new ContextMenuStrip(components);
			insertControlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			cutToolStripMenuItem = new ToolStripMenuItem();
			copyToolStripMenuItem = new ToolStripMenuItem();
			pasteControlToolStripMenuItem = new ToolStripMenuItem();
			pasteAsControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			deleteToolStripMenuItem = new ToolStripMenuItem();
			importFromClipboardControlToolStripMenuItem = new ToolStripMenuItem();
			importFromClipboardAsControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			exportToClipboardToolStripMenuItem = new ToolStripMenuItem();
			duplicateToolStripMenuItem = new ToolStripMenuItem();
			duplicateSpecialToolStripMenuItem = new ToolStripMenuItem();
			copyVisualPropertoesToolStripMenuItem = new ToolStripMenuItem();
			pasteVisualPropertiesStripMenuItem = new ToolStripMenuItem();
			groupToolStripMenuItem = new ToolStripMenuItem();
			ungroupToolStripMenuItem = new ToolStripMenuItem();
			layoutToolStripMenuItem = new ToolStripMenuItem();
			alignmentToolStripMenuItem = new ToolStripMenuItem();
			alignToGridMenuItem = new ToolStripMenuItem();
			toolStripSeparator1 = new ToolStripSeparator();
			alignLeftsMenuItem = new ToolStripMenuItem();
			alignHorizontalCentersMenuItem = new ToolStripMenuItem();
			alignRightsMenuItem = new ToolStripMenuItem();
			toolStripSeparator2 = new ToolStripSeparator();
			alignTopsMenuItem = new ToolStripMenuItem();
			alignVerticalCentersMenuItem = new ToolStripMenuItem();
			alignBottomsMenuItem = new ToolStripMenuItem();
			sizeToolStripMenuItem = new ToolStripMenuItem();
			sizeToGridMenuItem = new ToolStripMenuItem();
			toolStripSeparator3 = new ToolStripSeparator();
			makeSameWidthMenuItem = new ToolStripMenuItem();
			makeSameHeightMenuItem = new ToolStripMenuItem();
			makeSameSizeMenuItem = new ToolStripMenuItem();
			spacingToolStripMenuItem = new ToolStripMenuItem();
			makeHorizontalSpaceEqualMenuItem = new ToolStripMenuItem();
			increaseHorizontalSpaceMenuItem = new ToolStripMenuItem();
			decreaseHorizontalSpaceMenuItem = new ToolStripMenuItem();
			removeHorizontalSpaceMenuItem = new ToolStripMenuItem();
			toolStripSeparator4 = new ToolStripSeparator();
			makeVerticalSpaceEqualMenuItem = new ToolStripMenuItem();
			increaseVerticalSpaceMenuItem = new ToolStripMenuItem();
			decreaseVerticalSpaceMenuItem = new ToolStripMenuItem();
			removeVerticalSpaceMenuItem = new ToolStripMenuItem();
			orderToolStripMenuItem = new ToolStripMenuItem();
			bringToFrontMenuItem = new ToolStripMenuItem();
			sendToBackMenuItem = new ToolStripMenuItem();
			morphToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparator5 = new ToolStripSeparator();
			readdressToolStripMenuItem = new ToolStripMenuItem();
			editParametersToolStripMenuItem = new ToolStripMenuItem();
			removeParametersToolStripMenuItem = new ToolStripMenuItem();
			attachAlertInfoToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparator6 = new ToolStripSeparator();
			collaborateToolStripMenuItem = new ToolStripMenuItem();
			customScaleToolStripMenuItem = new ToolStripMenuItem();
			makeLabelToolStripMenuItem = new ToolStripMenuItem();

			this.regionVertexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

			this.verbsToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.lastToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.helpControlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panelContextMenuStrip.SuspendLayout();
			this.controlsContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			//
			// panelContextMenuStrip
			//
			this.panelContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.insertToolStripMenuItem,
			this.pastePanelToolStripMenuItem,
			this.pasteAsPanelToolStripMenuItem,
			this.importFromClipboardAsPanelToolStripMenuItem,
			this.runPanelToolStripMenuItem,
			this.helpPanelToolStripMenuItem});
			this.panelContextMenuStrip.Name = "panelContextMenuStrip";
			this.panelContextMenuStrip.Size = new System.Drawing.Size(207, 136);
			// 
			// insertToolStripMenuItem
			// 
			this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
			this.insertToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.insertToolStripMenuItem.Text = "Insert";
			// 
			// pastePanelToolStripMenuItem
			// 
			this.pastePanelToolStripMenuItem.Name = "pastePanelToolStripMenuItem";
			this.pastePanelToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.pastePanelToolStripMenuItem.Text = "Paste";
			this.pastePanelToolStripMenuItem.Click += new System.EventHandler(this.OnPaste);
			// 
			// pasteAsPanelToolStripMenuItem
			// 
			this.pasteAsPanelToolStripMenuItem.Name = "pasteAsPanelToolStripMenuItem";
			this.pasteAsPanelToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.pasteAsPanelToolStripMenuItem.Text = "Paste as";
			// 
			// importFromClipboardAsPanelToolStripMenuItem
			// 
			this.importFromClipboardAsPanelToolStripMenuItem.Name = "importFromClipboardAsPanelToolStripMenuItem";
			this.importFromClipboardAsPanelToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.importFromClipboardAsPanelToolStripMenuItem.Text = "Import from clipboard as";
			// 
			// runPanelToolStripMenuItem
			// 
			this.runPanelToolStripMenuItem.Name = "runPanelToolStripMenuItem";
			this.runPanelToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.runPanelToolStripMenuItem.Text = "Run Panel";
			this.runPanelToolStripMenuItem.Click += new System.EventHandler(this.OnRunPanel);
			// 
			// helpPanelToolStripMenuItem
			// 
			this.helpPanelToolStripMenuItem.Name = "helpPanelToolStripMenuItem";
			this.helpPanelToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.helpPanelToolStripMenuItem.Text = "Help";
			this.helpPanelToolStripMenuItem.Click += new System.EventHandler(this.OnClickHelp);
			//
			// controlsContextMenuStrip
			//
			this.controlsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.insertControlsToolStripMenuItem,
            			this.cutToolStripMenuItem,
            			this.copyToolStripMenuItem,
            			this.pasteControlToolStripMenuItem,
						this.pasteAsControlToolStripMenuItem,
						this.deleteToolStripMenuItem,
						this.importFromClipboardControlToolStripMenuItem,
						this.importFromClipboardAsControlToolStripMenuItem,
						this.exportToClipboardToolStripMenuItem,
						this.duplicateToolStripMenuItem,
						this.duplicateSpecialToolStripMenuItem,
						this.copyVisualPropertoesToolStripMenuItem,
						this.pasteVisualPropertiesStripMenuItem,
						this.groupToolStripMenuItem,
						this.ungroupToolStripMenuItem,
						this.layoutToolStripMenuItem,
						this.morphToolStripMenuItem,
						this.toolStripSeparator5,
						this.readdressToolStripMenuItem,
						this.editParametersToolStripMenuItem,
						this.removeParametersToolStripMenuItem,
						this.attachAlertInfoToolStripMenuItem,
						this.toolStripSeparator6,
						this.collaborateToolStripMenuItem,
            			this.customScaleToolStripMenuItem,
            			this.makeLabelToolStripMenuItem,
						this.regionVertexToolStripMenuItem,
						this.verbsToolStripSeparator,
            			this.lastToolStripSeparator,
                        this.helpControlsToolStripMenuItem});
			this.controlsContextMenuStrip.Name = "controlsContextMenuStrip";
			this.controlsContextMenuStrip.Size = new System.Drawing.Size(236, 666);
			// 
			// insertControlsToolStripMenuItem
			// 
			this.insertControlsToolStripMenuItem.Name = "insertControlsToolStripMenuItem";
			this.insertControlsToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.insertControlsToolStripMenuItem.Text = "Insert";
			// 
			// cutToolStripMenuItem
			// 
			this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
			this.cutToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.cutToolStripMenuItem.Text = "Cu&t";
			this.cutToolStripMenuItem.Click += new System.EventHandler(this.OnCut);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.copyToolStripMenuItem.Text = "&Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.OnCopy);
			// 
			// pasteControlToolStripMenuItem
			// 
			this.pasteControlToolStripMenuItem.Name = "pasteControlToolStripMenuItem";
			this.pasteControlToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.pasteControlToolStripMenuItem.Text = "&Paste";
			this.pasteControlToolStripMenuItem.Click += new System.EventHandler(this.OnPaste);
			// 
			// pasteAsControlToolStripMenuItem
			// 
			this.pasteAsControlToolStripMenuItem.Name = "pasteAsControlToolStripMenuItem";
			this.pasteAsControlToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.pasteAsControlToolStripMenuItem.Text = "Paste as";
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.deleteToolStripMenuItem.Text = "&Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.OnDelete);
			// 
			// importFromClipboardControlToolStripMenuItem
			// 
			this.importFromClipboardControlToolStripMenuItem.Name = "importFromClipboardControlToolStripMenuItem";
			this.importFromClipboardControlToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.importFromClipboardControlToolStripMenuItem.Text = "Import from clipboard";
			this.importFromClipboardControlToolStripMenuItem.Click += new System.EventHandler(this.importFromClipboardToolStripMenuItem_Click);
			// 
			// importFromClipboardAsControlToolStripMenuItem
			// 
			this.importFromClipboardAsControlToolStripMenuItem.Name = "importFromClipboardAsControlToolStripMenuItem";
			this.importFromClipboardAsControlToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.importFromClipboardAsControlToolStripMenuItem.Text = "Import from clipboard as";
			// 
			// exportToClipboardToolStripMenuItem
			// 
			this.exportToClipboardToolStripMenuItem.Name = "exportToClipboardToolStripMenuItem";
			this.exportToClipboardToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.exportToClipboardToolStripMenuItem.Text = "Export to clipboard";
			this.exportToClipboardToolStripMenuItem.Click += new System.EventHandler(this.exportToClipboardToolStripMenuItem_Click);
			// 
			// duplicateToolStripMenuItem
			// 
			this.duplicateToolStripMenuItem.Name = "duplicateToolStripMenuItem";
			this.duplicateToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.duplicateToolStripMenuItem.Text = "Duplicate";
			this.duplicateToolStripMenuItem.Click += new System.EventHandler(this.OnDuplicate);
			// 
			// duplicateSpecialToolStripMenuItem
			// 
			this.duplicateSpecialToolStripMenuItem.Name = "duplicateSpecialToolStripMenuItem";
			this.duplicateSpecialToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.duplicateSpecialToolStripMenuItem.Text = "Duplicate special ...";
			this.duplicateSpecialToolStripMenuItem.Click += new System.EventHandler(this.OnCopyRepeat);
			// 
			// copyVisualPropertoesToolStripMenuItem
			// 
			this.copyVisualPropertoesToolStripMenuItem.Name = "copyVisualPropertoesToolStripMenuItem";
			this.copyVisualPropertoesToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.copyVisualPropertoesToolStripMenuItem.Text = "Copy visual properties ...";
			this.copyVisualPropertoesToolStripMenuItem.Click += new System.EventHandler(this.OnCopyProperties);
			// 
			// pasteVisualPropertiesStripMenuItem
			// 
			this.pasteVisualPropertiesStripMenuItem.Name = "pasteVisualPropertiesStripMenuItem";
			this.pasteVisualPropertiesStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.pasteVisualPropertiesStripMenuItem.Text = "Paste visual properties";
			this.pasteVisualPropertiesStripMenuItem.Click += new System.EventHandler(this.OnPasteProperties);
			// 
			// groupToolStripMenuItem
			// 
			this.groupToolStripMenuItem.Name = "groupToolStripMenuItem";
			this.groupToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.groupToolStripMenuItem.Text = "Group";
			this.groupToolStripMenuItem.Click += new System.EventHandler(this.OnGroupControls);
			// 
			// ungroupToolStripMenuItem
			// 
			this.ungroupToolStripMenuItem.Name = "ungroupToolStripMenuItem";
			this.ungroupToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.ungroupToolStripMenuItem.Text = "Ungroup";
			this.ungroupToolStripMenuItem.Click += new System.EventHandler(this.OnUngroupControl);
			//DropDown Layout
			this.layoutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] 
				{this.alignmentToolStripMenuItem,this.sizeToolStripMenuItem,this.spacingToolStripMenuItem,this.orderToolStripMenuItem});
			this.layoutToolStripMenuItem.Name = "layoutToolStripMenuItem";
			this.layoutToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.layoutToolStripMenuItem.Text = "Layout";

			this.alignmentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]{
				this.alignToGridMenuItem,this.toolStripSeparator1,
				this.alignLeftsMenuItem,this.alignHorizontalCentersMenuItem,this.alignRightsMenuItem,
				this.toolStripSeparator2,
				this.alignTopsMenuItem,this.alignVerticalCentersMenuItem,this.alignBottomsMenuItem});
			this.alignmentToolStripMenuItem.Name = "alignmentToolStripMenuItem";
			this.alignmentToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.alignmentToolStripMenuItem.Text = "Align";
			
			this.alignToGridMenuItem.Name = "alignToGridMenuItem";
			this.alignToGridMenuItem.Size = new System.Drawing.Size(206, 22);
			this.alignToGridMenuItem.Text = "Align to Grid";
			this.alignToGridMenuItem.Click += new System.EventHandler(this.alignToGridMenuItem_Click);
			
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(203, 6);
			
			this.alignLeftsMenuItem.Name = "alignLeftsMenuItem";
			this.alignLeftsMenuItem.Size = new System.Drawing.Size(206, 22);
			this.alignLeftsMenuItem.Text = "Align Lefts";
			this.alignLeftsMenuItem.Click += new System.EventHandler(this.alignLeftsMenuItem_Click);
			
			this.alignHorizontalCentersMenuItem.Name = "alignHorizontalCentersMenuItem";
			this.alignHorizontalCentersMenuItem.Size = new System.Drawing.Size(206, 22);
			this.alignHorizontalCentersMenuItem.Text = "Align Horizontal Centers ";
			this.alignHorizontalCentersMenuItem.Click += new System.EventHandler(this.alignHorizontalCentersMenuItem_Click);
			
			this.alignRightsMenuItem.Name = "alignRightsMenuItem";
			this.alignRightsMenuItem.Size = new System.Drawing.Size(206, 22);
			this.alignRightsMenuItem.Text = "Align Rights";
			this.alignRightsMenuItem.Click += new System.EventHandler(this.alignRightsMenuItem_Click);
			
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(203, 6);
			
			this.alignTopsMenuItem.Name = "alignTopsMenuItem";
			this.alignTopsMenuItem.Size = new System.Drawing.Size(206, 22);
			this.alignTopsMenuItem.Text = "Align Tops";
			this.alignTopsMenuItem.Click += new System.EventHandler(this.alignTopsMenuItem_Click);
			
			this.alignVerticalCentersMenuItem.Name = "alignVerticalCentersMenuItem";
			this.alignVerticalCentersMenuItem.Size = new System.Drawing.Size(206, 22);
			this.alignVerticalCentersMenuItem.Text = "Align Vertical Centers";
			this.alignVerticalCentersMenuItem.Click += new System.EventHandler(this.alignVerticalCentersMenuItem_Click);
			
			this.alignBottomsMenuItem.Name = "alignBottomsMenuItem";
			this.alignBottomsMenuItem.Size = new System.Drawing.Size(206, 22);
			this.alignBottomsMenuItem.Text = "Align Bottoms";
			this.alignBottomsMenuItem.Click += new System.EventHandler(this.alignBottomsMenuItem_Click);
			
			this.sizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]{
				this.sizeToGridMenuItem,this.toolStripSeparator3,
				this.makeSameWidthMenuItem,this.makeSameHeightMenuItem,this.makeSameSizeMenuItem});
			this.sizeToolStripMenuItem.Name = "sizeToolStripMenuItem";
			this.sizeToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.sizeToolStripMenuItem.Text = "Size";
			
			this.sizeToGridMenuItem.Name = "sizeToGridMenuItem";
			this.sizeToGridMenuItem.Size = new System.Drawing.Size(174, 22);
			this.sizeToGridMenuItem.Text = "Size to Grid";
			this.sizeToGridMenuItem.Click += new System.EventHandler(this.sizeToGridMenuItem_Click);
			
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(171, 6);
			
			this.makeSameWidthMenuItem.Name = "makeSameWidthMenuItem";
			this.makeSameWidthMenuItem.Size = new System.Drawing.Size(174, 22);
			this.makeSameWidthMenuItem.Text = "Make Same Width";
			this.makeSameWidthMenuItem.Click += new System.EventHandler(this.makeSameWidthMenuItem_Click);
			
			this.makeSameHeightMenuItem.Name = "makeSameHeightMenuItem";
			this.makeSameHeightMenuItem.Size = new System.Drawing.Size(174, 22);
			this.makeSameHeightMenuItem.Text = "Make Same Height";
			this.makeSameHeightMenuItem.Click += new System.EventHandler(this.makeSameHeightMenuItem_Click);
			
			this.makeSameSizeMenuItem.Name = "makeSameSizeMenuItem";
			this.makeSameSizeMenuItem.Size = new System.Drawing.Size(174, 22);
			this.makeSameSizeMenuItem.Text = "Make Same Size";
			this.makeSameSizeMenuItem.Click += new System.EventHandler(this.makeSameSizeMenuItem_Click);
			
			this.spacingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]{
				this.makeHorizontalSpaceEqualMenuItem,this.increaseHorizontalSpaceMenuItem,this.decreaseHorizontalSpaceMenuItem,this.removeHorizontalSpaceMenuItem,this.toolStripSeparator4,
				this.makeVerticalSpaceEqualMenuItem,this.increaseVerticalSpaceMenuItem,this.decreaseVerticalSpaceMenuItem,this.removeVerticalSpaceMenuItem});
			this.spacingToolStripMenuItem.Name = "spacingToolStripMenuItem";
			this.spacingToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.spacingToolStripMenuItem.Text = "Space";
			
			this.makeHorizontalSpaceEqualMenuItem.Name = "makeHorizontalSpaceEqualMenuItem";
			this.makeHorizontalSpaceEqualMenuItem.Size = new System.Drawing.Size(238, 22);
			this.makeHorizontalSpaceEqualMenuItem.Text = "Make Horizontal Spacing Equal";
			this.makeHorizontalSpaceEqualMenuItem.Click += new System.EventHandler(this.makeHorizontalSpaceEqualMenuItem_Click);
			
			this.increaseHorizontalSpaceMenuItem.Name = "increaseHorizontalSpaceMenuItem";
			this.increaseHorizontalSpaceMenuItem.Size = new System.Drawing.Size(238, 22);
			this.increaseHorizontalSpaceMenuItem.Text = "Increase Horizontal Spacing";
			this.increaseHorizontalSpaceMenuItem.Click += new System.EventHandler(this.increaseHorizontalSpaceMenuItem_Click);
			
			this.decreaseHorizontalSpaceMenuItem.Name = "decreaseHorizontalSpaceMenuItem";
			this.decreaseHorizontalSpaceMenuItem.Size = new System.Drawing.Size(238, 22);
			this.decreaseHorizontalSpaceMenuItem.Text = "Decrease Horizontal Spacing";
			this.decreaseHorizontalSpaceMenuItem.Click += new System.EventHandler(this.decreaseHorizontalSpaceMenuItem_Click);
			
			this.removeHorizontalSpaceMenuItem.Name = "removeHorizontalSpaceMenuItem";
			this.removeHorizontalSpaceMenuItem.Size = new System.Drawing.Size(238, 22);
			this.removeHorizontalSpaceMenuItem.Text = "Remove Horizontal Spacing";
			this.removeHorizontalSpaceMenuItem.Click += new System.EventHandler(this.removeHorizontalSpaceMenuItem_Click);
			
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(235, 6);
			
			this.makeVerticalSpaceEqualMenuItem.Name = "makeVerticalSpaceEqualMenuItem";
			this.makeVerticalSpaceEqualMenuItem.Size = new System.Drawing.Size(238, 22);
			this.makeVerticalSpaceEqualMenuItem.Text = "Make Vertical Spacing Equal";
			this.makeVerticalSpaceEqualMenuItem.Click += new System.EventHandler(this.makeVerticalSpaceEqualMenuItem_Click);
			
			this.increaseVerticalSpaceMenuItem.Name = "increaseVerticalSpaceMenuItem";
			this.increaseVerticalSpaceMenuItem.Size = new System.Drawing.Size(238, 22);
			this.increaseVerticalSpaceMenuItem.Text = "Increase Vertical Spacing";
			this.increaseVerticalSpaceMenuItem.Click += new System.EventHandler(this.increaseVerticalSpaceMenuItem_Click);
			
			this.decreaseVerticalSpaceMenuItem.Name = "decreaseVerticalSpaceMenuItem";
			this.decreaseVerticalSpaceMenuItem.Size = new System.Drawing.Size(238, 22);
			this.decreaseVerticalSpaceMenuItem.Text = "Decrease Vertical Spacing";
			this.decreaseVerticalSpaceMenuItem.Click += new System.EventHandler(this.decreaseVerticalSpaceMenuItem_Click);
			
			this.removeVerticalSpaceMenuItem.Name = "removeVerticalSpaceMenuItem";
			this.removeVerticalSpaceMenuItem.Size = new System.Drawing.Size(238, 22);
			this.removeVerticalSpaceMenuItem.Text = "Remove Vertical Spacing";
			this.removeVerticalSpaceMenuItem.Click += new System.EventHandler(this.removeVerticalSpaceMenuItem_Click);
			
			this.orderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]{
				this.bringToFrontMenuItem,this.sendToBackMenuItem});
			this.orderToolStripMenuItem.Name = "orderToolStripMenuItem";
			this.orderToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.orderToolStripMenuItem.Text = "Order";
			
			this.bringToFrontMenuItem.Name = "bringToFrontMenuItem";
			this.bringToFrontMenuItem.Size = new System.Drawing.Size(147, 22);
			this.bringToFrontMenuItem.Text = "Bring to Front";
			this.bringToFrontMenuItem.Click += new System.EventHandler(this.bringToFrontMenuItem_Click);
			
			this.sendToBackMenuItem.Name = "sendToBackMenuItem";
			this.sendToBackMenuItem.Size = new System.Drawing.Size(147, 22);
			this.sendToBackMenuItem.Text = "Send to Back";
			this.sendToBackMenuItem.Click += new System.EventHandler(this.sendToBackMenuItem_Click);
			
			// morphToolStripMenuItem
			this.morphToolStripMenuItem.Name = "morphToolStripMenuItem";
			this.morphToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.morphToolStripMenuItem.Text = "Morph";

			// toolStripSeparator5
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(232, 6);
			// readdressToolStripMenuItem
			this.readdressToolStripMenuItem.Name = "readdressToolStripMenuItem";
			this.readdressToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.readdressToolStripMenuItem.Text = "Readdress ...";
			this.readdressToolStripMenuItem.Click += new System.EventHandler(this.OnReaddressControls);
			// editParametersToolStripMenuItem
			this.editParametersToolStripMenuItem.Name = "editParametersToolStripMenuItem";
			this.editParametersToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.editParametersToolStripMenuItem.Text = "Edit parameters ...";
			this.editParametersToolStripMenuItem.Click += new System.EventHandler(this.OnEditParameters);
			// removeParametersToolStripMenuItem
			this.removeParametersToolStripMenuItem.Name = "removeParametersToolStripMenuItem";
			this.removeParametersToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.removeParametersToolStripMenuItem.Text = "Remove parameters";
			this.removeParametersToolStripMenuItem.Click += new System.EventHandler(this.OnRemoveParameters);
			//attachAlertInfoToolStripMenuItem
			this.attachAlertInfoToolStripMenuItem.Name = "attachAlertInfoToolStripMenuItem";
			this.attachAlertInfoToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.attachAlertInfoToolStripMenuItem.Text = "Alert Information";
			this.attachAlertInfoToolStripMenuItem.Click += new System.EventHandler(this.OnAlertInfo);
			//toolStripSeparator6
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(232, 6);
			// collaborateToolStripMenuItem
			this.collaborateToolStripMenuItem.Name = "collaborateToolStripMenuItem";
			this.collaborateToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.collaborateToolStripMenuItem.Text = "Collaborate";
			this.collaborateToolStripMenuItem.Click += new System.EventHandler(this.OnCollaborationMenu);
			// customScaleToolStripMenuItem
			this.customScaleToolStripMenuItem.Name = "customScaleToolStripMenuItem";
			this.customScaleToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.customScaleToolStripMenuItem.Text = "Custom Scale";
			this.customScaleToolStripMenuItem.Click += new System.EventHandler(this.OnCustomScale);
			//makeLabelToolStripMenuItem
			this.makeLabelToolStripMenuItem.Name = "makeLabelToolStripMenuItem";
			this.makeLabelToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.makeLabelToolStripMenuItem.Text = "Make Label";
			this.makeLabelToolStripMenuItem.Click += new System.EventHandler(this.OnMakeLabel);
			//regionVertexToolStripMenuItem
			this.regionVertexToolStripMenuItem.Name = "regionVertexToolStripMenuItem";
			this.regionVertexToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.regionVertexToolStripMenuItem.Text = "Region vertex";
			this.regionVertexToolStripMenuItem.Click += new System.EventHandler(this.OnVertexOperation);
			//verbsToolStripSeparator
			this.verbsToolStripSeparator.Name = "verbsToolStripSeparator";
			this.verbsToolStripSeparator.Size = new System.Drawing.Size(232, 6);
			//lastToolStripSeparator
			this.lastToolStripSeparator.Name = "lastToolStripSeparator";
			this.lastToolStripSeparator.Size = new System.Drawing.Size(232, 6);
			//helpControlsToolStripMenuItem
			this.helpControlsToolStripMenuItem.Name = "helpControlsToolStripMenuItem";
			this.helpControlsToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.helpControlsToolStripMenuItem.Text = "Help";
			this.helpControlsToolStripMenuItem.Click += new System.EventHandler(this.OnClickHelp);

			// ControlPanelForm
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            	this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            	this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            	this.ClientSize = new System.Drawing.Size(393, 311);
			this.DisplayName = "Control Panel";
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
            	this.Name = "ControlPanelForm";
            	this.Text = "Control Panel";
			this.Closed += new System.EventHandler(this.ControlPanelForm_Closed);
			this.panelContextMenuStrip.ResumeLayout(false);
			this.controlsContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Infragistics Visible Context Menu
	}
}
