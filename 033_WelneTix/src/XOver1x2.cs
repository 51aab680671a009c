/*
 * Configures a two-channel crossover on the device node ithdNode and shows its phase or magnitude
 * response. The quick-start handler writes output mix gains, FIR filter behaviour and frequency,
 * and IIR crossover values. Those writes sit between a call to DelayCoefficients() and resetting
 * DelayCoefficientUpdate to false. The base class then redraws through FilterFamilySvChanged. The
 * selected tab picks the preset, and switching to any tab other than 0 first makes channel 2
 * mirror channel 1.
 */
using System;
using CrownBenelux;
using CrownCommon;
using Foundation;
using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Microsoft.Win32;
using System.Windows.Forms;
using CyriTix;
using WelneTix;

namespace WelneTix
{
    public partial class XOver1x2 : CrownBLXControlForm
    {
        public XOver1x2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Tab 0 sets both outputs separately, and output 1 sums on MixGainB. Other tabs write only
        /// output 0 and then call SyncIIRFilters(). Both FIRs become high-pass in either case, at
        /// 500/1200 on tab 0 or 1200/120000 otherwise.
        /// </summary>
        private void btnQuickStart4_Click(object sender, EventArgs e)
        {
            ithdNode.DelayCoefficients();

            if (tabControl.SelectedIndex == 0)
            {
                ithdNode.SetSVValue(ithdNode.ObjProcessingOutput[0], Processing_Out.MixGainA, (Byte)MixGainBehaviours.OnMix);
                ithdNode.SetSVValue(ithdNode.ObjProcessingOutput[0], Processing_Out.MixGainB, (Byte)MixGainBehaviours.OnMix);

                ithdNode.SetSVValue(ithdNode.ObjProcessingOutput[1], Processing_Out.MixGainA, (Byte)MixGainBehaviours.OnMix);
                ithdNode.SetSVValue(ithdNode.ObjProcessingOutput[1], Processing_Out.MixGainB, (Byte)MixGainBehaviours.OnSum);

                ithdNode.SetSVValue(ithdNode.ObjFirFilter[0], Filter.Behaviour, (Byte)FirBehaviour.HighPass);
                ithdNode.SetSVValue(ithdNode.ObjFirFilter[1], Filter.Behaviour, (Byte)FirBehaviour.HighPass);
                // The minimum latency is set before the frequencies and uses this branch's first
                // FIR frequency: 500 here, 1200 on the other tab.
                ithdNode.SetMinimumLatencyForFrequency(FirTypes.XOver2x1617, 500);

                ithdNode.SetSVValue(ithdNode.ObjFirFilter[0], Filter.Frequency, 500);
                ithdNode.SetSVValue(ithdNode.ObjFirFilter[1], Filter.Frequency, 1200);

                // On tab 0, only IIR crossover filter 1 is changed, through raw state variable IDs
                // 6 and 7.
                ithdNode.SetSVValue(ithdNode.ObjIirCrossoverFilters[1], (ushort)6, 16000);
                ithdNode.SetSVValue(ithdNode.ObjIirCrossoverFilters[1], (ushort)7, 15);
            }
            else
            {
                ithdNode.SetSVValue(ithdNode.ObjProcessingOutput[0], Processing_Out.MixGainA, (Byte)MixGainBehaviours.OnMix);
                ithdNode.SetSVValue(ithdNode.ObjProcessingOutput[0], Processing_Out.MixGainB, (Byte)MixGainBehaviours.OnMix);

                ithdNode.SetSVValue(ithdNode.ObjFirFilter[0], Filter.Behaviour, (Byte)FirBehaviour.HighPass);
                ithdNode.SetSVValue(ithdNode.ObjFirFilter[1], Filter.Behaviour, (Byte)FirBehaviour.HighPass);
                ithdNode.SetMinimumLatencyForFrequency(FirTypes.XOver2x1617, 1200);

                ithdNode.SetSVValue(ithdNode.ObjFirFilter[0], Filter.Frequency, 1200);
                ithdNode.SetSVValue(ithdNode.ObjFirFilter[1], Filter.Frequency, 120000);
                SyncIIRFilters();
            }

            ithdNode.DelayCoefficientUpdate = false;
            // Null sender and args with ValueUpdatedFromDevice make the base refresh from the
            // values just written.
            base.FilterFamilySvChanged(null, null, eSvChangeType.ValueUpdatedFromDevice);
        }

        /// <summary>
        /// The phase and magnitude buttons act as a pair, so selecting one clears the other.
        /// </summary>
        private void btnPhaseResponse_Click(object sender, EventArgs e)
        {
            this.btnPhaseResponse.State = true;
            this.btnMagnitudeResponse.State = false;
        }

        private void btnMaginitudeResponse_Click(object sender, EventArgs e)
        {
            this.btnPhaseResponse.State = false;
            this.btnMagnitudeResponse.State = true;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Unhooking here stops a tab change during closing from copying channel values or
            // rebuilding the graph.
            this.tabControl.SelectedIndexChanged -= this.tabControl_SelectedIndexChanged;
            base.OnClosing(e);
        }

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

                // Channel 2 is aligned with channel 1 before SetupGraph, so the second tab opens
                // on matching settings.
                CopyChan1FilterValuesToChan2();
            }

            base.SetupGraph();
            base.FilterFamilySvChanged(null, null, eSvChangeType.ValueUpdatedFromDevice);
        }

        /// <summary>
        /// Copies both mix gains from output 0 to output 1, and every IIR crossover state variable
        /// by ID in ID order. FIR frequency and behaviour are copied too, except in FIR bandpass
        /// mode. The same delay bracket as the quick-start handler surrounds the copy.
        /// </summary>
        private void CopyChan1FilterValuesToChan2()
        {
            ithdNode.DelayCoefficients();

            ithdNode.ObjProcessingOutput[1].StateVariables[Processing_Out.MixGainA].SetValue(null, ithdNode.ObjProcessingOutput[0].StateVariables[Processing_Out.MixGainA].Value);
            ithdNode.ObjProcessingOutput[1].StateVariables[Processing_Out.MixGainB].SetValue(null, ithdNode.ObjProcessingOutput[0].StateVariables[Processing_Out.MixGainB].Value);
            foreach (StateVariable sv in ithdNode.ObjIirCrossoverFilters[0].StateVariables.IDOrderedCollection)
            {
                ithdNode.ObjIirCrossoverFilters[1].StateVariables[sv.ID].SetValue(null, sv.Value);
            }

            // But only when we are not FIR bandpass
            if (!ithdNode.FIRBandpass)
            {
                ithdNode.ObjFirFilter[1].StateVariables[Filter.Frequency].SetValue(null, ithdNode.ObjFirFilter[0].StateVariables[Filter.Frequency].Value);
                ithdNode.ObjFirFilter[1].StateVariables[Filter.Behaviour].SetValue(null, ithdNode.ObjFirFilter[0].StateVariables[Filter.Behaviour].Value);
            }

            ithdNode.DelayCoefficientUpdate = false;
        }

        /// <summary>
        /// Frees designer components only on explicit disposal, then lets the base class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
