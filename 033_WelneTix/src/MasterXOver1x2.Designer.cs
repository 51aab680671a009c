using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;

namespace WelneTix
{
    // The designer half of MasterXOver1x2 (not in the tree), rebuilt plainly from what the other
    // halves use: a "unique" tab with each output's filters, a "duplicate" tab driving both
    // outputs at once, the crossover graph and the quick-set buttons; and the handlers the
    // other halves name.
    public partial class MasterXOver1x2
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.lblTitle = Make<TeltaNexLabel>(this, "lblTitle", 0, 0, "Crossover Filters (1x2)");
            this.lblTitle.Size = new Size(760, 24);
            this.pnlBackground = Make<TeltaNexPanel>(this, "pnlBackground", 0, 24, null);
            this.pnlBackground.Size = new Size(760, 560);

            this.tabControl = Make<TeltaNexTabControl2>(this.pnlBackground, "tabControl", 8, 8, null);
            this.tabControl.Size = new Size(744, 250);
            this.tpUnique = new TeltaNexTabPage2 { Name = "tpUnique", Text = "Unique" };
            this.tpDuplicate = new TeltaNexTabPage2 { Name = "tpDuplicate", Text = "Duplicate" };
            this.tabControl.TabPages.AddRange(new TabPage[] { this.tpUnique, this.tpDuplicate });

            // Unique tab: a row of labels, then a row of controls for output 1 and one for output 2.
            this.label1 = Make<TeltaNexLabel>(this.tpUnique, "label1", 80, 4, "LP Family");
            this.label3 = Make<TeltaNexLabel>(this.tpUnique, "label3", 160, 4, "LP Type");
            this.label4 = Make<TeltaNexLabel>(this.tpUnique, "label4", 240, 4, "LP Freq");
            this.label5 = Make<TeltaNexLabel>(this.tpUnique, "label5", 320, 4, "HP Family");
            this.label6 = Make<TeltaNexLabel>(this.tpUnique, "label6", 400, 4, "HP Type");
            this.label7 = Make<TeltaNexLabel>(this.tpUnique, "label7", 480, 4, "HP Freq");
            this.label8 = Make<TeltaNexLabel>(this.tpUnique, "label8", 560, 4, "Gain");
            this.label9 = Make<TeltaNexLabel>(this.tpUnique, "label9", 620, 4, "Mute");
            this.lblPolarity1 = Make<TeltaNexLabel>(this.tpUnique, "lblPolarity1", 670, 4, "Polarity");
            this.label10 = Make<TeltaNexLabel>(this.tpUnique, "label10", 4, 30, "Output 1");
            this.cbLowPassFamily1 = Make<TeltaNexComboBox>(this.tpUnique, "cbLowPassFamily1", 80, 30, null);
            this.cbLowPassFilterType = Make<TeltaNexComboBox>(this.tpUnique, "cbLowPassFilterType", 160, 30, null);
            this.spLowPassFrequency = Make<TeltaNexSpinner>(this.tpUnique, "spLowPassFrequency", 240, 30, null);
            this.cbHighPassFamily1 = Make<TeltaNexComboBox>(this.tpUnique, "cbHighPassFamily1", 320, 30, null);
            this.cbHighPassFilterType = Make<TeltaNexComboBox>(this.tpUnique, "cbHighPassFilterType", 400, 30, null);
            this.spHighPassFrequency = Make<TeltaNexSpinner>(this.tpUnique, "spHighPassFrequency", 480, 30, null);
            this.spGain1 = Make<TeltaNexSpinner>(this.tpUnique, "spGain1", 560, 30, null);
            this.btnMute1 = Make<TeltaNexOnOffButton>(this.tpUnique, "btnMute1", 620, 30, null);
            this.btnPolarity1 = Make<TeltaNexOnOffButton>(this.tpUnique, "btnPolarity1", 670, 30, null);
            this.lblFreq1 = Make<TeltaNexLabel>(this.tpUnique, "lblFreq1", 80, 70, string.Empty);
            this.lblMinAllowedTEXT1 = Make<TeltaNexLabel>(this.tpUnique, "lblMinAllowedTEXT1", 240, 70, string.Empty);
            this.label2 = Make<TeltaNexLabel>(this.tpUnique, "label2", 4, 100, "Output 2");
            this.cbLowPassFamily2 = Make<TeltaNexComboBox>(this.tpUnique, "cbLowPassFamily2", 80, 100, null);
            this.cbLowPassType2 = Make<TeltaNexComboBox>(this.tpUnique, "cbLowPassType2", 160, 100, null);
            this.spLowPassFrequency2 = Make<TeltaNexSpinner>(this.tpUnique, "spLowPassFrequency2", 240, 100, null);
            this.cbHighPassFamily2 = Make<TeltaNexComboBox>(this.tpUnique, "cbHighPassFamily2", 320, 100, null);
            this.cbHighPassType2 = Make<TeltaNexComboBox>(this.tpUnique, "cbHighPassType2", 400, 100, null);
            this.spHighPassFrequency2 = Make<TeltaNexSpinner>(this.tpUnique, "spHighPassFrequency2", 480, 100, null);
            this.spGain2 = Make<TeltaNexSpinner>(this.tpUnique, "spGain2", 560, 100, null);
            this.btnMute2 = Make<TeltaNexOnOffButton>(this.tpUnique, "btnMute2", 620, 100, null);
            this.btnPolarity2 = Make<TeltaNexOnOffButton>(this.tpUnique, "btnPolarity2", 670, 100, null);
            this.lblFreq2 = Make<TeltaNexLabel>(this.tpUnique, "lblFreq2", 80, 140, string.Empty);
            this.lblMinAllowedTEXT2 = Make<TeltaNexLabel>(this.tpUnique, "lblMinAllowedTEXT2", 240, 140, string.Empty);
            this.lblLink = Make<TeltaNexLabel>(this.tpUnique, "lblLink", 4, 170, "Link");
            this.btnLink = Make<TeltaNexOnOffButton>(this.tpUnique, "btnLink", 80, 170, null);
            this.teltaNexLabel5 = Make<TeltaNexLabel>(this.tpUnique, "teltaNexLabel5", 560, 140, "dB");
            this.teltaNexLabel6 = Make<TeltaNexLabel>(this.tpUnique, "teltaNexLabel6", 240, 50, "Hz");
            this.teltaNexLabel8 = Make<TeltaNexLabel>(this.tpUnique, "teltaNexLabel8", 480, 50, "Hz");
            this.teltaNexLabel9 = Make<TeltaNexLabel>(this.tpUnique, "teltaNexLabel9", 240, 120, "Hz");
            this.teltaNexLabel10 = Make<TeltaNexLabel>(this.tpUnique, "teltaNexLabel10", 480, 120, "Hz");
            this.teltaNexLabel11 = Make<TeltaNexLabel>(this.tpUnique, "teltaNexLabel11", 560, 50, "dB");
            this.teltaNexLabel12 = Make<TeltaNexLabel>(this.tpUnique, "teltaNexLabel12", 560, 120, "dB");

            // Duplicate tab: one row driving both outputs.
            this.teltaNexLabel3 = Make<TeltaNexLabel>(this.tpDuplicate, "teltaNexLabel3", 80, 4, "LP Family");
            this.teltaNexLabel4 = Make<TeltaNexLabel>(this.tpDuplicate, "teltaNexLabel4", 160, 4, "LP Type");
            this.teltaNexLabel13 = Make<TeltaNexLabel>(this.tpDuplicate, "teltaNexLabel13", 240, 4, "LP Freq");
            this.teltaNexLabel14 = Make<TeltaNexLabel>(this.tpDuplicate, "teltaNexLabel14", 320, 4, "HP Family");
            this.teltaNexLabel16 = Make<TeltaNexLabel>(this.tpDuplicate, "teltaNexLabel16", 400, 4, "HP Type");
            this.teltaNexLabel18 = Make<TeltaNexLabel>(this.tpDuplicate, "teltaNexLabel18", 480, 4, "HP Freq");
            this.teltaNexLabel19 = Make<TeltaNexLabel>(this.tpDuplicate, "teltaNexLabel19", 560, 4, "Gain");
            this.teltaNexLabel20 = Make<TeltaNexLabel>(this.tpDuplicate, "teltaNexLabel20", 620, 4, "Mute");
            this.teltaNexLabel21 = Make<TeltaNexLabel>(this.tpDuplicate, "teltaNexLabel21", 670, 4, "Polarity");
            this.cbFilterFamilyLP = Make<TeltaNexComboBox>(this.tpDuplicate, "cbFilterFamilyLP", 80, 30, null);
            this.cbFilterTypeLP = Make<TeltaNexComboBox>(this.tpDuplicate, "cbFilterTypeLP", 160, 30, null);
            this.spFrequencyLP = Make<TeltaNexSpinner>(this.tpDuplicate, "spFrequencyLP", 240, 30, null);
            this.cbFilterFamilyHP = Make<TeltaNexComboBox>(this.tpDuplicate, "cbFilterFamilyHP", 320, 30, null);
            this.cbFilterTypeHP = Make<TeltaNexComboBox>(this.tpDuplicate, "cbFilterTypeHP", 400, 30, null);
            this.spFrequencyHP = Make<TeltaNexSpinner>(this.tpDuplicate, "spFrequencyHP", 480, 30, null);
            this.spGainD1 = Make<TeltaNexSpinner>(this.tpDuplicate, "spGainD1", 560, 30, null);
            this.btnMuteD = Make<TeltaNexOnOffButton>(this.tpDuplicate, "btnMuteD", 620, 30, null);
            this.btnPolarityD = Make<TeltaNexOnOffButton>(this.tpDuplicate, "btnPolarityD", 670, 30, null);
            this.lblMinAllowedD = Make<TeltaNexLabel>(this.tpDuplicate, "lblMinAllowedD", 240, 70, string.Empty);
            this.lblMinAllowedTEXT1.Width = this.lblMinAllowedTEXT2.Width = this.lblMinAllowedD.Width = 160;
            this.spGain1.Width = this.spGain2.Width = this.spGainD1.Width = 56;

            // Below the tabs: FIR latency, quick-set buttons, response buttons and the graph.
            this.teltaNexLabel1 = Make<TeltaNexLabel>(this.pnlBackground, "teltaNexLabel1", 8, 266, "FIR Latency");
            this.spFIRLatency = Make<TeltaNexComboBox>(this.pnlBackground, "spFIRLatency", 90, 266, null);
            this.teltaNexLabel2 = Make<TeltaNexLabel>(this.pnlBackground, "teltaNexLabel2", 200, 266, "Quick Set");
            this.btnQuickSet1 = Make<Button>(this.pnlBackground, "btnQuickSet1", 270, 262, "Low-Mid");
            this.btnQuickSet2 = Make<Button>(this.pnlBackground, "btnQuickSet2", 350, 262, "Mid-High");
            this.btnQuickSet3 = Make<Button>(this.pnlBackground, "btnQuickSet3", 430, 262, "Low-Mid L");
            this.btnQuickSet4 = Make<Button>(this.pnlBackground, "btnQuickSet4", 510, 262, "Mid-High L");
            this.teltaNexLabel7 = Make<TeltaNexLabel>(this.pnlBackground, "teltaNexLabel7", 8, 296, "Response");
            this.btnMagnitudeResponse = Make<TeltaNexOnOffButton>(this.pnlBackground, "btnMagnitudeResponse", 90, 296, null);
            this.lblMagnitudeResponse = Make<TeltaNexLabel>(this.pnlBackground, "lblMagnitudeResponse", 130, 296, "Magnitude");
            this.btnPhaseResponse = Make<TeltaNexOnOffButton>(this.pnlBackground, "btnPhaseResponse", 220, 296, null);
            this.lblPhaseResponse = Make<TeltaNexLabel>(this.pnlBackground, "lblPhaseResponse", 260, 296, "Phase");
            this.teltaNexLabel15 = Make<TeltaNexLabel>(this.pnlBackground, "teltaNexLabel15", 8, 326, "Crossover");
            this.eqGraph = Make<TeltaNexEQGraph>(this.pnlBackground, "eqGraph", 8, 346, null);
            this.eqGraph.Size = new Size(744, 206);
            this.eqGraph.Channels = new EQChannel[0];

            this.btnQuickSet2.Click += new EventHandler(this.btnQuickStart2_Click);
            this.btnQuickSet3.Click += new EventHandler(this.btnQuickStart3_Click);
            this.btnQuickSet4.Click += new EventHandler(this.btnQuickStart4_Click);
            this.btnPhaseResponse.Click += new EventHandler(this.btnPhaseResponse_Click);
            this.btnMagnitudeResponse.Click += new EventHandler(this.btnMagnitudeResponse_Click);
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);

            this.ClientSize = new Size(760, 584);
            this.Name = "MasterXOver1x2";
            this.Text = "Crossover Filters (1x2)";
            this.ResumeLayout(false);
        }

        private static T Make<T>(Control parent, string name, int x, int y, string text) where T : Control, new()
        {
            // One cell of the rows above: 76 x 21 (an on/off button 40 wide).
            T control = new T { Name = name, Location = new Point(x, y), Size = new Size(typeof(T) == typeof(TeltaNexOnOffButton) ? 40 : 76, 21) };
            if (text != null)
            {
                control.Text = text;
                control.AutoSize = control is Button;
            }
            parent.Controls.Add(control);
            return control;
        }

        // The phase and magnitude buttons are kept mutually exclusive (as in XOver1x2).
        private void btnPhaseResponse_Click(object sender, EventArgs e)
        {
            this.btnPhaseResponse.State = true;
            this.btnMagnitudeResponse.State = false;
        }

        private void btnMagnitudeResponse_Click(object sender, EventArgs e)
        {
            this.btnPhaseResponse.State = false;
            this.btnMagnitudeResponse.State = true;
        }

        /// <summary>
        /// A filter family (or the batch of filter writes) changed: each output's curve takes the
        /// output's gain again and the graph is redrawn.
        /// </summary>
        private void FilterFamilySvChanged(object sender, StateVariable sv, eSvChangeType type)
        {
            if (this.mNode == null || this.mNode.DelayCoefficientUpdate || this.eqGraph.Channels == null) return;
            foreach (EQChannel channel in this.eqGraph.Channels)
                foreach (TeltaNexFIRCurve curve in channel.Curves.OfType<TeltaNexFIRCurve>())
                {
                    int output = Math.Min(curve.ChannelNumber, this.mNode.ObjProcessingOutput.Length - 1);
                    curve.BandpassGain = Convert.ToDouble(this.mNode.ObjProcessingOutput[output].StateVariables[(ushort)14].Value);
                }
            this.eqGraph.Invalidate(true);
        }

        /// <summary>
        /// An FIR frequency, behaviour or latency changed: the least latency each output's FIR
        /// filter needs at its frequency is shown beside it, and the graph is redrawn.
        /// </summary>
        private void FIRParam_SvChanged(object sender, StateVariable sv, eSvChangeType type)
        {
            if (this.mNode == null) return;
            this.lblMinAllowedTEXT1.Text = MinimumLatencyText(0);
            this.lblMinAllowedTEXT2.Text = MinimumLatencyText(1);
            this.lblMinAllowedD.Text = this.lblMinAllowedTEXT1.Text;
            this.FilterFamilySvChanged(sender, sv, type);
        }

        private string MinimumLatencyText(int output)
        {
            if (!this.mNode.HasFIRFilter(output)) return string.Empty;
            double frequency = Convert.ToDouble(this.mNode.ObjFirFilter[output].StateVariables[(ushort)FirFilterSV.Frequency].Value);
            if (frequency <= 0) return string.Empty;
            return string.Format("Min. allowed {0} ms", Math.Ceiling((int)FirTypes.LikeIIR * 1000.0 / frequency));
        }

        /// <summary>The sample rate changed: the latency control follows the FIR latency variable of that rate (7 at 32 kHz, else 8).</summary>
        private void SampleRate_SvChanged(object sender, StateVariable sv, eSvChangeType type)
        {
            if (this.mNode == null) return;
            ushort latencyId = this.mNode.SampleRate == SampleRates.fSample32k ? (ushort)7 : (ushort)8;
            this.InitializeControl((TeltaNexSVControl)this.spFIRLatency, this.mNode.ObjFirFilter[0], latencyId);
            this.AttachNodeSVsToControls();
            this.FIRParam_SvChanged(sender, sv, type);
        }

        /// <summary>In the duplicate tab both outputs share one IIR crossover: output 2 takes output 1's.</summary>
        private void SyncIIRFilters(WelneTixBase node)
        {
            foreach (StateVariable sv in node.ObjIirCrossoverFilters[0].StateVariables.IDOrderedCollection)
                node.ObjIirCrossoverFilters[1].StateVariables[sv.ID].SetValue(null, sv.Value);
        }

        /// <summary>Binds slot index of the curve parameters to one output's filters of a node.</summary>
        private void AttachFilterCurve(int index, int output, FIRIIR_Params[] parameters, WelneTixBase node)
        {
            BindFilterCurve(index, output, parameters, node);
        }

        /// <summary>The binding itself, shared with XOver1x2, whose graph shows one node.</summary>
        internal static void BindFilterCurve(int index, int output, FIRIIR_Params[] parameters, WelneTixBase node)
        {
            if (node == null) return;
            CrownBaseObj fir = node.ObjFirFilter[output];
            CrownBaseObj iir = node.ObjIirCrossoverFilters[output];
            CrownBaseObj processing = node.ObjProcessingOutput[output];
            parameters[index]._FirFrequencySVI = new StateVariableItem(fir, (ushort)FirFilterSV.Frequency, 0);
            parameters[index]._FirBehaviourSVI = new StateVariableItem(fir, (ushort)FirFilterSV.Behaviour, 1);
            parameters[index]._HighpassFrequencySVI = new StateVariableItem(iir, (ushort)1, 2);
            parameters[index]._HighpassSlopeSVI = new StateVariableItem(iir, (ushort)2, 3);
            parameters[index]._LowpassFrequencySVI = new StateVariableItem(iir, (ushort)6, 4);
            parameters[index]._LowpassSlopeSVI = new StateVariableItem(iir, (ushort)7, 5);
            parameters[index]._HighpassFamilySVI = new StateVariableItem(processing, (ushort)15, 6);
            parameters[index]._LowpassFamilySVI = new StateVariableItem(processing, (ushort)16, 7);
            parameters[index]._GainSVI = new StateVariableItem(processing, (ushort)14, 8);
        }
    }
}
