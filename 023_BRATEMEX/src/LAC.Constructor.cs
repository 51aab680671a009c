/*
 * Builds and loads the main calculator form. The constructor takes the list separator from the
 * thread culture, rebuilds the print preview toolbar, and derives a half-band frequency grid from
 * the 27-band table. It then allocates the 24-slot per-box arrays, the equalizer dialog and graph
 * windows and the default filter bank, and finally sets the colour tables. If allocation fails, a
 * message box is shown and the constructor stops early. LACinit normalizes LAC_OpensBy and starts
 * a project. LAC_Load then sets up controls according to LAC_OpensBy: it either opens a project
 * from the command line or raises LACInitComplete. FiltersInit and FiltersInitInd write the same
 * defaults into the shared Flts and GainEQ arrays, for all boxes or for one.
 */
using System.Linq;
using Microsoft.Win32;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form, IDisposable
    {
        /// <summary>
        /// The PrintPage handler and the landscape default for this document are set near the end
        /// of the constructor, and only if the allocation block there succeeds.
        /// </summary>
        private PrintDocument _prnDoc = new PrintDocument();
        private PrintDialog _prnDlg = new PrintDialog();
        private PrintPreviewDialog _prevDlg = new PrintPreviewDialog();
        public string ProcName = "";
        private string stProject = "";
        private IntPtr hDll = IntPtr.Zero;
        private bool bShowWarning = true;
        private string FileName = "";
        /// <summary>
        /// Holds the first character of the thread culture's decimal separator, read in the
        /// constructor; it is '.' until then.
        /// </summary>
        private char DS = '.';
        /// <summary>
        /// The list separator. Because it is readonly, only a constructor can change it; the
        /// constructor switches it to ';' when DS is a comma, so the separator never equals the
        /// decimal mark.
        /// </summary>
        private readonly char Sep = ',';
        private string HelpName = "\\Help\\DRADETIA_Line_Array_Calculator_II_V1.3.0.chm";
        private string LAC_LastOpensBy = "";
        private bool bAngReset = true;
        private bool bLegendTop = true;
        private bool _bCheckBoxes = true;
        private string _topMode = "";
        private string _subMode = "";
        private string strTM_ArrayName = "";
        private int _nErrMessFntSize = 10;

        /// <summary>
        /// Seven days, with zero hours, minutes and seconds.
        /// </summary>
        private readonly TimeSpan _interval7 = new TimeSpan(7, 0, 0, 0);
        /// <summary>
        /// A fixed en-US culture, independent of the thread culture from which DS and _ngs are
        /// read.
        /// </summary>
        private readonly CultureInfo ci = new CultureInfo("en-US");
        private int nDSP = 1;
        private int nDefUnits = 1;
        private DateTime dtActivate = DateTime.MinValue;
        private int _nFRsize = 8;
        private int _nMessFr = 12;
        private int nDlgEq = -1;
        /// <summary>
        /// One flag per box slot. The constructor sets every entry to true only when LAC_OpensBy
        /// equals StrPM.
        /// </summary>
        private readonly bool[] _bOrientationPM = new bool[24];
        private bool _bRedraw = true;
        private int nFocusedCB = -1;
        private float dpiX = 96f;
        private bool bGLinit = true;
        private bool bRaysSh = true;
        private bool bShowErr = true;
        private bool bCoG = true;
        private float[,] PlaneCoords = new float[4, 4];
        private float[,] PlaneCoords0 = new float[4, 4];
        private float[,] PlaneCoordsGMS = new float[4, 4];
        private float[] CntrPlX = new float[4];
        private float[] CntrPlY = new float[4];
        /// <summary>
        /// nLev, nR, nG and nB are parallel arrays: entry k pairs a level with an RGB colour. The
        /// constructor fills the levels as 100, 72, 55, 40, 8, 0 and -1.
        /// </summary>
        private int[] nLev = new int[7];
        private int[] nR = new int[7];
        private int[] nG = new int[7];
        private int[] nB = new int[7];
        private int[] nIsoR = new int[3];
        private int[] nIsoG = new int[3];
        private int[] nIsoB = new int[3];
        private int[] nLineR = new int[4];
        private int[] nLineG = new int[4];
        private int[] nLineB = new int[4];
        private int nXst = 20;
        private int nYst = 10;
        private int nNL = 2;
        private float SnapSize = 0.5f;
        private bool bUseParamEQ = true;
        private bool bUseGroupMsgs = true;
        private int nIsoMode = 1;
        private readonly bool[] bIsoDataGood = new bool[4];
        private readonly bool[] bSPLDataGood = new bool[4];
        private readonly bool[] bCalcIsoGL = new bool[3];
        private readonly bool[] bFrPl = new bool[4];
        private readonly bool[] bRrPl = new bool[4];
        private readonly bool[] bCntrPl = new bool[4];
        private readonly bool[] bSel = new bool[4];
        private bool[] bDrawFR = new bool[4];
        private int _nBoxNum = 4;
        /// <summary>
        /// Angles5 to Angles10 are ascending value lists that each start at 0, with 17, 16, 13, 11
        /// and 4 entries respectively.
        /// </summary>
        private float[] Angles5 = new float[] { 0f, 1f, 2f, 3f, 4f, 5f, 6f, 7.5f, 8f, 8.5f, 9f, 9.5f, 10f, 10.5f, 11f, 11.5f, 12.5f };
        private float[] Angles6 = new float[] { 0f, 1f, 2f, 3f, 4f, 5f, 5.5f, 6f, 6.5f, 7f, 7.5f, 8f, 8.5f, 9f, 9.5f, 10.5f };
        private float[] Angles7 = new float[] { 0f, 0.5f, 0.75f, 1f, 1.5f, 2f, 2.5f, 3f, 4f, 5f, 7.5f, 10f, 12.5f };
        private float[] Angles9 = new float[] { 0f, 0.5f, 0.75f, 1f, 2f, 3f, 4f, 5f, 7f, 9f, 10f };
        private float[] Angles10 = new float[] { 0f, 3.5f, 7.5f, 11f };

        private readonly Label[] lblBoxTypes = new Label[24];
        private readonly Label[] lblBoxAngles = new Label[24];
        private readonly Label[] lblBoxLabels = new Label[24];
        public bool bIsArrayConfigValid = true;
        /// <summary>
        /// A placeholder group separator. LAC_Load replaces it with the first character of the
        /// thread culture's NumberGroupSeparator.
        /// </summary>
        private char _ngs = ',';
        private char chBad = '~';

        private string strBuf = "";
        /// <summary>
        /// These arrays have 24 entries, one per box slot, the same count used for every per-box
        /// array the constructor allocates.
        /// </summary>
        private readonly int[] BoxSelSet = new int[24];
        private readonly int[] BoxSelCalc = new int[24];
        private readonly int[] BoxAngCalc = new int[24];
        private readonly float[] BoxAttCalc = new float[24];
        private readonly float[] BoxDelCalc = new float[24];
        private readonly BoxTypes[] _dataTM = new BoxTypes[24];
        private readonly BoxTypes[] dataTMprev = new BoxTypes[24];
        private Color[] ClrLines = new Color[8];
        private bool bSetAllSubs = true;
        /// <summary>
        /// Twelve values that match the first eleven entries of _frequency but end at 300, where
        /// _frequency has 315.
        /// </summary>
        private readonly int[] _nFreq = new int[] { 20, 31, 40, 50, 63, 80, 100, 125, 160, 200, 250, 300 };
        private float _xmax = 3f;
        private float _ymax = 3f;
        private float _step = 3f;
        private float _xsc = 21f;
        private float _ysc = 24f;
        private float _xsc2 = 7f;
        private float _ysc2 = 8f;
        private float _xmaxPl = 3f;
        private float _ymaxPl = 3f;
        private string ErrMessage = "";
        private string ErrCGMessage = "";
        private int _nSelFr = -1;
        private bool bRecalc = true;
        private bool bAutoZoom = true;
        private string BlockNoteFlown = "";
        private string BlockNoteGround = "";
        private string Copyright = "";
        private string Title = "";
        private string Message = "";
        private int nErrHole1 = -1;
        private int nErrHole2 = -1;
        private float Pmin = 1000f;
        private int iFr0 = 10;
        private int iFrSub = 5;
        private int iFrSub0 = 5;
        private bool[] bDrawPL = new bool[4];
        private readonly float[] _mXw = new float[6];
        private readonly float[] _mYw = new float[6];
        private readonly bool[] _bFR = new bool[6];
        private int[] nNumPlane = new int[6];
        private Color[] clrFR = new Color[6];
        /// <summary>
        /// _pha and _lev have 27 entries, like the 27-column arrays below (SPLplCr, _levFR); all of
        /// them share the band index of _frequency.
        /// </summary>
        private readonly float[] _pha = new float[27];
        private float[] R1smMax = new float[4];
        private float[] R2smMax = new float[4];
        private float Zoom = 2f;
        private float[] ZoomN = new float[4];
        private bool[] bCr = new bool[4];
        private float[] PlAng = new float[4];
        private int[] nAngS = new int[4];
        private int[] nAngE = new int[4];
        private readonly PointF[][] PntsDr = new PointF[4][];
        private readonly PointF[] PntsDrCr = new PointF[3];
        private float[,] SPLplCr = new float[3, 27];
        private PointF[,] PntsCr = new PointF[3, 4];
        private float[][,] SPLpl0 = new float[4][,];
        private float[][,] SPLsm = new float[4][,];
        private PointF[][] PntsPl1 = new PointF[4][];
        private PointF[][] PntsPl2 = new PointF[4][];
        private PointF[][] PntsPl3 = new PointF[4][];
        private PointF[][] PntsPl4 = new PointF[4][];
        private readonly PointF[] Pnt3a = new PointF[4];
        private readonly PointF[] Pnt3b = new PointF[4];
        private readonly PointF[] Pnt6a = new PointF[4];
        private readonly PointF[] Pnt6b = new PointF[4];
        private readonly PointF[] Pnt9a = new PointF[4];
        private readonly PointF[] Pnt9b = new PointF[4];
        private int nPixStepX = 1;
        private int nPixStepY = 1;
        private int nXb1 = -1;
        private int nXb2 = -1;
        private int nZb1 = -1;
        private int nZb2 = -1;
        private int nStep = 1;
        private bool bRestart2 = true;
        private float ScaleD = 1f;
        private bool bInitGL = true;
        private float NearPlane = -500f;
        private float FarPlane = 500f;
        private float[] Xp = new float[3];
        private float PmaxFR = 100f;
        private float PminFR = 60f;
        /// <summary>
        /// 27 ascending band values from 20 to 10000. This is the band index used by every 27-wide
        /// array here, and the constructor builds F48 from it.
        /// </summary>
        private readonly int[] _frequency = new int[] { 20, 31, 40, 50, 63, 80, 100, 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600, 2000, 2500, 3150, 4000, 5000, 6300, 8000, 10000 };
        /// <summary>
        /// nMF and strMF are parallel 10-entry arrays, each value paired with its label. Thousands
        /// are written with a k suffix, so 1000 becomes "1k" and 20000 becomes "20k".
        /// </summary>
        private readonly int[] nMF = new int[] { 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000 };
        private string[] strMF = new string[] { "20", "50", "100", "200", "500", "1k", "2k", "5k", "10k", "20k" };
        /// <summary>
        /// The constructor fills all 55 slots: the 27 band values in the odd slots 1 to 51 and in
        /// slot 53, the 26 geometric midpoints between neighbouring bands in the even slots 2 to
        /// 52, and one extrapolated point at each end (slots 0 and 54). Dat48 has the same length.
        /// </summary>
        private float[] F48 = new float[55];
        private float[] Dat48 = new float[55];
        private float fStep = 0.5f;
        private float DelStep = 0.021f;

        private int[] nInd2 = new int[2];

        private readonly float[] _lev = new float[27];
        private readonly float[] _lev4 = new float[4];
        private float[,] _levFR = new float[6, 27];

        private int nNrem = -1;
        private int nNmove = -1;
        private int FilterCount = 5;

        /// <summary>
        /// A list of integer lists; it starts empty. bGrNum beside it has one flag per box slot.
        /// </summary>
        private Collection<Collection<int>> colGroups = new Collection<Collection<int>>();
        private bool[] bGrNum = new bool[24];

        private ToolStrip TS = new ToolStrip();

        private readonly string[] strBoxTypesTM = new string[]
        {
            "VTX V25-II-CS", "VTX V25-II", "VTX V25-CS", "VTX V25", "VTX V20", "VTX S28", "VTX G28", "VTX S25",
            "VT4889", "VT4889-1", "VT4889ADP-DA", "VT4888", "VT4888DP-DA", "VT4887", "VT4887A", "VT4887ADP-DA", "VT4886", "VT4880", "VT4880A", "VT4880ADP-DA", "VT4882", "VT4882DP-DA", "VT4881A", "VT4881ADP-DA", "VT4883"
        };

        /// <summary>
        /// The same 25 names as strBoxTypesTM with one extra name inserted as the tenth entry,
        /// giving 26. Any index from 9 upward therefore refers to different names in the two lists.
        /// </summary>
        private readonly string[] strBoxTypesTM_M4 = new string[]
        {
            "VTX V25-II-CS", "VTX V25-II", "VTX V25-CS", "VTX V25", "VTX V20", "VTX S28", "VTX G28", "VTX S25",
            "VT4889", "VT4889-M4", "VT4889-1", "VT4889ADP-DA", "VT4888", "VT4888DP-DA", "VT4887", "VT4887A", "VT4887ADP-DA", "VT4886", "VT4880", "VT4880A", "VT4880ADP-DA", "VT4882", "VT4882DP-DA", "VT4881A", "VT4881ADP-DA", "VT4883"
        };

        private bool bRestartAcoust = true;
        private int _extBarPos = 1;
        private bool _bShowError = true;
        private readonly bool[] _bFreq1to4 = new bool[4];
        private readonly int[] _nFreqInd1to4 = new int[4];
        private float _temperature = 22f;
        private float _humid = 50f;
        private readonly PointF[] _pRst = new PointF[24];
        private readonly PointF[] _pRend = new PointF[24];
        private int _nRayNum = -1;
        private int _n1ST = -1;
        private int _nGr = -1;
        private float _pushF = 200f;
        private bool _bMessOnEnd = true;
        /// <summary>
        /// 13 entries, the same length as V20comp below; V20tens holds only negative values and
        /// V20comp only positive ones.
        /// </summary>
        private float[] V20tens = new float[] { -0.2f, -0.3f, -0.2f, -0.2f, -0.2f, -0.2f, -0.2f, -0.2f, -0.2f, -0.2f, -0.3f, -0.2f, -0.2f };

        private float[] V20comp = new float[] { 0.5f, 0.4f, 0.4f, 0.4f, 0.4f, 0.4f, 0.5f, 0.6f, 0.6f, 0.6f, 0.7f, 0.8f, 0.8f };
        /// <summary>
        /// Readonly and initialised to true. LACinit calls DllLoad only when this is false.
        /// </summary>
        public readonly bool PM_IMPORT_HACK = true;

        private float TopCGChart = 3.0f;
        private string strBoxModel = "";

        private Rigging RiggingTop = Rigging.AF;
        private Rigging RiggingTop0 = Rigging.AF;
        private Rigging RiggingBot = Rigging.No_Frame;
        private Rigging RiggingBot0 = Rigging.No_Frame;
        private ClusterType _clusterType = ClusterType.Flown;
        private ClusterType ClusterTypePM = ClusterType.Flown;
        private int _nUnits = 1;
        private readonly float[] THX = new float[15];
        private readonly float[] THY = new float[15];

        private int FrontRigPoint = 1;
        private int RearRigPoint = 11;
        private int TFrRPHoleChoice = 1;
        private int TRrRPHoleChoice = 11;

        public LAC(string opensBy)
        {
            // Stored as passed; LACinit later replaces null or unrecognised values with StrLAC.
            LAC_OpensBy = opensBy;
            InitializeComponent();
            nProcessor = Environment.ProcessorCount;
            md5Hasher = MD5.Create();
            // Only the first character of the separator is kept. Example: under a culture that
            // writes 1,5, DS becomes ',' and Sep becomes ';'; under en-US, DS is '.' and Sep stays
            // ','.
            string sNumberDecimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            DS = sNumberDecimalSeparator[0];
            if (DS == ',')
                Sep = ';';
            // The preview dialog's built-in toolbar is taken as its second child control and
            // rebuilt. Its own print button is hidden and replaced by one whose click this form
            // handles.
            // Mono's preview dialog has a ToolBar instead of a ToolStrip; there its own print
            // button stays and nothing is rebuilt.
            TS = _prevDlg.Controls.OfType<ToolStrip>().FirstOrDefault();
            int n;
            if (TS != null) {
            // Copies every item except the first one (the original print button), so objItems[k]
            // is the original TS.Items[k + 1].
            ToolStripItem[] objItems = new ToolStripItem[TS.Items.Count - 1];
            for (n = 0; n < objItems.Length; n++)
                objItems[n] = TS.Items[n + 1];
            // The default button is hidden, and the Clear below also removes it from the strip.
            // myPrintButton copies its tooltip and uses image index 0, but its Click goes to
            // printButton_Click on this form.
            ToolStripButton objDefaultPrintButton = (ToolStripButton) TS.Items[0];
            objDefaultPrintButton.Visible = false;
            myPrintButton = new ToolStripButton
            {
                ToolTipText = objDefaultPrintButton.ToolTipText,
                ImageIndex = 0
            };
            // Rebuilds the strip as the new button followed by original items 1, 2 and 9 (objItems
            // 0, 1 and 8); every other original item is dropped. This requires the original strip
            // to have at least ten items.
            TS.Items.Clear();
            TS.Items.Add(myPrintButton);
            TS.Items.Add(objItems[0]);
            TS.Items.Add(objItems[1]);
            TS.Items.Add(objItems[8]);
            myPrintButton.Click += printButton_Click;
            }
            // m runs 1, 3, …, 51, so n = (m - 1) / 2 runs 0 to 25. Example: m = 1 gives F48[1] =
            // 20 and F48[2] = sqrt(20 × 31) ≈ 24.9; m = 51 gives F48[51] = 8000 and F48[52] =
            // sqrt(8000 × 10000) ≈ 8944. The double cast keeps the product out of int arithmetic.
            for (int m = 1; m < 52; m += 2)
            {
                n = (m - 1) / 2;
                F48[m] = _frequency[n];
                F48[m + 1] = (float) Math.Sqrt(_frequency[n] * (double) _frequency[n + 1]);
            }

            // Each end slot extends the grid by the same ratio as its neighbouring step: F48[0] =
            // 20 × 20 / 24.9 ≈ 16.1. The last band, 10000, goes into F48[53], which the loop never
            // writes, and F48[54] = 10000 × 10000 / 8944 ≈ 11180.
            F48[0] = F48[1] * (F48[1] / F48[2]);
            F48[53] = _frequency[26];
            F48[54] = F48[53] * (F48[53] / F48[52]);
            //---colors for display lines--------
            ClrLines[0] = Color.FromArgb(0, 0, 255);
            ClrLines[1] = Color.FromArgb(255, 0, 0);
            ClrLines[2] = Color.FromArgb(0, 255, 0);
            ClrLines[3] = Color.FromArgb(255, 255, 0);
            ClrLines[4] = Color.FromArgb(255, 0, 255);
            ClrLines[5] = Color.FromArgb(0, 255, 255);
            ClrLines[6] = Color.FromArgb(255, 128, 0);
            ClrLines[7] = Color.FromArgb(0, 128, 0);

            #region EqDlg and array init

            // Most arrays here have 24 slots, one per box. The frame combo and label arrays have
            // 23, and the per-band arrays have 27 columns matching _frequency. On any exception
            // the message box is shown and the constructor returns, so the print handler,
            // InitControls, the colour tables, the GLwin handler and grMess below are never set
            // up.
            try
            {
                _data = new Data();
                _bdat = new DataBoxes();
                SpData = new SpeakerData();
                Boxes = new Box[24];
                nBoxSize = new int[24];
                nAdapter = new AdapterFrame[24];
                bAdaptVisible = new bool[24];

                BoxWeight = new float[24];
                HeightBox = new float[24];
                BoxDepth = new float[24];

                AFFrameHeight = new float[24];
                AFFrameDepth = new float[24];
                AFFrameCG = new float[24];

                SFFrameHeight = new float[24];
                SFFrameDepth = new float[24];
                AFFrameOffset = new float[24];
                SFFrameCG = new float[24];

                SFframeRearHole = new float[24];
                CGDepth = new float[24];
                CGHeight = new float[24];
                CGAngleRad = new float[24];
                CGAngleDeg = new float[24];
                XgravityX = new float[24];
                XgravityY = new float[24];
                AdgravityX = new float[24];
                AdgravityY = new float[24];

                RevAFFrameCG = new float[24];
                ArrayFrameWeight = new float[24];
                SmallFrameWeight = new float[24];
                BothAFSF = new float[24];
                BothSFSF = new float[24];
                GroundStackAF = new float[24];
                GroundStackSF = new float[24];
                _dpDepth = new float[24];
                DPHeight = new float[24];
                Draft = new float[24];
                _boxTopX = new float[24];
                _boxTopY = new float[24];
                _boxBottomX = new float[24];
                _boxBottomY = new float[24];
                _xb3 = new float[24];
                _yb3 = new float[24];
                _xb4 = new float[24];
                _yb4 = new float[24];
                XDPb1 = new float[24];
                YDPb1 = new float[24];
                XDPb2 = new float[24];
                YDPb2 = new float[24];
                XDPb3 = new float[24];
                YDPb3 = new float[24];
                XDPb4 = new float[24];
                YDPb4 = new float[24];
                bDP = new bool[24];

                XbAdFr1 = new float[24];
                YbAdFr1 = new float[24];
                XbAdFr2 = new float[24];
                YbAdFr2 = new float[24];
                XbAdFr3 = new float[24];
                YbAdFr3 = new float[24];
                XbAdFr4 = new float[24];
                YbAdFr4 = new float[24];
                XbAdFrPl = new float[10];
                YbAdFrPl = new float[10];
                SA_Arr = new int[24];
                SA_deg = new float[24];
                nPresetNum = new int[24];
                nPreset87Num = new int[24];
                cbBoxArr = new ComboBox[24];
                // cbFrameArr and lblFrameArr have 23 entries, one fewer than the 24 box slots.
                cbFrameArr = new ComboBox[23];
                lblFrameArr = new Label[23];
                tbSA_Arr = new TextBox[24];
                vsbSA_Arr = new VScrollBar[24];
                lblBoxM_Arr = new Label[24];
                lblBoxA_Arr = new Label[24];
                cbBoxArrA = new ComboBox[24];
                tbSA_ArrA = new TextBox[24];
                vsbSA_ArrA = new VScrollBar[24];
                _tbBoxAttEdArr = new TextBox[24];
                vsbBoxAttArr = new VScrollBar[24];
                btnBoxEQ_Arr = new Button[24];
                tbPlArr = new TextBox[4, 4];
                // One sbyte per box and band (24 × 27); nEqAttFr0 has the same shape.
                nEqAttFr = new sbyte[24, 27];
                nEqAttFr0 = new sbyte[24, 27];
                // Eight eqGROUP slots per box, the same width as the Flts and Flts0 filter arrays
                // allocated below.
                _nEqSlGroup = new eqGROUP[24, 8];
                _nEqSlGroup0 = new eqGROUP[24, 8];
                nAttFr0 = new sbyte[27];
                _slGroup0 = new eqGROUP[8];
                // Each box slot gets a new Box, AdapterFrame.None, a hidden adapter and preset
                // numbers of -1. The eqGROUP arrays are filled with new objects so none is left
                // null. _slGroup0 has no box index, so its eight entries are re-created on every
                // pass and the objects from the last pass remain.
                for (n = 0; n < 24; n++)
                {
                    Boxes[n] = new Box();
                    nAdapter[n] = AdapterFrame.None;
                    bAdaptVisible[n] = false;
                    for (int j = 0; j < 8; j++)
                    {
                        _nEqSlGroup[n, j] = new eqGROUP();
                        _nEqSlGroup0[n, j] = new eqGROUP();
                        _slGroup0[j] = new eqGROUP();
                    }

                    nPresetNum[n] = -1;
                    nPreset87Num[n] = -1;
                }

                MaxSPL = new float[27];
                EqDlg = new DlgEq
                {
                    Owner = this
                };
                EqDlg.OK += EqDlg_OK;
                EqDlg.Apply += EqDlg_Apply;
                EqDlg.Cancel += EqDlg_Cancel;
                EqDlg.EqCopy += EqDlg_Copy;
                EqDlg.EqPaste += EqDlg_EqPaste;
                // The graph is a window owned by this form, kept out of the taskbar and built for
                // FilterCount (5) filters. Its five events send curve changes, redraw requests,
                // mouse presses and both close outcomes back to this form.
                _eqgraph = new EQGraphControl2.EQGraphControl(FilterCount, true)
                {
                    Owner = this,
                    ShowInTaskbar = false,
                    MinimizeBox = false
                };
                _eqgraph.CurveChanged += eqgraph_CurveChanged;
                _eqgraph.UpdateGraph += eqgraph_UpdateGraph;
                _eqgraph.LMouseDown += eqgraph_MouseDown;
                _eqgraph.CloseOK += eqgraph_CloseOK;
                _eqgraph.CloseCancel += eqgraph_CloseCancel;
                // A second graph control with the same filter count, but it has no owner and no
                // handlers attached.
                eqgraphCalc = new EQGraphControl2.EQGraphControl(FilterCount, true);
                // Each box has eight filter slots, while both graph controls are built for
                // FilterCount (5). FiltersInit writes into Flts and GainEQ, so it can only run
                // after both are allocated here.
                Flts = new EQGraphControl2.filter[24, 8];
                Flts0 = new EQGraphControl2.filter[24, 8];
                GainEQ = new float[24, 27];
                FiltersInit();
                _dlgPrn = new DlgPrint
                {
                    Owner = this
                };
                _dlgPrn.Preview += DlgPrn_Preview;
                PrOut = new Printout();         // the print layout that PrintOutReload fills
                _sql = new SqlInfo();
                _dtUpdateCheck = new DateTime();
                // All 24 entries of bEnableAllBtn start true; bEnableAllBtn0 keeps the default
                // false values.
                bEnableAllBtn = new bool[24];
                bEnableAllBtn0 = new bool[24];
                for (n = 0; n < 24; n++)
                    bEnableAllBtn[n] = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error init data. Reason: {ex.Message}", "ERROR", MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return;
            }

            #endregion EqDlg and array init

            // Registered only if the allocation block succeeded; pages print in landscape by
            // default.
            _prnDoc.PrintPage += prnDoc_PrintPage;
            _prnDoc.DefaultPageSettings.Landscape = true;
            InitControls();
            #region GL data
            //---palette colors-------------
            nLev[0] = 100;
            nR[0] = 255;
            nG[0] = 0;
            nB[0] = 0;
            nLev[1] = 72;
            nR[1] = 255;
            nG[1] = 252;
            nB[1] = 0;
            nLev[2] = 55;
            nR[2] = 0;
            nG[2] = 180;
            nB[2] = 57;
            nLev[3] = 40;
            nR[3] = 0;
            nG[3] = 234;
            nB[3] = 255;
            nLev[4] = 8;
            nR[4] = 0;
            nG[4] = 3;
            nB[4] = 144;
            nLev[5] = 0;
            nR[5] = 0;
            nG[5] = 0;
            nB[5] = 0;
            // The last entry, level -1, is black like the level 0 entry before it.
            nLev[6] = -1;
            nR[6] = 0;
            nG[6] = 0;
            nB[6] = 0;

            //---isobars colors-------------
            nIsoR[0] = 0;
            // All three isobar entries get the same RGB value (0, 0, 127), which the ListPlane
            // colour below also uses.
            nIsoG[0] = 0;
            nIsoB[0] = 127;
            nIsoR[1] = 0;
            nIsoG[1] = 0;
            nIsoB[1] = 127;
            nIsoR[2] = 0;
            nIsoG[2] = 0;
            nIsoB[2] = 127;

            // Clears all four entries of each validity and draw flag array. _bBoxes and bBoxesBot
            // are single fields, so clearing them on every pass has the same result as clearing
            // them once.
            for (int i = 0; i < 4; i++)
            {
                bIsoDataGood[i] = false;
                bSPLDataGood[i] = false;
                bFrPl[i] = false;
                bRrPl[i] = false;
                bCntrPl[i] = false;
                _bBoxes = false;
                bBoxesBot = false;
                bDrawFR[i] = false;
            }

            //---isobars
            for (int i1 = 0; i1 < 3; i1++)
                bCalcIsoGL[i1] = false;
            //---lines of level
            nLineR[0] = 255;
            nLineG[0] = 0;
            nLineB[0] = 0; //---red
            nLineR[1] = 0;
            nLineG[1] = 0;
            nLineB[1] = 0; //---black
            nLineR[2] = 0;
            nLineG[2] = 128;
            nLineB[2] = 0; //---green
            nLineR[3] = 0;
            nLineG[3] = 0;
            nLineB[3] = 255; //---blue
            #endregion
            // Background RGB (206, 255, 206) and grid RGB (192, 192, 192) are stored as separate
            // component fields.
            _panRoomR = 206;
            panRoomG = 255;
            _panRoomB = 206;

            panRoomGridR = 192;
            panRoomGridG = 192;
            panRoomGridB = 192;

            ListPlaneR = 0;
            ListPlaneG = 0;
            ListPlaneB = 127;

            // GLwin_Draw is attached after the palette, isobar and line colours above have been
            // filled.
            GLwin.Draw += GLwin_Draw;

            // A Graphics object for tbMess is created once and kept in grMess.
            grMess = tbMess.CreateGraphics();
            // The rest runs only when LAC_OpensBy equals StrPM. It disables and hides the
            // update-check menu item, clears each slot's current and previous type to
            // BoxTypes.None, and sets its orientation flag to true.
            if (LAC_OpensBy != StrPM)
                return;
            checkForUpdatesToolStripMenuItem.Enabled = false;
            checkForUpdatesToolStripMenuItem.Visible = false;
            for (n = 0; n < 24; n++)
            {
                _dataTM[n] = BoxTypes.None;
                dataTMprev[n] = BoxTypes.None;
                _bOrientationPM[n] = true;
            }
        }

        /// <summary>
        /// True when the numeric value of bt is 15 or less, or when bt is one of the five values
        /// named here, whatever their numbers are.
        /// </summary>
        private bool IsTopBox(BoxTypes bt) => ((int) bt <= 15) || bt == BoxTypes.VTX_V25_II_CS ||
                                              bt == BoxTypes.VTX_V25_II || bt == BoxTypes.VTX_V25_CS ||
                                              bt == BoxTypes.VT4889_M4 || bt == BoxTypes.VTX_V20;

        /// <summary>
        ///     initializing filters
        /// </summary>
        private void FiltersInit()
        {
            // Writes the default bank for all 24 boxes. Every filter is disabled with gain 0, q 4
            // and slope 4. Slot 0 is LPSh1 at 500, slots 1 and 2 are unlinked PEQs at 3000 and
            // 6300, slot 3 is a PEQ at 12000, slot 4 is HPSh2 at 6300, and slots 5 to 7 are PEQs
            // at 1000. bLinkGain is cleared for all slots and set again only for slots 0 and 4.
            for (int j = 0; j < 24; j++)
            {
                for (int m = 0; m < 8; m++)
                {
                    Flts[j, m].enable = false;
                    Flts[j, m].gain = 0.0;
                    Flts[j, m].q = 4.0;
                    Flts[j, m].slope = 4.0;
                    Flts[j, m].bLinkGain = false;
                    // Each continue skips the shared default assignments at the end of the loop,
                    // which apply only to slots 5 to 7.
                    if (m == 0)
                    {
                        Flts[j, m].type = "LPSh1";
                        Flts[j, m].freq = 500;
                        Flts[j, m].bLink = true;
                        Flts[j, m].bLinkGain = true;
                        continue;
                    }
                    if (m == 1)
                    {
                        Flts[j, m].type = "PEQ";
                        Flts[j, m].freq = 3000;
                        Flts[j, m].bLink = false;
                        continue;
                    }
                    if (m == 2)
                    {
                        Flts[j, m].type = "PEQ";
                        Flts[j, m].freq = 6300;
                        Flts[j, m].bLink = false;
                        continue;
                    }
                    if (m == 3)
                    {
                        Flts[j, m].type = "PEQ";
                        Flts[j, m].freq = 12000;
                        Flts[j, m].bLink = true;
                        continue;
                    }
                    if (m == 4)
                    {
                        Flts[j, m].type = "HPSh2";
                        Flts[j, m].freq = 6300;
                        Flts[j, m].bLink = true;
                        Flts[j, m].bLinkGain = true;
                        continue;
                    }
                    Flts[j, m].type = "PEQ";
                    Flts[j, m].freq = 1000;
                    Flts[j, m].bLink = true;
                }
                // The box's 27 band gains are zeroed along with its filters.
                for (int i = 0; i < 27; i++)
                    GainEQ[j, i] = 0f;
            }
        }

        /// <summary>
        /// Resets box nF alone to the same defaults as FiltersInit, then updates the views that
        /// depend on it. nF must be between 0 and 23, the first dimension of Flts and GainEQ.
        /// </summary>
        private void FiltersInitInd(int nF)
        {
            for (int j = 0; j < 8; j++)
            {
                Flts[nF, j].enable = false;
                Flts[nF, j].gain = 0.0;
                Flts[nF, j].q = 4.0;
                Flts[nF, j].bLinkGain = false;
                Flts[nF, j].slope = 4.0;
                if (j == 0)
                {
                    Flts[nF, j].type = "LPSh1";
                    Flts[nF, j].freq = 500;
                    Flts[nF, j].bLink = true;
                    Flts[nF, j].bLinkGain = true;
                    continue;
                }
                if (j == 1)
                {
                    Flts[nF, j].type = "PEQ";
                    Flts[nF, j].freq = 3000;
                    Flts[nF, j].bLink = false;
                    continue;
                }
                if (j == 2)
                {
                    Flts[nF, j].type = "PEQ";
                    Flts[nF, j].freq = 6300;
                    Flts[nF, j].bLink = false;
                    continue;
                }
                if (j == 3)
                {
                    Flts[nF, j].type = "PEQ";
                    Flts[nF, j].freq = 12000;
                    Flts[nF, j].bLink = true;
                    continue;
                }
                if (j == 4)
                {
                    Flts[nF, j].type = "HPSh2";
                    Flts[nF, j].freq = 6300;
                    Flts[nF, j].bLink = true;
                    Flts[nF, j].bLinkGain = true;
                    continue;
                }
                Flts[nF, j].type = "PEQ";
                Flts[nF, j].freq = 1000;
                Flts[nF, j].bLink = true;
            }
            // Only the first FilterCount slots (5 of 8) are pushed to the graph. The check skips a
            // graph that was never created or has already been disposed.
            if (_eqgraph != null && !_eqgraph.IsDisposed)
            {
                for (int i = 0; i < FilterCount; i++)
                    _eqgraph.updateControls(i, Flts[nF, i]);
            }
            for (int m = 0; m < 27; m++)
                GainEQ[nF, m] = 0f;
            // The mapping recalculation runs after GainEQ is cleared, so it sees the zeroed gains;
            // when another tab is selected, nothing is recalculated here.
            if (tabCntrMain.SelectedTab == tabMapping)
                AcousticRestartGEQ();
        }

        public bool LACinit()
        {
            // DllLoad is reached only when PM_IMPORT_HACK is false, because && stops at the first
            // false operand. If loading fails, the handle is reset, the form is closed and false
            // is returned without ProjectInit.
            if (!PM_IMPORT_HACK && !DllLoad())
            {
                hDll = IntPtr.Zero;
                Close();
                return false;
            }
            // Null, or any value other than StrLAC or StrPM, becomes StrLAC, so after this step
            // LAC_OpensBy holds one of those two values.
            if (LAC_OpensBy == null)
                LAC_OpensBy = StrLAC;
            else if (LAC_OpensBy != StrLAC && LAC_OpensBy != StrPM)
                LAC_OpensBy = StrLAC;
            // The normalized value is recorded before ProjectInit runs.
            LAC_LastOpensBy = LAC_OpensBy;
            ProjectInit();
            return true;
        }

        public void LAC_Load(object sender, EventArgs e)
        {
            // bBusyOP is set for the whole load and cleared near the end; nothing in between
            // returns early.
            bBusyOP = true;
            if (LAC_OpensBy == StrPM)
                btnOK.Enabled = false;
            // The DPI is read from a short-lived Graphics that the using block disposes.
            using (Graphics gr = CreateGraphics())
                dpiX = gr.DpiX;
            if (LACdataReady)
            {
                // Default selections: the first entry in the front list and the tenth in the rear
                // list.
                cbFrontPoint.SelectedIndex = 0;
                cbRearPoint.SelectedIndex = 9;
                if (LAC_OpensBy == StrPM)
                {
                    bUseParamEQ = true;
                    // The title includes strTM_ArrayName in brackets only when it is non-empty,
                    // and it ends in Untitled either way.
                    Text = !string.IsNullOrEmpty(strTM_ArrayName)
                        ? $"DRADETIA Line Array Calculator II    [{strTM_ArrayName}] - Untitled"
                        : "DRADETIA Line Array Calculator II - Untitled";
                }
            }
            lblRevM1.Text = lblRev1.Text;
            lblRevM2.Text = lblRev2.Text;
            bEQgroup = false;
            if (LAC_OpensBy == StrLAC)
            {
                // args[0] is the program path, so args[1] is the first user argument and is opened
                // as a project. Without it, the boxes get their initial setup instead.
                string[] args = Environment.GetCommandLineArgs();
                if (args.Length > 1)
                    OpenProject(args[1], null);
                else
                    BoxesInit();
            }
            else
            {
                // For StrPM, the window box buttons and the four frequency panels are hidden.
                // LACInitComplete is raised between two Refresh calls, and the null-conditional
                // call skips it when nothing is subscribed.
                ControlBox = false;
                MinimizeBox = false;
                panelFrq1.Visible = false;
                panelFrq2.Visible = false;
                panelFrq3.Visible = false;
                panelFrq4.Visible = false;
                if (bTM_IsClusterTypeFixed)
                    grbClust.Enabled = false;
                Refresh();
                LACInitComplete?.Invoke(this, new EventArgs());
                Refresh();
                cbLink.Enabled = false;
            }
            // When polarity is not fixed, the enabled state follows bSub for GSoE clusters and
            // bSubFR for every other cluster type.
            if (bPM_IsPolarityFixed)
                rbPolar.Enabled = false;
            else
                rbPolar.Enabled = _clusterType == ClusterType.GSoE ? bSub : bSubFR;
            // Whether orientation is fixed or rbFR simply ends up disabled, a checked rbFR passes
            // its selection to rbAtt, so a disabled option is never left selected.
            if (bPM_IsOrientationFixed)
            {
                rbFR.Enabled = false;
                if (rbFR.Checked)
                    rbAtt.Checked = true;
            }
            else
            {
                rbFR.Enabled = _clusterType == ClusterType.GSoE ? bSub : bSubFR;
                if (rbFR.Checked && !rbFR.Enabled)
                    rbAtt.Checked = true;
            }
            // Every cluster type other than Flown calls SetEnable(false).
            if (_clusterType != ClusterType.Flown)
                SetEnable(false);
            // Only the first character of the group separator is kept, replacing the ',' default
            // of _ngs.
            string sNumberGroupSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator;
            _ngs = sNumberGroupSeparator[0];
            bBusyOP = false;
            // Under StrPM, OK is made visible here but stays disabled from the start of the load,
            // while Cancel is both shown and enabled.
            if (LAC_OpensBy == StrPM)
            {
                btnOK.Visible = true;
                btnCancel.Enabled = true;
                btnCancel.Visible = true;
            }
        }
    }
}
