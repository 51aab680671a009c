/*
 * Handles the wizard's events for setting up controllers at rows of the scratch virtual device
 * tempVD, and for routing them to router rows of the loaded node. When an address type is picked,
 * the matching object is inserted into or removed from tempVD at that row. The row's name box,
 * link label and warning are then refreshed, its configuration panel is loaded, and the three
 * routing combo sets are rebuilt from the current address-type selections. On Finish, OnClosed
 * turns the routing selections into a SubscriptionCollection through BuildSubs and commits
 * tempVD's objects to VirtualDevices[2]; DisplaySubs goes the other way and preselects routing
 * combos from existing subscriptions. The handlers share currInputPanel, currConfigPanel, currObj
 * and the WarningProvider errors, which act as the flag for source controllers when there are no
 * mid routers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace VALVAVEL.telvero.UberRack.Wizards
{
	public partial class ZCWizard : System.Windows.Forms.Form
	{
		#region function / event handler functions

        /// <summary>
        /// Selects the entry in comboBox whose item type equals obj.ClassID, using i as the running
        /// position. If nothing matches, SelectedIndex is left as it was.
        /// </summary>
        private void SetAddrTypeIndex(telveroComboBox comboBox, UberRackObject obj)
        {
            ushort i = 0;
            // Row 0 has two entries whose type can be either a scene or a source variant. They are
            // retyped before the search so an object loaded with either class can be matched. A
            // ClassID of 56 or 59 picks the scene variants; any other value picks the source
            // variants.
            if (comboBox.row == 0) //if Addr 11 we need to account for different configurations
            {
                if (obj.ClassID == 56 || obj.ClassID == 59)
                {
                    ((ZCComboItem)Addr11Type.Items[3]).type = UberRackTables.eObjTypes.ObjClassZC3SceneControl;
                    ((ZCComboItem)Addr11Type.Items[4]).type = UberRackTables.eObjTypes.ObjClassZC4SceneControl;
                }
                else
                {
                    ((ZCComboItem)Addr11Type.Items[3]).type = UberRackTables.eObjTypes.ObjClassZC3SourceControl;
                    ((ZCComboItem)Addr11Type.Items[4]).type = UberRackTables.eObjTypes.ObjClassZC4SourceControl;
                }
            }
            // Linear scan where the first match wins. Assigning SelectedIndex raises the combo's
            // SelectedIndexChanged handler, which can insert into tempVD and rebuild the routing
            // combos.
            foreach (ZCComboItem item in comboBox.Items)
            {
                if((ushort)item.type == obj.ClassID)
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
                ++i;
            }
        }

		/// <summary>
		/// DialogResult must be OK before Close, because OnClosed commits the changes only in that
		/// case.
		/// </summary>
		private void zcWiz_Finish(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
            Close();
		}

        /// <summary>
        /// With Cancel, OnClosed skips the commit but still disposes tempVD and unhooks the wizard
        /// events.
        /// </summary>
        private void zcWiz_Cancel(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Checks only a move to tab index 2 when _HasMidRouters is false. The first non-empty
        /// warning found, either on a link label or on the current panel's address-type combo,
        /// triggers a Yes/No prompt; answering No blocks the page change. When no warning is found,
        /// e is left untouched.
        /// </summary>
        private void zcWiz_Next(object sender, VALVAVEL.telvero.Common.WizardEventArgs e)
        {
            string CurrError;
            if(e.NewTabIndex == 2 && !_HasMidRouters)
            {
                // Reset so that, if no label carries a warning, the loop ends with CurrError empty
                // and the combo check below runs.
                CurrError = String.Empty;
                foreach (telveroLinkLabel item in InputLinkLabels)
                {
                    CurrError = WarningProvider.GetError(item);
                    if (CurrError != String.Empty)
                        break;
                }
                // Labels receive a copy of a combo's warning only in InputLinkLabel_Click, so the
                // visible panel's combo can carry a warning its label does not yet show.
                if(CurrError == String.Empty)
                    CurrError = WarningProvider.GetError((telveroComboBox)AddrTypes[currInputPanel]);
                if ( CurrError != String.Empty)
                {
                    if (MessageBox.Show(this, "Source Select ZCs can only be associated with mid-mixers. The currently loaded configuration has no mid-mixers. Would you still like to continue to the next page with this ZC configuration?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        e.AllowPageChange = false;
                        return;
                    }
                    e.AllowPageChange = true;
                    return;
                }
            }
        }

		/// <summary>
		/// On OK, subscriptions are built first, because BuildSubs reads objects from tempVD and
		/// from VirtualDevices[1]. ChangeConfig then copies tempVD's objects into
		/// VirtualDevices[2]. Both steps must happen before tempVD is disposed below.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
            if (DialogResult == DialogResult.OK)
            {
                ((UberRackVirtualDevice)_Node.VirtualDevices[2]).Subscriptions = BuildSubs((UberRackVirtualDevice)_Node.VirtualDevices[1]);
                //commit changes back
                ((UberRackVirtualDevice)_Node.VirtualDevices[2]).ChangeConfig(tempVD.Objects, true);
            }
            // Runs on both OK and Cancel. Unhooking the four wizard handlers afterwards keeps the
            // wizard control from calling back into a closed form.
            tempVD.Dispose();
            zcWiz.Help -= new EventHandler(this.zcWiz_Help);
            zcWiz.Finish -= new EventHandler(zcWiz_Finish);
            zcWiz.Cancel -= new EventHandler(zcWiz_Cancel);
            zcWiz.Next -= new VALVAVEL.telvero.Common.WizardEventHandler(zcWiz_Next);
			base.OnClosed (e);
		}

        private void zcWiz_Help(object sender, System.EventArgs e)
        {
            // Opens the ZC wizard topic inside the application's compiled help file.
            Help.ShowHelp(this, Utilities.TeltaNexApplication.HelpNameSpace, "4800Help.chm::/ZC_Wizard_-_4800.htm");
        }

        /// <summary>
        /// Builds the subscriptions from the three routing combo sets. Each Subscription is given a
        /// router object and property, then a controller object and property; reverse links swap
        /// the two pairs. Rows whose combo is "None", empty, or of Unknown type add nothing.
        /// Example: an in-level row set to a ZC6 yields two entries, one in each direction.
        /// </summary>
        private SubscriptionCollection BuildSubs(UberRackVirtualDevice vd)
        {
            SubscriptionCollection newSubs = new SubscriptionCollection();
            ushort l;
            // One pass per in-level combo. The combo's row is looked up in the preset column of
            // vd, not in tempVD.
            foreach(telveroComboBox inlvlbox in InLevelCombos)
            {
                ZCComboItem inlvlzc = (ZCComboItem)inlvlbox.SelectedItem;
                // The input-level combo's row is the mixer's row in the preset column, so each
                // input combo maps to at most one mixer. Rows without a mixer add no link.
                UberRackObject inlvlrtr = vd.FindObject((ushort)UberRackTables.eObjCols.ColPreset,inlvlbox.row); //we need to use the virtual device version because this is what's in the panel combo
                if (inlvlrtr == null)
                    continue;
                // RTR3 routers link through Input_Level; every other router class links through
                // Input_Level_State.
                if (inlvlrtr.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassRTR3))
                {
                    //linestate
                    l = (ushort)UberRackTables.eProp_Input.Input_Level;
                }
                else
                {
                    //inlvlstate
                    l = (ushort)UberRackTables.eProp_Input.Input_Level_State;
                }
                // The "None" entry and empty selections are skipped, so the router row gets no
                // level link.
                if (inlvlzc != null && inlvlzc.type != UberRackTables.eObjTypes.ObjClassUnknown)
                {
                    // inlvlzc.row is the controller's address row in tempVD's dest column.
                    // In-level items only come from ZC1 or ZC6 selections (see
                    // updateInLevelCombos), which is what this cast relies on.
                    ZCLevelUberRackObject inlvl = (ZCLevelUberRackObject)tempVD.FindObject((ushort)UberRackTables.eObjCols.ColDest, inlvlzc.row); //we need to use the temp version because the panel combo contains a the copy of the obj in tempVD
                    // For classes other than ZC1 and ZC6, the controller property index stays 0.
                    ushort i = 0;
                    if (inlvl.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC1))
                    {
                        i = (ushort)UberRackTables.eProp_ZC1.StateInVol;
                    }
                    else if (inlvl.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC6))
                    {
                        i = (ushort)UberRackTables.eProp_ZC6.Out_Level;
                    }
                    // Example: for a ZC1 at controller row 2, this adds one link from the router's
                    // level property to the controller's StateInVol and nothing more, since the
                    // reverse below needs ZC6 or ZC8.
                    newSubs.Add(new Subscription(0, inlvlrtr.IQAddress.obj, l, 0, inlvl.IQAddress.obj, i));  // ok to hardcode these objs, UberRackNode list is built for first couple and should be static
                    if (inlvl.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC6) ||
                        (inlvl.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC8) && i == (ushort)UberRackTables.eProp_ZC8.LevelIn))
                    {
                        // Adds the reverse link so the pair covers both directions. For ZC6 the
                        // router property is l and the controller property is Out_Level.
                        newSubs.Add(new Subscription(0, inlvl.IQAddress.obj, i, 0, inlvlrtr.IQAddress.obj, l)); // ok to hardcode these objs, UberRackNode list is built for first couple and should be static
                    }
                }
            }
            // One pass per out-level combo. Disabled combos are skipped; DisplaySubs disables rows
            // with no dest object in the program virtual device.
            foreach(telveroComboBox outlvlbox in OutLevelCombos)
            {
                // Routers are looked up in the dest column of vd. If no router exists at that row,
                // the combo adds nothing.
                if (outlvlbox.Enabled)
                {
                    ZCComboItem outlvlzc = (ZCComboItem)outlvlbox.SelectedItem;
                    UberRackObject outlvlrtr = vd.FindObject((ushort)UberRackTables.eObjCols.ColDest, outlvlbox.row);
                    if (outlvlrtr != null)
                    {
                        ushort m, n;
                        // RTR4 routers use the Output level and pan properties; other classes use
                        // the Input ones. n is used only for the extra ZC2 link further down.
                        if (outlvlrtr.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassRTR4))
                        {
                            //linestate
                            m = (ushort)UberRackTables.eProp_Output.Output_Level;
                            n = (ushort)UberRackTables.eProp_Output.Output_Attenuation_Pan;
                        }
                        else
                        {
                            //linestate
                            m = (ushort)UberRackTables.eProp_Input.Input_Level;
                            n = (ushort)UberRackTables.eProp_Input.Input_Attenuation_Pan_Access;
                        }
                        // Same skip rule as the input pass: "None", empty or Unknown selections
                        // add no link.
                        if (outlvlzc != null && outlvlzc.type != UberRackTables.eObjTypes.ObjClassUnknown)
                        {
                            // Out-level items only come from ZC1, ZC2, ZC6 or ZC8 selections, so
                            // each of them reaches one of the branches below.
                            ZCLevelUberRackObject outlvl = (ZCLevelUberRackObject)tempVD.FindObject((ushort)UberRackTables.eObjCols.ColDest, outlvlzc.row);
                            ushort i = 0;
                            if (outlvl.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC1))
                            {
                                i = (ushort)UberRackTables.eProp_ZC1.StateInVol;
                            }
                            else if (outlvl.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC2))
                            {
                                i = (ushort)UberRackTables.eProp_ZC2.StateInVol;
                            }
                            else if (outlvl.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC6))
                            {
                                i = (ushort)UberRackTables.eProp_ZC6.Out_Level;
                            }
                            else if (outlvl.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC8))
                            {
                                i = (ushort)UberRackTables.eProp_ZC8.LevelIn;
                            }
                            // Forward link from the router level m to the controller property i
                            // chosen above.
                            newSubs.Add(new Subscription(0, outlvlrtr.IQAddress.obj, m, 0, outlvl.IQAddress.obj, i));
                            // ZC6 gets a reverse link, as in the input pass.
                            if (outlvl.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC6))
                            {
                                    //add the reverse subscription
                                    newSubs.Add(new Subscription(0, outlvl.IQAddress.obj, i, 0, outlvlrtr.IQAddress.obj, m));
                            }
                            // In this pass the ZC8 branch always sets i to LevelIn, so every ZC8
                            // here gets a reverse link.
                            if (outlvl.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC8) && i == (ushort)UberRackTables.eProp_ZC8.LevelIn)
                            {
                                //add the reverse subscription
                                newSubs.Add(new Subscription(0, outlvl.IQAddress.obj, i, 0, outlvlrtr.IQAddress.obj, m));
                            }
                            // ZC2 also subscribes the controller's property index 1 to the
                            // router's attenuation/pan property n.
                            if (outlvl.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC2))
                            {
                                newSubs.Add(new Subscription(0, outlvlrtr.IQAddress.obj, n, 0, outlvl.IQAddress.obj, 1));
                            }
                        }
                    }
                }
            }
            // One pass per enabled out-source combo. The router property index i stays 0 for every
            // link in this pass.
            foreach(telveroComboBox outsrcbox in OutSourceCombos)
            {
                if (outsrcbox.Enabled)
                {
                    ZCComboItem outsrczc = (ZCComboItem)outsrcbox.SelectedItem;
                    UberRackObject outsrcrtr = vd.FindObject((ushort)UberRackTables.eObjCols.ColDest, outsrcbox.row);
                    ushort i = 0;
                    // Only source-type controllers are offered in these combos (see
                    // updateOutSourceCombos); j selects that controller's routing property.
                    if (outsrczc != null && outsrczc.type != UberRackTables.eObjTypes.ObjClassUnknown)
                    {
                        UberRackObject outsrc = tempVD.FindObject((ushort)UberRackTables.eObjCols.ColDest, outsrczc.row);
                        // Classes not matched by the branches below leave j at 0.
                        ushort j = 0;
                        if (outsrc.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC3SourceControl))
                        {
                            j = (ushort)UberRackTables.eProp_ZC3.Src_Ctl;
                        }
                        else if (outsrc.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC4SourceControl))
                        {
                            j = (ushort)UberRackTables.eProp_ZC4.Src_Ctl;
                        }
                        else if (outsrc.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC8))
                        {
                            j = (ushort)UberRackTables.eProp_ZC8.OutRoute;
                        }
                        else if (outsrc.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassZC9SourceControl))
                        {
                            j = (ushort)UberRackTables.eProp_ZC9.Src_Ctl;
                        }
                        newSubs.Add(new Subscription(0, outsrcrtr.IQAddress.obj, i, 0, outsrc.IQAddress.obj, j));
                    }
                }
            }
            // The returned collection replaces VirtualDevices[2].Subscriptions wholesale in
            // OnClosed, so any link not rebuilt here is dropped.
            return newSubs;
        }

        /// <summary>
        /// Preselects routing combos from the subscriptions stored on VirtualDevices[2], matching
        /// controllers there with routers in VirtualDevices[1]. It then disables output combos at
        /// rows where progVD has no dest object, and out-source combos at RTR4 rows. It returns
        /// false when a stored object number differs from the current object, or when a combo being
        /// cleared held a non-first entry, meaning a link will not survive.
        /// </summary>
        private bool DisplaySubs(UberRackVirtualDevice progVD, SubscriptionCollection subs)
        {
            // Starts true and only ever flips to false, so one mismatch anywhere decides the
            // result.
            bool hasAllObjects = true;
            //make an assumption that even if there are multiple levels of subscriptions that the desired subscription will be the first match.
            foreach (Subscription sub in ((UberRackVirtualDevice)_Node.VirtualDevices[2]).Subscriptions)
            {
                telveroComboBox tempbox;
                ZCComboItem tempzc;

                // The controller is looked up by the subscribee position and the router by the
                // subscriber position.
                UberRackObject zcobj = ((UberRackVirtualDevice)_Node.VirtualDevices[2]).FindObject(sub.SubscribeeCol, sub.SubscribeeRow);
                UberRackObject rtrobj = ((UberRackVirtualDevice)_Node.VirtualDevices[1]).FindObject(sub.SubscriberCol, sub.SubscriberRow);

                // Subscriptions from other virtual devices, or whose objects no longer exist, are
                // ignored and do not affect the result.
                if (sub.SubscriberVD == (ushort)UberRackTables.eVD.VDProg && zcobj != null && rtrobj != null)
                {
                    // Preset-column subscribers fill the in-level combos; dest-column subscribers
                    // fill the out-source or out-level combos.
                    if (sub.SubscriberCol == (ushort)UberRackTables.eObjCols.ColPreset)
                    {
                        // The recorded object number differs from the object now at that position.
                        // The link is still shown but reported through the return value.
                        if (sub.SubscriberObject != rtrobj.IQAddress.obj)
                        {
                            hasAllObjects = false;
                        }
                        // The combo gets the very item instance selected in the controller row's
                        // address-type combo, which is the instance the routing lists hold after
                        // updateRoutingCombos.
                        tempbox = (telveroComboBox)InLevelCombos[rtrobj.Row];
                        tempzc = (ZCComboItem)((telveroComboBox)AddrTypes[zcobj.Row]).SelectedItem;
                        tempbox.SelectedItem = tempzc;
                    }
                    else if (sub.SubscriberCol == (ushort)UberRackTables.eObjCols.ColDest)
                    {
                        // Same object-number check as the preset case.
                        if (sub.SubscriberObject != rtrobj.IQAddress.obj)
                        {
                            hasAllObjects = false;
                        }
                        // A subscriber state variable equal to SpecialSV marks a source link; any
                        // other value is treated as a level link.
                        if (sub.SubscriberSVID == (ushort)UberRackTables.eColDest.SpecialSV)
                        {
                            // Both lists are indexed by the subscriber row, so they must have at
                            // least as many combos as there are dest rows.
                            tempbox = (telveroComboBox)OutSourceCombos[sub.SubscriberRow];
                        }
                        else
                        {
                            tempbox = (telveroComboBox)OutLevelCombos[sub.SubscriberRow];
                        }
                        // The selected item is taken from the controller row's address-type combo,
                        // as in the preset case.
                        tempzc = (ZCComboItem)((telveroComboBox)AddrTypes[sub.SubscribeeRow]).SelectedItem;
                        tempbox.SelectedItem = tempzc;
                    }
                }
            }
            //remove blank items
            for (int i=0; i < OutSourceCombos.Count;i++)
            {
                // Walks every output row. A missing dest object means that output cannot be routed
                // at all.
                UberRackObject output = progVD.FindObject((ushort)UberRackTables.eObjCols.ColDest,(byte)i);
                if(output == null)
                {
                    // Index 0 is the "None" entry, so any higher index means a link is about to be
                    // discarded.
                    if(((telveroComboBox)OutSourceCombos[i]).SelectedIndex > 0)
                    {
                        hasAllObjects = false;
                    }
                    // The out-level combo at a row with no output is checked the same way.
                    if (((telveroComboBox)OutLevelCombos[i]).SelectedIndex > 0)
                    {
                        hasAllObjects = false;
                    }
                    ((telveroComboBox)OutSourceCombos[i]).Enabled = false;
                    ((telveroComboBox)OutSourceCombos[i]).SelectedIndex = -1;
                    ((telveroComboBox)OutLevelCombos[i]).Enabled = false;
                    ((telveroComboBox)OutLevelCombos[i]).SelectedIndex = -1;
                }
                else if (output.isSameClass((ushort)UberRackTables.eObjTypes.ObjClassRTR4))
                {
                    // RTR4 rows keep their out-level combo but cannot take a source controller, so
                    // only the out-source combo is cleared and disabled.
                    if (((telveroComboBox)OutSourceCombos[i]).SelectedIndex > 0)
                    {
                        hasAllObjects = false;
                    }
                    ((telveroComboBox)OutSourceCombos[i]).Enabled = false;
                    ((telveroComboBox)OutSourceCombos[i]).SelectedIndex = -1;
                }
            }
            // False tells the caller that the displayed routing does not fully match what was
            // stored.
            return hasAllObjects;
        }

        /// <summary>
        /// Handler for the row 0 address combo. A scene variant shows the preset check box ticked,
        /// a source variant shows it unticked, and anything else hides it. The warning is set for
        /// source-type choices when there are no mid routers, and the shared handler then does the
        /// insert and refresh.
        /// </summary>
        private void Addr11Type_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // When _HasMidRouters is false, ZC3 or ZC4 source control and ZC8 get the warning;
            // every other case clears it.
            telveroComboBox box = (telveroComboBox)sender;
            ZCComboItem item = (ZCComboItem)box.SelectedItem;
            if (item.type == UberRackTables.eObjTypes.ObjClassZC3SceneControl ||
                item.type == UberRackTables.eObjTypes.ObjClassZC4SceneControl)
            {
                PresetControlCheck.Visible = true;
                PresetControlCheck.Checked = true;
            }
            else if (item.type == UberRackTables.eObjTypes.ObjClassZC3SourceControl ||
                item.type == UberRackTables.eObjTypes.ObjClassZC4SourceControl)
            {
                PresetControlCheck.Visible = true;
                PresetControlCheck.Checked = false;
            }
            else
            {
                PresetControlCheck.Visible = false;
                PresetControlCheck.Checked = false;
            }
            if (!_HasMidRouters &&
                (item.type == UberRackTables.eObjTypes.ObjClassZC3SourceControl ||
                item.type == UberRackTables.eObjTypes.ObjClassZC4SourceControl ||
                item.type == UberRackTables.eObjTypes.ObjClassZC8))
            {
                WarningProvider.SetError(box, ZCSourceWarning);
            }
            else
            {
                WarningProvider.SetError(box, String.Empty);
            }
            // Must run after the check box is set, because LoadPanel reads
            // PresetControlCheck.Checked to choose preset or source items for row 0.
            AddrType_SelectedIndexChanged(sender, e);
        }

		/// <summary>
		/// Shared address-type handler. A known type inserts an object of that class at the box's
		/// row in tempVD's dest column; Unknown removes it. Afterwards the config panel is reloaded
		/// and all routing combos are rebuilt.
		/// </summary>
		private void AddrType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            telveroComboBox box = (telveroComboBox)sender;
            ZCComboItem item = (ZCComboItem)box.SelectedItem;
            // Selection events can fire before tempVD exists; at that point nothing is changed.
            if (tempVD == null)
            {
                return;
            }
            if (item.type != UberRackTables.eObjTypes.ObjClassUnknown)
            {
                // The item type's numeric value is used directly as the class of the inserted
                // object.
                tempVD.InsertObject((ushort)item.type, (ushort)UberRackTables.eObjCols.ColDest, box.row);
                UberRackObject tmpobj = tempVD.FindObject((ushort)UberRackTables.eObjCols.ColDest, box.row);
                // If the insert produced no object, the name box, label and warning keep their
                // previous state, but the panel reload and routing rebuild below still run.
                if (tmpobj != null)
                {
                    ((telveroTextBox)AddrNames[box.row]).Enabled = true;
                    ((telveroTextBox)AddrNames[box.row]).Text = tmpobj.Name;
                    ((telveroLinkLabel)InputLinkLabels[box.row]).Text = (box.row+1) + ": " + item.item.name + ": " + tmpobj.Name;
                    // Example: row 2, type name "ZC-1" and object name "Lobby" give "3: ZC-1:
                    // Lobby". The text is copied into the same item instance the routing combos
                    // hold.
                    item.name = ((telveroLinkLabel)InputLinkLabels[box.row]).Text;
                    ((telveroLinkLabel)InputLinkLabels[box.row]).TabStop = false;
                    // Same warning rule as in Addr11Type_SelectedIndexChanged.
                    if (!_HasMidRouters &&
                        (item.type == UberRackTables.eObjTypes.ObjClassZC3SourceControl ||
                        item.type == UberRackTables.eObjTypes.ObjClassZC4SourceControl ||
                        item.type == UberRackTables.eObjTypes.ObjClassZC8))
                    {
                        WarningProvider.SetError(box, ZCSourceWarning);
                    }
                    else
                    {
                        WarningProvider.SetError(box, String.Empty);
                    }
                    
                }
            }
            else
            {
                // Choosing the Unknown entry deletes the controller at this row. The name box is
                // cleared and disabled, and the label reads "<No Controller>".
                tempVD.RemoveObject((ushort)UberRackTables.eObjCols.ColDest, box.row);
                ((telveroTextBox)AddrNames[box.row]).Text = String.Empty;
                ((telveroTextBox)AddrNames[box.row]).Enabled = false;
                ((telveroLinkLabel)InputLinkLabels[box.row]).Text = (box.row+1) + ": <No Controller>";
                ((telveroLinkLabel)InputLinkLabels[box.row]).TabStop = false;
                WarningProvider.SetError(box, String.Empty);
            }
            // LoadPanel reads tempVD, so it must follow the insert or removal. The routing combos
            // are rebuilt last so they see the new type.
            LoadPanel(box.row);
            updateRoutingCombos();
		}

		/// <summary>
		/// On Enter, the typed name is written into the tempVD object and the label is relabelled.
		/// The routing combos are rebuilt on every key press, not only on Enter.
		/// </summary>
		private void AddrNameTB_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            telveroTextBox box = (telveroTextBox)sender;
            if (tempVD == null)
            {
                return;
            }
            // A carriage return is what the Enter key produces in KeyPress.
            if (e.KeyChar == '\r')
            {
                //we shouldn't have to verify the name of the that the objects are correct.
                UberRackObject tmpobj = tempVD.FindObject((ushort)UberRackTables.eObjCols.ColDest, box.row);
                if (tmpobj != null)
                {
                    tmpobj.Name = box.Text;
                }
                // Uses the same format as AddrType_SelectedIndexChanged, but takes the name from
                // the text box rather than from the object.
                ZCComboItem item = (ZCComboItem)((telveroComboBox)AddrTypes[box.row]).SelectedItem;
                item.name = (box.row + 1) + ": " + item.item.name + ": " + box.Text;
                ((telveroLinkLabel)InputLinkLabels[box.row]).Text = item.name;
            }
            updateRoutingCombos();
		}

		/// <summary>
		/// Performs the same name commit as pressing Enter, so leaving the box without Enter still
		/// keeps the name.
		/// </summary>
		private void AddrNameTB_LostFocus(object sender, System.EventArgs e)
		{
            telveroTextBox box = (telveroTextBox)sender;
            if (tempVD == null)
            {
                return;
            }
            //we shouldn't have to verify the name of the that the objects are correct.
            UberRackObject tmpobj = tempVD.FindObject((ushort)UberRackTables.eObjCols.ColDest, box.row);
            if (tmpobj != null)
            {
                tmpobj.Name = box.Text;
            }
            ZCComboItem item = (ZCComboItem)((telveroComboBox)AddrTypes[box.row]).SelectedItem;
            item.name = (box.row + 1) + ": " + item.item.name + ": " + box.Text;
            ((telveroLinkLabel)InputLinkLabels[box.row]).Text = item.name;
            updateRoutingCombos();
		}

        /// <summary>
        /// Hides the current config panel and shows the one for the class at this row in tempVD.
        /// Panel indices: 0 none, 1 the shared level panel for ZC1, ZC2 and ZC6, 2 ZC3, 3 ZC4, 4
        /// ZC5, 5 ZC8, 6 ZC9.
        /// </summary>
        private void LoadPanel(byte row)
        {
            ((Panel)ConfigPanels[currConfigPanel]).Hide();
            UberRackObject tmpobj = tempVD.FindObject((ushort)UberRackTables.eObjCols.ColDest, row);
            // With no object at the row, panel 0 is shown and currObj is left unchanged.
            if (tmpobj == null)
            {
                currConfigPanel = 0;
                ((Panel)ConfigPanels[currConfigPanel]).Show();
                ((Panel)ConfigPanels[currConfigPanel]).BringToFront();
                return;
            }
            // Set before the switch, because the ZC3 and ZC4 branches test it for row 0.
            currObj = row;
            switch ((UberRackTables.eObjTypes)tmpobj.ClassID)
            {
                case UberRackTables.eObjTypes.ObjClassZC1:
                    {
                        ZC1PanelLabel.Text = "ZC-1: Volume Control Configuration";
                        // The track bars index into UnitValues, giving a range of 0 to Length-1;
                        // for example, 61 unit values give 0 to 60. Maximum is set before Value so
                        // the stored Min and Max fall inside the range.
                        ZC1MinGainTrackBar.Maximum = ((ZCLevelUberRackObject)tmpobj).levelVariable.UnitValues.Length - 1;
                        ZC1MaxGainTrackBar.Maximum = ((ZCLevelUberRackObject)tmpobj).levelVariable.UnitValues.Length - 1;
                        ZC1MinGainTrackBar.Minimum = 0;
                        ZC1MaxGainTrackBar.Minimum = 0;
                        ZC1MinGainTrackBar.Value = Convert.ToInt32(((ZCLevelUberRackObject)tmpobj).levelVariable.Min);
                        ZC1MaxGainTrackBar.Value = Convert.ToInt32(((ZCLevelUberRackObject)tmpobj).levelVariable.Max);
                        ZC1MinGainText.Text = ((ZCLevelUberRackObject)tmpobj).minStringUnitValue;
                        ZC1MaxGainText.Text = ((ZCLevelUberRackObject)tmpobj).maxStringUnitValue;
                        currConfigPanel = 1;
                        break;
                    }
                case UberRackTables.eObjTypes.ObjClassZC2:
                    {
                        // ZC2 reuses the ZC1 panel and controls; only the label text changes.
                        ZC1PanelLabel.Text = "ZC-2: Volume Control Configuration";
                        ZC1MinGainTrackBar.Maximum = ((ZCLevelUberRackObject)tmpobj).levelVariable.UnitValues.Length - 1;
                        ZC1MaxGainTrackBar.Maximum = ((ZCLevelUberRackObject)tmpobj).levelVariable.UnitValues.Length - 1;
                        ZC1MinGainTrackBar.Minimum = 0;
                        ZC1MaxGainTrackBar.Minimum = 0;
                        ZC1MinGainTrackBar.Value = Convert.ToInt32(((ZCLevelUberRackObject)tmpobj).levelVariable.Min);
                        ZC1MaxGainTrackBar.Value = Convert.ToInt32(((ZCLevelUberRackObject)tmpobj).levelVariable.Max);
                        ZC1MinGainText.Text = ((ZCLevelUberRackObject)tmpobj).minStringUnitValue;
                        ZC1MaxGainText.Text = ((ZCLevelUberRackObject)tmpobj).maxStringUnitValue;
                        currConfigPanel = 1;
                        break;
                    }
                case UberRackTables.eObjTypes.ObjClassZC6:
                    {
                        // ZC6 also reuses the ZC1 panel.
                        ZC1PanelLabel.Text = "ZC-6: Volume Control Configuration";
                        ZC1MinGainTrackBar.Maximum = ((ZCLevelUberRackObject)tmpobj).levelVariable.UnitValues.Length - 1;
                        ZC1MaxGainTrackBar.Maximum = ((ZCLevelUberRackObject)tmpobj).levelVariable.UnitValues.Length - 1;
                        ZC1MinGainTrackBar.Minimum = 0;
                        ZC1MaxGainTrackBar.Minimum = 0;
                        ZC1MinGainTrackBar.Value = Convert.ToInt32(((ZCLevelUberRackObject)tmpobj).levelVariable.Min);
                        ZC1MaxGainTrackBar.Value = Convert.ToInt32(((ZCLevelUberRackObject)tmpobj).levelVariable.Max);
                        ZC1MinGainText.Text = ((ZCLevelUberRackObject)tmpobj).minStringUnitValue;
                        ZC1MaxGainText.Text = ((ZCLevelUberRackObject)tmpobj).maxStringUnitValue;
                        currConfigPanel = 1;
                        break;
                    }
                case UberRackTables.eObjTypes.ObjClassZC3SourceControl:
                case UberRackTables.eObjTypes.ObjClassZC3SceneControl:
                    {
                        // Preset items are used only for row 0 with the check box ticked. The
                        // scene and source classes of ZC3 share this branch and panel.
                        if (currObj == 0 && PresetControlCheck.Checked)
                        {
                            getPresetItems(tmpobj, ZC3Combos);
                            ZC3PanelLabel.Text = "ZC-3: Preset Control Configuration";
                        }
                        else
                        {
                            getSourceItems(tmpobj, ZC3Combos);
                            ZC3PanelLabel.Text = "ZC-3: Source Control Configuration";
                        }
                        currConfigPanel = 2;
                        break;
                    }
                case UberRackTables.eObjTypes.ObjClassZC4SourceControl:
                case UberRackTables.eObjTypes.ObjClassZC4SceneControl:
                    {
                        // Same preset-or-source choice as the ZC3 branch.
                        if (currObj == 0 && PresetControlCheck.Checked)
                        {
                            getPresetItems(tmpobj, ZC4Combos);
                            ZC4PanelLabel.Text = "ZC-4: Preset Control Configuration";
                        }
                        else
                        {
                            getSourceItems(tmpobj, ZC4Combos);
                            ZC4PanelLabel.Text = "ZC-4: Source Control Configuration";
                        }
                        currConfigPanel = 3;
                        break;
                    }
                case UberRackTables.eObjTypes.ObjClassZC5SceneControl:
                    {
                        ((TELTANEX.VALRIBEX.Controls.TeltaNexSVControl)ZC5RelayRadio).Attach(tmpobj);
                        ZC5PanelLabel.Text = "ZC-FIRE: Fire Control Configuration";
                        currConfigPanel = 4;
                        break;
                    }
                case UberRackTables.eObjTypes.ObjClassZC8:
                    {
                        // ZC8 has both source combos and level track bars, so both are filled.
                        getSourceItems(tmpobj, ZC8Combos);
                        ZC8PanelLabel.Text = "ZC-8: Volume and Source Control Configuration";
                        ZC8MinGainTrackBar.Maximum = ((ZCLevelUberRackObject)tmpobj).levelVariable.UnitValues.Length - 1;
                        ZC8MaxGainTrackBar.Maximum = ((ZCLevelUberRackObject)tmpobj).levelVariable.UnitValues.Length - 1;
                        ZC8MinGainTrackBar.Minimum = 0;
                        ZC8MaxGainTrackBar.Minimum = 0;
                        ZC8MinGainTrackBar.Value = Convert.ToInt32(((ZCLevelUberRackObject)tmpobj).levelVariable.Min);
                        ZC8MaxGainTrackBar.Value = Convert.ToInt32(((ZCLevelUberRackObject)tmpobj).levelVariable.Max);
                        ZC8MinGainText.Text = ((ZCLevelUberRackObject)tmpobj).minStringUnitValue;
                        ZC8MaxGainText.Text = ((ZCLevelUberRackObject)tmpobj).maxStringUnitValue;
                        currConfigPanel = 5;
                        break;
                    }
                case UberRackTables.eObjTypes.ObjClassZC9SourceControl:
                    {
                        getSourceItems(tmpobj, ZC9Combos);
                        ZC9PanelLabel.Text = "ZC-9: Source Control Configuration";
                        currConfigPanel = 6;
                        break;
                    }
                // An unlisted class sets index 0 and returns before any panel is shown, so the
                // previous panel stays hidden.
                default:
                    {
                        currConfigPanel = 0;
                        return;
                    }
            }
            ((Panel)ConfigPanels[currConfigPanel]).Show();
            ((Panel)ConfigPanels[currConfigPanel]).BringToFront();
        }

        /// <summary>
        /// Builds "Do Nothing" (-1) and then one numbered entry per preset. Example: presets "A"
        /// and "B" give "Do Nothing", "1: A" (0) and "2: B" (1). The list is rebuilt even when the
        /// class is not a scene control and the method returns early.
        /// </summary>
        private void getPresetItems(UberRackObject obj, ArrayList ComboList)
        {
            PresetComboItems = new ArrayList();
            ushort vi;
            PresetComboItems.Add(new PresetComboItem("Do Nothing", -1));
            for (ushort i = 0; i < _Node.Presets.Count; ++i)
            {
                PresetComboItems.Add(new PresetComboItem(String.Format("{0}", i + 1) + ": " + _Node.Presets[(int)i].Name, (int)i));
            }
            // Only the ZC3 and ZC4 scene classes continue; the first combo maps to state variable
            // 2.
            switch ((UberRackTables.eObjTypes)obj.ClassID)
            {
                case UberRackTables.eObjTypes.ObjClassZC3SceneControl:
                    vi = 2;
                    break;
                case UberRackTables.eObjTypes.ObjClassZC4SceneControl:
                    vi = 2;
                    break;
                default:
                    return;
            }
            // Each combo takes the next state variable in order, so the second combo reads
            // variable 3. Every combo holds the same item instances.
            foreach (ComboBox combo in ComboList)
            {
                combo.Items.Clear();
                combo.Items.AddRange(PresetComboItems.ToArray());
                combo.SelectedIndex = -1;
                foreach (PresetComboItem item in combo.Items)
                {
                    // The combo selects the entry whose Index equals the variable's UnitValue
                    // truncated to int. With no match, the selection stays at -1.
                    if (item.Index == (int)obj.StateVariables[vi].UnitValue)
                    {
                        combo.SelectedItem = item;
                        break;
                    }
                }
                ++vi;
            }
        }

        /// <summary>
        /// Builds "Do Nothing" (-1), "None" (0), and each input router found in preset rows 0 to 3
        /// with Row i+1. Example: routers at rows 0 and 2 give Row values -1, 0, 1 and 3.
        /// </summary>
        private void getSourceItems(UberRackObject obj, ArrayList ComboList)
        {
            SourceComboItems = new ArrayList();
            SourceComboItems.Add(new SourceComboItem("Do Nothing", -1));
            SourceComboItems.Add(new SourceComboItem("None", 0)); 
            for (ushort i = 0; i < 4; ++i)
            {
                UberRackObject inputRTR = ((UberRackVirtualDevice)_Node.VirtualDevices[1]).FindObject((ushort)UberRackTables.eObjCols.ColPreset, (byte)i);
                if (inputRTR != null)
                {
                    SourceComboItems.Add(new SourceComboItem(inputRTR.Name, i + 1));
                }
            }
            ushort varIndex;
            // ZC3, ZC4 and ZC9 source control start at state variable 2; ZC8 starts at 3. Other
            // classes leave the combos unfilled.
            switch ((UberRackTables.eObjTypes)obj.ClassID)
            {
                case UberRackTables.eObjTypes.ObjClassZC3SourceControl:
                    varIndex = 2;
                    break;
                case UberRackTables.eObjTypes.ObjClassZC4SourceControl:
                    varIndex = 2;
                    break;
                case UberRackTables.eObjTypes.ObjClassZC8:
                    varIndex = 3;
                    break;
                case UberRackTables.eObjTypes.ObjClassZC9SourceControl:
                    varIndex = 2;
                    break;
                default:
                    return;
            }
            foreach (ComboBox combo in ComboList)
            {
                combo.Items.Clear();
                combo.Items.AddRange(SourceComboItems.ToArray());
                combo.SelectedIndex = -1;
                foreach (SourceComboItem item in combo.Items)
                {
                    // As in getPresetItems, each combo reads the next variable and selects by
                    // exact match on Row, otherwise -1.
                    if (item.Row == (int)obj.StateVariables[varIndex].UnitValue)
                    {
                        combo.SelectedItem = item;
                        break;
                    }
                }
                ++varIndex;
            }
        }

        /// <summary>
        /// Offers a fresh "None" entry plus every address-type selection of class ZC1 or ZC6.
        /// SelectedIndex &gt; 0 skips the first entry of each address combo.
        /// </summary>
        private void updateInLevelCombos()
        {
            InLevelItems.Clear();
            InLevelItems.Add(new ZCComboItem((ZCTypeComboItem)ZCTypeComboItems[0], 0));  // get "None" entry
            foreach (telveroComboBox box in AddrTypes)
            {
                if (box.SelectedIndex > 0)
                {
                    if (((ZCComboItem)box.SelectedItem).type == UberRackTables.eObjTypes.ObjClassZC1 ||
                        ((ZCComboItem)box.SelectedItem).type == UberRackTables.eObjTypes.ObjClassZC6)
                    {
                        InLevelItems.Add((ZCComboItem)box.SelectedItem);
                    }
                }
            }
            // The previous selection is restored by reference. If that controller's type changed,
            // a different instance is now selected in AddrTypes, the old one is not found, and the
            // combo falls back to "None".
            foreach (telveroComboBox box in InLevelCombos)
            {
                ZCComboItem col = (ZCComboItem)box.SelectedItem;
                box.Items.Clear();
                box.Items.AddRange(InLevelItems.ToArray());
                box.SelectedItem = col;
                if (box.SelectedItem == null)
                {
                    box.SelectedItem = box.Items[0];
                }
            }

        }

        /// <summary>
        /// Same rebuild as the input side, but for ZC1, ZC2, ZC6 and ZC8.
        /// </summary>
        private void updateOutLevelCombos()
        {
            OutLevelItems.Clear();
            OutLevelItems.Add(new ZCComboItem((ZCTypeComboItem)ZCTypeComboItems[0], 0));  // get "None" entry
            foreach (telveroComboBox box in AddrTypes)
            {
                if (box.SelectedIndex > 0)
                {
                    if (((ZCComboItem)box.SelectedItem).type == UberRackTables.eObjTypes.ObjClassZC1 ||
                        ((ZCComboItem)box.SelectedItem).type == UberRackTables.eObjTypes.ObjClassZC2 ||
                        ((ZCComboItem)box.SelectedItem).type == UberRackTables.eObjTypes.ObjClassZC6 ||
                        ((ZCComboItem)box.SelectedItem).type == UberRackTables.eObjTypes.ObjClassZC8)
                    {
                        OutLevelItems.Add((ZCComboItem)box.SelectedItem);
                    }
                }
            }
            foreach (telveroComboBox box in OutLevelCombos)
            {
                ZCComboItem col = (ZCComboItem)box.SelectedItem;
                box.Items.Clear();
                foreach (ZCComboItem item in OutLevelItems)
                {
                    // ZC8 is offered only at rows whose out-source combo is enabled; other types
                    // are offered everywhere. "None" is never ZC8, so Items[0] always exists
                    // below.
                    if ((item.type == UberRackTables.eObjTypes.ObjClassZC8 && ((telveroComboBox)OutSourceCombos[box.row]).Enabled) || item.type != UberRackTables.eObjTypes.ObjClassZC8)
                    {
                        box.Items.Add(item);
                    }
                }
                box.SelectedItem = col;
                if (box.SelectedItem == null)
                {
                    box.SelectedItem = box.Items[0];
                }
            }

        }

        /// <summary>
        /// Offers "None" plus source-type controllers: ZC3 and ZC4 source control, ZC8 and ZC9.
        /// </summary>
        private void updateOutSourceCombos()
        {
            OutSourceItems.Clear();
            OutSourceItems.Add(new ZCComboItem((ZCTypeComboItem)ZCTypeComboItems[0], 0));  // get "None" entry
            foreach (telveroComboBox box in AddrTypes)
            {
                if (box.SelectedIndex > 0)
                {
                    if (((ZCComboItem)box.SelectedItem).type == UberRackTables.eObjTypes.ObjClassZC3SourceControl ||
                        ((ZCComboItem)box.SelectedItem).type == UberRackTables.eObjTypes.ObjClassZC4SourceControl ||
                        ((ZCComboItem)box.SelectedItem).type == UberRackTables.eObjTypes.ObjClassZC8 ||
                        ((ZCComboItem)box.SelectedItem).type == UberRackTables.eObjTypes.ObjClassZC9SourceControl)
                    {
                        OutSourceItems.Add((ZCComboItem)box.SelectedItem);
                    }
                }
            }
            foreach (telveroComboBox box in OutSourceCombos)
            {
                ZCComboItem col = (ZCComboItem)box.SelectedItem;
                box.Items.Clear();
                box.Items.AddRange(OutSourceItems.ToArray());
                box.SelectedItem = col;
                if (box.SelectedItem == null)
                {
                    box.SelectedItem = box.Items[0];
                }
            }
        }

        /// <summary>
        /// Called after any address-type or name change, so all three routing lists track
        /// AddrTypes.
        /// </summary>
        private void updateRoutingCombos()
        {
            updateInLevelCombos();
            updateOutLevelCombos();
            updateOutSourceCombos();
        }

        /// <summary>
        /// For row 0, the Addr11Type entries are retyped to match the check box, so that a later
        /// selection there inserts the matching scene or source class. The visible input panel is
        /// then switched and its config panel loaded.
        /// </summary>
        private void InputLinkLabel_Click(object sender, System.EventArgs e)
        {
            telveroLinkLabel box = (telveroLinkLabel)sender;
            if(box.row == 0)
            {
                if (PresetControlCheck.Checked)
                {
                    ((ZCComboItem)Addr11Type.Items[3]).type = UberRackTables.eObjTypes.ObjClassZC3SceneControl;
                    ((ZCComboItem)Addr11Type.Items[4]).type = UberRackTables.eObjTypes.ObjClassZC4SceneControl;
                }
                else
                {
                    ((ZCComboItem)Addr11Type.Items[3]).type = UberRackTables.eObjTypes.ObjClassZC3SourceControl;
                    ((ZCComboItem)Addr11Type.Items[4]).type = UberRackTables.eObjTypes.ObjClassZC4SourceControl;
                }
            }
            ((telveroPanel)InputPanels[currInputPanel]).Hide();
            ((telveroPanel)InputPanels[box.row]).BringToFront();
            ((telveroPanel)InputPanels[box.row]).Show();
            // zcWiz_Next reads currInputPanel to pick the combo whose warning it checks.
            currInputPanel = box.row;
            LoadPanel(box.row);
            // Resets every label's colours. It copies an address combo's warning onto its label
            // but never clears a label's warning here.
            foreach (telveroLinkLabel item in InputLinkLabels)
            {
                item.BackColor = WIZARD_DARK_BLUE;
                item.LinkColor = Color.WhiteSmoke;
                if (WarningProvider.GetError((telveroComboBox)AddrTypes[item.row]) != String.Empty)
                {
                    WarningProvider.SetError(item, ZCSourceWarning);
                }
            }
            // The clicked label is highlighted and its own warning cleared; the warning on its
            // address combo is left as it was.
            box.LinkColor = Color.FromArgb(0,0,255);
            box.VisitedLinkColor = Color.FromArgb(0,0,255);
            box.BackColor = WIZARD_LIGHT_GREY;
            WarningProvider.SetError(box, String.Empty);
        }
		#endregion
	}
}
