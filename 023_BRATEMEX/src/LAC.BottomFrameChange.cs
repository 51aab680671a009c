/*
 * Keeps the bottom-frame rigging and the unit display in step with what the user picks on the LAC
 * form. The frame handler turns the selected bottom-frame text into a Rigging value. It then
 * adjusts linked controls: the top frame, the reverse or extension-bar group, the single-point and
 * rear-point controls, and the tilt scroll range. It caps the box count for ground stacks and
 * finishes with the AF offsets, BoxesInit and Recalculate. RiggingBot0 holds the last accepted
 * bottom rigging, so a declined box-count prompt can restore it. The two unit handlers set
 * _nUnits, mirror the choice into a second radio pair, relabel and reformat the shown values, then
 * rebuild per-box data and recalculate.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ServiceModel;
using Microsoft.Win32;

namespace BRATEMEX
{
  public partial class LAC : Form
  {
    private void cbFrameBot_SelectedIndexChanged(object sender, EventArgs e)
    {
      // With no boxes there is nothing to rig, and _dataTM[_nBoxNum - 1] would index -1.
      if (_nBoxNum == 0) return;
      // _extBarPos indexes the extension tables further down, so it is kept at 1 or more before
      // any of them is read.
      if (_extBarPos < 1) _extBarPos = 1;
      String strBot;
      if (_clusterType == ClusterType.Flown)
      {
        // A cluster whose first box is VT4883 and whose last is VT4886 cannot keep top option 3.
        // The top combo is set back to the index that matches the current RiggingTop, 0 for
        // No_Frame or 1 for AF.
        if (_dataTM[0] != BoxTypes.VT4886 && _dataTM[0] == BoxTypes.VT4883 && _dataTM[_nBoxNum - 1] == BoxTypes.VT4886)
        {
          if (cbFrameTop.SelectedIndex == 3)
          {
            if (RiggingTop == Rigging.No_Frame)
              cbFrameTop.SelectedIndex = 0;
            else if (RiggingTop == Rigging.AF)
              cbFrameTop.SelectedIndex = 1;
          }
        }
        // A flown selection that already matches RiggingBot returns here, so the rest of the
        // handler does not rerun when nothing changed.
        strBot = (string)cbFrameBot.SelectedItem;
        if (strBot == FramesOptions[0])
        {
          if (RiggingBot == Rigging.No_Frame) return;
        }
        else if (strBot == FramesOptions[1])
        {
          if (RiggingBot == Rigging.AF) return;
        }
        else if (strBot == FramesOptions[2])
        {
          if (RiggingBot == Rigging.SF) return;
        }
        else if (strBot == FramesOptions[4])
        {
          if (RiggingBot == Rigging.VTX_V25_AF) return;
        }
      }
      else
      {
        // In a ground stack whose last box is VT4886, top index 1 sends the top combo back to 0
        // and forces the bottom to AF. The method then returns without the box checks or
        // recalculation below.
        if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4886 && cbFrameTop.SelectedIndex == 1)
        {
          cbFrameTop.SelectedIndex = 0;
          RiggingBot = Rigging.AF;
          return;
        }
      }
      strBot = (string)cbFrameBot.SelectedItem;
      if (_clusterType == ClusterType.Flown)
      {
        // The position of the chosen text in FramesOptions picks the rigging. Each case returns
        // early when RiggingBot already has that value, and texts that match no case leave
        // RiggingBot unchanged.
        switch (Array.IndexOf(FramesOptions, strBot))
        {
          case 0:
            if (RiggingBot == Rigging.No_Frame) return;
            RiggingBot = Rigging.No_Frame;
            break;
          case 1:
            if (RiggingBot == Rigging.AF) return;
            RiggingBot = Rigging.AF;
            break;
          case 2:
            if (RiggingBot == Rigging.SF) return;
            RiggingBot = Rigging.SF;
            break;
          case 4:
            if (RiggingBot == Rigging.VTX_V25_AF) return;
            RiggingBot = Rigging.VTX_V25_AF;
            break;
          case 7:
            if (RiggingBot == Rigging.VTX_V20_AF) return;
            RiggingBot = Rigging.VTX_V20_AF;
            break;
          case 10:
            if (RiggingBot == Rigging.VTX_V20_FT) return;
            RiggingBot = Rigging.VTX_V20_FT;
            break;
          case 13:
            if (RiggingBot == Rigging.VTX_V20_PB) return;
            RiggingBot = Rigging.VTX_V20_PB;
            // For VTX_V20_PB the single-point option is forced to No and its group is disabled.
            rbSinglePointNo.Checked = true;
            grbSinglePnt.Enabled = false;
            break;
          case 14:
            if (RiggingBot == Rigging.VTX_V20_PB_EB) return;
            RiggingBot = Rigging.VTX_V20_PB_EB;
            // With a V20 pull-back bottom, a V20 AF top moves to option 8 with reverse set to No.
            // A front-extension top becomes the matching rear-extension variant, and a V20 FT top
            // moves to option 11 below.
            if (RiggingTop == Rigging.VTX_V20_AF || RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
            {
              cbFrameTop.SelectedItem = FramesOptions[8];
              rbRevTopFrNo.Checked = true;
              if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT)
                RiggingTop = Rigging.VTX_V20_AF_EXT_REAR;
              if (RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                RiggingTop = Rigging.VTX_V20_AF_2_EXT_REAR;
            }
            if (RiggingTop == Rigging.VTX_V20_FT || RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
            {
              cbFrameTop.SelectedItem = FramesOptions[11];
              rbRevTopFrNo.Checked = true;
            }
            // The rear pick point is enabled for this bottom frame, and also for the two V25
            // pull-back cases that follow.
            cbRearPoint.Enabled = true;
            break;
          case 15:
            if (RiggingBot == Rigging.VTX_V25_PB) return;
            RiggingBot = Rigging.VTX_V25_PB;
            // VTX_V25_PB gets the same single-point handling as VTX_V20_PB above.
            rbSinglePointNo.Checked = true;
            grbSinglePnt.Enabled = false;
            break;
          case 16:
            if (RiggingBot == Rigging.VTX_V25_PB_AF) return;
            RiggingBot = Rigging.VTX_V25_PB_AF;
            // Any V25 AF top frame, from VTX_V25_AF to VTX_V25_AF_2_EXT_REAR, goes back to AF.
            if (RiggingTop >= Rigging.VTX_V25_AF && RiggingTop <= Rigging.VTX_V25_AF_2_EXT_REAR)
            {
              // This range test depends on the declared order of the Rigging values from
              // VTX_V25_AF to VTX_V25_AF_2_EXT_REAR.
              cbFrameTop.SelectedItem = FramesOptions[1];
              rbRevTopFrNo.Checked = true;
            }
            cbRearPoint.Enabled = true;
            break;
          case 17:
            if (RiggingBot == Rigging.VTX_V25_PB_EB) return;
            RiggingBot = Rigging.VTX_V25_PB_EB;
            // This mirrors case 14 for V25. An AF top moves to option 5 with reverse set to No,
            // and front-extension tops switch to their rear variants.
            if (RiggingTop == Rigging.VTX_V25_AF || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
            {
              cbFrameTop.SelectedItem = FramesOptions[5];
              rbRevTopFrNo.Checked = true;
              if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT)
                RiggingTop = Rigging.VTX_V25_AF_EXT_REAR;
              if (RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT)
                RiggingTop = Rigging.VTX_V25_AF_2_EXT_REAR;
            }
            cbRearPoint.Enabled = true;
            break;
          case 19:
            if (RiggingBot == Rigging.SF) return;
            RiggingBot = Rigging.SF;
            break;
          case 21:
            if (RiggingBot == Rigging.VTX_V20_DF) return;
            RiggingBot = Rigging.VTX_V20_DF;
            break;
          case 22:
            if (RiggingBot == Rigging.VTX_V20_DF_EB) return;
            RiggingBot = Rigging.VTX_V20_DF_EB;
            break;
        }

        // Once the bottom is set, an SF top with a VT4883 first box becomes AF. With a VT4886
        // first box, an AF bottom also forces the top to AF (combo index 1), and any other bottom
        // re-enables the top combo.
        if (_dataTM[0] == BoxTypes.VT4883)
        {
          if (RiggingTop == Rigging.SF)
            RiggingTop = Rigging.AF;
        }
        else if (_dataTM[0] == BoxTypes.VT4886)
        {
          if (RiggingBot == Rigging.AF)
          {
            if (RiggingTop == Rigging.SF)
              RiggingTop = Rigging.AF;
            cbFrameTop.SelectedIndex = 1;
          }
          else
            cbFrameTop.Enabled = true;
        }

      }
      else
      {
        // Options 5, 6, 8, 9, 11 and 12 are the extension-bar choices that the switch below maps
        // to EXT_FRONT or EXT_REAR. For these, the reverse group is enabled and relabelled from
        // StrRevTopFr to StrRevExtBar. For other options it is disabled and relabelled back. Each
        // relabel resets the group to No.
        if (strBot == FramesOptions[5] || strBot == FramesOptions[6] || strBot == FramesOptions[8] || strBot == FramesOptions[9] || strBot == FramesOptions[11] || strBot == FramesOptions[12])
        {
          if (!grbRevTopFr.Enabled) grbRevTopFr.Enabled = true;
          if (grbRevTopFr.Text == StrRevTopFr)
          {
            grbRevTopFr.Text = StrRevExtBar;
            rbRevTopFrNo.Checked = true;
          }
        }
        else
        {
          if (grbRevTopFr.Enabled) grbRevTopFr.Enabled = false;
          if (grbRevTopFr.Text == StrRevExtBar)
          {
            grbRevTopFr.Text = StrRevTopFr;
            rbRevTopFrNo.Checked = true;
          }
        }
        // GS_AF, GS_SF and options 18 and 19 are matched by text before the index switch, because
        // that switch has no case for them.
        if (strBot == FramesOptions[0])
          RiggingBot = Rigging.No_Frame;
        else if (strBot == GS_AF || strBot == FramesOptions[18])
          RiggingBot = Rigging.AF;
        else if (strBot == GS_SF || strBot == FramesOptions[19])
          RiggingBot = Rigging.SF;
        else
          switch (Array.IndexOf(FramesOptions, strBot))
          {
            case 0:
              RiggingBot = Rigging.No_Frame;
              break;
            case 3:
              RiggingBot = Rigging.VTX_V25_AF_I;
              break;
            case 4:
              RiggingBot = Rigging.VTX_V25_AF;
              break;
            // For the extension variants, a checked rbRevTopFrNo gives the REAR value and an
            // unchecked one gives FRONT. For example, option 5 with No checked gives
            // VTX_V25_AF_EXT_REAR.
            case 5:
              RiggingBot = rbRevTopFrNo.Checked ? Rigging.VTX_V25_AF_EXT_REAR : Rigging.VTX_V25_AF_EXT_FRONT;
              break;
            case 6:
              RiggingBot = rbRevTopFrNo.Checked ? Rigging.VTX_V25_AF_2_EXT_REAR : Rigging.VTX_V25_AF_2_EXT_FRONT;
              break;
            case 7:
              RiggingBot = Rigging.VTX_V20_AF;
              break;
            case 8:
              RiggingBot = rbRevTopFrNo.Checked ? Rigging.VTX_V20_AF_EXT_REAR : Rigging.VTX_V20_AF_EXT_FRONT;
              break;
            case 9:
              RiggingBot = rbRevTopFrNo.Checked ? Rigging.VTX_V20_AF_2_EXT_REAR : Rigging.VTX_V20_AF_2_EXT_FRONT;
              break;
            case 10:
              RiggingBot = Rigging.VTX_V20_FT;
              break;
            case 11:
              RiggingBot = rbRevTopFrNo.Checked ? Rigging.VTX_V20_FT_EXT_REAR : Rigging.VTX_V20_FT_EXT_FRONT;
              break;
            case 12:
              RiggingBot = rbRevTopFrNo.Checked ? Rigging.VTX_V20_FT_2_EXT_REAR : Rigging.VTX_V20_FT_2_EXT_FRONT;
              break;
          }
      }

      // Ground stacks use no front or rear pick points, so both combos are disabled and cleared to
      // no selection.
      if (_clusterType == ClusterType.GroundStack)
      {
        cbFrontPoint.Enabled = false;
        cbRearPoint.Enabled = false;
        cbFrontPoint.SelectedIndex = -1;
        cbRearPoint.SelectedIndex = -1;
        // AF, V25_AF_I and every extension-bar variant allow at most 6 boxes, or 8 when the first
        // box is VTX_G28. The range tests rely on the Rigging enum order.
        if (RiggingBot == Rigging.AF || RiggingBot == Rigging.VTX_V25_AF_I || (RiggingBot >= Rigging.VTX_V25_AF_EXT_FRONT && RiggingBot <= Rigging.VTX_V25_AF_2_EXT_REAR) || (RiggingBot >= Rigging.VTX_V20_AF_EXT_FRONT && RiggingBot <= Rigging.VTX_V20_AF_2_EXT_REAR) || (RiggingBot >= Rigging.VTX_V20_FT_EXT_FRONT && RiggingBot <= Rigging.VTX_V20_FT_2_EXT_REAR))
        {
          int nBoxMax = 6;
          if (_dataTM[0] == BoxTypes.VTX_G28)
            nBoxMax = 8;
          if (_nBoxNum > nBoxMax)
          {
            // The default button is No (Button2). Declining restores RiggingBot0 and returns
            // before any later step runs.
            if (MessageBox.Show("Sorry, " + nBoxMax + " boxes is the maximum for ground stack.\nIf you continue, number of boxes will be reduced to " + nBoxMax + ".\n\nDo wish to continue?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
              RiggingBot = RiggingBot0;
              return;
            }
            // Accepting writes the limit into both box-count text boxes and applies it with
            // NumBoxChange. SA1 is then recomputed and shown in both SA1 boxes. NumBoxReset is
            // raised only when LAC_OpensBy is StrPM, no project is being opened and a handler is
            // attached, and the tabs are rebuilt for the new count.
            tbBoxNum.Text = nBoxMax.ToString();
            tbBoxNumA.Text = tbBoxNum.Text;
            NumBoxChange(tbBoxNum);
            CalcSA1();
            tbSA1.Text = SA1.ToString(Form01);
            tbSA1A.Text = tbSA1.Text;
            if (LAC_OpensBy == StrPM && !_bOpenProj && NumBoxReset != null)
            {
              NumBoxReset(this, new EventArgs());
            }
            TabInit(_nBoxNum, _nBoxNum);
          }
        }
        else if (RiggingBot == Rigging.SF || RiggingBot == Rigging.VTX_V25_AF)
        {
          // SF and V25_AF ground stacks are capped at 4 boxes. While bBusyOP is set, the handler
          // leaves without prompting and skips all later steps.
          if (_nBoxNum > 4)
          {
            if (bBusyOP) return;
            String strType = "";
            if (RiggingBot == Rigging.SF) strType = " SF ";
            else if (RiggingBot == Rigging.VTX_V25_AF) strType = " V25-AF ";
            else if (RiggingBot == Rigging.VTX_V20_AF) strType = " V20-AF-T ";
            else if (RiggingBot == Rigging.VTX_V20_FT) strType = " V20-FieldTest ";
            if (MessageBox.Show("Sorry, 4 boxes is the maximum for" + strType + "ground stack.\nIf you continue, number of boxes will be reduced to 4.\n\nDo wish to continue?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
              // Declining also puts the bottom combo back to index 0 before RiggingBot0 is
              // restored.
              cbFrameBot.SelectedIndex = 0;
              RiggingBot = RiggingBot0;
              return;
            }
            // Accepting follows the same steps as the 6/8-box case, with a fixed count of 4.
            tbBoxNum.Text = "4";
            tbBoxNumA.Text = tbBoxNum.Text;
            NumBoxChange(tbBoxNum);
            CalcSA1();
            tbSA1.Text = SA1.ToString(Form01);
            tbSA1A.Text = tbSA1.Text;
            if (LAC_OpensBy == StrPM && !_bOpenProj && NumBoxReset != null)
            {
              NumBoxReset(this, new EventArgs());
            }
            TabInit(_nBoxNum, _nBoxNum);
          }
        }

        // The SA1 boxes are only editable when there is a bottom frame.
        if (RiggingBot == Rigging.No_Frame)
        {
          tbSA1.Enabled = false;
          tbSA1A.Enabled = false;
        }
        else
        {
          tbSA1.Enabled = true;
          tbSA1A.Enabled = true;
        }
        // Every rigging that sorts at or below VTX_V25_AF, plus VTX_V20_AF and VTX_V20_FT, has no
        // extension bar. Its list is emptied only when it still holds items.
        if (RiggingBot <= Rigging.VTX_V25_AF || RiggingBot == Rigging.VTX_V20_AF || RiggingBot == Rigging.VTX_V20_FT)
        {
          lblExtBar.Enabled = false;
          cbExtBar.Enabled = false;
          if (cbExtBar.Items.Count > 0)
          {
            cbExtBar.Items.Clear();
            cbExtBar.Text = "";
          }
        }
        else
        {
          lblExtBar.Enabled = true;
          cbExtBar.Enabled = true;
          if (RiggingBot == Rigging.VTX_V25_AF_EXT_FRONT || RiggingBot == Rigging.VTX_V25_AF_2_EXT_FRONT)
          {
            // The list is rebuilt only when it is empty or does not start with "1", so an existing
            // selection survives repeat visits. V25 extensions offer positions 1 to 6.
            if (cbExtBar.Items.Count == 0 || (cbExtBar.Items.Count > 0 && !cbExtBar.Items[0].Equals("1")))
            {
              cbExtBar.Items.Clear();
              cbExtBar.Items.Add("1");
              cbExtBar.Items.Add("2");
              cbExtBar.Items.Add("3");
              cbExtBar.Items.Add("4");
              cbExtBar.Items.Add("5");
              cbExtBar.Items.Add("6");
              cbExtBar.SelectedIndex = 0;
            }
          }
          else if (RiggingBot == Rigging.VTX_V25_AF_EXT_REAR || RiggingBot == Rigging.VTX_V25_AF_2_EXT_REAR)
          {
            if (cbExtBar.Items.Count == 0 || (cbExtBar.Items.Count > 0 && !cbExtBar.Items[0].Equals("1")))
            {
              cbExtBar.Items.Clear();
              cbExtBar.Items.Add("1");
              cbExtBar.Items.Add("2");
              cbExtBar.Items.Add("3");
              cbExtBar.Items.Add("4");
              cbExtBar.Items.Add("5");
              cbExtBar.Items.Add("6");
              cbExtBar.SelectedIndex = 0;
            }
          }
          else if (RiggingBot == Rigging.VTX_V20_AF_EXT_FRONT || RiggingBot == Rigging.VTX_V20_AF_2_EXT_FRONT)
          {
            lblExtBar.Enabled = true;
            cbExtBar.Enabled = true;
            // V20 extensions offer positions 1 to 5. The list is also rebuilt when it holds more
            // than 5 items, for example a 6-entry list left from a V25 frame.
            if (cbExtBar.Items.Count == 0 || (cbExtBar.Items.Count > 0 && !cbExtBar.Items[0].Equals("1")) || cbExtBar.Items.Count > 5)
            {
              cbExtBar.Items.Clear();
              cbExtBar.Items.Add("1");
              cbExtBar.Items.Add("2");
              cbExtBar.Items.Add("3");
              cbExtBar.Items.Add("4");
              cbExtBar.Items.Add("5");
              cbExtBar.SelectedIndex = 0;
            }
          }
          else if (RiggingBot == Rigging.VTX_V20_AF_EXT_REAR || RiggingBot == Rigging.VTX_V20_AF_2_EXT_REAR)
          {
            lblExtBar.Enabled = true;
            cbExtBar.Enabled = true;
            if (cbExtBar.Items.Count == 0 || (cbExtBar.Items.Count > 0 && !cbExtBar.Items[0].Equals("1")) || cbExtBar.Items.Count > 5)
            {
              cbExtBar.Items.Clear();
              cbExtBar.Items.Add("1");
              cbExtBar.Items.Add("2");
              cbExtBar.Items.Add("3");
              cbExtBar.Items.Add("4");
              cbExtBar.Items.Add("5");
              cbExtBar.SelectedIndex = 0;
            }
          }
        }
        // Riggings below VTX_V25_AF get a fixed 0..7 range at 0, and the tilt scroll bars and step
        // controls are disabled through SetEnable(false).
        if (RiggingBot < Rigging.VTX_V25_AF)
        {
          sbSA1.Maximum = 7;
          sbSA1.LargeChange = 1;
          sbSA1.Value = 0;
          hsbSA1.Enabled = false;
          hsbSA1A.Enabled = false;
          SetEnable(false);
          sbSA1.Minimum = 0;
          sbSA1.SmallChange = 1;
        }
        else if (RiggingBot >= Rigging.VTX_V25_AF && RiggingBot <= Rigging.VTX_V25_AF_2_EXT_REAR)
        {
          sbSA1.Minimum = 0;
          sbSA1.LargeChange = 1;
          sbSA1.SmallChange = 1;
          GSFrAng = 0;
          if (RiggingBot == Rigging.VTX_V25_AF)
          {
            // A plain V25 AF frame uses a symmetric 0..18 range that starts at its middle, 9,
            // stored in GSMidValue. The angle limits are ±GSAngMaxV25.
            sbSA1.Maximum = 18;
            GSFrAng = 0;
            sbSA1.Value = 9;
            GSMidValue = 9;
            GSFrAngMax = _data.GSAngMaxV25;
            GSFrAngMin = -_data.GSAngMaxV25;
            CalcSA1();
          }
          else
          {
            if (RiggingBot == Rigging.VTX_V25_AF_EXT_FRONT || RiggingBot == Rigging.VTX_V25_AF_2_EXT_FRONT)
            {
              // For a front extension, Ext1 at _extBarPos gives the positive limit and Ext2 gives
              // the negative one. For example, Ext1 = 5 and Ext2 = 3 give Maximum 10, limits
              // +5/−3, and a start value and GSMidValue of 6. Rear extensions swap the two tables.
              sbSA1.Maximum = (int)_data.GSAngMaxV25Ext1[_extBarPos] + (int)_data.GSAngMaxV25Ext2[_extBarPos] + 2;
              GSFrAngMax = _data.GSAngMaxV25Ext1[_extBarPos];
              GSFrAngMin = -_data.GSAngMaxV25Ext2[_extBarPos];
            }
            else
            {
              sbSA1.Maximum = (int)_data.GSAngMaxV25Ext2[_extBarPos] + (int)_data.GSAngMaxV25Ext1[_extBarPos] + 2;
              GSFrAngMax = _data.GSAngMaxV25Ext2[_extBarPos];
              GSFrAngMin = -_data.GSAngMaxV25Ext1[_extBarPos];
            }
            sbSA1.Value = (int)GSFrAngMax + 1;
            GSMidValue = (int)GSFrAngMax + 1;
          }
          // The A-side scroll bar and both pairs of 1-degree buttons are enabled for every V25
          // frame in this range.
          hsbSA1A.Enabled = true;
          btn1degUp.Enabled = true;
          btn1degDn.Enabled = true;
          btn1degUpA.Enabled = true;
          btn1degDnA.Enabled = true;
        }
        else if (RiggingBot >= Rigging.VTX_V20_AF && RiggingBot <= Rigging.VTX_V20_AF_2_EXT_REAR)
        {
          sbSA1.Minimum = 0;
          sbSA1.LargeChange = 1;
          sbSA1.SmallChange = 1;
          GSFrAng = 0;
          if (RiggingBot == Rigging.VTX_V20_AF)
          {
            // V20 AF uses a 0..33 range centred at 16, with limits ±GSAngMaxV20. Its extension
            // variants use the V20 tables in the same way as the V25 branch.
            sbSA1.Maximum = 33;
            GSFrAng = 0;
            sbSA1.Value = 16;
            GSMidValue = 16;
            GSFrAngMax = _data.GSAngMaxV20;
            GSFrAngMin = -_data.GSAngMaxV20;
            CalcSA1();
          }
          else
          {
            if (RiggingBot == Rigging.VTX_V20_AF_EXT_FRONT || RiggingBot == Rigging.VTX_V20_AF_2_EXT_FRONT)
            {
              sbSA1.Maximum = (int)_data.GSAngMaxV20Ext1[_extBarPos] + (int)_data.GSAngMaxV20Ext2[_extBarPos] + 2;
              GSFrAngMax = _data.GSAngMaxV20Ext1[_extBarPos];
              GSFrAngMin = -_data.GSAngMaxV20Ext2[_extBarPos];
            }
            else
            {
              sbSA1.Maximum = (int)_data.GSAngMaxV20Ext2[_extBarPos] + (int)_data.GSAngMaxV20Ext1[_extBarPos] + 2;
              GSFrAngMax = _data.GSAngMaxV20Ext2[_extBarPos];
              GSFrAngMin = -_data.GSAngMaxV20Ext1[_extBarPos];
            }
            sbSA1.Value = (int)GSFrAngMax + 1;
            GSMidValue = (int)GSFrAngMax + 1;
          }
          hsbSA1A.Enabled = true;
          btn1degUp.Enabled = true;
          btn1degDn.Enabled = true;
          btn1degUpA.Enabled = true;
          btn1degDnA.Enabled = true;
        }
        else if (RiggingBot >= Rigging.VTX_V20_FT && RiggingBot <= Rigging.VTX_V20_FT_2_EXT_REAR)
        {
          sbSA1.Minimum = 0;
          sbSA1.LargeChange = 1;
          sbSA1.SmallChange = 1;
          GSFrAng = 0;
          if (RiggingBot == Rigging.VTX_V20_FT)
          {
            // V20 FT follows the V20 AF layout but reads the _FT limit and tables.
            sbSA1.Maximum = 33;
            GSFrAng = 0;
            sbSA1.Value = 16;
            GSMidValue = 16;
            GSFrAngMax = _data.GSAngMaxV20_FT;
            GSFrAngMin = -_data.GSAngMaxV20_FT;
            CalcSA1();
          }
          else
          {
            if (RiggingBot == Rigging.VTX_V20_FT_EXT_FRONT || RiggingBot == Rigging.VTX_V20_FT_2_EXT_FRONT)
            {
              sbSA1.Maximum = (int)_data.GSAngMaxV20Ext_FT1[_extBarPos] + (int)_data.GSAngMaxV20Ext_FT2[_extBarPos] + 2;
              GSFrAngMax = _data.GSAngMaxV20Ext_FT1[_extBarPos];
              GSFrAngMin = -_data.GSAngMaxV20Ext_FT2[_extBarPos];
            }
            else
            {
              sbSA1.Maximum = (int)_data.GSAngMaxV20Ext_FT2[_extBarPos] + (int)_data.GSAngMaxV20Ext_FT1[_extBarPos] + 2;
              GSFrAngMax = _data.GSAngMaxV20Ext_FT2[_extBarPos];
              GSFrAngMin = -_data.GSAngMaxV20Ext_FT1[_extBarPos];
            }
            sbSA1.Value = (int)GSFrAngMax + 1;
            GSMidValue = (int)GSFrAngMax + 1;
          }
          hsbSA1A.Enabled = true;
          btn1degUp.Enabled = true;
          btn1degDn.Enabled = true;
          btn1degUpA.Enabled = true;
          btn1degDnA.Enabled = true;
        }
        else
        {
          // Any other rigging, such as a pull-back frame, gets the same fixed 0..7 setup as the
          // low range above.
          sbSA1.Maximum = 7;
          sbSA1.LargeChange = 1;
          sbSA1.Value = 0;
          hsbSA1.Enabled = false;
          hsbSA1A.Enabled = false;
          SetEnable(false);
          sbSA1.Minimum = 0;
          sbSA1.SmallChange = 1;
        }
      }
      else
      {
        // Flown clusters skip all of the ground-stack work and update through FrameTypeChanged
        // instead.
        FrameTypeChanged();
      }
      // RiggingBot0 is only updated here, after every check has passed. This makes it the value
      // that a declined prompt returns to.
      RiggingBot0 = RiggingBot;
      if (_dataTM[0] == BoxTypes.VT4886)
      {
        // With a VT4886 first box, the AF offsets come from AFOffsetDepth for the box model. The
        // first box's offset is reduced by a fixed amount when the top is SF. The last box's
        // offset is set only when the top is AF or SF, and is reduced when the bottom is SF.
        int B = GetBoxModelNum(_dataTM[0]);
        if (RiggingTop == Rigging.SF)
          AFFrameOffset[0] = _data.AFOffsetDepth[B] - 0.074999996f;
        else
          AFFrameOffset[0] = _data.AFOffsetDepth[B];
        if (RiggingTop == Rigging.AF || RiggingTop == Rigging.SF)
        {
          if (RiggingBot == Rigging.SF)
            AFFrameOffset[_nBoxNum - 1] = _data.AFOffsetDepth[B] - 0.074999996f;
          else
            AFFrameOffset[_nBoxNum - 1] = _data.AFOffsetDepth[B];
        }
      }

      // For ground stacks, SA1 is recomputed after the first BoxesInit, and BoxesInit runs again
      // so the boxes use the new SA1.
      BoxesInit();
      if (_clusterType == ClusterType.GroundStack)
      {
        CalcSA1();
        BoxesInit();
      }

      bAutoZoom = true;
      // When bRecalc is false after recalculation, the panel refreshes and DataChanged are
      // skipped.
      Recalculate();
      if (!bRecalc)
        return;
      panelTextA.Refresh();
      panelTopFrame.Refresh();
      DataChanged();

    }

    private void rbFtLb_CheckedChanged(object sender, EventArgs e)
    {
      // While bRecalc is false, unit changes are ignored.
      if (!bRecalc) return;
      if (rbFtLb.Checked)
      {
        // _nUnits is 1 for this button and 2 otherwise. The matching button in the other unit
        // group is checked so both groups show the same choice. UnitsFeet is read only after
        // _nUnits is set.
        _nUnits = 1;
        rbFtLbM.Checked = true;
      }
      else
      {
        _nUnits = 2;
        rbMKgM.Checked = true;
      }
      if (UnitsFeet)
      {
        TopCGChart = 3;

        // The cable weight is shown truncated to an integer, so 45.9 shows as "45". In the metric
        // branch it is divided by kg2lbl first.
        tbCableWeight.Text = ((int)CableWeight).ToString();
        lblCableWeight.Text = "lbs";
      }
      else
      {
        TopCGChart = 1;

        tbCableWeight.Text = ((int)(CableWeight / kg2lbl)).ToString();
        lblCableWeight.Text = "kg";
      }
      // Every box's data is refreshed with SetData before the boxes are rebuilt. In a ground
      // stack, SA1 is recomputed and the boxes are rebuilt again.
      for (int i = 0; i < _nBoxNum; i++)
        SetData(i, false);
      BoxesInit();
      if (_clusterType == ClusterType.GroundStack)
      {
        CalcSA1();
        BoxesInit();
      }

      Recalculate();
      panelTextA.Refresh();
      // _rw and _rh are cleared after the recalculation.
      _rw = 0;
      _rh = 0;
      lblProjectAdv.Text = "Project: " + strBoxModel;
    }

    private void rbFtLbM_CheckedChanged(object sender, EventArgs e)
    {
      // Mirrors rbFtLb_CheckedChanged in the other unit group. It sets _nUnits, checks the
      // matching partner button and then relabels every distance field.
      if (!bRecalc) return;
      if (rbFtLbM.Checked)
      {
        _nUnits = 1;
        rbFtLb.Checked = true;
      }
      else
      {
        _nUnits = 2;
        rbMKg.Checked = true;
      }
      int i, j;
      if (UnitsFeet)
      {
        TopCGChart = 3;
        lblPl1.Text = "(ft)";
        lblPl2.Text = "(ft)";
        lblPl3.Text = "(ft)";
        lblPl4.Text = "(ft)";
        // The front and rear labels carry a unit only in distance-angle mode.
        if (rbDistAngle.Checked)
        {
          lblFrontX.Text = "Dist.(ft)";
          lblRearX.Text = "Dist.(ft)";
        }
        lblSp.Text = "(ft)";
        lblSpBot.Text = "(ft)";
        lblSLockMes.Text = "(ft)";
        // Whole values are printed without decimals and others with Form01. For example, 12 shows
        // as "12" and 12.5 shows in the Form01 format.
        tbHorDist.Text = ((int)_horDist == _horDist) ? _horDist.ToString() : _horDist.ToString(Form01);
        tbVerDist.Text = ((int)_verDist == _verDist) ? _verDist.ToString() : _verDist.ToString(Form01);
        tbHorDistBot.Text = ((int)_horDistBot == _horDistBot) ? _horDistBot.ToString() : _horDistBot.ToString(Form01);
        tbVerDistBot.Text = ((int)_verDistBot == _verDistBot) ? _verDistBot.ToString() : _verDistBot.ToString(Form01);
        // Coordinate mode fills the 4×4 plane grid. Otherwise SLockRecalc runs first, then the
        // SLock X and Y values are shown. Zero always shows as a plain "0".
        if (rbCoords.Checked)
        {
          for (i = 0; i < 4; i++)
          {
            for (j = 0; j < 4; j++)
            {
              if (PlaneCoords[i, j] == 0)
                tbPlArr[i, j].Text = "0";
              else
                tbPlArr[i, j].Text = ((int)PlaneCoords[i, j] == PlaneCoords[i, j]) ? PlaneCoords[i, j].ToString() : PlaneCoords[i, j].ToString(Form01);
            }
          }
        }
        else
        {
          SLockRecalc();
          if (SLockX == 0)
            tbSLockX.Text = "0";
          else
            tbSLockX.Text = ((int)SLockX == SLockX) ? SLockX.ToString() : SLockX.ToString(Form01);
          if (SLockY == 0)
            tbSLockY.Text = "0";
          else
            tbSLockY.Text = ((int)SLockY == SLockY) ? SLockY.ToString() : SLockY.ToString(Form01);
        }
        // _mXb and _mYb take the horizontal and vertical distances in the display unit, dividing
        // by M2Ft in the metric branch.
        _mXb = _horDist;
        _mYb = _verDist;
      }
      else
      {
        TopCGChart = 1;
        lblPl1.Text = "(m)";
        lblPl2.Text = "(m)";
        lblPl3.Text = "(m)";
        lblPl4.Text = "(m)";
        if (rbDistAngle.Checked)
        {
          lblFrontX.Text = "Dist.(m)";
          lblRearX.Text = "Dist.(m)";
        }
        lblSp.Text = "(m)";
        lblSpBot.Text = "(m)";
        lblSLockMes.Text = "(m)";
        // The stored values are shown as they are in the feet branch and divided by M2Ft here.
        // They are then formatted with the same whole-number test.
        float f = _horDist / M2Ft;
        tbHorDist.Text = ((int)f == f) ? f.ToString() : f.ToString(Form01);
        f = _verDist / M2Ft;
        tbVerDist.Text = ((int)f == f) ? f.ToString() : f.ToString(Form01);
        f = _horDistBot / M2Ft;
        tbHorDistBot.Text = ((int)f == f) ? f.ToString() : f.ToString(Form01);
        f = _verDistBot / M2Ft;
        tbVerDistBot.Text = ((int)f == f) ? f.ToString() : f.ToString(Form01);
        if (rbCoords.Checked)
        {
          for (i = 0; i < 4; i++)
          {
            for (j = 0; j < 4; j++)
            {
              if (PlaneCoords[i, j] == 0)
                tbPlArr[i, j].Text = "0";
              else
              {
                f = PlaneCoords[i, j] / M2Ft;
                tbPlArr[i, j].Text = ((int)f == f) ? f.ToString() : f.ToString(Form01);
              }
            }
          }
        }
        else
        {
          SLockRecalc();
          if (SLockX == 0)
            tbSLockX.Text = "0";
          else
          {
            f = SLockX / M2Ft;
            tbSLockX.Text = ((int)f == f) ? f.ToString() : f.ToString(Form01);
          }
          if (SLockY == 0)
            tbSLockY.Text = "0";
          else
          {
            f = SLockY / M2Ft;
            tbSLockY.Text = ((int)f == f) ? f.ToString() : f.ToString(Form01);
          }
        }
        _mXb = _horDist / M2Ft;
        _mYb = _verDist / M2Ft;
      }
      _rw = 0;
      _rh = 0;
      // The auto size is recomputed after _rw and _rh are cleared.
      CalcAutoSize();
      // bRecalc is saved first. With the colour map on, _bRedraw is cleared. Otherwise bRecalc is
      // held false during the panel refresh and the SetData loop, and then set back to true only
      // if it was true before.
      bool b = bRecalc;
      if (rbColMap.Checked)
        _bRedraw = false;
      else
        bRecalc = false;
      panelText.Refresh();
      for (i = 0; i < _nBoxNum; i++)
        SetData(i, false);
      if (!rbColMap.Checked & b)
        bRecalc = true;
      BoxesInit();
      if (_clusterType == ClusterType.GroundStack)
      {
        CalcSA1();
        BoxesInit();
      }

      Recalculate();
      // After recalculation _bRedraw is cleared again for the colour map, and then AcousticRestart
      // runs.
      if (rbColMap.Checked)
        _bRedraw = false;
      AcousticRestart();
      lblProjectAdv.Text = "Project: " + strBoxModel;
    }
  }
}
