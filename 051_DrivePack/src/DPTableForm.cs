/*
 * Declares the state and control fields of DPTableForm, a CrownControlForm. The state fields hold
 * a storage Object, several flags, the active channel, a preset kept as an int, and ushort numbers
 * for crossover enable, frequency and type settings on three blocks, plus the start numbers of
 * three EQ ranges. The control fields form near-parallel groups for the LF, MF and HF bands: eight
 * EQ filters, a two-section crossover, two Exc filters, POL and RMS limiters, gain and delay, and
 * mute and polarity buttons. Labels, a filter graph and two kinds of tab page sit alongside them.
 * All fields are private, so only code inside DPTableForm can read or set them.
 */
using System;

using System.CodeDom.Compiler;
using TELTANEX.VALRIBEX.Common;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Storage;
using CrownDRADETIACommon;


namespace DrivePack
{
    public partial class DPTableForm : CrownControlForm
    {
        /// <summary>
        /// Written with its full namespace because the file imports both System and
        /// TELTANEX.VALRIBEX.Storage, so the bare name Object would be ambiguous between
        /// System.Object and the storage type; with no initializer it is null until assigned.
        /// </summary>
        private TELTANEX.VALRIBEX.Storage.Object obj;    // serial port is attached to this Object
        /// <summary>
        /// Starts false on each new instance; as an instance field, one open form's value has no
        /// effect on another DPTableForm.
        /// </summary>
        private bool formClosing = false;

        #region DECLARATIONS
        /// <summary>
        /// Defaults to false, so a new instance does not use the high section for mids until the
        /// flag is set.
        /// </summary>
        private bool fUseHighForMids = false;   // use the high section for mids for 3-way drive packs

  		// offsets -- LP/HP for dual crossovers
		private ushort lp2FreqId = 0;
		/// <summary>
		/// Like its neighbours this starts at 0 and is not const, so unlike the fixed SVIDC3
		/// numbers below it can be given a real value at run time; any read before that sees 0.
		/// </summary>
		private ushort lp2TypeId   = 0;
		/// <summary>
		/// The hp2 pair parallels the lp2 pair, also mutable and also 0 until assigned.
		/// </summary>
		private ushort hp2FreqId = 0;
		private ushort hp2TypeId   = 0;
		// SVIDC1
		private const ushort bpHPEnableSVIDC1 = 5900;
		/// <summary>
		/// SVIDC1 and SVIDC2 keep only their enable numbers as constants; their frequency and type
		/// numbers are mutable fields starting at 0, whereas SVIDC3 fixes all three at compile
		/// time.
		/// </summary>
		private ushort bpHPFreqSVIDC1 = 0;
		private ushort bpHPTypeSVIDC1 = 0;
		// SVIDC2
		private const ushort bpHPEnableSVIDC2 = 5910;
		/// <summary>
		/// Same pattern as SVIDC1: the enable constant 5910 sits 10 above 5900, while the frequency
		/// and type slots here are run-time fields that begin at 0.
		/// </summary>
		private ushort bpHPFreqSVIDC2 = 0;
		private ushort bpHPTypeSVIDC2 = 0;
		// SVIDC3 -- only those with one have an enable
		private const ushort bpHPEnableSVIDC3 = 5920;
		/// <summary>
		/// Frequency is enable plus 1 (5920 + 1 = 5921) and type is enable plus 4 (5920 + 4 =
		/// 5924).
		/// </summary>
		private const ushort bpHPFreqSVIDC3   = 5921;
		private const ushort bpHPTypeSVIDC3   = 5924;
		// LP crossover offsets
		// SVIDC1
		private const ushort bpLPEnableSVIDC1 = 5905;
		/// <summary>
		/// Each LP enable number is its HP enable plus 5 (5900 + 5 = 5905, 5910 + 5 = 5915, 5920 +
		/// 5 = 5925), so within each block of ten the HP numbers sit in the lower half and the LP
		/// numbers in the upper half, as SVIDC3's fixed values show.
		/// </summary>
		private ushort bpLPFreqSVIDC1 = 0;
		private ushort bpLPTypeSVIDC1 = 0;
		// SVIDC2
		private const ushort bpLPEnableSVIDC2 = 5915;
		private ushort bpLPFreqSVIDC2 = 0;
		private ushort bpLPTypeSVIDC2 = 0;
		// SVIDC3 -- only those with both have an enable
		private const ushort bpLPEnableSVIDC3 = 5925;
		/// <summary>
		/// Mirrors the SVIDC3 HP layout shifted by 5: frequency is 5925 + 1 = 5926 and type is 5925
		/// + 4 = 5929, the last number of the 5920 block.
		/// </summary>
		private const ushort bpLPFreqSVIDC3   = 5926;
		private const ushort bpLPTypeSVIDC3   = 5929;

        /// <summary>
        /// The three EQ start numbers are 100 apart (5300, 5400, 5500), so a channel addressed as
        /// its start plus an offset below 100 stays clear of the next channel's range; all three
        /// lie below the 5900 crossover numbers.
        /// </summary>
        private const ushort Ch1EQStartSVID = 5300;
        private const ushort Ch2EQStartSVID = 5400;
        private const ushort Ch3EQStartSVID = 5500;
        
        /// <summary>
        /// An int rather than an enum, so nothing in its type limits it to the three channels that
        /// have EQ start constants.
        /// </summary>
        private int activeChannel = 0;   // currently showing table one

        /// <summary>
        /// The only flag here that starts true, so a new form begins with restore enabled until
        /// code clears it.
        /// </summary>
        private bool fRestoreEnable = true;
        /// <summary>
        /// Has no access modifier and so is private like the rest; it stores a Preset value cast to
        /// int, so comparing it with Preset members needs a cast back, and the int can hold numbers
        /// that match no Preset member.
        /// </summary>
        int arrayPreset = (int)Preset.Theater;

        #endregion

        #region DESIGNER
		/// <summary>
		/// Typed as the IContainer interface and null until assigned; in the usual WinForms pattern
		/// such a field collects components that the form disposes with itself.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbFader;
		/// <summary>
		/// Standard System.Windows.Forms tab pages, while the tab control at the end of the class
		/// uses the TeltaNexTabControl2 and TeltaNexTabPage2 types, so the form declares pages of
		/// two different types.
		/// </summary>
		private System.Windows.Forms.TabPage tpFilters;
		private System.Windows.Forms.TabPage tpLimiters;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlTop;
		/// <summary>
		/// Each band has a Basic panel with a label text box; the bands are declared HF, MF, LF
		/// here but in other orders elsewhere, so find a control by its band prefix rather than by
		/// its position.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlHFBasic;
		private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbHFLabel;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlMFBasic;
		private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbMFLabel;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlLFBasic;
		private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbLFLabel;
		/// <summary>
		/// The LF EQ panel and its filters subpanel; the matching pairs for the other bands are
		/// pnlMFEQ/pnlMFEQFilters and pnlHFEQ/pnlHFEQFilters.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlLFEQ;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlLFEQFilters;
		/// <summary>
		/// Each LF EQ filter has a Q spinner and an Enable button here, Gain and Freq spinners
		/// below, and a cbLFEQnType combo further down; the filters are numbered 1 to 8 but
		/// declared in the order 8, 6, 7, 5, 4, 3, 2, 1, so position does not give the filter
		/// number.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ8Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFEQ8Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ6Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFEQ6Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ7Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFEQ7Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ5Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFEQ5Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ4Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFEQ4Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ3Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFEQ3Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ2Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFEQ2Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ1Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFEQ1Enable;
		/// <summary>
		/// The LF crossover has two sections: the LP frequency spinner is declared next to
		/// btnLFXOver2Enable and the HP spinner next to btnLFXOver1Enable, and the same LP/XOver2,
		/// HP/XOver1 adjacency repeats for HF and MF; their filter types are the cbLFXOverLPType
		/// and cbLFXOverHPType combos.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFXOverLPFreq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFXOver2Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFXOverHPFreq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFXOver1Enable;
		/// <summary>
		/// LF limiting uses a Limit panel holding peak-limiter and RMS-limiter panels; MF and HF
		/// have the same Limit, PeakLim and RMSLimiter set.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlLFLimit;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlLFPeakLim;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlLFRMSLimiter;
		/// <summary>
		/// LF RMS controls: attack here, release as spLFRMSRel (MF and HF spell it Release), then
		/// the on button, with the threshold spinner spLFRMSThresh declared far below, so a search
		/// for the full word Release misses the LF one.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFRMSAttack;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFRMSRel;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFRMSOn;
		/// <summary>
		/// Gain and Freq spinners for the LF EQ filters, in the same 8, 6, 7, 5, 4, 3, 2, 1 order
		/// as the Q and Enable block above.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ8Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ8Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ6Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ6Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ7Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ7Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ5Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ5Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ4Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ4Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ3Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ3Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ2Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ2Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ1Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFEQ1Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlLFXOver;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlMFEQ;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlMFEQFilters;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlMFXOver;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlHFEQ;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlHFEQFilters;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlHFXOver;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlMFLimit;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlMFPeakLim;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlMFRMSLimiter;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlHFLimit;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlHFPeakLim;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlHFRMSLimiter;
		/// <summary>
		/// LF has two Exc filters, each with Gain, Q and Freq spinners and an Enable button here,
		/// plus the type combos cbLFExc1Type and cbLFExc2Type declared later.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlLFExcFilters;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFExc2Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFExc1Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFExc2Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFExc2Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFExc2Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFExc1Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFExc1Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFExc1Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlMFExcFilters;
		/// <summary>
		/// In the MF Exc group only the two Freq spinners carry descriptive names; the other
		/// spinners and both on/off buttons have numbered generic names that say nothing of their
		/// role, so check which panel and position a control has before changing it.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner TeltaNexSpinner8;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner TeltaNexSpinner9;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner TeltaNexSpinner10;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFExc2Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton teltaNexOnOffButton2;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner TeltaNexSpinner12;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFExc1Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton teltaNexOnOffButton3;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlHFExcFilters;
		/// <summary>
		/// The HF Exc group follows the MF layout: descriptive names only on spHFExc1Freq and
		/// spHFExc2Freq, and generic numbered names on the other spinners and on buttons 16 and 17.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner TeltaNexSpinner48;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner TeltaNexSpinner49;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner TeltaNexSpinner50;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFExc2Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton teltaNexOnOffButton16;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner TeltaNexSpinner52;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFExc1Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton teltaNexOnOffButton17;
		/// <summary>
		/// HF EQ spinners run from filter 8 down in the same 8, 6, 7 order, with filter 8 as Freq,
		/// Q, Gain and the rest as Q, Gain, Freq; the HF enable buttons are declared apart from
		/// them, starting at btnHFEQ8Enable.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ8Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ8Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ8Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ6Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ6Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ6Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ7Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ7Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ7Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ5Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ5Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ5Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ4Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ4Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ4Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ3Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ3Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ3Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ2Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ2Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ2Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ1Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ1Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFEQ1Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFXOverLPFreq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHFXOver2Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFXOverHPFreq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHFXOver1Enable;
		/// <summary>
		/// MF EQ is declared filter by filter, each as Q, Gain, Freq and Enable, still in the 8, 6,
		/// 7, 5, 4, 3, 2, 1 order.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ8Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ8Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ8Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMFEQ8Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ6Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ6Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ6Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMFEQ6Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ7Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ7Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ7Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMFEQ7Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ5Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ5Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ5Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMFEQ5Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ4Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ4Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ4Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMFEQ4Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ3Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ3Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ3Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMFEQ3Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ2Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ2Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ2Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMFEQ2Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ1Q;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ1Gain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFEQ1Freq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMFEQ1Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFXOverLPFreq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMFXOver2Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFXOverHPFreq;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMFXOver1Enable;
		/// <summary>
		/// HF and MF each declare a full POL set and a full RMS set, each as attack, release and
		/// threshold spinners plus an enable or on button; LF's POL set follows, and its RMS
		/// controls are split as noted at spLFRMSAttack.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFPOLAttack;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFPOLRelease;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFPOLThresh;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHFPOLEnable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFRMSAttack;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFRMSRelease;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFRMSThresh;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHFRMSOn;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFPOLAttack;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFPOLRelease;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFPOLThresh;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMFPOLEnable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFRMSAttack;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFRMSRelease;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFRMSThresh;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMFRMSOn;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFPOLAttack;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFPOLRelease;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFPOLThresh;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLFPOLEnable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFRMSThresh;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblHelp;
		/// <summary>
		/// HF EQ enable buttons, again ordered 8, 6, 7, 5, 4, 3, 2, 1.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHFEQ8Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHFEQ6Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHFEQ7Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHFEQ5Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHFEQ4Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHFEQ3Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHFEQ2Enable;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHFEQ1Enable;
		/// <summary>
		/// Gain and delay spinners for all three bands, declared in mixed order: MF gain and delay,
		/// LF gain, HF gain and delay, then LF delay.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFGain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spMFDelay;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFGain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFGain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHFDelay;
		private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLFDelay;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel3;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel4;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel1;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel2;
		/// <summary>
		/// Among the declared fields only LF has these Disp labels for delay and gain.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblDispLFDelay;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblDispLFGain;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel5;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel8;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel7;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel6;
		/// <summary>
		/// Per-band channel labels, declared LF, HF, MF.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblLFChan;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel9;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblHFChan;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblMFChan;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel11;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel10;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblSVID;
		private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlBackground;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel12;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel13;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel14;
		/// <summary>
		/// Crossover type combos, an LP one and an HP one for each of MF, LF and HF, six in all.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbMFXOverLPType;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbMFXOverHPType;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbLFXOverLPType;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbLFXOverHPType;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbHFXOverLPType;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbHFXOverHPType;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel17;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel16;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel15;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel24;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel25;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel26;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel20;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel21;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel22;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel23;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel19;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel18;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel27;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel29;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel28;
		/// <summary>
		/// LF EQ type combos, declared in plain descending order from 8 to 1, unlike the 8, 6, 7
		/// order of the LF spinners and buttons.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbLFEQ8Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbLFEQ7Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbLFEQ6Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbLFEQ5Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbLFEQ4Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbLFEQ3Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbLFEQ2Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbLFEQ1Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel30;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel31;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel32;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel40;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel41;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel42;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel43;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel44;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel35;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel36;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel37;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel38;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel39;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel34;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel33;
		/// <summary>
		/// HF and then MF EQ type combos, each run declared from 8 down to 1.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbHFEQ8Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbHFEQ7Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbHFEQ6Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbHFEQ5Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbHFEQ4Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbHFEQ3Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbHFEQ2Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbHFEQ1Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbMFEQ8Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbMFEQ7Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbMFEQ6Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbMFEQ5Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbMFEQ4Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbMFEQ3Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbMFEQ2Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbMFEQ1Type;
		/// <summary>
		/// The only field typed from the TELTANEX.VALRIBEX.Graphs namespace; every other control
		/// field comes from TELTANEX.VALRIBEX.Controls or System.Windows.Forms.
		/// </summary>
		private TELTANEX.VALRIBEX.Graphs.TeltaNexEQGraph teltaNexFiltersGraph;
		/// <summary>
		/// Exc type combos, two per band, declared LF, HF, MF.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbLFExc1Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbLFExc2Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbHFExc2Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbHFExc1Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbMFExc2Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbMFExc1Type;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblActiveNote;
		/// <summary>
		/// Mute and polarity buttons use Hi, Mid and Lo in their names instead of the HF, MF and LF
		/// prefixes used elsewhere, so a search by band prefix will not find them.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHiMute;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMidMute;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLoMute;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnHiPolarity;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMidPolarity;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLoPolarity;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnRestore;
		private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnAllFiltersDefault;
		/// <summary>
		/// The numbered labels are not declared in numeric order (55 to 59, then 50 to 54, then 45
		/// to 49, and so on), so find a label by its number, not by its place in the list.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel55;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel56;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel57;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel58;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel59;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel50;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel51;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel52;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel53;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel54;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel45;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel46;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel47;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel48;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel49;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel61;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel62;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel63;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel64;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel80;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel81;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel82;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel83;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel86;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel76;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel77;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel78;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel79;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel85;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel72;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel73;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel74;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel75;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel68;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel69;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel70;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel71;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel84;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel60;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel65;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel66;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel67;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel90;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel87;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel89;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel92;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel88;
		private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel91;
		/// <summary>
		/// A TeltaNex tab control with two TeltaNexTabPage2 pages, separate from the standard
		/// tpFilters and tpLimiters pages declared near the top.
		/// </summary>
		private TELTANEX.VALRIBEX.Controls.TeltaNexTabControl2 teltaNexTabControl21;
		private TELTANEX.VALRIBEX.Controls.TeltaNexTabPage2 teltaNexTabPage21;
		private TELTANEX.VALRIBEX.Controls.TeltaNexTabPage2 teltaNexTabPage22;
		#endregion
    }
} 
