/*
 * Runs a multi-page configuration wizard whose controls edit a working program, tempProg, through
 * InsertObject, LinkObjects, UnLinkObject and FindObject, keyed by the column and row values each
 * control carries. The Set...Index helpers work the other way: they read an object's class or
 * state variable back into a combo box selection, so each mapping must stay in step with the
 * matching insert code, such as NewInputInsert. Every page change, whether by Back, Next or a
 * side-bar link, first passes PageValid, which blocks while the ErrorProvider still holds error
 * text left by the change handlers. On close, an OK result pushes tempProg's objects to the second
 * virtual device of origNode; tempProg is then disposed and the wizard events are detached.
 */
namespace VALVAVEL.telvero.UberRack.Wizards
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using VALVAVEL.telvero.UberRack;
	using VALVAVEL.telvero.Common;
	using Utilities;

	public partial class ConfigWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Maps an insert object's class to its position in an input-insert combo. Positions 0 to 7
		/// must match the switch in NewInputInsert, and any unlisted class falls back to 0, the
		/// mixer insert.
		/// </summary>
		private void SetInputInsertIndex(ComboBox comboBox, UberRackObject obj)
		{
			if (obj.isSameClass((ushort)eClassID.kMixerInsert))
				comboBox.SelectedIndex = 0;
			else if (obj.isSameClass((ushort)eClassID.kDelayInputInsert))
				comboBox.SelectedIndex = 1;
			else if (obj.isSameClass((ushort)eClassID.kEQInsert))
				comboBox.SelectedIndex = 2;
			else if (obj.isSameClass((ushort)eClassID.kAutoLimitInsert))
				comboBox.SelectedIndex = 3;
			else if (obj.isSameClass((ushort)eClassID.kSystemHealthMonitoringInsert))
				comboBox.SelectedIndex = 4;
			else if (obj.isSameClass((ushort)eClassID.kAFSInsert))
				comboBox.SelectedIndex = 5;
			else if (obj.isSameClass((ushort)eClassID.kCompLimInsert))
				comboBox.SelectedIndex = 6;
			else if (obj.isSameClass((ushort)eClassID.kVCAInsert))
				comboBox.SelectedIndex = 7;
			else
				comboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Reads the selected input source back from a router object. obj.len picks which enum
		/// supplies the route-index state variable id, and a len outside 1 to 8 leaves rtSV null,
		/// so the combo keeps its current selection.
		/// </summary>
		private void SetRouteIndex(ComboBox comboBox, UberRackObject obj)
		{
			UberRackSV rtSV = null;
			switch (obj.len)
			{
				case 1:
					rtSV = (UberRackSV)obj.StateVariables[(ushort)UberRackSV.eStateVariableID.kInputRouteIndex];
					break;
				case 2:
					rtSV = (UberRackSV)obj.StateVariables[(ushort)eViewRouterTwoTypes.kInputRouteIndex];
					break;
				case 3:
					rtSV = (UberRackSV)obj.StateVariables[(ushort)eViewRouterTypes.kInputRouteIndex];
					break;
				case 4:
					rtSV = (UberRackSV)obj.StateVariables[(ushort)eViewRouterFourTypes.kInputRouteIndex];
					break;
				case 5:
					rtSV = (UberRackSV)obj.StateVariables[(ushort)eViewRouterFiveTypes.kInputRouteIndex];
					break;
				case 6:
					rtSV = (UberRackSV)obj.StateVariables[(ushort)eViewRouterSixTypes.kInputRouteIndex];
					break;
				case 7:
					rtSV = (UberRackSV)obj.StateVariables[(ushort)eViewRouterSevenTypes.kInputRouteIndex];
					break;
				case 8:
					rtSV = (UberRackSV)obj.StateVariables[(ushort)eViewRouterEightTypes.kInputRouteIndex];
					break;
			}

			if (rtSV != null)
			{
				// UnitValue is truncated to an int, so a stored 3.0 selects item 3. This is the
				// reverse of SetInputRouterSource, which writes SelectedIndex back as a double.
				comboBox.SelectedIndex = (int)rtSV.UnitValue;
			}
		}

		/// <summary>
		/// Selects the crossover item whose type equals the object's ClassID by a linear scan. When
		/// no item matches, the method returns without touching the current selection.
		/// </summary>
		private void SetXOIndex(ComboBox comboBox, UberRackObject obj)
		{
			ushort ind = 0;
			foreach (XOverComboItem item in comboBox.Items)
			{
				if ((ushort)item.type == obj.ClassID)
				{
					comboBox.SelectedIndex = ind;
					return;
				}

				++ind;
			}
		}

		/// <summary>
		/// Output-one counterpart of SetInputInsertIndex, with its own four-entry order; unlisted
		/// classes select 0.
		/// </summary>
		private void SetOutput1InsertIndex(ComboBox comboBox, UberRackObject obj)
		{
			if (obj.isSameClass((ushort)eClassID.kMixerInsert))
				comboBox.SelectedIndex = 0;
			else if (obj.isSameClass((ushort)eClassID.kPeqInsert))
				comboBox.SelectedIndex = 1;
			else if (obj.isSameClass((ushort)eClassID.kAutoLimitInsert))
				comboBox.SelectedIndex = 2;
			else if (obj.isSameClass((ushort)eClassID.kAFSInsert))
				comboBox.SelectedIndex = 3;
			else
				comboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Same pattern with a five-entry order that ends in the output comp-lim insert; unlisted
		/// classes select 0.
		/// </summary>
		private void SetOutput2InsertIndex(ComboBox comboBox, UberRackObject obj)
		{
			if (obj.isSameClass((ushort)eClassID.kMixerInsert))
				comboBox.SelectedIndex = 0;
			else if (obj.isSameClass((ushort)eClassID.kDelayInputInsert))
				comboBox.SelectedIndex = 1;
			else if (obj.isSameClass((ushort)eClassID.kEQInsert))
				comboBox.SelectedIndex = 2;
			else if (obj.isSameClass((ushort)eClassID.kAutoLimitInsert))
				comboBox.SelectedIndex = 3;
			else if (obj.isSameClass((ushort)eClassID.kOutputCompLimInsert))
				comboBox.SelectedIndex = 4;
			else
				comboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// The object's class picks which of the eight OutRouteCombos to set (child 1 to combo 0,
		/// through child 8 to combo 7), and obj.Row becomes that combo's selection. An unrecognised
		/// class writes into combo 0.
		/// </summary>
		private void SetOutRouteIndex(UberRackObject obj)
		{
			if (obj.isSameClass((ushort)eClassID.kFromRouterOChild1))
				((ComboBox)OutRouteCombos[0]).SelectedIndex = obj.Row;
			else if (obj.isSameClass((ushort)eClassID.kFromRouterOChild2))
				((ComboBox)OutRouteCombos[1]).SelectedIndex = obj.Row;
			else if (obj.isSameClass((ushort)eClassID.kFromRouterOChild3))
				((ComboBox)OutRouteCombos[2]).SelectedIndex = obj.Row;
			else if (obj.isSameClass((ushort)eClassID.kFromRouterOChild4))
				((ComboBox)OutRouteCombos[3]).SelectedIndex = obj.Row;
			else if (obj.isSameClass((ushort)eClassID.kFromRouterOChild5))
				((ComboBox)OutRouteCombos[4]).SelectedIndex = obj.Row;
			else if (obj.isSameClass((ushort)eClassID.kFromRouterOChild6))
				((ComboBox)OutRouteCombos[5]).SelectedIndex = obj.Row;
			else if (obj.isSameClass((ushort)eClassID.kFromRouterOChild7))
				((ComboBox)OutRouteCombos[6]).SelectedIndex = obj.Row;
			else if (obj.isSameClass((ushort)eClassID.kFromRouterOChild8))
				((ComboBox)OutRouteCombos[7]).SelectedIndex = obj.Row;
			else
				((ComboBox)OutRouteCombos[0]).SelectedIndex = obj.Row;
		}

		/// <summary>
		/// Same scan as SetXOIndex, but each item is matched with isSameClass instead of an exact
		/// ClassID comparison. No match leaves the selection unchanged.
		/// </summary>
		private void SetOutDelayIndex(ComboBox comboBox, UberRackObject obj)
		{
			ushort ind = 0;

			foreach (OutDelayComboItem item in comboBox.Items)
			{
				if (obj.isSameClass((ushort)item.type))
				{
					comboBox.SelectedIndex = ind;
					return;
				}

				++ind;
			}
		}

		/// <summary>
		/// Determines if the chosen values on a page 
		/// are valid then returns the value.
		/// </summary>
		/// <param name="page">number of the page to check</param>
		/// <returns>true if page contains valid values</returns>
		private bool PageValid(int page)
		{
			// Only pages 1, 2, 4, 5, 6 and 8 have checks, and any other page number counts as
			// valid. A control is invalid while its ErrorProvider text is non-empty, so validity
			// depends on the change handlers clearing errors with "".
			switch (page)
			{
				case 1:		// Input Sources page
					foreach (TextBox tb in SourceTBs)
					{
						if (this.ErrorProvider.GetError(tb) != "") 
						{
							MessageBox.Show(this, "Must fix invalid Source Name(s)", "Error");
							return false;
						}
					}

					break;
				case 2:		// Input Channel names
					foreach (TextBox tb in InputTBs)
					{
						if (this.ErrorProvider.GetError(tb) != "") 
						{
							MessageBox.Show(this, "Must fix invalid Input Channel Name(s)", "Error");
							return false;
						}
					}
					break;
				// The AFS check in the insert-combo handlers sets the error on both combo lists,
				// so either loop stops the page.
				case 4:		// Input Inserts
					foreach (ComboBox tb in In1InsertCombos)
						if (this.ErrorProvider.GetError(tb) != "") 
						{
							MessageBox.Show(this, "Must fix invalid Input Insert(s)", "Error");
							return false;
						}

					foreach (ComboBox tb in In2InsertCombos)
						if (this.ErrorProvider.GetError(tb) != "") 
						{
							MessageBox.Show(this, "Must fix invalid Input Insert(s)", "Error");
							return false;
						}

					break;
				case 5:		// Output Channel names
					foreach (TextBox tb in OutChanNameTBs)
					{
						if (this.ErrorProvider.GetError(tb) != "") 
						{
							MessageBox.Show(this, "Must fix invalid Output Channel Name(s)", "Error");
							return false;
						}
					}
					break;

				// Warnings only ask, unlike errors. The first button with warning text shows a
				// Yes/No prompt. Yes breaks out of the foreach, so no later button is asked about
				// and the page passes; No blocks the change.
				case 6:		// Output Mixer
					foreach (telveroRadioButton button in OutMidMixButtons)
					{
						if (this.WarningProvider.GetError(button) != "")
						{
							if (MessageBox.Show(this, "Some Zone Controllers will not " +
								"operate with the new mid-mixer configuration. Do you wish to continue?", "Continue?",
								MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
							{
								break;
							}
							else
								return false;
						}
					}
					break;

				case 8:		// Output Delays
					// This page is judged only by the error text on the total-delay label.
					if (this.ErrorProvider.GetError(this.OutDelayTotalTimeLabel) != "")
					{
						MessageBox.Show(this, "Total Delay Time must be less than " +
							1360, "Error");
						return false;
					}
					break;
			}

			return true;
		}

		private void wizard_Back(object sender, WizardEventArgs e)
		{
			// Back from page 2 lands on page 0 instead of 1, so stepping skips the Input Sources
			// page; it is reached only through its side link via ChangePage. An invalid current
			// page cancels the move.
			if (!PageValid(e.CurrentTabIndex))
				e.AllowPageChange = false;
			else if (e.NewTabIndex == 1)
				e.NewTabIndex = 0;
		}

		private void wizard_Next(object sender, WizardEventArgs e)
		{
			// Mirror of wizard_Back: Next from page 0 jumps straight to page 2 after the current
			// page validates.
			if (!PageValid(e.CurrentTabIndex))
				e.AllowPageChange = false;
			else if (e.NewTabIndex == 1)
				e.NewTabIndex = 2;
		}

		private void wizard_Finish(object sender, System.EventArgs e)
		{
			// OnClosed reads this result to decide whether to commit tempProg, so it must be set
			// before Close.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void wizard_Help(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, TeltaNexApplication.HelpNameSpace, "4800Help.chm::/Configuration_Wizard_-_4800.htm");
		}

		private void wizard_Cancel(object sender, System.EventArgs e)
		{
			// A Cancel result makes OnClosed dispose tempProg without passing its objects to the
			// device.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		protected override void OnClosed(System.EventArgs e)
		{
			// update the database if we aren't cancelling!
			if (this.DialogResult == DialogResult.OK)
			{
				// ChangeConfig receives tempProg's object list, so this must run before the
				// Dispose call below.
				UberRackVirtualDevice prog = (UberRackVirtualDevice)origNode.VirtualDevices[1];
				prog.ChangeConfig(this.tempProg.Objects, true);
			}

			// Runs on every close, OK or Cancel.
			tempProg.Dispose();

			// The six wizard handlers are detached before base.OnClosed runs, so advancedWizard1
			// stops calling into this closed form.
			advancedWizard1.PageChanged -= new PageChangedEventHandler(this.advancedWizard1_PageChanged);
			advancedWizard1.Next -= new WizardEventHandler(this.wizard_Next);
			advancedWizard1.Help -= new EventHandler(this.wizard_Help);
			advancedWizard1.Back -= new WizardEventHandler(this.wizard_Back);
			advancedWizard1.Finish -= new EventHandler(this.wizard_Finish);
			advancedWizard1.Cancel -= new EventHandler(this.wizard_Cancel);

			base.OnClosed (e);
		}

		private void ChangePage(byte pageNum)
		{
			// Side-bar links bypass wizard_Next and wizard_Back, so they do not apply the page-1
			// skip. A failed check simply leaves the wizard where it is, since PageValid has
			// already shown the message.
			if (PageValid(advancedWizard1.IndexOfCurrentPage()))
				advancedWizard1.GoToPage(pageNum);
		}

		private void advancedWizard1_PageChanged(
			object sender,
			PageChangedEventArgs e)
		{
			// Highlights the side-bar entry whose position equals the new tab index and resets
			// every other entry to the dark scheme. LinkPanels and LinkLabels must therefore be in
			// page order and have matching indexes.
			for (int i = 0; i < this.LinkPanels.Count; i++)
			{
				if (i != e.TabIndex)
				{
					((Panel)this.LinkPanels[i]).BackColor = this.WIZARD_DARK_BLUE;
					((LinkLabel)this.LinkLabels[i]).LinkColor = Color.White;
                    ((LinkLabel)this.LinkLabels[i]).VisitedLinkColor = Color.White;
                }
				else
				{
					((Panel)this.LinkPanels[i]).BackColor = this.WIZARD_LIGHT_GREY;
					((LinkLabel)this.LinkLabels[i]).LinkColor = Color.FromArgb(0, 0, 255);
                    ((LinkLabel)this.LinkLabels[i]).VisitedLinkColor = Color.FromArgb(0, 0, 255);
                }
			}
		}

		private void WelcomeLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Each link label and its surrounding panel below call ChangePage with the same fixed
			// page number, from 0 to 9. This is the numbering used by PageValid and the wizard tab
			// indices.
			this.ChangePage(0);
		}

		private void WelcomePanel_Click(object sender, System.EventArgs e)
		{
			this.ChangePage(0);
		}

		private void InputSrcLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.ChangePage(1);
		}

		private void InputSrcPanel_Click(object sender, System.EventArgs e)
		{
			this.ChangePage(1);
		}

		private void InputChanLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.ChangePage(2);
		}

		private void InputChanPanel_Click(object sender, System.EventArgs e)
		{
			this.ChangePage(2);
		}

		private void InputEQsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.ChangePage(3);
		}

		private void InputEQsPanel_Click(object sender, System.EventArgs e)
		{
			this.ChangePage(3);
		}

		private void InputInsertsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.ChangePage(4);
		}

		private void InputInsertsPanel_Click(object sender, System.EventArgs e)
		{
			this.ChangePage(4);
		}

		private void XOverLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.ChangePage(5);
		}

		private void XOverPanel_Click(object sender, System.EventArgs e)
		{
			this.ChangePage(5);
		}

		private void OutputMixerLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.ChangePage(6);
		}

		private void OutputMixerPanel_Click(object sender, System.EventArgs e)
		{
			this.ChangePage(6);
		}

		private void OutputInsertsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.ChangePage(7);
		}

		private void OutputInsertsPanel_Click(object sender, System.EventArgs e)
		{
			this.ChangePage(7);
		}

		private void OutputPEQLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.ChangePage(8);
		}

		private void OutputPEQPanel_Click(object sender, System.EventArgs e)
		{
			this.ChangePage(8);
		}

		private void OutputRoutingLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.ChangePage(9);
		}

		private void OutputRoutingPanel_Click(object sender, System.EventArgs e)
		{
			this.ChangePage(9);
		}

		private void UpdateSourceCombos(telveroTextBox textBox)
		{
			// Source combos hold the source names at item row+1, leaving item 0 for an entry that
			// is not a source; for example, a text box on row 2 replaces item 3. Removing the item
			// can shift or clear the selection, so the index is saved first and restored after the
			// insert.
			foreach (ComboBox combo in this.InRouteSourceCombos)
			{
				int selIndex = combo.SelectedIndex;
				combo.Items.RemoveAt(textBox.row+1);
				combo.Items.Insert(textBox.row+1, textBox.Text);
				combo.SelectedIndex = selIndex;
			}
		}

		private void SourceTB_TextChanged(object sender, System.EventArgs e)
		{
            telveroTextBox textBox = (telveroTextBox)sender;
            
            // An empty name only sets an error and leaves the combos showing the last non-empty
            // name. PageValid then refuses to leave page 1 until the name is fixed.
            if (textBox.Text == "")
            {
                this.ErrorProvider.SetError(textBox, "Source Name cannot not be \"\"");
            }
            else
            {
                this.ErrorProvider.SetError(textBox, "");
                this.UpdateSourceCombos((telveroTextBox)sender);
            }
        }

        private void UpdateInputChannels(telveroTextBox textBox)
        {
            ((Label)this.InEQInputLabels[textBox.row]).Text = textBox.Text;
            ((Label)this.InDSPInputLabels[textBox.row]).Text = textBox.Text;

            for (int i = 0; i < 8; i++)
            {
                int selIndex = ((ComboBox)this.OutRouteInputCombos[i]).SelectedIndex;
                ((ComboBox)this.OutRouteInputCombos[i]).Items.RemoveAt(textBox.row + 1);
                ((ComboBox)this.OutRouteInputCombos[i]).Items.Insert(textBox.row + 1, textBox.Text);
                ((ComboBox)this.OutRouteInputCombos[i]).SelectedIndex = selIndex;
            }

            UberRackObject obj = tempProg.FindObject((byte)eColumnIndex.kInputChannelNames, textBox.row);
            // FindObject can return null, in which case only the UI text changes.
            if (obj != null)
                obj.Name = textBox.Text;
        }

        private void InputTB_TextChanged(object sender, System.EventArgs e)
        {
            telveroTextBox textBox = (telveroTextBox)sender;

            if (textBox.Text == "")
            {
                this.ErrorProvider.SetError(textBox, "Invalid Input Channel Name");
            }
            else
            {
                this.ErrorProvider.SetError(textBox, "");
            }

            // Unlike SourceTB_TextChanged, this update runs even for an empty name, so an empty
            // string reaches the labels and the object while the page error stands.
            this.UpdateInputChannels((telveroTextBox)sender);
        }

        private void InRouteButton_CheckedChanged(object sender, System.EventArgs e)
        {
            telveroRadioButton button = (telveroRadioButton)sender;
            // The name is read before any InsertObject call so that it can be written back after
            // the swap at the end.
            string name = tempProg.FindObject((byte)eColumnIndex.kInputChannelNames, button.row).Name;
            // Checked puts the row in router mode: the source combo is enabled and, when the row's
            // mix panel is enabled, an input router replaces the slot. Unchecked switches the
            // paired mix button on, disables the combo and puts an input mixer back.
            if (button.Checked)
            {
                ((ComboBox)this.InRouteSourceCombos[button.row]).Enabled = true;
                if (((Panel)this.InMixPanels[button.row]).Enabled)
                    tempProg.InsertObject((ushort)eClassID.kInputRouter, button.col, button.row);
                // The current combo selection is pushed into the new router by calling the combo's
                // handler directly, which acts only because the combo was just enabled.
                this.InRouteSourceCombo_SelectedIndexChanged(this.InRouteSourceCombos[button.row], e);
            }
            else
            {
                ((RadioButton)this.InMixButtons[button.row]).Checked = true;
                ((ComboBox)this.InRouteSourceCombos[button.row]).Enabled = false;
                if (((Panel)this.InMixPanels[button.row]).Enabled)
                    tempProg.InsertObject((ushort)eClassID.kInputMixer, button.col, button.row);
            }
            // this needs to be done because the mixer gets the object with the 
            // same row as it, so if the mixer replaced the input route, it is going to 
            // get whatever row it was linked to, which is wrong!
            tempProg.FindObject((byte)eColumnIndex.kInputChannelNames, button.row).Name = name;
        }

        private void SetInputRouterSource(byte col, byte row, ComboBox combo)
        {
            // Writes a source choice into an input router's route-index state variable. It returns
            // without change if the slot is empty or holds any other class, and a combo with no
            // selection is forced to item 0 first, so -1 is never stored.
            UberRackObject obj = tempProg.FindObject(col, row);
            if (obj == null || !obj.isSameClass((ushort)eClassID.kInputRouter))
                return;
            if (combo.SelectedIndex == -1)
                combo.SelectedIndex = 0;
            ((UberRackSV)obj.StateVariables[(ushort)UberRackSV.eStateVariableID.kInputRouteIndex]).UnitValue = (double)combo.SelectedIndex;
        }

        private void InRouteSourceCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            telveroComboBox combo = (telveroComboBox)sender;
            // Only rows in router mode write a source: the combo must be enabled and the row's mix
            // button unchecked.
            if (combo.Enabled && !((RadioButton)this.InMixButtons[combo.row]).Checked)
                this.SetInputRouterSource(combo.col, combo.row, combo);
        }

        private void In1EQLinkCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            // The check on row r ties row r+1 to it in tempProg and greys out row r+1's label,
            // while unchecking unlinks and re-enables it; for example, the check on row 0 links
            // row 1.
            telveroCheckBox check = (telveroCheckBox)sender;
            if (check.Checked)
            {
                this.tempProg.LinkObjects(check.col, (byte)((int)check.row + 1));
                ((Label)this.In1EQLabels[check.row + 1]).Enabled = false;
            }
            else
            {
                this.tempProg.UnLinkObject(check.col, (byte)((int)check.row + 1));
                ((Label)this.In1EQLabels[check.row + 1]).Enabled = true;
            }
        }

        private void In2EQLinkCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            telveroCheckBox check = (telveroCheckBox)sender;
            // The row r+1 panel is disabled before its graph and param buttons are copied from row
            // r. The In2EQ button handlers therefore see a disabled panel and insert no new object
            // into the now-linked row.
            if (check.Checked)
            {
                ((Panel)this.In2EQPanels[check.row + 1]).Enabled = false;
                this.tempProg.LinkObjects(check.col, (byte)((int)check.row + 1));
                ((RadioButton)this.In2EQGraphButtons[check.row + 1]).Checked = ((RadioButton)this.In2EQGraphButtons[(int)check.row]).Checked;
                ((RadioButton)this.In2EQParamButtons[check.row + 1]).Checked = ((RadioButton)this.In2EQParamButtons[(int)check.row]).Checked;
            }
            else
            {
                this.tempProg.UnLinkObject(check.col, (byte)((int)check.row + 1));
                ((Panel)this.In2EQPanels[check.row + 1]).Enabled = true;
            }
        }

        private void In2EQGraphButton_CheckedChanged(object sender, System.EventArgs e)
        {
            telveroRadioButton button = (telveroRadioButton)sender;
            // Selecting the graphic EQ on an enabled row inserts kInPeqPrePt2 there. Rows 0 to 2
            // have link checks; a linked row copies its choice to the next row, whose own handler
            // repeats the copy, so a chain of links carries the choice down to row 3.
            if (((Panel)this.In2EQPanels[(int)button.row]).Enabled && button.Checked)
                this.tempProg.InsertObject((ushort)eClassID.kInPeqPrePt2, button.col, button.row);
            if ((int)button.row < 3 && ((CheckBox)this.In2EQLinkChecks[(int)button.row]).Checked)
                ((RadioButton)this.In2EQGraphButtons[(int)button.row + 1]).Checked = ((RadioButton)this.In2EQGraphButtons[(int)button.row]).Checked;
        }

        private void In2EQParamButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Parametric counterpart of In2EQGraphButton_CheckedChanged: it inserts
            // kInPeqParamPrePt2 and passes the choice down linked rows in the same way.
            telveroRadioButton button = (telveroRadioButton)sender;
            if (((Panel)this.In2EQPanels[(int)button.row]).Enabled && button.Checked)
                this.tempProg.InsertObject((ushort)eClassID.kInPeqParamPrePt2, button.col, button.row);
            if ((int)button.row < 3 && ((CheckBox)this.In2EQLinkChecks[(int)button.row]).Checked)
                ((RadioButton)this.In2EQParamButtons[(int)button.row + 1]).Checked = ((RadioButton)this.In2EQParamButtons[(int)button.row]).Checked;
        }

        private void In1InsertLinkCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            telveroCheckBox check = (telveroCheckBox)sender;
            // The next row's combo is disabled before the selection is copied. Its change handler
            // then skips NewInputInsert, and LinkObjects ties that row to row r instead.
            if (check.Checked)
            {
                ((ComboBox)this.In1InsertCombos[(int)check.row + 1]).Enabled = false;

                ((ComboBox)this.In1InsertCombos[(int)check.row + 1]).SelectedIndex = 
                    ((ComboBox)this.In1InsertCombos[(int)check.row]).SelectedIndex;
                
                this.tempProg.LinkObjects(check.col, (byte)((int)check.row + 1));
            }
            else
            {
                this.tempProg.UnLinkObject(check.col, (byte)((int)check.row + 1));
                ((ComboBox)this.In1InsertCombos[(int)check.row + 1]).Enabled = true;
                // need to set it back to what it was
                UberRackObject obj = tempProg.FindObject(((telveroComboBox)this.In1InsertCombos[(int)check.row + 1]).col, 
                    ((telveroComboBox)this.In1InsertCombos[(int)check.row + 1]).row);
                // After unlinking, the combo is reset from the class of whatever object tempProg
                // now holds at row r+1. obj.Row is used as the combo index, so it has to equal
                // check.row + 1.
                this.SetInputInsertIndex((ComboBox)this.In1InsertCombos[obj.Row], obj);
            }
        }

        private void In2InsertLinkCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            telveroCheckBox check = (telveroCheckBox)sender;
            if (check.Checked)
            {
                ((ComboBox)this.In2InsertCombos[(int)check.row + 1]).Enabled = false;

                ((ComboBox)this.In2InsertCombos[(int)check.row + 1]).SelectedIndex = 
                    ((ComboBox)this.In2InsertCombos[(int)check.row]).SelectedIndex;

                this.tempProg.LinkObjects(check.col, (byte)((int)check.row + 1));
            }
            else
            {
                this.tempProg.UnLinkObject(check.col, (byte)((int)check.row + 1));
                ((ComboBox)this.In2InsertCombos[(int)check.row + 1]).Enabled = true;
                // need to set it back to what it was
                UberRackObject obj = tempProg.FindObject(((telveroComboBox)this.In2InsertCombos[(int)check.row + 1]).col, 
                    ((telveroComboBox)this.In2InsertCombos[(int)check.row + 1]).row);
                // The input-two combos reuse SetInputInsertIndex, so they share the same
                // eight-position order as input one.
                this.SetInputInsertIndex((ComboBox)this.In2InsertCombos[obj.Row], obj);
            }
        }

        private void InDelayLinkCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            // Delay links have no combo state to keep in sync, so only the objects in tempProg for
            // row r+1 are linked or unlinked.
            telveroCheckBox check = (telveroCheckBox)sender;
            if (check.Checked)
                this.tempProg.LinkObjects(check.col, (byte)((int)check.row + 1));
            else
                this.tempProg.UnLinkObject(check.col, (byte)((int)check.row + 1));
        }

        private void NewInputInsert(int index, byte col, byte row)
        {
            // Inverse of SetInputInsertIndex: it maps combo position 0 to 7 to an insert class,
            // and anything else, including -1, gives a mixer insert. Adding an entry means
            // changing both methods together.
            switch (index)
            {
                case 0:
                    this.tempProg.InsertObject((ushort)eClassID.kMixerInsert, col, row);
                    break;
                case 1:
                    this.tempProg.InsertObject((ushort)eClassID.kDelayInputInsert, col, row);
                    break;
                case 2:
                    this.tempProg.InsertObject((ushort)eClassID.kEQInsert, col, row);
                    break;
                case 3:
                    this.tempProg.InsertObject((ushort)eClassID.kAutoLimitInsert, col, row);
                    break;
                case 4:
                    this.tempProg.InsertObject((ushort)eClassID.kSystemHealthMonitoringInsert, col, row);
                    break;
                case 5:
                    this.tempProg.InsertObject((ushort)eClassID.kAFSInsert, col, row);
                    break;
                case 6:
                    this.tempProg.InsertObject((ushort)eClassID.kCompLimInsert, col, row);
                    break;
                case 7:
                    this.tempProg.InsertObject((ushort)eClassID.kVCAInsert, col, row);
                    break;
                default:
                    this.tempProg.InsertObject((ushort)eClassID.kMixerInsert, col, row);
                    break;
            }
        }

        private void In1InsertCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            telveroComboBox combo = (telveroComboBox)sender;
            // Position 0, the mixer insert, unchecks and disables the row's link check; the
            // uncheck fires In1InsertLinkCheck_CheckedChanged, which unlinks row r+1 and restores
            // its combo. Any other position re-enables the check. Only rows 0 to 2 have link
            // checks.
            if (combo.SelectedIndex == 0 && (int)combo.row < 3 && ((CheckBox)this.In1InsertLinkChecks[(int)combo.row]).Enabled)
            {
                ((CheckBox)this.In1InsertLinkChecks[(int)combo.row]).Checked = false;
                ((CheckBox)this.In1InsertLinkChecks[(int)combo.row]).Enabled = false;
            }
            else if (combo.SelectedIndex != 0 && (int)combo.row < 3 && !((CheckBox)this.In1InsertLinkChecks[(int)combo.row]).Enabled)
                ((CheckBox)this.In1InsertLinkChecks[(int)combo.row]).Enabled = true;
            // A disabled combo belongs to a linked row, so it does not insert an object of its
            // own.
            if (combo.Enabled)
                this.NewInputInsert(combo.SelectedIndex, combo.col, combo.row);
            // AFS card only valid on row 1
            if (combo.row == 1 && combo.SelectedIndex == 5)
            {
                ((CheckBox)this.In1InsertLinkChecks[(int)combo.row]).Checked = false;
                ((CheckBox)this.In1InsertLinkChecks[(int)combo.row]).Enabled = false;
            }
            // While the row stays linked, the selection is copied to the next row. That combo is
            // disabled and inserts nothing, but its handler still runs and passes the value
            // further along a chain of links.
            if ((int)combo.row < 3 && ((CheckBox)this.In1InsertLinkChecks[(int)combo.row]).Checked)
                ((ComboBox)this.In1InsertCombos[(int)combo.row + 1]).SelectedIndex = combo.SelectedIndex;

            // After each change all four channels are rechecked. A channel with position 5 (AFS)
            // in both its In1 and In2 combos gets an error on both, and every other channel has
            // both errors cleared; PageValid reads these errors for page 4. For example, In1 row 2
            // = 5 with In2 row 2 = 5 flags both row-2 combos.
            for (int i = 0; i < 4; ++i)
            {
                if (((telveroComboBox)this.In1InsertCombos[i]).SelectedIndex == 5 && ((telveroComboBox)this.In2InsertCombos[i]).SelectedIndex == 5)
                {
                    this.ErrorProvider.SetError((telveroComboBox)this.In1InsertCombos[i], "Cannot have two AFS Inserts on same channel");
                    this.ErrorProvider.SetError((telveroComboBox)this.In2InsertCombos[i], "Cannot have two AFS Inserts on same channel");
                }
                else
                {
                    this.ErrorProvider.SetError((telveroComboBox)this.In1InsertCombos[i], "");
                    this.ErrorProvider.SetError((telveroComboBox)this.In2InsertCombos[i], "");
                }
            }
        }

        private void In2InsertCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Mirror of In1InsertCombo_SelectedIndexChanged for the second insert list. It uses
            // the In2 link checks and combos but the same AFS check across both lists.
            telveroComboBox combo = (telveroComboBox)sender;
            if (combo.SelectedIndex == 0 && (int)combo.row < 3 && ((CheckBox)this.In2InsertLinkChecks[(int)combo.row]).Enabled)
            {
                ((CheckBox)this.In2InsertLinkChecks[(int)combo.row]).Checked = false;
                ((CheckBox)this.In2InsertLinkChecks[(int)combo.row]).Enabled = false;
            }
            else if (combo.SelectedIndex != 0 && (int)combo.row < 3 && !((CheckBox)this.In2InsertLinkChecks[(int)combo.row]).Enabled)
                ((CheckBox)this.In2InsertLinkChecks[(int)combo.row]).Enabled = true;
            if (combo.Enabled)
                this.NewInputInsert(combo.SelectedIndex, combo.col, combo.row);
            // AFS card only valid on row 1
            if (combo.row == 1 && combo.SelectedIndex == 5)
            {
                ((CheckBox)this.In2InsertLinkChecks[(int)combo.row]).Checked = false;
                ((CheckBox)this.In2InsertLinkChecks[(int)combo.row]).Enabled = false;
            }
            if ((int)combo.row < 3 && ((CheckBox)this.In2InsertLinkChecks[(int)combo.row]).Checked)
                ((ComboBox)this.In2InsertCombos[(int)combo.row + 1]).SelectedIndex = combo.SelectedIndex;

            for (int i = 0; i < 4; ++i)
            {
                if (((telveroComboBox)this.In1InsertCombos[i]).SelectedIndex == 5 && ((telveroComboBox)this.In2InsertCombos[i]).SelectedIndex == 5)
                {
                    this.ErrorProvider.SetError((telveroComboBox)this.In1InsertCombos[i], "Cannot have two AFS Inserts on same channel");
                    this.ErrorProvider.SetError((telveroComboBox)this.In2InsertCombos[i], "Cannot have two AFS Inserts on same channel");
                }
                else
                {
                    this.ErrorProvider.SetError((telveroComboBox)this.In1InsertCombos[i], "");
                    this.ErrorProvider.SetError((telveroComboBox)this.In2InsertCombos[i], "");
                }
            }
        }
	}
}
