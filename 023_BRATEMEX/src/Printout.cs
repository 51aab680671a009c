/*
 * Lays out a fixed page of captions and read-only value boxes for a suspended box array: project
 * and frame data, a column of 24 between-box rows with upper-pin and lower-pin values, a matching
 * column of 24 box models, two plot panels, notes and footer text. The constructor must run
 * InitializeComponent before anything else, because that is where every control field is created;
 * only then are the per-box controls gathered into five 24-slot arrays so callers can address box
 * n by index n-1. Most public members hand back the live position, bounds or size of one control,
 * or the control itself, so other code can read where each value sits on the form or restyle a
 * caption. Nothing is cached: each getter reads the control at the moment it is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BRATEMEX
{
    /// <summary>
    /// Form sized to a 1008 by 854 client area, with every control placed at hard-coded pixel
    /// coordinates; with AutoScaleMode set to Font, the positions the getters report may differ
    /// from those raw numbers once the form is scaled.
    /// </summary>
    class Printout : System.Windows.Forms.Form
    {
        /// <summary>
        /// Upper-pin value boxes, one per box row; slot 0 is the "Top Frame to Box #1" row and slot
        /// 23 the "Box #23 to Box #24" row, all at x 230.
        /// </summary>
        public System.Windows.Forms.TextBox[] tbBoxUArr;
        /// <summary>
        /// Lower-pin value boxes in the same row order as tbBoxUArr, all at x 319, so tbBoxUArr[i]
        /// and tbBoxLArr[i] always sit on the same row.
        /// </summary>
        public System.Windows.Forms.TextBox[] tbBoxLArr;
        /// <summary>
        /// Box model value boxes at x 483; slot i is box i+1, and the row for slot i lines up with
        /// row i of the pin arrays.
        /// </summary>
        public System.Windows.Forms.TextBox[] tbBoxModelArr;
        /// <summary>
        /// Row captions for the pin columns, slot i matching tbBoxUArr[i] and tbBoxLArr[i].
        /// </summary>
        public System.Windows.Forms.Label[] BoxArr;
        /// <summary>
        /// Captions "Box #1:" through "Box #24:" beside tbBoxModelArr, slot for slot.
        /// </summary>
        public System.Windows.Forms.Label[] BoxModelArr;

        /// <summary>
        /// Only disposed by Dispose when it is non-null; the constructor never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblLastBox;
        private System.Windows.Forms.Label lblMess1;
        private System.Windows.Forms.Label lblMess2;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Row captions run one box behind their number: lblBox1 reads "Top Frame to Box #1" and
        /// lblBoxN reads "Box #N-1 to Box #N", so each row describes the joint above box N.
        /// </summary>
        private System.Windows.Forms.Label lblBox1, lblBox2, lblBox3, lblBox4, lblBox5, lblBox6,
            lblBox7, lblBox8, lblBox9, lblBox10, lblBox11, lblBox12, lblBox13, lblBox14, lblBox15,
            lblBox16, lblBox17, lblBox18, lblBox19, lblBox20, lblBox21, lblBox22, lblBox23, lblBox24;

        /// <summary>
        /// Captions for the model column, placed on the same y as the matching lblBox row.
        /// </summary>
        private System.Windows.Forms.Label lblBoxModel1, lblBoxModel2, lblBoxModel3, lblBoxModel4,
            lblBoxModel5, lblBoxModel6, lblBoxModel7, lblBoxModel8, lblBoxModel9, lblBoxModel10,
            lblBoxModel11, lblBoxModel12, lblBoxModel13, lblBoxModel14, lblBoxModel15, lblBoxModel16,
            lblBoxModel17, lblBoxModel18, lblBoxModel19, lblBoxModel20, lblBoxModel21, lblBoxModel22,
            lblBoxModel23, lblBoxModel24;

        private System.Windows.Forms.Label lblHingeBar;
        private System.Windows.Forms.Label lblBottomElev;
        private System.Windows.Forms.Label lblHighPoint;
        private System.Windows.Forms.Label lblAttachSpan;
        private System.Windows.Forms.Label lblTotalWeight;
        private System.Windows.Forms.Label lblRrPointLoad;
        private System.Windows.Forms.Label lblFrPointLoad;
        private System.Windows.Forms.Label lblTotalArrDepth;
        private System.Windows.Forms.Label lblTotalArrSize;
        private System.Windows.Forms.Label lblTopBoxSA;
        private System.Windows.Forms.Label lblBotBoxSA;
        private System.Windows.Forms.Label lblBottomFrType;
        private System.Windows.Forms.Label lblTopFrType;
        private System.Windows.Forms.Label lblSinglePoint;
        private System.Windows.Forms.Label lblRevTopFr;
        private System.Windows.Forms.Label lblRrPoint;
        private System.Windows.Forms.Label lblFrPoint;
        private System.Windows.Forms.Label lblBoxNumber;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.Label lblExtBar;

        /// <summary>
        /// Upper-pin value boxes, created by CreateReadOnlyTextBox with centered text; rows step
        /// about 18 pixels, from y 264 for box 1 to y 679 for box 24.
        /// </summary>
        private System.Windows.Forms.TextBox tbBox1U, tbBox2U, tbBox3U, tbBox4U, tbBox5U, tbBox6U,
            tbBox7U, tbBox8U, tbBox9U, tbBox10U, tbBox11U, tbBox12U, tbBox13U, tbBox14U, tbBox15U,
            tbBox16U, tbBox17U, tbBox18U, tbBox19U, tbBox20U, tbBox21U, tbBox22U, tbBox23U, tbBox24U;

        /// <summary>
        /// Lower-pin value boxes, same rows as the U boxes but at x 319.
        /// </summary>
        private System.Windows.Forms.TextBox tbBox1L, tbBox2L, tbBox3L, tbBox4L, tbBox5L, tbBox6L,
            tbBox7L, tbBox8L, tbBox9L, tbBox10L, tbBox11L, tbBox12L, tbBox13L, tbBox14L, tbBox15L,
            tbBox16L, tbBox17L, tbBox18L, tbBox19L, tbBox20L, tbBox21L, tbBox22L, tbBox23L, tbBox24L;

        /// <summary>
        /// Model value boxes, 115 wide at x 483, on the same rows as the pin boxes.
        /// </summary>
        private System.Windows.Forms.TextBox tbBoxModel1, tbBoxModel2, tbBoxModel3, tbBoxModel4,
            tbBoxModel5, tbBoxModel6, tbBoxModel7, tbBoxModel8, tbBoxModel9, tbBoxModel10,
            tbBoxModel11, tbBoxModel12, tbBoxModel13, tbBoxModel14, tbBoxModel15, tbBoxModel16,
            tbBoxModel17, tbBoxModel18, tbBoxModel19, tbBoxModel20, tbBoxModel21, tbBoxModel22,
            tbBoxModel23;
        /// <summary>
        /// Unlike the other 23 model boxes this one is public; pntBoxModel24 and BoxModel24Height
        /// also read it.
        /// </summary>
        public System.Windows.Forms.TextBox tbBoxModel24;

        /// <summary>
        /// Extra pin row below box 24 at y 696, with no slot in tbBoxUArr; it is reached only
        /// through pntLastBoxU, LastBoxUHeight and LastBoxU.
        /// </summary>
        private System.Windows.Forms.TextBox tbLastBoxU;
        /// <summary>
        /// Lower-pin partner of tbLastBoxU at x 319, reached through LastBoxL and pntLastBoxL.
        /// </summary>
        private System.Windows.Forms.TextBox tbLastBoxL;
        /// <summary>
        /// Column heading box reading "Upper Pin" at (230, 245); its location and width define the
        /// x range that the U value boxes fill.
        /// </summary>
        private System.Windows.Forms.TextBox tbUpperPin;
        /// <summary>
        /// Column heading box reading "Lower Pin" at (319, 245), 90 wide, heading the L value
        /// boxes.
        /// </summary>
        private System.Windows.Forms.TextBox tbLowerPin;
        private System.Windows.Forms.TextBox tbBottomElev;
        private System.Windows.Forms.TextBox tbHighPoint;
        private System.Windows.Forms.TextBox tbAttachSpan;
        private System.Windows.Forms.TextBox tbTotalWeight;
        private System.Windows.Forms.TextBox tbRrPointLoad;
        private System.Windows.Forms.TextBox tbFrPointLoad;
        private System.Windows.Forms.TextBox tbTotalArrDepth;
        private System.Windows.Forms.TextBox tbTotalArrSize;
        private System.Windows.Forms.TextBox tbTopBoxSA;
        private System.Windows.Forms.TextBox tbBotBoxSA;
        private System.Windows.Forms.TextBox tbBottomFrType;
        private System.Windows.Forms.TextBox tbTopFrType;
        private System.Windows.Forms.TextBox tbSinglePoint;
        private System.Windows.Forms.TextBox tbRevTopFr;
        private System.Windows.Forms.TextBox tbRrPoint;
        private System.Windows.Forms.TextBox tbFrPoint;
        private System.Windows.Forms.TextBox tbBoxNumber;
        private System.Windows.Forms.TextBox tbNotes;
        private System.Windows.Forms.TextBox tbProjectP;
        private System.Windows.Forms.TextBox tbExtBar;

        /// <summary>
        /// Picture box at the top left with AutoSize mode, so its size follows whatever image it is
        /// given.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox2;
        /// <summary>
        /// Larger plot area, 340 by 360 at (612, 354), exposed as a Panel through panPlotPrintout.
        /// </summary>
        private DoubleBufferPanel panelPlotPrintout;
        /// <summary>
        /// Smaller plot area, 340 by 80 at (612, 260), holding the "Top Frame Attachment Location"
        /// heading label; exposed through panTopFrPrintout.
        /// </summary>
        private DoubleBufferPanel panelTopFrPrintout;

        //-------------------------------------------------------------------------
        // Constructor function
        //
        public Printout()
        {
            // Must come first: it creates every control field, and the array fill below would
            // store nulls if it ran before this.
            InitializeComponent();

            // If an allocation fails, a message box reports it and the return below skips the
            // whole fill, so the arrays may then be null or empty.
            try
            {
                this.tbBoxUArr = new System.Windows.Forms.TextBox[24];
                this.tbBoxLArr = new System.Windows.Forms.TextBox[24];
                this.tbBoxModelArr = new System.Windows.Forms.TextBox[24];
                this.BoxArr = new System.Windows.Forms.Label[24];
                this.BoxModelArr = new System.Windows.Forms.Label[24];
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error init data. Reason: " + ex.Message, "ERROR",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //set the text box array
            this.tbBoxUArr[0] = this.tbBox1U;  //Box 1...
            // Slot index is box number minus one, e.g. slot 1 holds tbBox2U, the "Box #1 to Box
            // #2" row.
            this.tbBoxUArr[1] = this.tbBox2U;
            this.tbBoxUArr[2] = this.tbBox3U;
            this.tbBoxUArr[3] = this.tbBox4U;
            this.tbBoxUArr[4] = this.tbBox5U;
            this.tbBoxUArr[5] = this.tbBox6U;
            this.tbBoxUArr[6] = this.tbBox7U;
            this.tbBoxUArr[7] = this.tbBox8U;
            this.tbBoxUArr[8] = this.tbBox9U;
            this.tbBoxUArr[9] = this.tbBox10U;
            this.tbBoxUArr[10] = this.tbBox11U;
            this.tbBoxUArr[11] = this.tbBox12U;
            this.tbBoxUArr[12] = this.tbBox13U;
            this.tbBoxUArr[13] = this.tbBox14U;
            this.tbBoxUArr[14] = this.tbBox15U;
            this.tbBoxUArr[15] = this.tbBox16U;
            this.tbBoxUArr[16] = this.tbBox17U;
            this.tbBoxUArr[17] = this.tbBox18U;
            this.tbBoxUArr[18] = this.tbBox19U;
            this.tbBoxUArr[19] = this.tbBox20U;
            this.tbBoxUArr[20] = this.tbBox21U;
            this.tbBoxUArr[21] = this.tbBox22U;
            this.tbBoxUArr[22] = this.tbBox23U;
            this.tbBoxUArr[23] = this.tbBox24U; // ... through Box 24.

            //set the text box array
            this.tbBoxLArr[0] = this.tbBox1L;  //Box 1...
            // Same order as tbBoxUArr, so both pin arrays index the same row.
            this.tbBoxLArr[1] = this.tbBox2L;
            this.tbBoxLArr[2] = this.tbBox3L;
            this.tbBoxLArr[3] = this.tbBox4L;
            this.tbBoxLArr[4] = this.tbBox5L;
            this.tbBoxLArr[5] = this.tbBox6L;
            this.tbBoxLArr[6] = this.tbBox7L;
            this.tbBoxLArr[7] = this.tbBox8L;
            this.tbBoxLArr[8] = this.tbBox9L;
            this.tbBoxLArr[9] = this.tbBox10L;
            this.tbBoxLArr[10] = this.tbBox11L;
            this.tbBoxLArr[11] = this.tbBox12L;
            this.tbBoxLArr[12] = this.tbBox13L;
            this.tbBoxLArr[13] = this.tbBox14L;
            this.tbBoxLArr[14] = this.tbBox15L;
            this.tbBoxLArr[15] = this.tbBox16L;
            this.tbBoxLArr[16] = this.tbBox17L;
            this.tbBoxLArr[17] = this.tbBox18L;
            this.tbBoxLArr[18] = this.tbBox19L;
            this.tbBoxLArr[19] = this.tbBox20L;
            this.tbBoxLArr[20] = this.tbBox21L;
            this.tbBoxLArr[21] = this.tbBox22L;
            this.tbBoxLArr[22] = this.tbBox23L;
            this.tbBoxLArr[23] = this.tbBox24L; // ... through Box 24.

            //set the text box array
            this.tbBoxModelArr[0] = this.tbBoxModel1;  //Box 1...
            // Slot 23 holds tbBoxModel24, the same control pntBoxModel24 reads.
            this.tbBoxModelArr[1] = this.tbBoxModel2;
            this.tbBoxModelArr[2] = this.tbBoxModel3;
            this.tbBoxModelArr[3] = this.tbBoxModel4;
            this.tbBoxModelArr[4] = this.tbBoxModel5;
            this.tbBoxModelArr[5] = this.tbBoxModel6;
            this.tbBoxModelArr[6] = this.tbBoxModel7;
            this.tbBoxModelArr[7] = this.tbBoxModel8;
            this.tbBoxModelArr[8] = this.tbBoxModel9;
            this.tbBoxModelArr[9] = this.tbBoxModel10;
            this.tbBoxModelArr[10] = this.tbBoxModel11;
            this.tbBoxModelArr[11] = this.tbBoxModel12;
            this.tbBoxModelArr[12] = this.tbBoxModel13;
            this.tbBoxModelArr[13] = this.tbBoxModel14;
            this.tbBoxModelArr[14] = this.tbBoxModel15;
            this.tbBoxModelArr[15] = this.tbBoxModel16;
            this.tbBoxModelArr[16] = this.tbBoxModel17;
            this.tbBoxModelArr[17] = this.tbBoxModel18;
            this.tbBoxModelArr[18] = this.tbBoxModel19;
            this.tbBoxModelArr[19] = this.tbBoxModel20;
            this.tbBoxModelArr[20] = this.tbBoxModel21;
            this.tbBoxModelArr[21] = this.tbBoxModel22;
            this.tbBoxModelArr[22] = this.tbBoxModel23;
            this.tbBoxModelArr[23] = this.tbBoxModel24; // ... through Box 24.

            //set the label array
            this.BoxArr[0] = this.lblBox1;  //Box 1...
            // Captions in the same row order as the two pin arrays.
            this.BoxArr[1] = this.lblBox2;
            this.BoxArr[2] = this.lblBox3;
            this.BoxArr[3] = this.lblBox4;
            this.BoxArr[4] = this.lblBox5;
            this.BoxArr[5] = this.lblBox6;
            this.BoxArr[6] = this.lblBox7;
            this.BoxArr[7] = this.lblBox8;
            this.BoxArr[8] = this.lblBox9;
            this.BoxArr[9] = this.lblBox10;
            this.BoxArr[10] = this.lblBox11;
            this.BoxArr[11] = this.lblBox12;
            this.BoxArr[12] = this.lblBox13;
            this.BoxArr[13] = this.lblBox14;
            this.BoxArr[14] = this.lblBox15;
            this.BoxArr[15] = this.lblBox16;
            this.BoxArr[16] = this.lblBox17;
            this.BoxArr[17] = this.lblBox18;
            this.BoxArr[18] = this.lblBox19;
            this.BoxArr[19] = this.lblBox20;
            this.BoxArr[20] = this.lblBox21;
            this.BoxArr[21] = this.lblBox22;
            this.BoxArr[22] = this.lblBox23;
            this.BoxArr[23] = this.lblBox24; // ... through Box 24.

            //set the label array
            this.BoxModelArr[0] = this.lblBoxModel1;  //Box 1...
            // Model captions in the same order as tbBoxModelArr.
            this.BoxModelArr[1] = this.lblBoxModel2;
            this.BoxModelArr[2] = this.lblBoxModel3;
            this.BoxModelArr[3] = this.lblBoxModel4;
            this.BoxModelArr[4] = this.lblBoxModel5;
            this.BoxModelArr[5] = this.lblBoxModel6;
            this.BoxModelArr[6] = this.lblBoxModel7;
            this.BoxModelArr[7] = this.lblBoxModel8;
            this.BoxModelArr[8] = this.lblBoxModel9;
            this.BoxModelArr[9] = this.lblBoxModel10;
            this.BoxModelArr[10] = this.lblBoxModel11;
            this.BoxModelArr[11] = this.lblBoxModel12;
            this.BoxModelArr[12] = this.lblBoxModel13;
            this.BoxModelArr[13] = this.lblBoxModel14;
            this.BoxModelArr[14] = this.lblBoxModel15;
            this.BoxModelArr[15] = this.lblBoxModel16;
            this.BoxModelArr[16] = this.lblBoxModel17;
            this.BoxModelArr[17] = this.lblBoxModel18;
            this.BoxModelArr[18] = this.lblBoxModel19;
            this.BoxModelArr[19] = this.lblBoxModel20;
            this.BoxModelArr[20] = this.lblBoxModel21;
            this.BoxModelArr[21] = this.lblBoxModel22;
            this.BoxModelArr[22] = this.lblBoxModel23;
            this.BoxModelArr[23] = this.lblBoxModel24; // ... through Box 24.
        }

        //-------------------------------------------------------------------------
        // Clean up any resources being used.
        //
        protected override void Dispose(bool disposing)
        {
            // Disposes components only on an explicit Dispose call (disposing true) and when a
            // container was set; the base call then disposes the form and the controls it owns.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //-------------------------------------------------------------------------
        // Creates a bold, right aligned caption label
        //
        private static Label CreateBoldLabel(string name, int x, int y, int width, int tabIndex, string text)
        {
            // With AutoSize on, the label resizes to fit its text, so the width passed in is only
            // the starting size; the getters later report the fitted size.
            Label label = new Label();
            label.AutoSize = true;
            // Every call builds its own 9 pt bold Arial font instance for its label.
            label.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label.Location = new Point(x, y);
            label.Name = name;
            label.Size = new Size(width, 15);
            label.TabIndex = tabIndex;
            label.Text = text;
            // Right alignment together with hand-picked x positions makes each caption end just
            // left of its value box.
            label.TextAlign = ContentAlignment.MiddleRight;
            return label;
        }

        //-------------------------------------------------------------------------
        // Creates a white, read only value text box
        //
        private static TextBox CreateReadOnlyTextBox(string name, int x, int y, int width, int tabIndex, bool centered)
        {
            // Used for every computed value on the page; callers pass centered as true for the pin
            // and model columns and false for the data fields.
            TextBox textBox = new TextBox();
            // Set explicitly because a read-only TextBox would otherwise take the grey control
            // background.
            textBox.BackColor = Color.White;
            textBox.Location = new Point(x, y);
            textBox.Name = name;
            textBox.ReadOnly = true;
            textBox.Size = new Size(width, 20);
            textBox.TabIndex = tabIndex;
            // When false the box keeps the default left alignment.
            if (centered)
            {
                textBox.TextAlign = HorizontalAlignment.Center;
            }
            return textBox;
        }

        //-------------------------------------------------------------------------
        // Builds the layout of the printout page
        //
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Printout));
            this.lblDate = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblMess1 = new System.Windows.Forms.Label();
            this.lblMess2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbUpperPin = new System.Windows.Forms.TextBox();
            this.tbLowerPin = new System.Windows.Forms.TextBox();
            this.tbBoxNumber = new System.Windows.Forms.TextBox();
            this.tbNotes = new System.Windows.Forms.TextBox();
            this.tbProjectP = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelPlotPrintout = new DoubleBufferPanel();
            this.panelTopFrPrintout = new DoubleBufferPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelTopFrPrintout.SuspendLayout();
            this.SuspendLayout();
            //
            // header
            //
            this.lblDate.Location = new System.Drawing.Point(822, 29);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(136, 18);
            this.lblDate.TabIndex = 386;
            this.lblDate.Text = "Date";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.TopRight;

            this.lblFileName.Location = new System.Drawing.Point(362, 27);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(432, 18);
            this.lblFileName.TabIndex = 385;
            this.lblFileName.Text = "File";

            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyright.Location = new System.Drawing.Point(123, 29);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(46, 12);
            this.lblCopyright.TabIndex = 376;
            this.lblCopyright.Text = "Copyright";
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(123, 11);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(36, 16);
            this.lblTitle.TabIndex = 375;
            this.lblTitle.Text = "Title";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.pictureBox2.Location = new System.Drawing.Point(6, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(77, 90);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 966;
            this.pictureBox2.TabStop = false;

            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(81, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 16);
            this.label4.TabIndex = 967;
            this.label4.Text = "®";
            //
            // project and array data
            //
            this.lblProject = CreateBoldLabel("lblProject", 173, 58, 51, 303, "Project:");
            this.tbProjectP.BackColor = System.Drawing.Color.White;
            this.tbProjectP.Location = new System.Drawing.Point(230, 57);
            this.tbProjectP.Multiline = true;
            this.tbProjectP.Name = "tbProjectP";
            this.tbProjectP.Size = new System.Drawing.Size(326, 36);
            this.tbProjectP.TabIndex = 415;

            this.lblBoxNumber = CreateBoldLabel("lblBoxNumber", 142, 101, 82, 304, "Qty of Boxes:");
            this.tbBoxNumber.BackColor = System.Drawing.Color.White;
            this.tbBoxNumber.Location = new System.Drawing.Point(230, 99);
            this.tbBoxNumber.Name = "tbBoxNumber";
            this.tbBoxNumber.Size = new System.Drawing.Size(90, 20);
            this.tbBoxNumber.TabIndex = 243;

            this.lblFrPoint = CreateBoldLabel("lblFrPoint", 74, 136, 149, 305, "Front/Single Attach Point:");
            this.tbFrPoint = CreateReadOnlyTextBox("tbFrPoint", 229, 134, 90, 244, false);
            this.lblRrPoint = CreateBoldLabel("lblRrPoint", 41, 158, 182, 306, "Rear/Bottom Attachment Point:");
            this.tbRrPoint = CreateReadOnlyTextBox("tbRrPoint", 229, 156, 90, 245, false);
            this.lblRevTopFr = CreateBoldLabel("lblRevTopFr", 103, 180, 119, 307, "Reverse Top Frame:");
            this.tbRevTopFr = CreateReadOnlyTextBox("tbRevTopFr", 229, 178, 90, 246, false);
            this.lblSinglePoint = CreateBoldLabel("lblSinglePoint", 93, 202, 130, 308, "Single Point Suspend:");
            this.tbSinglePoint = CreateReadOnlyTextBox("tbSinglePoint", 229, 200, 90, 247, false);

            this.lblTopFrType = CreateBoldLabel("lblTopFrType", 379, 114, 98, 309, "Top Frame Type:");
            this.tbTopFrType = CreateReadOnlyTextBox("tbTopFrType", 483, 112, 150, 248, false);
            this.lblExtBar = CreateBoldLabel("lblExtBar", 354, 136, 123, 969, "Ext. Bar Attachment:");
            this.tbExtBar = CreateReadOnlyTextBox("tbExtBar", 483, 134, 115, 968, false);
            this.lblBottomFrType = CreateBoldLabel("lblBottomFrType", 359, 158, 119, 310, "Bottom Frame Type:");
            this.tbBottomFrType = CreateReadOnlyTextBox("tbBottomFrType", 483, 156, 150, 249, false);
            this.lblTopBoxSA = CreateBoldLabel("lblTopBoxSA", 356, 180, 122, 311, "Top Box Sight Angle:");
            this.tbTopBoxSA = CreateReadOnlyTextBox("tbTopBoxSA", 483, 178, 115, 250, false);
            this.lblBotBoxSA = CreateBoldLabel("lblBotBoxSA", 336, 202, 143, 416, "Bottom Box Sight Angle:");
            this.tbBotBoxSA = CreateReadOnlyTextBox("tbBotBoxSA", 483, 200, 115, 417, false);

            this.lblTotalArrSize = CreateBoldLabel("lblTotalArrSize", 700, 63, 98, 312, "Total Array Size:");
            this.tbTotalArrSize = CreateReadOnlyTextBox("tbTotalArrSize", 810, 61, 140, 8, false);
            this.lblTotalArrDepth = CreateBoldLabel("lblTotalArrDepth", 691, 85, 107, 313, "Total Array Depth:");
            this.tbTotalArrDepth = CreateReadOnlyTextBox("tbTotalArrDepth", 810, 83, 140, 5, false);
            this.lblFrPointLoad = CreateBoldLabel("lblFrPointLoad", 654, 107, 144, 314, "Front Point Load at Trim:");
            this.tbFrPointLoad = CreateReadOnlyTextBox("tbFrPointLoad", 810, 105, 140, 6, false);
            this.lblRrPointLoad = CreateBoldLabel("lblRrPointLoad", 656, 129, 142, 315, "Rear Point Load at Trim:");
            this.tbRrPointLoad = CreateReadOnlyTextBox("tbRrPointLoad", 810, 127, 140, 9, false);
            this.lblTotalWeight = CreateBoldLabel("lblTotalWeight", 718, 151, 80, 316, "Total Weight:");
            this.tbTotalWeight = CreateReadOnlyTextBox("tbTotalWeight", 810, 149, 140, 295, false);
            this.lblAttachSpan = CreateBoldLabel("lblAttachSpan", 690, 173, 108, 317, "Attachment Span:");
            this.tbAttachSpan = CreateReadOnlyTextBox("tbAttachSpan", 810, 171, 140, 296, false);
            this.lblHighPoint = CreateBoldLabel("lblHighPoint", 659, 204, 139, 318, "Highest Point Elevation:");
            this.tbHighPoint = CreateReadOnlyTextBox("tbHighPoint", 810, 202, 140, 297, false);
            this.lblBottomElev = CreateBoldLabel("lblBottomElev", 631, 226, 167, 319, "Elevation to Bottom of Array:");
            this.tbBottomElev = CreateReadOnlyTextBox("tbBottomElev", 810, 224, 140, 298, false);
            //
            // hinge bar pins
            //
            this.lblHingeBar = CreateBoldLabel("lblHingeBar", 237, 227, 173, 320, "Hinge Bar Attachment Points:");

            this.tbUpperPin.BackColor = System.Drawing.Color.White;
            this.tbUpperPin.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUpperPin.Location = new System.Drawing.Point(230, 245);
            this.tbUpperPin.Name = "tbUpperPin";
            this.tbUpperPin.ReadOnly = true;
            this.tbUpperPin.Size = new System.Drawing.Size(90, 21);
            this.tbUpperPin.TabIndex = 259;
            this.tbUpperPin.Text = "Upper Pin";
            this.tbUpperPin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.tbLowerPin.BackColor = System.Drawing.Color.White;
            this.tbLowerPin.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLowerPin.Location = new System.Drawing.Point(319, 245);
            this.tbLowerPin.Name = "tbLowerPin";
            this.tbLowerPin.ReadOnly = true;
            this.tbLowerPin.Size = new System.Drawing.Size(90, 21);
            this.tbLowerPin.TabIndex = 260;
            this.tbLowerPin.Text = "Lower Pin";
            this.tbLowerPin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // box rows: caption, upper pin, lower pin
            //
            this.lblBox1 = CreateBoldLabel("lblBox1", 98, 266, 125, 321, "Top Frame to Box #1:");
            this.tbBox1U = CreateReadOnlyTextBox("tbBox1U", 230, 264, 90, 251, true);
            this.tbBox1L = CreateReadOnlyTextBox("tbBox1L", 319, 264, 90, 252, true);
            this.lblBox2 = CreateBoldLabel("lblBox2", 119, 284, 105, 322, "Box #1 to Box #2:");
            this.tbBox2U = CreateReadOnlyTextBox("tbBox2U", 230, 282, 90, 253, true);
            this.tbBox2L = CreateReadOnlyTextBox("tbBox2L", 319, 282, 90, 254, true);
            this.lblBox3 = CreateBoldLabel("lblBox3", 119, 302, 105, 323, "Box #2 to Box #3:");
            this.tbBox3U = CreateReadOnlyTextBox("tbBox3U", 230, 300, 90, 255, true);
            this.tbBox3L = CreateReadOnlyTextBox("tbBox3L", 319, 300, 90, 256, true);
            this.lblBox4 = CreateBoldLabel("lblBox4", 119, 320, 105, 324, "Box #3 to Box #4:");
            this.tbBox4U = CreateReadOnlyTextBox("tbBox4U", 230, 318, 90, 257, true);
            this.tbBox4L = CreateReadOnlyTextBox("tbBox4L", 319, 318, 90, 258, true);
            this.lblBox5 = CreateBoldLabel("lblBox5", 119, 339, 105, 325, "Box #4 to Box #5:");
            this.tbBox5U = CreateReadOnlyTextBox("tbBox5U", 230, 336, 90, 261, true);
            this.tbBox5L = CreateReadOnlyTextBox("tbBox5L", 319, 336, 90, 262, true);
            this.lblBox6 = CreateBoldLabel("lblBox6", 119, 358, 105, 326, "Box #5 to Box #6:");
            this.tbBox6U = CreateReadOnlyTextBox("tbBox6U", 230, 354, 90, 263, true);
            this.tbBox6L = CreateReadOnlyTextBox("tbBox6L", 319, 354, 90, 264, true);
            this.lblBox7 = CreateBoldLabel("lblBox7", 119, 374, 105, 327, "Box #6 to Box #7:");
            this.tbBox7U = CreateReadOnlyTextBox("tbBox7U", 230, 372, 90, 265, true);
            this.tbBox7L = CreateReadOnlyTextBox("tbBox7L", 319, 372, 90, 266, true);
            this.lblBox8 = CreateBoldLabel("lblBox8", 119, 392, 105, 328, "Box #7 to Box #8:");
            this.tbBox8U = CreateReadOnlyTextBox("tbBox8U", 230, 390, 90, 267, true);
            this.tbBox8L = CreateReadOnlyTextBox("tbBox8L", 319, 390, 90, 268, true);
            this.lblBox9 = CreateBoldLabel("lblBox9", 119, 410, 105, 329, "Box #8 to Box #9:");
            this.tbBox9U = CreateReadOnlyTextBox("tbBox9U", 230, 408, 90, 269, true);
            this.tbBox9L = CreateReadOnlyTextBox("tbBox9L", 319, 408, 90, 270, true);
            this.lblBox10 = CreateBoldLabel("lblBox10", 112, 428, 112, 330, "Box #9 to Box #10:");
            this.tbBox10U = CreateReadOnlyTextBox("tbBox10U", 230, 426, 90, 271, true);
            this.tbBox10L = CreateReadOnlyTextBox("tbBox10L", 319, 426, 90, 272, true);
            this.lblBox11 = CreateBoldLabel("lblBox11", 104, 446, 118, 331, "Box #10 to Box #11:");
            this.tbBox11U = CreateReadOnlyTextBox("tbBox11U", 230, 444, 90, 273, true);
            this.tbBox11L = CreateReadOnlyTextBox("tbBox11L", 319, 444, 90, 274, true);
            this.lblBox12 = CreateBoldLabel("lblBox12", 105, 464, 118, 332, "Box #11 to Box #12:");
            this.tbBox12U = CreateReadOnlyTextBox("tbBox12U", 230, 462, 90, 275, true);
            this.tbBox12L = CreateReadOnlyTextBox("tbBox12L", 319, 462, 90, 276, true);
            this.lblBox13 = CreateBoldLabel("lblBox13", 105, 482, 119, 333, "Box #12 to Box #13:");
            this.tbBox13U = CreateReadOnlyTextBox("tbBox13U", 230, 480, 90, 277, true);
            this.tbBox13L = CreateReadOnlyTextBox("tbBox13L", 319, 480, 90, 278, true);
            this.lblBox14 = CreateBoldLabel("lblBox14", 105, 500, 119, 334, "Box #13 to Box #14:");
            this.tbBox14U = CreateReadOnlyTextBox("tbBox14U", 230, 498, 90, 279, true);
            this.tbBox14L = CreateReadOnlyTextBox("tbBox14L", 319, 498, 90, 280, true);
            this.lblBox15 = CreateBoldLabel("lblBox15", 105, 518, 119, 335, "Box #14 to Box #15:");
            this.tbBox15U = CreateReadOnlyTextBox("tbBox15U", 230, 516, 90, 281, true);
            this.tbBox15L = CreateReadOnlyTextBox("tbBox15L", 319, 516, 90, 282, true);
            this.lblBox16 = CreateBoldLabel("lblBox16", 105, 536, 119, 336, "Box #15 to Box #16:");
            this.tbBox16U = CreateReadOnlyTextBox("tbBox16U", 230, 534, 90, 283, true);
            this.tbBox16L = CreateReadOnlyTextBox("tbBox16L", 319, 534, 90, 284, true);
            this.lblBox17 = CreateBoldLabel("lblBox17", 105, 554, 119, 337, "Box #16 to Box #17:");
            this.tbBox17U = CreateReadOnlyTextBox("tbBox17U", 230, 552, 90, 285, true);
            this.tbBox17L = CreateReadOnlyTextBox("tbBox17L", 319, 552, 90, 286, true);
            this.lblBox18 = CreateBoldLabel("lblBox18", 105, 572, 119, 338, "Box #17 to Box #18:");
            this.tbBox18U = CreateReadOnlyTextBox("tbBox18U", 230, 570, 90, 287, true);
            this.tbBox18L = CreateReadOnlyTextBox("tbBox18L", 319, 570, 90, 288, true);
            this.lblBox19 = CreateBoldLabel("lblBox19", 105, 590, 119, 379, "Box #18 to Box #19:");
            this.tbBox19U = CreateReadOnlyTextBox("tbBox19U", 230, 588, 90, 289, true);
            this.tbBox19L = CreateReadOnlyTextBox("tbBox19L", 319, 588, 90, 290, true);
            this.lblBox20 = CreateBoldLabel("lblBox20", 105, 608, 119, 380, "Box #19 to Box #20:");
            this.tbBox20U = CreateReadOnlyTextBox("tbBox20U", 230, 606, 90, 377, true);
            this.tbBox20L = CreateReadOnlyTextBox("tbBox20L", 319, 606, 90, 378, true);
            this.lblBox21 = CreateBoldLabel("lblBox21", 105, 627, 119, 399, "Box #20 to Box #21:");
            this.tbBox21U = CreateReadOnlyTextBox("tbBox21U", 230, 625, 90, 389, true);
            this.tbBox21L = CreateReadOnlyTextBox("tbBox21L", 319, 625, 90, 390, true);
            this.lblBox22 = CreateBoldLabel("lblBox22", 105, 645, 119, 400, "Box #21 to Box #22:");
            this.tbBox22U = CreateReadOnlyTextBox("tbBox22U", 230, 643, 90, 391, true);
            this.tbBox22L = CreateReadOnlyTextBox("tbBox22L", 319, 643, 90, 392, true);
            this.lblBox23 = CreateBoldLabel("lblBox23", 105, 663, 119, 402, "Box #22 to Box #23:");
            this.tbBox23U = CreateReadOnlyTextBox("tbBox23U", 230, 661, 90, 393, true);
            this.tbBox23L = CreateReadOnlyTextBox("tbBox23L", 319, 661, 90, 394, true);
            this.lblBox24 = CreateBoldLabel("lblBox24", 105, 681, 119, 401, "Box #23 to Box #24:");
            this.tbBox24U = CreateReadOnlyTextBox("tbBox24U", 230, 679, 90, 395, true);
            this.tbBox24L = CreateReadOnlyTextBox("tbBox24L", 319, 679, 90, 396, true);
            this.lblLastBox = CreateBoldLabel("lblLastBox", 67, 698, 157, 387, "Last Box to Bottom Frame:");
            this.tbLastBoxU = CreateReadOnlyTextBox("tbLastBoxU", 230, 696, 90, 397, true);
            this.tbLastBoxL = CreateReadOnlyTextBox("tbLastBoxL", 319, 696, 90, 398, true);
            //
            // box models
            //
            this.lblBoxModel1 = CreateBoldLabel("lblBoxModel1", 428, 266, 49, 339, "Box #1:");
            this.tbBoxModel1 = CreateReadOnlyTextBox("tbBoxModel1", 483, 264, 115, 340, true);
            this.lblBoxModel2 = CreateBoldLabel("lblBoxModel2", 428, 284, 49, 358, "Box #2:");
            this.tbBoxModel2 = CreateReadOnlyTextBox("tbBoxModel2", 483, 282, 115, 341, true);
            this.lblBoxModel3 = CreateBoldLabel("lblBoxModel3", 428, 302, 49, 359, "Box #3:");
            this.tbBoxModel3 = CreateReadOnlyTextBox("tbBoxModel3", 483, 300, 115, 342, true);
            this.lblBoxModel4 = CreateBoldLabel("lblBoxModel4", 428, 320, 49, 360, "Box #4:");
            this.tbBoxModel4 = CreateReadOnlyTextBox("tbBoxModel4", 483, 318, 115, 343, true);
            this.lblBoxModel5 = CreateBoldLabel("lblBoxModel5", 428, 339, 49, 361, "Box #5:");
            this.tbBoxModel5 = CreateReadOnlyTextBox("tbBoxModel5", 483, 336, 115, 344, true);
            this.lblBoxModel6 = CreateBoldLabel("lblBoxModel6", 428, 358, 49, 362, "Box #6:");
            this.tbBoxModel6 = CreateReadOnlyTextBox("tbBoxModel6", 483, 354, 115, 345, true);
            this.lblBoxModel7 = CreateBoldLabel("lblBoxModel7", 428, 374, 49, 363, "Box #7:");
            this.tbBoxModel7 = CreateReadOnlyTextBox("tbBoxModel7", 483, 372, 115, 346, true);
            this.lblBoxModel8 = CreateBoldLabel("lblBoxModel8", 428, 392, 49, 364, "Box #8:");
            this.tbBoxModel8 = CreateReadOnlyTextBox("tbBoxModel8", 483, 390, 115, 347, true);
            this.lblBoxModel9 = CreateBoldLabel("lblBoxModel9", 428, 410, 49, 365, "Box #9:");
            this.tbBoxModel9 = CreateReadOnlyTextBox("tbBoxModel9", 483, 408, 115, 348, true);
            this.lblBoxModel10 = CreateBoldLabel("lblBoxModel10", 421, 428, 56, 366, "Box #10:");
            this.tbBoxModel10 = CreateReadOnlyTextBox("tbBoxModel10", 483, 426, 115, 349, true);
            this.lblBoxModel11 = CreateBoldLabel("lblBoxModel11", 421, 446, 55, 367, "Box #11:");
            this.tbBoxModel11 = CreateReadOnlyTextBox("tbBoxModel11", 483, 444, 115, 350, true);
            this.lblBoxModel12 = CreateBoldLabel("lblBoxModel12", 421, 464, 56, 368, "Box #12:");
            this.tbBoxModel12 = CreateReadOnlyTextBox("tbBoxModel12", 483, 462, 115, 351, true);
            this.lblBoxModel13 = CreateBoldLabel("lblBoxModel13", 421, 482, 56, 369, "Box #13:");
            this.tbBoxModel13 = CreateReadOnlyTextBox("tbBoxModel13", 483, 480, 115, 352, true);
            this.lblBoxModel14 = CreateBoldLabel("lblBoxModel14", 421, 500, 56, 370, "Box #14:");
            this.tbBoxModel14 = CreateReadOnlyTextBox("tbBoxModel14", 483, 498, 115, 353, true);
            this.lblBoxModel15 = CreateBoldLabel("lblBoxModel15", 421, 518, 56, 371, "Box #15:");
            this.tbBoxModel15 = CreateReadOnlyTextBox("tbBoxModel15", 483, 516, 115, 354, true);
            this.lblBoxModel16 = CreateBoldLabel("lblBoxModel16", 421, 536, 56, 372, "Box #16:");
            this.tbBoxModel16 = CreateReadOnlyTextBox("tbBoxModel16", 483, 534, 115, 355, true);
            this.lblBoxModel17 = CreateBoldLabel("lblBoxModel17", 421, 554, 56, 373, "Box #17:");
            this.tbBoxModel17 = CreateReadOnlyTextBox("tbBoxModel17", 483, 552, 115, 356, true);
            this.lblBoxModel18 = CreateBoldLabel("lblBoxModel18", 421, 572, 56, 374, "Box #18:");
            this.tbBoxModel18 = CreateReadOnlyTextBox("tbBoxModel18", 483, 570, 115, 357, true);
            this.lblBoxModel19 = CreateBoldLabel("lblBoxModel19", 421, 590, 56, 383, "Box #19:");
            this.tbBoxModel19 = CreateReadOnlyTextBox("tbBoxModel19", 483, 588, 115, 381, true);
            this.lblBoxModel20 = CreateBoldLabel("lblBoxModel20", 421, 608, 56, 384, "Box #20:");
            this.tbBoxModel20 = CreateReadOnlyTextBox("tbBoxModel20", 483, 606, 115, 382, true);
            this.lblBoxModel21 = CreateBoldLabel("lblBoxModel21", 421, 627, 56, 407, "Box #21:");
            this.tbBoxModel21 = CreateReadOnlyTextBox("tbBoxModel21", 483, 625, 115, 403, true);
            this.lblBoxModel22 = CreateBoldLabel("lblBoxModel22", 421, 645, 56, 408, "Box #22:");
            this.tbBoxModel22 = CreateReadOnlyTextBox("tbBoxModel22", 483, 643, 115, 404, true);
            this.lblBoxModel23 = CreateBoldLabel("lblBoxModel23", 421, 663, 56, 409, "Box #23:");
            this.tbBoxModel23 = CreateReadOnlyTextBox("tbBoxModel23", 483, 661, 115, 405, true);
            this.lblBoxModel24 = CreateBoldLabel("lblBoxModel24", 421, 681, 56, 410, "Box #24:");
            this.tbBoxModel24 = CreateReadOnlyTextBox("tbBoxModel24", 483, 679, 115, 406, true);
            //
            // plot panels
            //
            this.panelTopFrPrintout.BackColor = System.Drawing.Color.DodgerBlue;
            this.panelTopFrPrintout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTopFrPrintout.Controls.Add(this.label1);
            this.panelTopFrPrintout.Location = new System.Drawing.Point(612, 260);
            this.panelTopFrPrintout.Name = "panelTopFrPrintout";
            this.panelTopFrPrintout.Size = new System.Drawing.Size(340, 80);
            this.panelTopFrPrintout.TabIndex = 5;
            this.panelTopFrPrintout.TabStop = true;

            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(65, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(219, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Top Frame Attachment Location";

            this.panelPlotPrintout.BackColor = System.Drawing.Color.Maroon;
            this.panelPlotPrintout.Location = new System.Drawing.Point(612, 354);
            this.panelPlotPrintout.Name = "panelPlotPrintout";
            this.panelPlotPrintout.Size = new System.Drawing.Size(340, 360);
            this.panelPlotPrintout.TabIndex = 300;
            //
            // message, notes and footer
            //
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(307, 717);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(58, 14);
            this.lblMessage.TabIndex = 388;
            this.lblMessage.Text = "Message";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.lblNotes = CreateBoldLabel("lblNotes", 54, 736, 43, 412, "Notes:");
            this.tbNotes.BackColor = System.Drawing.Color.White;
            this.tbNotes.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNotes.Location = new System.Drawing.Point(103, 734);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.Size = new System.Drawing.Size(849, 72);
            this.tbNotes.TabIndex = 411;

            this.lblMess1.AutoSize = true;
            this.lblMess1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMess1.Location = new System.Drawing.Point(155, 810);
            this.lblMess1.Name = "lblMess1";
            this.lblMess1.Size = new System.Drawing.Size(722, 15);
            this.lblMess1.TabIndex = 413;
            this.lblMess1.Text = "Double - point suspension with even load distribution on array frame is recommended for minimized risk. ANSI Standard E1.8-2005";
            this.lblMess1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lblMess2.AutoSize = true;
            this.lblMess2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMess2.Location = new System.Drawing.Point(95, 827);
            this.lblMess2.Name = "lblMess2";
            this.lblMess2.Size = new System.Drawing.Size(861, 15);
            this.lblMess2.TabIndex = 414;
            this.lblMess2.Text = "(LOUDSPEAKER ENCLOSURES INTENDED FOR OVERHEAD SUSPENSION), Section 5.3.4 specifies minimum 5:1 design factor. Consult a qualified rigger.";
            this.lblMess2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // Printout
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 854);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lblExtBar, this.tbExtBar, this.pictureBox2, this.label4, this.tbBotBoxSA, this.tbProjectP,
                this.lblMess2, this.lblMess1, this.lblNotes, this.tbNotes,
                this.lblBoxModel24, this.lblBoxModel23, this.lblBoxModel22, this.lblBoxModel21,
                this.tbBoxModel24, this.tbBoxModel23, this.tbBoxModel22, this.tbBoxModel21,
                this.lblBox23, this.lblBox24, this.lblBox22, this.lblBox21,
                this.tbLastBoxL, this.tbLastBoxU,
                this.tbBox24L, this.tbBox24U, this.tbBox23L, this.tbBox23U,
                this.tbBox22L, this.tbBox22U, this.tbBox21L, this.tbBox21U,
                this.lblMessage, this.lblLastBox, this.lblDate, this.lblFileName,
                this.lblBoxModel20, this.lblBoxModel19, this.tbBoxModel20, this.tbBoxModel19,
                this.lblBox20, this.lblBox19, this.tbBox20L, this.tbBox20U,
                this.lblCopyright, this.lblTitle,
                this.lblBoxModel18, this.lblBoxModel17, this.lblBoxModel16, this.lblBoxModel15,
                this.lblBoxModel14, this.lblBoxModel13, this.lblBoxModel12, this.lblBoxModel11,
                this.lblBoxModel10, this.lblBoxModel9, this.lblBoxModel8, this.lblBoxModel7,
                this.lblBoxModel6, this.lblBoxModel5, this.lblBoxModel4, this.lblBoxModel3,
                this.lblBoxModel2,
                this.tbBoxModel18, this.tbBoxModel17, this.tbBoxModel16, this.tbBoxModel15,
                this.tbBoxModel14, this.tbBoxModel13, this.tbBoxModel12, this.tbBoxModel11,
                this.tbBoxModel10, this.tbBoxModel9, this.tbBoxModel8, this.tbBoxModel7,
                this.tbBoxModel6, this.tbBoxModel5, this.tbBoxModel4, this.tbBoxModel3,
                this.tbBoxModel2, this.tbBoxModel1,
                this.lblBoxModel1,
                this.lblBox18, this.lblBox17, this.lblBox16, this.lblBox15, this.lblBox14, this.lblBox13,
                this.lblBox12, this.lblBox11, this.lblBox10, this.lblBox9, this.lblBox8, this.lblBox7,
                this.lblBox6, this.lblBox5, this.lblBox4, this.lblBox3, this.lblBox2, this.lblBox1,
                this.lblHingeBar, this.lblBottomElev, this.lblHighPoint, this.lblAttachSpan,
                this.lblTotalWeight, this.lblRrPointLoad, this.lblFrPointLoad, this.lblTotalArrDepth,
                this.lblTotalArrSize, this.lblTopBoxSA, this.lblBottomFrType, this.lblTopFrType,
                this.lblSinglePoint, this.lblRevTopFr, this.lblRrPoint, this.lblFrPoint,
                this.lblBoxNumber, this.lblProject,
                this.tbBottomElev, this.tbHighPoint, this.tbAttachSpan, this.tbTotalWeight,
                this.tbRrPointLoad, this.tbFrPointLoad, this.tbTotalArrDepth, this.tbTotalArrSize,
                this.tbBox19L, this.tbBox19U, this.tbBox18L, this.tbBox18U, this.tbBox17L, this.tbBox17U,
                this.tbBox16L, this.tbBox16U, this.tbBox15L, this.tbBox15U, this.tbBox14L, this.tbBox14U,
                this.tbBox13L, this.tbBox13U, this.tbBox12L, this.tbBox12U, this.tbBox11L, this.tbBox11U,
                this.tbBox10L, this.tbBox10U, this.tbBox9L, this.tbBox9U, this.tbBox8L, this.tbBox8U,
                this.tbBox7L, this.tbBox7U, this.tbBox6L, this.tbBox6U, this.tbBox5L, this.tbBox5U,
                this.tbLowerPin, this.tbUpperPin,
                this.tbBox4L, this.tbBox4U, this.tbBox3L, this.tbBox3U,
                this.tbBox2L, this.tbBox2U, this.tbBox1L, this.tbBox1U,
                this.tbTopBoxSA, this.tbBottomFrType, this.tbTopFrType, this.tbSinglePoint,
                this.tbRevTopFr, this.tbRrPoint, this.tbFrPoint, this.tbBoxNumber,
                this.panelPlotPrintout, this.panelTopFrPrintout, this.lblBotBoxSA });
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Printout";
            this.Text = "Printout";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelTopFrPrintout.ResumeLayout(false);
            this.panelTopFrPrintout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //***********PUBLIC INFO FOR READING THE VALUES LOCATION ON FORM********
        //--------------------------------------------------------------------
        // Controls for the data fields
        //
        public System.Drawing.Rectangle rProjectP  // Bounds for tbProject
        {
            // Bounds combine location and size in form client coordinates; from the layout this is
            // (230, 57, 326, 36) before any auto scaling, the multiline project box.
            get { return this.tbProjectP.Bounds; }
        }
        /// <summary>
        /// Only the top-left corner of the same box, (230, 57) before scaling, i.e.
        /// rProjectP.Location.
        /// </summary>
        public Point pntProjectP  //point for tbProject
        {
            get { return this.tbProjectP.Location; }
        }

        /// <summary>
        /// Layout gives (230, 99, 90, 20) for the quantity box.
        /// </summary>
        public Rectangle rBoxNumber   // Bounds for tbBoxNumber
        {
            get { return this.tbBoxNumber.Bounds; }
        }

        /// <summary>
        /// The data fields in this column start at x 229, one pixel left of the project and
        /// quantity boxes; this one is (229, 134, 90, 20).
        /// </summary>
        public Rectangle rFrPoint    // Bounds for tbFrPoint
        {
            get { return this.tbFrPoint.Bounds; }
        }

        /// <summary>
        /// (229, 156, 90, 20), one 22-pixel row below rFrPoint.
        /// </summary>
        public Rectangle rRrPoint   // Bounds for tbRrPoint
        {
            get { return this.tbRrPoint.Bounds; }
        }

        /// <summary>
        /// (229, 178, 90, 20), the third row of the left data column.
        /// </summary>
        public Rectangle rRevTopFr    // Bounds for tbRevTopFr
        {
            get { return this.tbRevTopFr.Bounds; }
        }

        /// <summary>
        /// (229, 200, 90, 20), the last row of the left data column.
        /// </summary>
        public Rectangle rSinglePoint     // Bounds for tbSinglePoint
        {
            get { return this.tbSinglePoint.Bounds; }
        }

        /// <summary>
        /// Middle data column starts at x 483; this box is 150 wide, wider than the 115 of the ext.
        /// bar and sight angle boxes.
        /// </summary>
        public Rectangle rTopFrType    // Bounds for tbTopFrType
        {
            get { return this.tbTopFrType.Bounds; }
        }

        /// <summary>
        /// (483, 156, 150, 20), same width as rTopFrType.
        /// </summary>
        public Rectangle rBottomFrType  //bounds for tbBottomFrType
        {
            get { return this.tbBottomFrType.Bounds; }
        }

        /// <summary>
        /// (483, 134, 115, 20), between the top and bottom frame type rows.
        /// </summary>
        public Rectangle rExtBar    // Bounds for tbExtBar
        {
            get { return this.tbExtBar.Bounds; }
        }

        /// <summary>
        /// (483, 178, 115, 20) in the middle column.
        /// </summary>
        public Rectangle rTopBoxSA    // Bound for tbTopBoxSA
        {
            get { return this.tbTopBoxSA.Bounds; }
        }

        /// <summary>
        /// (483, 200, 115, 20), last row of the middle column.
        /// </summary>
        public Rectangle rBotBoxSA    // Bound for tbBotBoxSA
        {
            get { return this.tbBotBoxSA.Bounds; }
        }

        /// <summary>
        /// Right data column: every box is 140 wide at x 810, rows 22 pixels apart from y 61 to y
        /// 171, this one the first at y 61.
        /// </summary>
        public Rectangle rTotalArrSize  // Bounds for tbTotalArrSize
        {
            get { return this.tbTotalArrSize.Bounds; }
        }

        /// <summary>
        /// (810, 83, 140, 20), second row of the right column.
        /// </summary>
        public Rectangle rTotalArrDepth // Bounds for tbTotalArrDepth
        {
            get { return this.tbTotalArrDepth.Bounds; }
        }

        /// <summary>
        /// (810, 105, 140, 20).
        /// </summary>
        public Rectangle rFrPointLoad // Bounds for tbFrPointLoad
        {
            get { return this.tbFrPointLoad.Bounds; }
        }

        /// <summary>
        /// (810, 127, 140, 20).
        /// </summary>
        public Rectangle rRrPointLoad // Bounds for tbRrPointLoad
        {
            get { return this.tbRrPointLoad.Bounds; }
        }

        /// <summary>
        /// (810, 149, 140, 20).
        /// </summary>
        public Rectangle rTotalWeight // Bounds for tbTotalWeight
        {
            get { return this.tbTotalWeight.Bounds; }
        }

        /// <summary>
        /// (810, 171, 140, 20), the last of the evenly spaced rows.
        /// </summary>
        public Rectangle rAttachSpan // Bounds for tbAttachSpan
        {
            get { return this.tbAttachSpan.Bounds; }
        }

        /// <summary>
        /// Right column jumps from y 171 to y 202 here, leaving a gap before the two elevation
        /// rows.
        /// </summary>
        public Rectangle rHighPoint // Bounds for tbHighPoint
        {
            get { return this.tbHighPoint.Bounds; }
        }

        /// <summary>
        /// (810, 224, 140, 20), 22 below rHighPoint.
        /// </summary>
        public Rectangle rBottomElev // Bounds for tbBottomElev
        {
            get { return this.tbBottomElev.Bounds; }
        }

        //-------------------------------------
        // Controls for notes
        //
        public Rectangle rNotes // Bounds for tbNotes
        {
            // Multiline notes box spanning most of the page width: (103, 734, 849, 72).
            get { return this.tbNotes.Bounds; }
        }

        public Point pntNotes  //point of notes textbox
        {
            // Same corner as rNotes.Location, (103, 734).
            get { return this.tbNotes.Location; }
        }

        public int NotesWidth // width of notes textbox
        {
            // Equals rNotes.Width, 849 from the layout.
            get { return this.tbNotes.Width; }
        }


        //-----------------------------------
        // Controls for tbUpperPin and tbLowerPin
        //
        public Point pntUpperPin //point for upper pin
        {
            // (230, 245); rows of tbBoxUArr share this x, so it marks the left edge of the
            // upper-pin column.
            get { return this.tbUpperPin.Location; }
        }

        public int UpperPinWidth  //width for upper pin
        {
            // 90, matching each U value box, so x + width gives the column's right edge at 320.
            get { return this.tbUpperPin.Width; }
        }

        public Point pntLowerPin //point for lower pin
        {
            // (319, 245); the lower column starts one pixel before the upper column's right edge
            // at 320.
            get { return this.tbLowerPin.Location; }
        }

        public int LowerPinWidth  //width for lower pin
        {
            // 90, matching each L value box.
            get { return this.tbLowerPin.Width; }
        }

        //------------------------------------
        // Controls for Last Box
        //
        public Point pntLastBoxU //point for last U
        {
            // (230, 696), the row directly under the box 24 row at y 679.
            get { return this.tbLastBoxU.Location; }
        }

        public int LastBoxUHeight  // height for last U
        {
            // Live height; for a single-line TextBox this follows its font rather than only the 20
            // requested, so pntLastBoxU.Y plus this gives the bottom of the pin rows.
            get { return this.tbLastBoxU.Height; }
        }

        //---------------------------------
        // Controls for Box Model
        //
        public Point pntBoxModel1  //point for Box1
        {
            // (483, 264), top of the model column, on the same row as the box 1 pin boxes.
            get { return this.tbBoxModel1.Location; }
        }

        public int BoxModel1Width //width for Box1
        {
            // 115, the width shared by every model box.
            get { return this.tbBoxModel1.Width; }
        }

        public Point pntBoxModel24  //point for Box24
        {
            // (483, 679), the last model row.
            get { return this.tbBoxModel24.Location; }
        }

        public int BoxModel24Height  //height for Box24
        {
            // With pntBoxModel24.Y this gives the bottom of the model column, e.g. 679 + 20 = 699
            // for a 20-pixel box, so pntBoxModel1.Y to 699 spans all 24 rows.
            get { return this.tbBoxModel24.Height; }
        }

        //------------------------------------------
        // Plot Printout
        //
        public Point pntTopFrPrintout
        {
            // (612, 260), right of the model column and above the larger plot panel.
            get { return this.panelTopFrPrintout.Location; }
        }

        public Point pntPlotPrintout
        {
            // (612, 354), 14 pixels below the bottom of the top frame panel (260 + 80 = 340).
            get { return this.panelPlotPrintout.Location; }
        }

        public int panPlotPrintoutHeight
        {
            // 360 from the layout, so the plot panel ends at y 714, just above the message label
            // at y 717.
            get { return this.panelPlotPrintout.Height; }
        }

        public int panPlotPrintoutWidth
        {
            // 340, the same width as the top frame panel, so both panels share left and right
            // edges.
            get { return this.panelPlotPrintout.Width; }
        }

        //----------------------------------------
        // Controls for the last box and message
        public Rectangle LastBoxU  //bounds for tbLastBoxU
        {
            // (230, 696, 90, 20) in the upper-pin column.
            get { return this.tbLastBoxU.Bounds; }
        }

        public Rectangle LastBoxL //bounds for tbLastBoxL
        {
            // (319, 696, 90, 20) in the lower-pin column.
            get { return this.tbLastBoxL.Bounds; }
        }

        public Point pntLastBoxL //point for tbLastBoxL
        {
            // Same as LastBoxL.Location, (319, 696).
            get { return this.tbLastBoxL.Location; }
        }


        public Point pntMessage //point for lblMessage
        {
            // (307, 717), centered under the pin columns in red bold text.
            get { return this.lblMessage.Location; }
        }

        public int MessageWidth //width for lblMessage
        {
            // AutoSize is on, so this width follows the current text; it starts as the width of
            // "Message" and changes whenever the text is replaced.
            get { return this.lblMessage.Width; }
        }

        //***********************
        //TOP Controls for Printout.cs for font size adjustment
        //
        public Point pntCopyright //point for Copyright
        {
            // (123, 29), under the title and right of the picture box at the top left.
            get { return this.lblCopyright.Location; }
        }

        public Point pntTitle //point for lblTitle
        {
            // (123, 11), the top line of the header.
            get { return this.lblTitle.Location; }
        }

        public Point pntFileName //point for lblFileName
        {
            // (362, 27), the header line between the title block and the date.
            get { return this.lblFileName.Location; }
        }

        /// <summary>
        /// Not auto sized, so this stays (362, 27, 432, 18) whatever text it holds.
        /// </summary>
        public Rectangle rFileName  //bounds for lblFileName
        {
            get { return this.lblFileName.Bounds; }
        }

        /// <summary>
        /// (822, 29); the label is 136 wide with top-right alignment, so its text ends near x 958.
        /// </summary>
        public Point pntDate //point of lblDate
        {
            get { return this.lblDate.Location; }
        }

        //------------------------------
        // Accessors of labels
        //
        public Label Project  //project label
        {
            // These accessors return the control objects themselves, so callers can change Text,
            // Font or Location directly; the point and rectangle getters above return value copies
            // that never move a control.
            get { return this.lblProject; }
        }
        public Label BoxNumber  //box number label
        {
            get { return this.lblBoxNumber; }
        }
        public Label FrPoint   // front attachment label
        {
            get { return this.lblFrPoint; }
        }
        public Label RrPoint  //rear attachment point lable
        {
            get { return this.lblRrPoint; }
        }
        public Label RevTopFr  // reverse top frame label
        {
            get { return this.lblRevTopFr; }
        }
        public Label SinglePoint  //single attachment point label
        {
            get { return this.lblSinglePoint; }
        }
        public Label TopFrType   // top frame type label
        {
            get { return this.lblTopFrType; }
        }
        public Label BottomFrType  //bottom frame type label
        {
            get { return this.lblBottomFrType; }
        }
        /// <summary>
        /// Returns lblExtBar, the "Ext. Bar Attachment:" caption.
        /// </summary>
        public Label ExtBarExt  //ext bar label
        {
            get { return this.lblExtBar; }
        }
        public Label TopBoxSA   // top box sight angle label
        {
            get { return this.lblTopBoxSA; }
        }

        public Label BotBoxSA   // bot box sight angle label
        {
            get { return this.lblBotBoxSA; }
        }

        public Label TotalArrSize  //total Array size label
        {
            get { return this.lblTotalArrSize; }
        }
        public Label TotalArrDepth   // total array depth label
        {
            get { return this.lblTotalArrDepth; }
        }
        public Label FrPointLoad  // front point load label
        {
            get { return this.lblFrPointLoad; }
        }
        public Label RrPointLoad  //rear point load label
        {
            get { return this.lblRrPointLoad; }
        }
        public Label TotalWeight    // total weight label
        {
            get { return this.lblTotalWeight; }
        }
        public Label AttachSpan   // attachment span label
        {
            get { return this.lblAttachSpan; }
        }
        public Label HighPoint  // high point label
        {
            get { return this.lblHighPoint; }
        }
        public Label BottomElev  //bottom elevation lable
        {
            get { return this.lblBottomElev; }
        }
        /// <summary>
        /// Caption "Last Box to Bottom Frame:" beside tbLastBoxU and tbLastBoxL.
        /// </summary>
        public Label LastBox  //last box label
        {
            get { return this.lblLastBox; }
        }
        public Label Notes  // notes label
        {
            get { return this.lblNotes; }
        }
        /// <summary>
        /// Caption placed above the "Upper Pin" and "Lower Pin" headings.
        /// </summary>
        public Label HingeBar  //hinge bar label
        {
            get { return this.lblHingeBar; }
        }
        /// <summary>
        /// Auto sized first footer line at (155, 810), right aligned.
        /// </summary>
        public Label Mess1  //message 1 label
        {
            get { return this.lblMess1; }
        }
        /// <summary>
        /// Second footer line at (95, 827), directly below Mess1.
        /// </summary>
        public Label Mess2  //message 2 label
        {
            get { return this.lblMess2; }
        }
        /// <summary>
        /// Returns the top frame panel, typed as Panel, together with its heading label; its
        /// location is also available through pntTopFrPrintout.
        /// </summary>
        public Panel panTopFrPrintout //top frame plot panel
        {
            get { return this.panelTopFrPrintout; }
        }

        /// <summary>
        /// Returns the larger plot panel typed as Panel; its location and size are also exposed
        /// through pntPlotPrintout, panPlotPrintoutWidth and panPlotPrintoutHeight.
        /// </summary>
        public Panel panPlotPrintout //array plot panel
        {
            get { return this.panelPlotPrintout; }
        }

    }
}
