/*
 * Draws the printed calculation sheet for the line-array form and runs the print and print-preview
 * flows that produce it. Printout and PrintPrev copy the project name and the file-name and date
 * flags between _dlgPrn and the form, call PrintOutReload, name _prnDoc after FileName, and hand
 * it to the printer or preview dialog. prnDoc_PrintPage then renders the page from the layout in
 * PrOut, from live control text and rigging state, and from the computed fields TopFrameY2,
 * TopFrameY5 and _arrayMinY, so these must be current before printing starts. The page is built in
 * a fixed order: box outlines and pin grids, then value text, then the top-frame view and box
 * plot, and last any error banner on top.
 */
namespace BRATEMEX
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;

    public partial class LAC : Form
    {
        /// <summary>
        /// Source of every rectangle, point, width and text box the page handler reads.
        /// PrintOutReload is called just before the print or preview dialog opens, ahead of any
        /// page drawing.
        /// </summary>
        private Printout PrOut;
        /// <summary>
        /// Print options are copied from _dlgPrn on OK or preview and pushed back into it before it
        /// opens, so the choices persist between prints.
        /// </summary>
        private bool bPrFileName;
        private bool bPrDate;
        /// <summary>
        /// When set, the page handler replaces ErrMessage with strTourMgrError before deciding
        /// whether to draw the error banner.
        /// </summary>
        private bool _bTourMgrError;
        private const string strTourMgrError = "Array Config is not Valid for Performance Manager";
        /// <summary>
        /// Checked after _bTourMgrError, so when both flags are set this group message is the one
        /// printed.
        /// </summary>
        private bool _bTourMgrGroupError;
        private const string strTourMgrGroupError = "Circuiting is not Valid for Performance Manager";
        /// <summary>
        /// Indexed by box position 0 to _nBoxNum-1. The printed model cell for each box is the
        /// selected item of the matching combo.
        /// </summary>
        private ComboBox[] cbBoxArr;
        /// <summary>
        /// Per-box splay text. The printout reads entries from index 1 up to _nBoxNum-1 to fill
        /// upper cells below the first box, so index 0 is never printed from here.
        /// </summary>
        private TextBox[] tbSA_ArrA;
        /// <summary>
        /// Printed in the last box's upper cell, except when the bottom rigging blanks that cell or
        /// the ground-stack SF-to-VTX_V20_PB case prints "10".
        /// </summary>
        private string strLastBoxU;
        /// <summary>
        /// Re-entrancy guard for Printout. It is set while its dialogs are open, so a second call
        /// returns at once.
        /// </summary>
        private bool bBusyOP;
        /// <summary>
        /// Both project boxes get the same project name whenever options are taken from _dlgPrn.
        /// </summary>
        private TextBox tbProjectA;
        private TextBox tbProjectM;
        /// <summary>
        /// Only its Checked state is read here: checked prints "No" in the reversed-top-frame cell,
        /// unchecked prints "Yes".
        /// </summary>
        private RadioButton rbRevTopFrNo;
        /// <summary>
        /// Its selected item is compared with FramesOptions[18] and [19] to decide whether an AF or
        /// SF top frame prints the longer option text instead of the short code.
        /// </summary>
        private ComboBox cbFrameTop;
        /// <summary>
        /// These labels are printed exactly as they currently read, so whatever last set their text
        /// decides the printed span, weight, loads and array size.
        /// </summary>
        private Label lblRigPntSpan;
        private Label lblTotalWeightSusp;
        private Label lblRrFigPntLoad;
        private Label lblFrFigPntLoad;
        private Label lblArrayDepth;
        private Label lblArrayHeight;
        /// <summary>
        /// Used in the front load cell only when the front load label is empty. The text "Invalid
        /// CG Location" is kept out of that fallback and drawn in bold red by the warning step
        /// instead.
        /// </summary>
        private Label lblFrPntMsg;
        /// <summary>
        /// Its selected item is printed when the combo is enabled, and also for a
        /// Rigging.VTX_V25_AF_EXT_FRONT_REAR top frame while disabled.
        /// </summary>
        private ComboBox cbExtBar;
        private ComboBox cbFrameBot;
        /// <summary>
        /// Carries the project name, the file-name and date flags and the notes in both directions;
        /// the notes are printed as entered.
        /// </summary>
        private DlgPrint _dlgPrn;
        /// <summary>
        /// The larger of TopFrameY2 and TopFrameY5 is added to the vertical distance to give the
        /// printed highest point of a flown array with a top frame.
        /// </summary>
        private float TopFrameY2;
        private float TopFrameY5;
        /// <summary>
        /// Added to the vertical distance to give the printed lowest element, in both the feet and
        /// metre branches.
        /// </summary>
        private float _arrayMinY;

        /// <summary>
        /// Fills a single page; e.HasMorePages is never set, so the document ends after this call.
        /// Outlines come first and text later so labels sit on top of the frames, and the error
        /// banner is drawn last so it covers the plot.
        /// </summary>
        private void prnDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            const float c = 1;
            Graphics d = e.Graphics;
            StringFormat i = new StringFormat();
            int k = (int)(80 * c);    // Left margin
            int m = (int)(Fmin * c);  // Top Margin
            
            // Both transforms prepend, so a drawn point (x, y) lands at (0.92x + 80, 0.92y + m) on
            // the page when dpiX is below 120. The margins therefore stay unscaled.
            d.TranslateTransform(k, m);
            // When dpiX is 120 or more the layout is shrunk to 0.74; otherwise it is shrunk to
            // 0.92.
            if (dpiX >= 120)
            {
                d.ScaleTransform(0.74f, 0.74f);
            }
            else if (c == 1)
            {
                d.ScaleTransform(0.92f, 0.92f);
            }
            else
            {
                d.ScaleTransform(c, c);
            }

            // Get Header Image
            Bitmap n = Properties.Resources.JBLlogoPrint;
            // The logo is drawn at a tenth of its pixel size: a 1000×300 bitmap fills a 100×30
            // rectangle placed 10 units below the top margin.
            int q = n.Width;
            int r = n.Height;

            // Print Header Image

            // Print picture with resize 10% by default in order to fit it
            d.DrawImage(n, new RectangleF(0, 10, q / 10f, r / 10f));
            if (Copyright.Length == 0 || Title.Length == 0)
            {
                foreach (Attribute attribute in Assembly.GetExecutingAssembly().GetCustomAttributes(true))
                {
                    if (attribute is AssemblyCopyrightAttribute)
                        Copyright = ((AssemblyCopyrightAttribute)attribute).Copyright;
                    else if (attribute is AssemblyTitleAttribute)
                        Title = ((AssemblyTitleAttribute)attribute).Title;
                }
            }

            // Print boxes
            using (Pen bt = new Pen(Color.Black, 0.25F))
            {
                // Every value cell is outlined before any text is drawn, so the text written later
                // lands inside these frames.
                d.DrawRectangle(bt, PrOut.rProjectP);
                d.DrawRectangle(bt, PrOut.rBoxNumber);
                d.DrawRectangle(bt, PrOut.rFrPoint);
                d.DrawRectangle(bt, PrOut.rRrPoint);
                d.DrawRectangle(bt, PrOut.rRevTopFr);
                d.DrawRectangle(bt, PrOut.rSinglePoint);
                d.DrawRectangle(bt, PrOut.rTopFrType);
                d.DrawRectangle(bt, PrOut.rBottomFrType);
                d.DrawRectangle(bt, PrOut.rExtBar);
                d.DrawRectangle(bt, PrOut.rTopBoxSA);
                d.DrawRectangle(bt, PrOut.rBotBoxSA);
                d.DrawRectangle(bt, PrOut.rTotalArrSize);
                d.DrawRectangle(bt, PrOut.rTotalArrDepth);
                d.DrawRectangle(bt, PrOut.rFrPointLoad);
                d.DrawRectangle(bt, PrOut.rRrPointLoad);
                d.DrawRectangle(bt, PrOut.rTotalWeight);
                d.DrawRectangle(bt, PrOut.rAttachSpan);
                d.DrawRectangle(bt, PrOut.rHighPoint);
                d.DrawRectangle(bt, PrOut.rBottomElev);
                d.DrawRectangle(bt, PrOut.rNotes);

                // The pin grid runs from the upper pin column's left edge to the lower pin
                // column's right edge, and from the upper pin row down to the bottom of the
                // last-box cell.
                int HoleLeft = PrOut.pntUpperPin.X;
                int HoleRight = PrOut.pntLowerPin.X + PrOut.LowerPinWidth;
                int HoleTop = PrOut.pntUpperPin.Y;
                int HoleBottom = PrOut.pntLastBoxU.Y + PrOut.LastBoxUHeight;

                // The pin area is split into 26 equal rows. For example, top 100 and bottom 360
                // give 10 units per row, and the loop's 27 lines (0 to 26 inclusive) include both
                // outer edges.
                float HolesY = (HoleBottom - HoleTop) / 26f;

                // For these first-box types the grid stops at the lower pin column's left edge, so
                // only the upper pin column is ruled.
                if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
                {
                    HoleRight = PrOut.pntLowerPin.X;
                }
                else if (_dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS)
                {
                    HoleRight = PrOut.pntLowerPin.X;
                }
                for (int p3 = 0; p3 <= 26; p3++)
                {
                    float py = HoleTop + (p3 * HolesY);
                    d.DrawLine(bt, HoleLeft, py, HoleRight, py);
                }

                d.DrawLine(bt, HoleLeft, HoleTop, HoleLeft, HoleBottom);
                d.DrawLine(bt, HoleRight, HoleTop, HoleRight, HoleBottom);

                // This divider is always drawn at the lower pin column's left X. When the grid was
                // narrowed above, it falls on the right border.
                int LastLineX = PrOut.pntLowerPin.X;
                d.DrawLine(bt, LastLineX, HoleTop, LastLineX, HoleBottom);

                // The model column is ruled the same way but with 24 rows, from the first model
                // cell to the bottom of the 24th, giving 25 horizontal lines.
                HoleLeft = PrOut.pntBoxModel1.X;
                HoleRight = PrOut.pntBoxModel1.X + PrOut.BoxModel1Width;
                HoleTop = PrOut.pntBoxModel1.Y;
                HoleBottom = PrOut.pntBoxModel24.Y + PrOut.BoxModel24Height;

                HolesY = (HoleBottom - HoleTop) / 24f;

                for (int p3 = 0; p3 <= 24; p3++)
                {
                    float py = HoleTop + (p3 * HolesY);
                    d.DrawLine(bt, HoleLeft, py, HoleRight, py);
                }

                d.DrawLine(bt, HoleLeft, HoleTop, HoleLeft, HoleBottom);
                d.DrawLine(bt, HoleRight, HoleTop, HoleRight, HoleBottom);

                d.DrawRectangle(bt, PrOut.panTopFrPrintout.Bounds);
                d.DrawRectangle(bt, PrOut.panPlotPrintout.Bounds);
            } // using Pen bt = new Pen

            // Called after the outlines and before the value text, so anything drawn afterwards is
            // painted over its output.
            PrintData(d);

            // Print controls
            using (Font f1 = new Font("Arial", 9))
            {
                i.Alignment = StringAlignment.Near;

                // The box count is formatted with the invariant culture, so it does not depend on
                // the user's locale.
                DrawTextOffset(d, PrOut.rBoxNumber, _nBoxNum.ToString(CultureInfo.InvariantCulture), f1);

                // Box Rigging Configuration
                if (rbSinglePointNo.Checked)
                {
                    // Rig point numbers are printed only when rbSinglePointNo is checked;
                    // otherwise both rig point cells stay empty.
                    DrawTextOffset(d, PrOut.rFrPoint, FrontRigPoint.ToString(CultureInfo.InvariantCulture), f1);
                    // Rear points at or above a limit print as "Lower Frame". The limit is 12, or
                    // 15 when the last box is VTX_V20, so RearRigPoint 13 prints "Lower Frame" for
                    // most boxes but "13" after a VTX_V20.
                    int i2 = 12;
                    if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V20)
                    {
                        i2 = 15;
                    }
                    DrawTextOffset(d, PrOut.rRrPoint, RearRigPoint < i2 ? RearRigPoint.ToString(CultureInfo.InvariantCulture) : "Lower Frame", f1);
                }

                DrawTextOffset(d, PrOut.rRevTopFr, rbRevTopFrNo.Checked ? "No" : "Yes", f1);
                DrawTextOffset(d, PrOut.rSinglePoint, rbSinglePointYes.Checked ? "Yes" : "No", f1);

                string s1 = "";
                // Ground stacks print FramesOptions[0], the same as No_Frame. Extension variants
                // append " Front", " Rear" or " Front/Rear" to their base option. A RiggingTop
                // value with no branch here leaves s1 empty.
                if (_clusterType == ClusterType.GroundStack)
                {
                    s1 = FramesOptions[0];
                }
                else if (RiggingTop == Rigging.No_Frame) { s1 = FramesOptions[0]; } 
                else if (RiggingTop == Rigging.AF)
                {
                    s1 = "AF";
                    if ((string)cbFrameTop.SelectedItem == FramesOptions[18])
                    {
                        s1 = FramesOptions[18];
                    }
                }
                else if (RiggingTop == Rigging.SF)
                {
                    s1 = "SF";
                    if ((string)cbFrameTop.SelectedItem == FramesOptions[19])
                    {
                        s1 = FramesOptions[19];
                    }
                }
                else if (RiggingTop == Rigging.VTX_V25_AF_I) { s1 = FramesOptions[3]; }
                else if (RiggingTop == Rigging.VTX_V25_AF) { s1 = FramesOptions[4]; }
                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT) { s1 = FramesOptions[5] + " Front"; }
                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR) { s1 = FramesOptions[5] + " Rear"; }
                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR) { s1 = FramesOptions[5] + " Front/Rear"; }
                else if (RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT) { s1 = FramesOptions[6] + " Front"; }
                else if (RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR) { s1 = FramesOptions[6] + " Rear"; }
                else if (RiggingTop == Rigging.VTX_V20_AF) { s1 = FramesOptions[7]; }
                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT) { s1 = FramesOptions[8] + " Front"; }
                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR) { s1 = FramesOptions[8] + " Rear"; }
                else if (RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT) { s1 = FramesOptions[9] + " Front"; }
                else if (RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR) { s1 = FramesOptions[9] + " Rear"; }
                else if (RiggingTop == Rigging.VTX_V20_FT) { s1 = FramesOptions[10]; }
                else if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT) { s1 = FramesOptions[11] + " Front"; }
                else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR) { s1 = FramesOptions[11] + " Rear"; }
                else if (RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT) { s1 = FramesOptions[12] + " Front"; }
                else if (RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR) { s1 = FramesOptions[12] + " Rear"; }
                DrawTextOffset(d, PrOut.rTopFrType, s1, f1);

                // s1 is not cleared before this chain, so a RiggingBot value with no branch below
                // prints the top-frame text. Beyond the top-frame cases, the bottom list also
                // covers the PB, PB_AF, PB_EB, DF and DF_EB frames.
                if (RiggingBot == Rigging.No_Frame) { s1 = FramesOptions[0]; }
                else if (RiggingBot == Rigging.AF)
                {
                    s1 = "AF";
                    if ((string)cbFrameBot.SelectedItem == FramesOptions[18])
                    {
                        s1 = FramesOptions[18];
                    }
                }
                else if (RiggingBot == Rigging.SF)
                {
                    s1 = "SF";
                    if ((string)cbFrameBot.SelectedItem == FramesOptions[19])
                    {
                        s1 = FramesOptions[19];
                    }
                }
                else if (RiggingBot == Rigging.VTX_V25_AF) { s1 = FramesOptions[4]; }
                else if (RiggingBot == Rigging.VTX_V25_AF_EXT_FRONT) { s1 = FramesOptions[5] + " Front"; }
                else if (RiggingBot == Rigging.VTX_V25_AF_EXT_REAR) { s1 = FramesOptions[5] + " Rear"; }
                else if (RiggingBot == Rigging.VTX_V25_AF_2_EXT_FRONT) { s1 = FramesOptions[6] + " Front"; }
                else if (RiggingBot == Rigging.VTX_V25_AF_2_EXT_REAR) { s1 = FramesOptions[6] + " Rear"; }
                else if (RiggingBot == Rigging.VTX_V20_AF) { s1 = FramesOptions[7]; }
                else if (RiggingBot == Rigging.VTX_V20_AF_EXT_FRONT) { s1 = FramesOptions[8] + " Front"; }
                else if (RiggingBot == Rigging.VTX_V20_AF_EXT_REAR) { s1 = FramesOptions[8] + " Rear"; }
                else if (RiggingBot == Rigging.VTX_V20_AF_2_EXT_FRONT) { s1 = FramesOptions[9] + " Front"; }
                else if (RiggingBot == Rigging.VTX_V20_AF_2_EXT_REAR) { s1 = FramesOptions[9] + " Rear"; }
                else if (RiggingBot == Rigging.VTX_V20_FT) { s1 = FramesOptions[10]; }
                else if (RiggingBot == Rigging.VTX_V20_FT_EXT_FRONT) { s1 = FramesOptions[11] + " Front"; }
                else if (RiggingBot == Rigging.VTX_V20_FT_EXT_REAR) { s1 = FramesOptions[11] + " Rear"; }
                else if (RiggingBot == Rigging.VTX_V20_FT_2_EXT_FRONT) { s1 = FramesOptions[12] + " Front"; }
                else if (RiggingBot == Rigging.VTX_V20_FT_2_EXT_REAR) { s1 = FramesOptions[12] + " Rear"; }
                else if (RiggingBot == Rigging.VTX_V20_PB) { s1 = FramesOptions[13]; }
                else if (RiggingBot == Rigging.VTX_V20_PB_EB) { s1 = FramesOptions[14]; }
                else if (RiggingBot == Rigging.VTX_V25_PB) { s1 = FramesOptions[15]; }
                else if (RiggingBot == Rigging.VTX_V25_PB_AF) { s1 = FramesOptions[16]; }
                else if (RiggingBot == Rigging.VTX_V25_PB_EB) { s1 = FramesOptions[17]; }
                else if (RiggingBot == Rigging.VTX_V20_DF) { s1 = FramesOptions[21]; }
                else if (RiggingBot == Rigging.VTX_V20_DF_EB) { s1 = FramesOptions[22]; }
                DrawTextOffset(d, PrOut.rBottomFrType, s1, f1);

                // When neither condition holds, the extension bar cell is left empty.
                if (cbExtBar.Enabled)
                {
                    s1 = (string)cbExtBar.SelectedItem;
                    DrawTextOffset(d, PrOut.rExtBar, s1, f1);
                }
                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                {
                    s1 = (string)cbExtBar.SelectedItem;
                    DrawTextOffset(d, PrOut.rExtBar, s1, f1);
                }

                // Box Splay Angles
                float SA1t = -SA1;
                // Splay angles are held negated: the top value is -SA1, and the bottom value adds
                // SA_deg[1] through SA_deg[_nBoxNum-1] to it. With SA1 = 2, SA_deg[1] = 3,
                // SA_deg[2] = 4 and three boxes, SA1b = 5, printed as -5°, while the top prints
                // 2°.
                float SA1b = -SA1;

                for (int i1 = 1; i1 < _nBoxNum; i1++)
                {
                    SA1b += SA_deg[i1];
                }

                // Whole-degree values print with plain ToString and no decimals; fractional values
                // use the Form01 format.
                if (SA1t == (int)SA1t)
                {
                    DrawTextOffset(d, PrOut.rTopBoxSA, ((-SA1t).ToString()) + "°", f1);
                }
                else
                {
                    DrawTextOffset(d, PrOut.rTopBoxSA, (-SA1t).ToString(Form01) + "°", f1);
                }

                if (SA1b == (int)SA1b)
                {
                    DrawTextOffset(d, PrOut.rBotBoxSA, ((-SA1b).ToString()) + "°", f1);
                }
                else
                {
                    DrawTextOffset(d, PrOut.rBotBoxSA, (-SA1b).ToString(Form01) + "°", f1);
                }

                // Array Height, Array Depth
                DrawTextOffset(d, PrOut.rTotalArrSize, lblArrayHeight.Text, f1);
                DrawTextOffset(d, PrOut.rTotalArrDepth, lblArrayDepth.Text, f1);
                    

                // Figure Point Load Front
                if (lblFrFigPntLoad.Text.Length > 0)
                {
                    // The front load cell falls back to lblFrPntMsg only when the load label is
                    // empty and the message is something other than the invalid-CG text.
                    DrawTextOffset(d, PrOut.rFrPointLoad, lblFrFigPntLoad.Text, f1);
                }
                else if (lblFrPntMsg.Text.Length > 0 && lblFrPntMsg.Text != "Invalid CG Location")
                {
                    DrawTextOffset(d, PrOut.rFrPointLoad, lblFrPntMsg.Text, f1);
                }

                // Figure Point Load Rear
                if (lblRrFigPntLoad.Text.Length > 0)
                {
                    // The rear load cell has no fallback and stays empty when its label is empty.
                    DrawTextOffset(d, PrOut.rRrPointLoad, lblRrFigPntLoad.Text, f1);
                }

                // Total Array Weight, Attachment Span
                DrawTextOffset(d, PrOut.rTotalWeight, lblTotalWeightSusp.Text, f1);
                DrawTextOffset(d, PrOut.rAttachSpan, lblRigPntSpan.Text, f1);

                // Lowest Array Element, Highest Array Element
                if (UnitsFeet)
                {
                    // Feet mode: the lowest element is _verDist + _arrayMinY, so _verDist 30 and
                    // _arrayMinY 2.5 print "32.5 ft".
                    float tdistTop = _verDist + _arrayMinY;
                    DrawTextOffset(d, PrOut.rBottomElev, tdistTop.ToString(Form01) + " ft", f1);

                    // A flown array whose RiggingTop sorts after No_Frame adds the larger frame
                    // height, e.g. 30 + max(1.2, 0.8) = 31.2 ft. Frameless flown arrays and ground
                    // stacks print _verDist alone.
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (RiggingTop > Rigging.No_Frame)
                        {
                            if (TopFrameY2 > TopFrameY5)
                            {
                                tdistTop = _verDist + TopFrameY2;
                            }
                            else
                            {
                                tdistTop = _verDist + TopFrameY5;
                            }
                        }
                        else
                        {
                            tdistTop = _verDist;
                        }
                    }
                    else
                    {
                        tdistTop = _verDist;
                    }
                    DrawTextOffset(d, PrOut.rHighPoint, tdistTop.ToString(Form01) + " ft", f1);
                }
                else
                {
                    // Metric mode divides _verDist by M2Ft, then adds _arrayMinY and the frame
                    // heights unconverted, exactly as the feet branch does.
                    float tdistTop = _verDist / M2Ft + _arrayMinY;
                    DrawTextOffset(d, PrOut.rBottomElev, tdistTop.ToString(Form01) + " m", f1);

                    if (_clusterType == ClusterType.Flown)
                    {
                        if (RiggingTop > Rigging.No_Frame)
                        {
                            if (TopFrameY2 > TopFrameY5)
                            {
                                tdistTop = _verDist / M2Ft + TopFrameY2;
                            }
                            else
                            {
                                tdistTop = _verDist / M2Ft + TopFrameY5;
                            }
                        }
                        else
                        {
                            tdistTop = _verDist / M2Ft;
                        }
                    }
                    else
                    {
                        tdistTop = _verDist / M2Ft;
                    }
                    DrawTextOffset(d, PrOut.rHighPoint, tdistTop.ToString(Form01) + " m", f1);
                }

                i.Alignment = StringAlignment.Center;

                // Upper Box Models & Lower Box Models for VTX_V20 cabinets
                if (RiggingTop < Rigging.VTX_V25_AF_I)
                {
                    // Applies when RiggingTop sorts below VTX_V25_AF_I and the first or last box
                    // is a V25_CS type. Row 0 prints the PrOut pin text; each later row prints
                    // both pin cells for a VTX_S28 box, or the tbSA_ArrA splay text for any other
                    // box.
                    if (_dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS ||
                        (_nBoxNum > 0 && (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_CS || _dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_II_CS )))
                    {
                        if (_dataTM[0] == BoxTypes.VTX_S28)
                        {
                            DrawTextOffset(d, PrOut.tbBoxUArr[0].Bounds, PrOut.tbBoxUArr[0].Text, f1);
                            DrawTextOffset(d, PrOut.tbBoxLArr[0].Bounds, PrOut.tbBoxLArr[0].Text, f1);
                        }
                        else
                        {
                            DrawTextOffset(d, PrOut.tbBoxUArr[0].Bounds, PrOut.tbBoxUArr[0].Text, f1);
                        }
                        for (int i3 = 1; i3 < _nBoxNum; i3++)
                        {
                            if (_dataTM[i3]==BoxTypes.VTX_S28)
                            {
                                DrawTextOffset(d, PrOut.tbBoxUArr[i3].Bounds, PrOut.tbBoxUArr[i3].Text, f1);
                                DrawTextOffset(d, PrOut.tbBoxLArr[i3].Bounds, PrOut.tbBoxLArr[i3].Text, f1);
                            }
                            else
                            {
                                DrawTextOffset(d, PrOut.tbBoxUArr[i3].Bounds, tbSA_ArrA[i3].Text, f1);
                            }
                        }
                    }
                    else if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
                    {
                        // With a VTX_V20 or VTX_S25 first box, row 0 gets its pin text only when
                        // the array is flown, while rows from 1 onwards always show splay text.
                        if (_clusterType == ClusterType.Flown)
                        {
                            DrawTextOffset(d, PrOut.tbBoxUArr[0].Bounds, PrOut.tbBoxUArr[0].Text, f1);
                        }
                        for (int i3 = 1; i3 < _nBoxNum; i3++)
                        {
                            DrawTextOffset(d, PrOut.tbBoxUArr[i3].Bounds, tbSA_ArrA[i3].Text, f1);
                        }
                    }
                    else
                    {
                        // Any other first-box type prints both the upper and lower pin cells from
                        // PrOut for every box.
                        for (int i3 = 0; i3 < _nBoxNum; i3++)
                        {
                            DrawTextOffset(d, PrOut.tbBoxUArr[i3].Bounds, PrOut.tbBoxUArr[i3].Text, f1);
                            DrawTextOffset(d, PrOut.tbBoxLArr[i3].Bounds, PrOut.tbBoxLArr[i3].Text, f1);
                        }
                    }
                }
                else // Top Rigging Is By Frame
                {
                    // With a framed top, row 0 shows its pin text and every later row shows the
                    // splay text.
                    DrawTextOffset(d, PrOut.tbBoxUArr[0].Bounds, PrOut.tbBoxUArr[0].Text, f1);
                    for (int i3 = 1; i3 < _nBoxNum; i3++)
                    {
                        DrawTextOffset(d, PrOut.tbBoxUArr[i3].Bounds, tbSA_ArrA[i3].Text, f1);
                    }
                }


                // The last upper cell is blank for no bottom frame, for both DF frames, and for
                // the enum range VTX_V20_PB to VTX_V25_PB_EB. Ground stacks with other bottom
                // rigging print a fixed "10" when RiggingBot is from SF through VTX_V20_PB, unless
                // the last box type sends them to strLastBoxU first.
                if (RiggingBot == Rigging.No_Frame ||
                    RiggingBot == Rigging.VTX_V20_DF || RiggingBot == Rigging.VTX_V20_DF_EB || 
                    RiggingBot >= Rigging.VTX_V20_PB && RiggingBot <= Rigging.VTX_V25_PB_EB)
                {
                    DrawTextOffset(d, PrOut.LastBoxU, "", f1);
                }
                else
                {
                    if (_clusterType == ClusterType.GroundStack &&
                        (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V20 || _dataTM[_nBoxNum - 1] == BoxTypes.VTX_S25))
                    {
                        DrawTextOffset(d, PrOut.LastBoxU, strLastBoxU, f1);
                    }
                    else if (_clusterType == ClusterType.GroundStack &&
                             (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_CS || 
                              _dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_II_CS ||
                              _dataTM[_nBoxNum - 1] == BoxTypes.VTX_S28))
                    {
                        DrawTextOffset(d, PrOut.LastBoxU, strLastBoxU, f1);
                    }
                    else if (_clusterType == ClusterType.GroundStack && 
                        RiggingBot >= Rigging.SF && RiggingBot <= Rigging.VTX_V20_PB)
                    {
                        DrawTextOffset(d, PrOut.LastBoxU, "10", f1);
                    }
                    else
                    {
                        DrawTextOffset(d, PrOut.LastBoxU, strLastBoxU, f1);
                    }
                }

                // The last lower cell is blank for single-point rigging and for the same
                // bottom-frame set that blanks the upper cell.
                if (rbSinglePointYes.Checked)    // Single Point Rigging
                {
                    DrawTextOffset(d, PrOut.LastBoxL, "", f1);
                }
                else if (RiggingBot == Rigging.No_Frame ||
                    RiggingBot == Rigging.VTX_V20_DF || RiggingBot == Rigging.VTX_V20_DF_EB || RiggingBot >= Rigging.VTX_V20_PB &&
                        RiggingBot <= Rigging.VTX_V25_PB_EB)
                {
                    DrawTextOffset(d, PrOut.LastBoxL, "", f1);
                }
                else
                {
                    if (_nBoxNum > 0)
                    {
                        // i2 indexes _data.Lopin19 by the last box's model number.
                        int i2 = GetBoxModelNum(_dataTM[_nBoxNum - 1]);

                        // A star suffix marks a VT4886 last box or a flown AF/AF array. The double
                        // star needs a top AF with a bottom SF, which rules out the AF/AF case, so
                        // it appears only with a VT4886 last box.
                        if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4886 ||
                            (_clusterType == ClusterType.Flown && RiggingTop == Rigging.AF && RiggingBot == Rigging.AF))
                        {
                            if (RiggingTop == Rigging.AF && RiggingBot == Rigging.SF)
                            {
                                DrawTextOffset(d, PrOut.LastBoxL, _data.Lopin19[i2] + "**", f1);
                            }
                            else
                            {
                                DrawTextOffset(d, PrOut.LastBoxL, _data.Lopin19[i2] + "*", f1);
                            }
                        }
                        else if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V20 || 
                            _dataTM[_nBoxNum - 1] == BoxTypes.VTX_S25 ||
                            _dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_CS || 
                            _dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_II_CS || 
                            _dataTM[_nBoxNum - 1] == BoxTypes.VTX_S28)
                        {
                            // These last-box types leave the lower pin cell blank.
                            DrawTextOffset(d, PrOut.LastBoxL, "", f1);
                        }
                        else
                        {
                            // Other boxes print "Block" when RiggingBot sorts at or after SF;
                            // otherwise they print the pin value.
                            DrawTextOffset(d, PrOut.LastBoxL, (RiggingBot >= Rigging.SF) ? "Block" : _data.Lopin19[i2], f1);
                        }
                    }
                }

                for (int i2 = 0; i2 < _nBoxNum; i2++)
                {
                    // Reads Items[SelectedIndex], so every box combo up to _nBoxNum-1 must have a
                    // selection before printing.
                    DrawTextOffset(d, PrOut.tbBoxModelArr[i2].Bounds, (string)cbBoxArr[i2].Items[cbBoxArr[i2].SelectedIndex], f1);
                }

                i.Alignment = StringAlignment.Near;
                DrawTextOffset(d, PrOut.rNotes, _dlgPrn.strNotes, f1);
            } // using Font f1 = new Font("Arial", 9F);


            // Warning
            using (Font f2 = new Font("Arial", 9, FontStyle.Bold))
            {
                // The invalid-CG text is drawn in the front load cell, shifted by 2,2 inside it.
                if (lblFrPntMsg.Text.Length > 0 && lblFrPntMsg.Text == "Invalid CG Location")
                {
                    Rectangle rt = PrOut.rFrPointLoad;
                    rt.Offset(2, 2);
                    d.DrawString(lblFrPntMsg.Text, f2, Brushes.Red, rt, i);
                }
            } // using Font f2 = new Font("Arial", 9, FontStyle.Bold)


            using (Font f3 = new Font("Arial", 10, FontStyle.Bold))
            {
                // The caption is centred across the top-frame panel; LineAlignment is left at its
                // default, so the caption sits at the panel's top.
                i.Alignment = StringAlignment.Center;
                d.DrawString("Top Frame Attachment Location", f3, Brushes.Black, PrOut.panTopFrPrintout.Bounds, i);
            } // using Font f3 = new Font("Arial", 10, FontStyle.Bold)

            // Anti-aliasing covers only the two diagrams and is restored afterwards.
            // PixelOffsetMode stays Half for the rest of the page, including the banner.
            SmoothingMode sm1 = d.SmoothingMode;
            d.SmoothingMode = SmoothingMode.AntiAlias;
            d.PixelOffsetMode = PixelOffsetMode.Half;

            // i still carries the Center alignment set for the caption.
            DrawTopFrame(d, PrOut.panTopFrPrintout.Bounds, i);
            DrawBoxes(d, PrOut.panPlotPrintout.Bounds);

            d.SmoothingMode = sm1;

            if (_bTourMgrError)
            {
                ErrMessage = strTourMgrError;
            }

            // This flag is checked second, so its message wins when both flags are set. A
            // non-empty ErrMessage is printed even when neither flag is set.
            if (_bTourMgrGroupError)
            {
                ErrMessage = strTourMgrGroupError;
            }

            if (ErrMessage.Length > 0)
            {
                DataChanged();
                // ERROR MESSAGE
                using (Font f10 = new Font("Arial", 8, FontStyle.Bold))
                {
                    i.Alignment = StringAlignment.Center;
                    // The banner is a white strip 40% down the plot panel, inset 10 units on each
                    // side and a twentieth of the panel high. A 500×400 panel gives a 480×20 strip
                    // at Y+160, with the text centred on X+250.
                    d.FillRectangle(new SolidBrush(Color.White), new Rectangle(PrOut.pntPlotPrintout.X + 10,
                        PrOut.pntPlotPrintout.Y + PrOut.panPlotPrintoutHeight * 4 / 10, PrOut.panPlotPrintoutWidth - 20, PrOut.panPlotPrintoutHeight / 20));
                    d.DrawString(ErrMessage, f10, Brushes.Red, new PointF(PrOut.pntPlotPrintout.X + PrOut.panPlotPrintoutWidth / 2,
                        PrOut.pntPlotPrintout.Y + PrOut.panPlotPrintoutHeight * 4 / 10), i);
                }
            }
        }

        private void PrintPrev()
        {
            // Preview takes its options straight from _dlgPrn without showing it, then reloads the
            // layout before attaching the document.
            bPrFileName = _dlgPrn.bPrFileName;
            bPrDate = _dlgPrn.bPrDate;

            stProject = _dlgPrn.strProject;
            tbProjectA.Text = stProject;
            tbProjectM.Text = stProject;
            PrintOutReload();
            try
            {
                // The document name is the fixed title, with " - " and FileName appended when
                // FileName is not empty.
                _prevDlg.Document = _prnDoc;
                if (FileName.Length == 0)
                {
                    _prevDlg.Document.DocumentName = "DRADETIA Line Array Calculator" ;
                }
                else
                {
                    _prevDlg.Document.DocumentName = "DRADETIA Line Array Calculator - " + FileName;
                }
                _prevDlg.WindowState = FormWindowState.Maximized;
                // The preview is modal and maximized. Any exception raised while showing it
                // appears with its full text in a message box instead of propagating.
                _prevDlg.ShowDialog();
            }
            catch (Exception p1)
            {
                MessageBox.Show(p1.ToString());
            }
        }

        private void Printout()
        {
            // Returns at once while a previous call still has its dialogs open.
            if (bBusyOP)
            {
                return;
            }
            bBusyOP = true;

            // Current options are pushed into the dialog so it opens with the last choices; they
            // are read back only on OK.
            _dlgPrn.strProject = stProject;
            _dlgPrn.bPrFileName = bPrFileName;
            _dlgPrn.bPrDate = bPrDate;

            if (_dlgPrn.ShowDialog() == DialogResult.OK)
            {
                stProject = _dlgPrn.strProject;
                tbProjectA.Text = stProject;
                tbProjectM.Text = stProject;

                bPrFileName = _dlgPrn.bPrFileName;
                bPrDate = _dlgPrn.bPrDate;
                // The layout is reloaded before the printer dialog, so page drawing reads the
                // refreshed PrOut.
                PrintOutReload();
                _prnDlg.Document = _prnDoc;
                if (FileName.Length == 0)
                {
                    _prnDlg.Document.DocumentName = "DRADETIA Line Array Calculator";
                }
                else
                {
                    _prnDlg.Document.DocumentName = "DRADETIA Line Array Calculator - " + FileName;
                }

                // Printing happens only if both the options dialog and the printer dialog return
                // OK; cancelling either prints nothing.
                if (_prnDlg.ShowDialog() == DialogResult.OK)
                {
                    _prnDoc.Print();
                }
            }
            // Cleared on both the cancelled and the printed path, so the next call can proceed.
            bBusyOP = false;
        }

        private void DlgPrn_Preview(object sender, EventArgs e)
        {
            PrintPrev();
            // ShowDialog in PrintPrev blocks, so panelTextA is redrawn only after the preview
            // window closes.
            panelTextA.Refresh();
        }

        /// <summary>
        /// A _nUnits value of 1 selects feet; any other value takes the metric branches of the page
        /// handler.
        /// </summary>
        public bool UnitsFeet => _nUnits == 1;
    } // public partial class LAC : Form
}
