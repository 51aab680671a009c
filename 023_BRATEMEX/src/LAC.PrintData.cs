using BRATEMEX.Properties;
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        void PrintOutReload()
        {
            foreach (object attribute in Assembly.GetExecutingAssembly().GetCustomAttributes(true))
            {
                if (attribute is AssemblyCopyrightAttribute assemblycopyrightattribute)
                {
                    Copyright = assemblycopyrightattribute.Copyright;
                }
                if (attribute is AssemblyTitleAttribute assemblytitleattribute)
                {
                    Title = assemblytitleattribute.Title;
                }
            }
            // Message is set only for Flown, GroundStack and GSoE clusters; any other cluster type
            // leaves the previous Message in place. Inside Flown the first matching branch wins,
            // but the checks after the chain can still clear it.
            if (_clusterType == ClusterType.Flown)
            {
                // The `<=` test depends on the declared order of BoxTypes. The reversed top frame
                // case needs both the group box caption equal to StrRevTopFr and the Yes button
                // checked. The same three-part test is repeated for the top pins and the lower pin
                // of box 0.
                if (_dataTM[0] <= BoxTypes.VT4886 && grbRevTopFr.Text == StrRevTopFr && rbRevTopFrYes.Checked)
                {
                    Message = Resources.BlockMessage4;
                }
                else if (_dataTM[0] == BoxTypes.VTX_V25_CS)
                {
                    // The two V25 CS box types are tested before the empty-note and No_Frame
                    // branches, so they get a message even with no block note or no top frame. AF
                    // or SF rigging selects message 8, any other rigging selects 9.
                    if (RiggingTop == Rigging.AF || RiggingTop == Rigging.SF)
                        Message = Resources.BlockMessage8;
                    else
                        Message = Resources.BlockMessage9;
                }
                else if (_dataTM[0] == BoxTypes.VTX_V25_II_CS)
                {
                    if (RiggingTop == Rigging.AF || RiggingTop == Rigging.SF)
                        Message = Resources.BlockMessage8a;
                    else
                        Message = Resources.BlockMessage9a;
                }
                else if (BlockNoteFlown == "")
                {
                    Message = "";
                }
                else if (RiggingTop == Rigging.No_Frame)
                {
                    Message = "";
                }
                else
                {
                    // For VT4886 this branch rewrites the BlockNoteFlown field itself, so the
                    // stored note persists into later calls. Example: top AF with bottom SF joins
                    // messages 6 and 7 with "   *" between them. Top AF with bottom No_Frame or AF
                    // gives 6 alone, and anything else gives 7.
                    if (_dataTM[0] == BoxTypes.VT4886)
                    {
                        if (RiggingTop == Rigging.AF && (RiggingBot == Rigging.No_Frame || RiggingBot == Rigging.AF))
                            BlockNoteFlown = Resources.BlockMessage6;
                        else if (RiggingTop == Rigging.AF && RiggingBot == Rigging.SF)
                            BlockNoteFlown = Resources.BlockMessage6 + "   *" + Resources.BlockMessage7;
                        else
                            BlockNoteFlown = Resources.BlockMessage7;
                    }
                    // VT4883 always shows message 5 here, whatever the note says. Every other box
                    // type shows BlockNoteFlown, which may just have been rewritten above.
                    Message = _dataTM[0] == BoxTypes.VT4883 ? Resources.BlockMessage5 : BlockNoteFlown;
                }

                // `&&` binds tighter than `||`, so this tests two ranges in the Rigging enum
                // order: AF..EB or PB..PB_EB_SMF. With such a top frame and no bottom frame, the
                // message is cleared for every box type except the two V25 CS types.
                if (RiggingTop >= Rigging.AF && RiggingTop <= Rigging.EB || RiggingTop >= Rigging.PB && RiggingTop <= Rigging.PB_EB_SMF)
                {
                    if (RiggingBot == Rigging.No_Frame)
                    {
                        if (_dataTM[0] != BoxTypes.VTX_V25_CS && _dataTM[0] != BoxTypes.VTX_V25_II_CS)
                        {
                            Message = "";
                        }
                    }
                }

                // Single-point hanging overrides everything above and removes the message for
                // flown clusters.
                if (rbSinglePointYes.Checked)
                {
                    Message = "";
                }
            }
            else if (_clusterType == ClusterType.GroundStack)
            {
                // A ground stack shows its note unless the note is empty or the top has no frame.
                // A bottom rigging in the AF..EB range then clears it again.
                if (BlockNoteGround == "") Message = "";
                else Message = RiggingTop == Rigging.No_Frame ? "" : BlockNoteGround;
                if (RiggingBot >= Rigging.AF && RiggingBot <= Rigging.EB)
                {
                    Message = "";
                }
            }
            else if (_clusterType == ClusterType.GSoE)
            {
                Message = "";
            }

            // Upper pin of box 0. It is blank without a top frame or for ground stacks, and "0"
            // for the reversed top frame. For top rigging at AF or above it is "2" for the V25 CS
            // types and "Block" for the rest. Below AF it is the Uppin1 entry for the first box's
            // model number.
            if (RiggingTop == Rigging.No_Frame || _clusterType == ClusterType.GroundStack)
                PrOut.tbBoxUArr[0].Text = "";
            else if (_dataTM[0] <= BoxTypes.VT4886 && grbRevTopFr.Text == StrRevTopFr && rbRevTopFrYes.Checked)
                PrOut.tbBoxUArr[0].Text = "0";
            else
            {
                int n = GetBoxModelNum(_dataTM[0]);
                if (RiggingTop >= Rigging.AF)
                {
                    if (_dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS)
                        PrOut.tbBoxUArr[0].Text = "2";
                    else
                        PrOut.tbBoxUArr[0].Text = "Block";
                }
                else
                    PrOut.tbBoxUArr[0].Text = _data.Uppin1[n];
            }
            // Box 0 was handled above, so the loop starts at 1 and ends at _nBoxNum - 1. Several
            // adapter cases compare box i with box i - 1 above it, which is why index 0 cannot go
            // through this loop.
            for (int i = 1; i < _nBoxNum; i++)
            {
                if (nAdapter[i] == AdapterFrame.None)
                {
                    // Without an adapter frame, both pins are derived from the box's SA value
                    // arithmetically rather than looked up.
                    SetUpperPin(SA_Arr[i], PrOut.tbBoxUArr[i]);
                    SetLowerPin(SA_Arr[i], PrOut.tbBoxLArr[i]);
                }
                else if (nAdapter[i] == AdapterFrame.VT4800_UA)
                {
                    // The VT4800_UA adapter in a flown cluster needs a VT4812Narrow box above. The
                    // current box size then picks the table. For VT4803Narrow the SA value is
                    // offset by 2 into the 1a table, so SA 3 reads index 5. SA values above the
                    // limit leave both text boxes as they were.
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (nBoxSize[i - 1] == (int)BoxSize.VT4812Narrow)
                        {
                            if (nBoxSize[i] == (int)BoxSize.VT4809Narrow)
                            {
                                if (SA_Arr[i] <= 5)
                                {
                                    PrOut.tbBoxUArr[i].Text = _data.UpPinAdapt1b[SA_Arr[i]];
                                    PrOut.tbBoxLArr[i].Text = _data.LoPinAdapt1b[SA_Arr[i]];
                                }
                            }
                            else if (nBoxSize[i] == (int)BoxSize.VT4806Narrow)
                            {
                                if (SA_Arr[i] <= 7)
                                {
                                    PrOut.tbBoxUArr[i].Text = _data.UpPinAdapt1a[SA_Arr[i]];
                                    PrOut.tbBoxLArr[i].Text = _data.LoPinAdapt1a[SA_Arr[i]];
                                }
                            }
                            else if (nBoxSize[i] == (int)BoxSize.VT4803Narrow)
                            {
                                if (SA_Arr[i] <= 5)
                                {
                                    PrOut.tbBoxUArr[i].Text = _data.UpPinAdapt1a[SA_Arr[i] + 2];
                                    PrOut.tbBoxLArr[i].Text = _data.LoPinAdapt1a[SA_Arr[i] + 2];
                                }
                            }
                        }
                        else
                        {
                            // If the box above is not VT4812Narrow, both pins are blanked.
                            PrOut.tbBoxUArr[i].Text = "";
                            PrOut.tbBoxLArr[i].Text = "";
                        }
                    }
                    else if (_clusterType == ClusterType.GroundStack && nBoxSize[i] == (int)BoxSize.VT4812Narrow)
                    {
                        if (nBoxSize[i - 1] == (int)BoxSize.VT4809Narrow)
                        {
                            if (SA_Arr[i] <= 5)
                            {
                                PrOut.tbBoxUArr[i].Text = _data.UpPinAdapt1bGS[SA_Arr[i]];
                                PrOut.tbBoxLArr[i].Text = _data.LoPinAdapt1bGS[SA_Arr[i]];
                            }
                        }
                        else if (nBoxSize[i - 1] == (int)BoxSize.VT4806Narrow)
                        {
                            if (SA_Arr[i] <= 7)
                            {
                                PrOut.tbBoxUArr[i].Text = _data.UpPinAdapt1aGS[SA_Arr[i]];
                                PrOut.tbBoxLArr[i].Text = _data.LoPinAdapt1aGS[SA_Arr[i]];
                            }
                        }
                        else if (nBoxSize[i - 1] == (int)BoxSize.VT4803Narrow)
                        {
                            if (SA_Arr[i] <= 5)
                            {
                                PrOut.tbBoxUArr[i].Text = _data.UpPinAdapt1aGS[SA_Arr[i] + 2];
                                PrOut.tbBoxLArr[i].Text = _data.LoPinAdapt1aGS[SA_Arr[i] + 2];
                            }
                        }
                        else
                        {
                            PrOut.tbBoxUArr[i].Text = "";
                            PrOut.tbBoxLArr[i].Text = "";
                        }
                    }
                }
                else if (nAdapter[i] == AdapterFrame.VT4800_DA)
                {
                    // The VT4800_DA adapter has no adjustable pins, so both columns print "FIXED".
                    PrOut.tbBoxUArr[i].Text = "FIXED";
                    PrOut.tbBoxLArr[i].Text = "FIXED";
                }
                else if (nAdapter[i] == AdapterFrame.VT4800_CA)
                {
                    // The VT4800_CA adapter in a flown cluster needs a VT4809Narrow box above.
                    // VT4806Narrow reads UpPinAdapt3 directly for SA up to 7, and VT4803Narrow
                    // reads it at SA + 2 for SA up to 5. When the box above is a different size,
                    // nothing is written, unlike the UA case, which blanks.
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (nBoxSize[i - 1] == (int)BoxSize.VT4809Narrow)
                        {
                            if (nBoxSize[i] == (int)BoxSize.VT4806Narrow)
                            {
                                if (SA_Arr[i] <= 7)
                                {
                                    PrOut.tbBoxUArr[i].Text = _data.UpPinAdapt3[SA_Arr[i]];
                                    PrOut.tbBoxLArr[i].Text = _data.LoPinAdapt3[SA_Arr[i]];
                                }
                            }
                            else if (nBoxSize[i] == (int)BoxSize.VT4803Narrow)
                            {
                                if (SA_Arr[i] <= 5)
                                {
                                    PrOut.tbBoxUArr[i].Text = _data.UpPinAdapt3[SA_Arr[i] + 2];
                                    PrOut.tbBoxLArr[i].Text = _data.LoPinAdapt3[SA_Arr[i] + 2];
                                }
                            }
                            else
                            {
                                PrOut.tbBoxUArr[i].Text = "";
                                PrOut.tbBoxLArr[i].Text = "";
                            }
                        }
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        // The ground stack CA case mirrors the flown one, with the current box
                        // required to be VT4809Narrow and the box at i - 1 choosing the GS offset.
                        if (nBoxSize[i] == (int)BoxSize.VT4809Narrow)
                        {
                            if (nBoxSize[i - 1] == (int)BoxSize.VT4806Narrow)
                            {
                                if (SA_Arr[i] <= 7)
                                {
                                    PrOut.tbBoxUArr[i].Text = _data.UpPinAdapt3GS[SA_Arr[i]];
                                    PrOut.tbBoxLArr[i].Text = _data.LoPinAdapt3GS[SA_Arr[i]];
                                }
                            }
                            else if (nBoxSize[i - 1] == (int)BoxSize.VT4803Narrow)
                            {
                                if (SA_Arr[i] <= 5)
                                {
                                    PrOut.tbBoxUArr[i].Text = _data.UpPinAdapt3GS[SA_Arr[i] + 2];
                                    PrOut.tbBoxLArr[i].Text = _data.LoPinAdapt3GS[SA_Arr[i] + 2];
                                }
                            }
                            else
                            {
                                PrOut.tbBoxUArr[i].Text = "";
                                PrOut.tbBoxLArr[i].Text = "";
                            }
                        }
                    }
                }
                else if (nAdapter[i] == AdapterFrame.VT4886_DF89 || nAdapter[i] == AdapterFrame.VT4886_DF88)
                {

                    // Both DF89 and DF88 adapters use the same tables. A VT4886 hung below a
                    // VERTEC, VTX_V25_II or VTX_S28 uses table 5, and `continue` skips the default
                    // table 4 write that follows. These lookups index by SA without a range check.
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (_dataTM[i] == BoxTypes.VT4886)
                        {
                            if (_dataTM[i - 1] == BoxTypes.VERTEC || _dataTM[i - 1] == BoxTypes.VTX_V25_II || _dataTM[i - 1] == BoxTypes.VTX_S28)
                            {
                                PrOut.tbBoxUArr[i].Text = _data.UpPinAdapt5[SA_Arr[i]];
                                PrOut.tbBoxLArr[i].Text = _data.LoPinAdapt5[SA_Arr[i]];
                                continue;
                            }
                        }
                        PrOut.tbBoxUArr[i].Text = _data.UpPinAdapt4[SA_Arr[i]];
                        PrOut.tbBoxLArr[i].Text = _data.LoPinAdapt4[SA_Arr[i]];
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        // In a ground stack the pairing is reversed: one of those three types
                        // above a VT4886 at i - 1 selects the GS table 5.
                        if (_dataTM[i] == BoxTypes.VERTEC || _dataTM[i] == BoxTypes.VTX_V25_II || _dataTM[i] == BoxTypes.VTX_S28)
                        {
                            if (_dataTM[i - 1] == BoxTypes.VT4886)
                            {
                                PrOut.tbBoxUArr[i].Text = _data.UpPinAdapt5GS[SA_Arr[i]];
                                PrOut.tbBoxLArr[i].Text = _data.LoPinAdapt5GS[SA_Arr[i]];
                                continue;
                            }
                        }
                        // In the ground stack default, the upper text box receives the LoPinAdapt4
                        // entry and the lower one receives the UpPinAdapt4 entry.
                        PrOut.tbBoxUArr[i].Text = _data.LoPinAdapt4[SA_Arr[i]];
                        PrOut.tbBoxLArr[i].Text = _data.UpPinAdapt4[SA_Arr[i]];
                    }
                }
            }
            // Model number of the first box, used below to index Lopin1_Uppin19 and the eight
            // GSPosition tables.
            int j = GetBoxModelNum(_dataTM[0]);

            {
                // strLastBoxU holds the pin text for the row after the last box. Single-point
                // hanging always leaves it blank.
                if (rbSinglePointYes.Checked)
                {
                    strLastBoxU = "";
                }
                else
                {
                    if (RiggingBot == Rigging.No_Frame || RiggingBot == Rigging.VTX_V20_PB || RiggingBot == Rigging.VTX_V20_PB_EB)
                    {
                        strLastBoxU = "";
                    }
                    else if (_clusterType == ClusterType.Flown && RiggingTop > Rigging.No_Frame && RiggingBot > Rigging.No_Frame)
                    {
                        // A flown cluster with both a top and a bottom frame uses the numeric
                        // Lopin1_Uppin19 entry, formatted with the invariant culture so the digits
                        // do not depend on the user's locale.
                        strLastBoxU = _data.Lopin1_Uppin19[j].ToString(CultureInfo.InvariantCulture);
                    }
                    else if (_clusterType == ClusterType.Flown)
                    {
                        strLastBoxU = "";
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S28 || _dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS)
                        {
                            strLastBoxU = "";
                        }
                        else
                        {
                            // The scroll bar value 0..7 picks one of eight position tables; for
                            // example, value 2 reads GSPosition3P[j]. Any other value leaves
                            // strLastBoxU unchanged.
                            switch (sbSA1.Value)
                            {
                                case 0:
                                    strLastBoxU = _data.GSPosition1P[j];
                                    break;
                                case 1:
                                    strLastBoxU = _data.GSPosition2P[j];
                                    break;
                                case 2:
                                    strLastBoxU = _data.GSPosition3P[j];
                                    break;
                                case 3:
                                    strLastBoxU = _data.GSPosition4P[j];
                                    break;
                                case 4:
                                    strLastBoxU = _data.GSPosition5P[j];
                                    break;
                                case 5:
                                    strLastBoxU = _data.GSPosition6P[j];
                                    break;
                                case 6:
                                    strLastBoxU = _data.GSPosition7P[j];
                                    break;
                                case 7:
                                    strLastBoxU = _data.GSPosition8P[j];
                                    break;
                            }
                        }
                    }
                    // This runs after the chain above and overrides it for ground stacks, based on
                    // the type of the last box rather than the first. It applies whatever the
                    // bottom rigging is, as long as single point is off.
                    if (_clusterType == ClusterType.GroundStack)
                    {
                        if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V20 || _dataTM[_nBoxNum - 1] == BoxTypes.VTX_S25)
                        {
                            strLastBoxU = "Block";
                        }
                        else if (RiggingBot >= Rigging.AF)
                        {
                            if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_CS || _dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_II_CS)
                            {
                                strLastBoxU = "2";
                            }
                            else
                            {
                                strLastBoxU = "Block";
                            }
                        }
                    }
                }

                // Lower pin of box 0. Each early return ends the method, so the default lookup at
                // the end runs only when none of these cases match.
                if (RiggingTop == Rigging.No_Frame || _clusterType == ClusterType.GroundStack)
                {
                    PrOut.tbBoxLArr[0].Text = "";
                    return;
                }
                if (_dataTM[0] <= BoxTypes.VT4886 && grbRevTopFr.Text == StrRevTopFr && rbRevTopFrYes.Checked)
                {
                    // The text box font is replaced with 7 pt Arial so the longer label fits.
                    // Nothing in this method sets it back for later reloads.
                    PrOut.tbBoxLArr[0].Font = new Font("Arial", 7f);
                    PrOut.tbBoxLArr[0].Text = "HPBR* (4 deg)";
                    return;
                }
                else if (_dataTM[0] == BoxTypes.VT4886 && SA1 < 0.0f)
                {
                    PrOut.tbBoxLArr[0].Text = "2";
                    return;
                }
                // The table value is written first. A top frame in the AF..EB range then replaces
                // it with "10".
                PrOut.tbBoxLArr[0].Text = _data.Lopin1_Uppin19[j].ToString(CultureInfo.InvariantCulture);
                if (RiggingTop >= Rigging.AF && RiggingTop <= Rigging.EB)
                    PrOut.tbBoxLArr[0].Text = "10";
            }
        }
        /// <summary>
        /// Upper pin label for an SA value. Even values are shown as they are. Odd values become
        /// (sa*2+2)/2, which is sa + 1, so 5 gives "6". When the first box is VT4886 or VT4883, any
        /// SA of 13 or more gives "15". That test looks at box 0, not at the box being labelled.
        /// </summary>
        void SetUpperPin(int sa, TextBox tb)
        {
            if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
            {
                if (sa >= 13)
                {
                    tb.Text = "15";
                    return;
                }
            }
            if (sa % 2 == 0)
            {
                tb.Text = sa.ToString(CultureInfo.InvariantCulture);
                return;
            }
            int i = (sa * 2 + 2) / 2;
            tb.Text = i.ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Lower pin counterpart of SetUpperPin. Odd values become sa - 1, so SA 5 yields lower "4"
        /// and upper "6", one on each side of the odd value. For VT4886 or VT4883 as the first box,
        /// only SA 15 is pinned to "15".
        /// </summary>
        void SetLowerPin(int sa, TextBox tb)
        {
            if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
            {
                if (sa == 15)
                {
                    tb.Text = "15";
                    return;
                }
            }
            if (sa % 2 == 0)
            {
                tb.Text = sa.ToString(CultureInfo.InvariantCulture);
                return;
            }
            int i = (sa * 2 - 2) / 2;
            tb.Text = i.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Draws the printout page onto the supplied Graphics, placing everything at points and
        /// controls held by PrOut. All text is black except Message, which is red. Each Font is
        /// disposed right after its strings are drawn.
        /// </summary>
        private void PrintData(Graphics gr)
        {
            StringFormat sf = new StringFormat()
            {
                Alignment = StringAlignment.Near
            };
            using (Font font = new Font("Arial", 7f))
            {
                gr.DrawString(Copyright, font, Brushes.Black, PrOut.pntCopyright, sf);
            }
            using (Font titleFont = new Font("Arial", 10f, FontStyle.Bold))
            {
                gr.DrawString(Title, titleFont, Brushes.Black, PrOut.pntTitle, sf);
            }
            using (Font projectFont = new Font("Arial", 9f))
            {
                gr.DrawString(stProject, projectFont, Brushes.Black, PrOut.pntProjectP, sf);
            }
            // The file name and the date are optional parts of the header, controlled by
            // bPrFileName and bPrDate.
            if (bPrFileName)
            {
                string fileName = FileName.Trim();
                using (Font fileNameFont = new Font("Arial", 8f))
                {
                    TextRenderer.MeasureText(fileName, fileNameFont, new Size(PrOut.rFileName.Width, PrOut.rFileName.Height), TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis);
                    gr.DrawString(fileName, fileNameFont, Brushes.Black, PrOut.pntFileName, sf);
                }
            }
            // From here the shared StringFormat right-aligns, so each point's X is the right edge
            // of the text. Labels are drawn 5 pixels left of the column they describe.
            sf.Alignment = StringAlignment.Far;
            if (bPrDate)
            {
                // "g" is the general short date and time pattern of the current culture.
                string dateText = DateTime.Now.ToString("g");
                using (Font dateFont = new Font("Arial", 8f))
                {
                    gr.DrawString(dateText, dateFont, Brushes.Black, PrOut.pntDate, sf);
                }
            }
            // labelRight is reset for each column group: project, frame type, totals, upper pins
            // and box models. The Y coordinate comes from each label control's own location.
            int labelRight = PrOut.pntProjectP.X - 5;
            using (Font labelFont = new Font("Arial", 9f, FontStyle.Bold))
            {
                gr.DrawString(PrOut.Project.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.Project.Location.Y), sf);
                gr.DrawString(PrOut.BoxNumber.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.BoxNumber.Location.Y), sf);
                gr.DrawString(PrOut.FrPoint.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.FrPoint.Location.Y), sf);
                gr.DrawString(PrOut.RrPoint.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.RrPoint.Location.Y), sf);
                gr.DrawString(PrOut.RevTopFr.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.RevTopFr.Location.Y), sf);
                gr.DrawString(PrOut.SinglePoint.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.SinglePoint.Location.Y), sf);
                labelRight = PrOut.rTopFrType.Location.X - 5;
                gr.DrawString(PrOut.TopFrType.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.TopFrType.Location.Y), sf);
                gr.DrawString(PrOut.BottomFrType.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.BottomFrType.Location.Y), sf);
                gr.DrawString(PrOut.ExtBarExt.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.ExtBarExt.Location.Y), sf);
                gr.DrawString(PrOut.TopBoxSA.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.TopBoxSA.Location.Y), sf);
                gr.DrawString(PrOut.BotBoxSA.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.BotBoxSA.Location.Y), sf);
                labelRight = PrOut.rTotalArrSize.Location.X - 5;
                gr.DrawString(PrOut.TotalArrSize.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.TotalArrSize.Location.Y), sf);
                gr.DrawString(PrOut.TotalArrDepth.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.TotalArrDepth.Location.Y), sf);
                gr.DrawString(PrOut.FrPointLoad.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.FrPointLoad.Location.Y), sf);
                gr.DrawString(PrOut.RrPointLoad.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.RrPointLoad.Location.Y), sf);
                gr.DrawString(PrOut.TotalWeight.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.TotalWeight.Location.Y), sf);
                gr.DrawString(PrOut.AttachSpan.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.AttachSpan.Location.Y), sf);
                gr.DrawString(PrOut.HighPoint.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.HighPoint.Location.Y), sf);
                gr.DrawString(PrOut.BottomElev.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.BottomElev.Location.Y), sf);
                labelRight = PrOut.pntUpperPin.X - 5;
                // Exactly 24 box rows are always drawn, so BoxArr and BoxModelArr must each hold
                // at least 24 labels.
                for (int i = 0; i < 24; i++)
                {
                    gr.DrawString(PrOut.BoxArr[i].Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.BoxArr[i].Location.Y), sf);
                }
                gr.DrawString(PrOut.LastBox.Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.LastBox.Location.Y), sf);
                labelRight = PrOut.pntBoxModel1.X - 5;
                for (int i = 0; i < 24; i++)
                {
                    gr.DrawString(PrOut.BoxModelArr[i].Text, labelFont, Brushes.Black, new Point(labelRight, PrOut.BoxModelArr[i].Location.Y), sf);
                }
                // Notes is right-aligned at its right edge, Location.X plus Width.
                gr.DrawString(PrOut.Notes.Text, labelFont, Brushes.Black, new Point(PrOut.Notes.Location.X + PrOut.Notes.Width, PrOut.Notes.Location.Y), sf);

                // Center alignment stays in effect for the rest of the method, including the notes
                // lines and Message below.
                sf.Alignment = StringAlignment.Center;
                // For these four first-box types, a single "Attachment Points:" heading centred
                // over the upper pin column takes the place of the hinge bar label and the lower
                // pin heading.
                if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
                {
                    gr.DrawString("Attachment Points:", labelFont, Brushes.Black, new Point(PrOut.pntUpperPin.X + (PrOut.UpperPinWidth / 2), PrOut.HingeBar.Location.Y), sf);
                }
                else if (_dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS)
                {
                    gr.DrawString("Attachment Points:", labelFont, Brushes.Black, new Point(PrOut.pntUpperPin.X + (PrOut.UpperPinWidth / 2), PrOut.HingeBar.Location.Y), sf);
                }
                else
                {
                    gr.DrawString(PrOut.HingeBar.Text, labelFont, Brushes.Black, new Point(PrOut.pntLowerPin.X, PrOut.HingeBar.Location.Y), sf);
                    gr.DrawString(Resources.Printout21, labelFont, Brushes.Black, new Point(PrOut.pntLowerPin.X + (PrOut.LowerPinWidth / 2), PrOut.pntLowerPin.Y), sf);
                }
                // The Printout20 heading is always centred over the upper pin column, whatever the
                // box type.
                gr.DrawString(Resources.Printout20, labelFont, Brushes.Black, new Point(PrOut.pntUpperPin.X + (PrOut.UpperPinWidth / 2), PrOut.pntUpperPin.Y), sf);

            }

            using (Font noteFont = new Font("Arial", 8.5f))
            {
                // Both note lines are centred at the middle of the notes area, at the heights of
                // the Mess1 and Mess2 controls.
                gr.DrawString(PrOut.Mess1.Text, noteFont, Brushes.Black, new Point(PrOut.pntNotes.X + PrOut.NotesWidth / 2, PrOut.Mess1.Location.Y), sf);
                gr.DrawString(PrOut.Mess2.Text, noteFont, Brushes.Black, new Point(PrOut.pntNotes.X + PrOut.NotesWidth / 2, PrOut.Mess2.Location.Y), sf);
            }

            // Message is drawn only when non-empty. The VT4886 top AF with bottom SF case, which
            // joins two messages in PrintOutReload, is centred at the X of tbBoxModel24. Every
            // other message is centred at the X of lower pin box 18.
            if (Message.Length > 0)
            {
                using (Font messageFont = new Font("Arial", 8f, FontStyle.Bold))
                {
                    if (_dataTM[0] == BoxTypes.VT4886 && RiggingTop == Rigging.AF && RiggingBot == Rigging.SF)
                        gr.DrawString(Message, messageFont, Brushes.Red, new Point(PrOut.tbBoxModel24.Location.X, PrOut.pntMessage.Y), sf);
                    else
                        gr.DrawString(Message, messageFont, Brushes.Red, new Point(PrOut.tbBoxLArr[18].Location.X, PrOut.pntMessage.Y), sf);
                }
            }
        }
    }
}
