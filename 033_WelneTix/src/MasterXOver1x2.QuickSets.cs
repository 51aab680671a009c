/*
 * Applies preset crossover settings to the processing nodes of a two-output crossover form, and
 * keeps its quick-set labels and channel 2 in step with the selected tab. Each quick-start handler
 * walks every WelneTixBase node in _NodeList. It writes a fixed set of state-variable values
 * chosen by tabControl.SelectedIndex, then refreshes the display once through
 * FilterFamilySvChanged. Every batch of writes, including the channel copy, sits between a
 * DelayCoefficients() call and clearing DelayCoefficientUpdate on the same node. Switching away
 * from tab 0 copies channel 1's output and IIR settings onto channel 2 of mNode, plus its FIR
 * settings when not in FIR bandpass mode, before the graph and controls are rebuilt.
 */
using System;
using System.Windows.Forms;
using CrownCommon;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace WelneTix
{
    public partial class MasterXOver1x2 : CrownMasterControlForm
    {
        /// <summary>
        /// Preset handler: the wait cursor is set before the loop, and the cursor captured here is
        /// put back at the end. Tab 0 writes each output and the IIR crossover filters separately,
        /// while any other tab writes only output 0 and leaves the IIR filters to SyncIIRFilters.
        /// </summary>
        private void btnQuickStart2_Click(object sender, EventArgs e)
        {
            Cursor old = Cursor.Current;
            BraveRia.SetWaitCursor();
            foreach (PanelNode pn in this._NodeList)
            {
                // Nodes in the list that are not WelneTixBase are skipped untouched.
                if (pn.GetNode() is WelneTixBase)
                {
                    WelneTixBase nn = (WelneTixBase)pn.GetNode();
                    // Opens the bracket of writes that is closed by clearing
                    // DelayCoefficientUpdate after the branch; new writes belong inside it.
                    nn.DelayCoefficients();

                    // Tab 0 sets up both outputs independently, so output 1 gets its own values
                    // and the IIR crossover filters are written directly.
                    if (tabControl.SelectedIndex == 0)
                    {
                        nn.SetSVValue(nn.ObjProcessingOutput[0], (ushort)15, (byte)1);
                        nn.SetSVValue(nn.ObjProcessingOutput[0], (ushort)16, (byte)2);

                        nn.SetSVValue(nn.ObjProcessingOutput[1], (ushort)15, (byte)2);
                        nn.SetSVValue(nn.ObjProcessingOutput[1], (ushort)16, (byte)1);

                        nn.SetSVValue(nn.ObjFirFilter[0], (ushort)9, (byte)2);
                        nn.SetSVValue(nn.ObjFirFilter[1], (ushort)9, (byte)2);
                        // In every preset branch the frequency passed here equals the value
                        // written next to ObjFirFilter[0] state variable 1, e.g. 1200 and 1200
                        // here, 120 and 120 in the other branch; change them together.
                        nn.SetMinimumLatencyForFrequency(FirTypes.LikeIIR, 1200);

                        nn.SetSVValue(nn.ObjFirFilter[0], (ushort)1, 1200);
                        nn.SetSVValue(nn.ObjFirFilter[1], (ushort)1, 1200);

                        nn.SetSVValue(nn.ObjIirCrossoverFilters[0], (ushort)1, 500);
                        nn.SetSVValue(nn.ObjIirCrossoverFilters[0], (ushort)2, 15);

                        nn.SetSVValue(nn.ObjIirCrossoverFilters[1], (ushort)6, 16000);
                        nn.SetSVValue(nn.ObjIirCrossoverFilters[1], (ushort)7, 15);
                    }
                    else
                    {
                        // Only output 0 is written in this branch, and the two FIR filters get
                        // different values for state variable 1 (120 and 500).
                        nn.SetSVValue(nn.ObjProcessingOutput[0], (ushort)15, (byte)2);
                        nn.SetSVValue(nn.ObjProcessingOutput[0], (ushort)16, (byte)2);

                        nn.SetSVValue(nn.ObjFirFilter[0], (ushort)9, (byte)2);
                        nn.SetSVValue(nn.ObjFirFilter[1], (ushort)9, (byte)2);
                        nn.SetMinimumLatencyForFrequency(FirTypes.LikeIIR, 120);

                        nn.SetSVValue(nn.ObjFirFilter[0], (ushort)1, 120);
                        nn.SetSVValue(nn.ObjFirFilter[1], (ushort)1, 500);

                        // Unlike the tab 0 branch, the IIR crossover filters are not written
                        // directly here but through SyncIIRFilters, after the FIR values are in
                        // place.
                        SyncIIRFilters(nn);
                    }
                    // Closes the bracket opened by DelayCoefficients() for this node.
                    nn.DelayCoefficientUpdate = false;
                }
            }

            // Called once after all nodes are updated, with null sender and arguments, the same
            // way the tab change handler calls it.
            FilterFamilySvChanged(null, null, eSvChangeType.ID_UNASSIGNED);
            BraveRia.ReturnCursor(old);
        }

        /// <summary>
        /// Same flow as btnQuickStart2_Click; only the written values differ. On tab 0 both outputs
        /// get 2 for state variable 16 and only IIR filter 0 is written. Both tabs use 500 for
        /// latency and FIR filter 0, and 1200 for FIR filter 1.
        /// </summary>
        private void btnQuickStart3_Click(object sender, EventArgs e)
        {
            Cursor old = Cursor.Current;
            BraveRia.SetWaitCursor();
            foreach (PanelNode pn in this._NodeList)
            {
                if (pn.GetNode() is WelneTixBase)
                {
                    WelneTixBase nn = (WelneTixBase)pn.GetNode();
                    nn.DelayCoefficients();

                    if (tabControl.SelectedIndex == 0)
                    {
                        nn.SetSVValue(nn.ObjProcessingOutput[0], (ushort)15, (byte)1);
                        nn.SetSVValue(nn.ObjProcessingOutput[0], (ushort)16, (byte)2);

                        nn.SetSVValue(nn.ObjProcessingOutput[1], (ushort)15, (byte)2);
                        nn.SetSVValue(nn.ObjProcessingOutput[1], (ushort)16, (byte)2);

                        nn.SetSVValue(nn.ObjFirFilter[0], (ushort)9, (byte)2);
                        nn.SetSVValue(nn.ObjFirFilter[1], (ushort)9, (byte)2);
                        nn.SetMinimumLatencyForFrequency(FirTypes.LikeIIR, 500);

                        nn.SetSVValue(nn.ObjFirFilter[0], (ushort)1, 500);
                        nn.SetSVValue(nn.ObjFirFilter[1], (ushort)1, 1200);

                        nn.SetSVValue(nn.ObjIirCrossoverFilters[0], (ushort)1, 120);
                        nn.SetSVValue(nn.ObjIirCrossoverFilters[0], (ushort)2, 15);
                    }
                    else
                    {
                        nn.SetSVValue(nn.ObjProcessingOutput[0], (ushort)15, (byte)2);
                        nn.SetSVValue(nn.ObjProcessingOutput[0], (ushort)16, (byte)2);

                        nn.SetSVValue(nn.ObjFirFilter[0], (ushort)9, (byte)2);
                        nn.SetSVValue(nn.ObjFirFilter[1], (ushort)9, (byte)2);
                        nn.SetMinimumLatencyForFrequency(FirTypes.LikeIIR, 500);

                        nn.SetSVValue(nn.ObjFirFilter[0], (ushort)1, 500);
                        nn.SetSVValue(nn.ObjFirFilter[1], (ushort)1, 1200);

                        SyncIIRFilters(nn);
                    }
                    nn.DelayCoefficientUpdate = false;
                }
            }

            FilterFamilySvChanged(null, null, eSvChangeType.ID_UNASSIGNED);
            BraveRia.ReturnCursor(old);
        }

        /// <summary>
        /// Same flow as the other presets. On tab 0 only IIR filter 1 is written (state variables 6
        /// and 7), mirroring btnQuickStart2_Click, and the other tab uses 1200 for latency and FIR
        /// filter 0.
        /// </summary>
        private void btnQuickStart4_Click(object sender, EventArgs e)
        {
            Cursor old = Cursor.Current;
            BraveRia.SetWaitCursor();
            foreach (PanelNode pn in this._NodeList)
            {
                if (pn.GetNode() is WelneTixBase)
                {
                    WelneTixBase nn = (WelneTixBase)pn.GetNode();
                    nn.DelayCoefficients();

                    if (tabControl.SelectedIndex == 0)
                    {
                        nn.SetSVValue(nn.ObjProcessingOutput[0], (ushort)15, (byte)2);
                        nn.SetSVValue(nn.ObjProcessingOutput[0], (ushort)16, (byte)2);

                        nn.SetSVValue(nn.ObjProcessingOutput[1], (ushort)15, (byte)2);
                        nn.SetSVValue(nn.ObjProcessingOutput[1], (ushort)16, (byte)1);

                        nn.SetSVValue(nn.ObjFirFilter[0], (ushort)9, (byte)2);
                        nn.SetSVValue(nn.ObjFirFilter[1], (ushort)9, (byte)2);
                        nn.SetMinimumLatencyForFrequency(FirTypes.LikeIIR, 500);

                        nn.SetSVValue(nn.ObjFirFilter[0], (ushort)1, 500);
                        nn.SetSVValue(nn.ObjFirFilter[1], (ushort)1, 1200);

                        nn.SetSVValue(nn.ObjIirCrossoverFilters[1], (ushort)6, 16000);
                        nn.SetSVValue(nn.ObjIirCrossoverFilters[1], (ushort)7, 15);
                    }
                    else
                    {
                        nn.SetSVValue(nn.ObjProcessingOutput[0], (ushort)15, (byte)2);
                        nn.SetSVValue(nn.ObjProcessingOutput[0], (ushort)16, (byte)2);

                        nn.SetSVValue(nn.ObjFirFilter[0], (ushort)9, (byte)2);
                        nn.SetSVValue(nn.ObjFirFilter[1], (ushort)9, (byte)2);
                        nn.SetMinimumLatencyForFrequency(FirTypes.LikeIIR, 1200);

                        nn.SetSVValue(nn.ObjFirFilter[0], (ushort)1, 1200);
                        nn.SetSVValue(nn.ObjFirFilter[1], (ushort)1, 120000);

                        SyncIIRFilters(nn);
                    }
                    nn.DelayCoefficientUpdate = false;
                }
            }

            FilterFamilySvChanged(null, null, eSvChangeType.ID_UNASSIGNED);
            BraveRia.ReturnCursor(old);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Detaching the handler before the base close means tab index changes during teardown
            // no longer relabel buttons, copy channel values or rebuild the graph.
            tabControl.SelectedIndexChanged -= new EventHandler(tabControl_SelectedIndexChanged);

            base.OnClosing(e);
        }

        /// <summary>
        /// Runs on each tab change: relabels the four quick-set buttons, refreshes the graph and
        /// filter display, and reapplies control setup. On a non-zero tab, channel 2 is overwritten
        /// from channel 1 before SetupGraph and FilterFamilySvChanged run, so both see the copied
        /// values.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedIndex == 0)
            {
                btnQuickSet1.Text = "Low-Mid";
                btnQuickSet2.Text = "Mid-High";
                btnQuickSet3.Text = "Low-Mid L";
                btnQuickSet4.Text = "Mid-High L";
            }
            else
            {
                btnQuickSet1.Text = "Subs";
                btnQuickSet2.Text = "Lows";
                btnQuickSet3.Text = "Mids";
                btnQuickSet4.Text = "Highs";
                CopyChan1FilterValuesToChan2();
            }

            SetupGraph();
            FilterFamilySvChanged(null, null, eSvChangeType.ID_UNASSIGNED);

            // The HP/LP type and frequency controls are only ever made visible here, never hidden,
            // so with protection enabled they keep whatever visibility they already had.
            if (!mNode.SpeakerTuningProtectionEnabled)
            {
                cbFilterTypeHP.Visible = true;
                spFrequencyHP.Visible = true;
                cbFilterTypeLP.Visible = true;
                spFrequencyLP.Visible = true;
            }

            // Runs last, after the visibility changes above.
            SetupControls();
        }

        /// <summary>
        /// Copies from channel index 0 to index 1 on mNode only, not on the other nodes in
        /// _NodeList; every value is written with a null first argument to SetValue.
        /// </summary>
        private void CopyChan1FilterValuesToChan2()
        {
            mNode.DelayCoefficients();

            mNode.ObjProcessingOutput[1].StateVariables[15].SetValue(null, mNode.ObjProcessingOutput[0].StateVariables[15].Value);
            mNode.ObjProcessingOutput[1].StateVariables[16].SetValue(null, mNode.ObjProcessingOutput[0].StateVariables[16].Value);

            // Each IIR crossover state variable of filter 0 is copied to the state variable with
            // the same ID on filter 1, in ID order.
            foreach (StateVariable sv in mNode.ObjIirCrossoverFilters[0].StateVariables.IDOrderedCollection)
                mNode.ObjIirCrossoverFilters[1].StateVariables[sv.ID].SetValue(null, sv.Value);

            // When FIRBandpass is set, FIR state variables 1 and 9 on channel 2 are left as they
            // are.
            if (!mNode.FIRBandpass)
            {
                mNode.ObjFirFilter[1].StateVariables[1].SetValue(null, mNode.ObjFirFilter[0].StateVariables[1].Value);
                mNode.ObjFirFilter[1].StateVariables[9].SetValue(null, mNode.ObjFirFilter[0].StateVariables[9].Value);
            }

            mNode.DelayCoefficientUpdate = false;
        }

        /// <summary>
        /// Passes the graph, the FIR latency control, both channels' filter, gain, mute and
        /// polarity controls, and the HP/LP-mode controls in one array to
        /// BraveRia.DisableDeveloperOnlyControls.
        /// </summary>
        private void SetupControls()
        {
            BraveRia.DisableDeveloperOnlyControls(new Control[] 

            {
                eqGraph,

                spFIRLatency,

                cbLowPassFamily1,
                cbLowPassFilterType,
                spLowPassFrequency,
                cbHighPassFamily1,
                cbHighPassFilterType,
                spHighPassFrequency,
                spGain1,
                btnMute1,
                btnPolarity1,

                cbLowPassFamily2,
                cbLowPassType2,
                spLowPassFrequency2,
                cbHighPassFamily2,
                cbHighPassType2,
                spHighPassFrequency2,
                spGain2,
                btnMute2,
                btnPolarity2,

                //Controls for HP/LP filter mode.
                cbFilterFamilyLP,
                cbFilterTypeLP,
                spFrequencyLP,
                cbFilterFamilyHP,
                cbFilterTypeHP,
                spFrequencyHP,
                spGainD1,
                btnMuteD,
                btnPolarityD,
            });
        }

        #region Windows Form Designer code

        #region Clean up any resources being used.

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, not from a finalizer,
        /// and then the base class releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        /// <summary>
        /// Only builds the designer layout; the quick-start and tab handlers later act on _NodeList
        /// and mNode.
        /// </summary>
        public  MasterXOver1x2()
        {
            InitializeComponent();
        }
    }
}
