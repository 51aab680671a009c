using System;
using System.Drawing;
using System.Windows.Forms;
using CyriTix;
using CurveSelectionEventArgs = EQGraphControl.CurveSelectionEventArgs;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;

namespace BriteRa
{
    // The designer half of the speaker processing window is not in the tree: rebuilt plainly from
    // what the other half uses (its controls laid out in rows, the filter graph on top, the channel
    // and filter selector strips) and the helpers the other half calls, as the master speaker
    // processing window has them.
    internal sealed partial class PIPSpkrSetupForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.pnlBackground = new TeltaNexPanel();
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.AutoScroll = true;
            this.pnlBackground.Size = new Size(950, 560);
            this.btnCompositeView = new Button();
            this.btnCompositeView.Name = "btnCompositeView";
            this.btnCompositeView.Location = new System.Drawing.Point(510, 253);
            this.btnCompositeView.Size = new System.Drawing.Size(90, 22);
            this.btnCompositeView.Text = "CompositeView";
            this.pnlBackground.Controls.Add(this.btnCompositeView);
            this.btnRestoreDefault = new Button();
            this.btnRestoreDefault.Name = "btnRestoreDefault";
            this.btnRestoreDefault.Location = new System.Drawing.Point(604, 253);
            this.btnRestoreDefault.Size = new System.Drawing.Size(90, 22);
            this.btnRestoreDefault.Text = "RestoreDefault";
            this.pnlBackground.Controls.Add(this.btnRestoreDefault);
            this.btnAllFiltersDefault = new Button();
            this.btnAllFiltersDefault.Name = "btnAllFiltersDefault";
            this.btnAllFiltersDefault.Location = new System.Drawing.Point(698, 253);
            this.btnAllFiltersDefault.Size = new System.Drawing.Size(90, 22);
            this.btnAllFiltersDefault.Text = "AllFiltersDefault";
            this.pnlBackground.Controls.Add(this.btnAllFiltersDefault);
            this.pnlLimiters = new TeltaNexPanel();
            this.pnlLimiters.Name = "pnlLimiters";
            this.pnlLimiters.Location = new System.Drawing.Point(406, 316);
            this.pnlLimiters.Size = new System.Drawing.Size(356, 196);
            this.pnlBackground.Controls.Add(this.pnlLimiters);
            this.lblFilterEQ = new TeltaNexLabel();
            this.lblFilterEQ.Name = "lblFilterEQ";
            this.lblFilterEQ.Location = new System.Drawing.Point(100, 286);
            this.lblFilterEQ.Size = new System.Drawing.Size(90, 20);
            this.lblFilterEQ.Text = "FilterEQ";
            this.pnlBackground.Controls.Add(this.lblFilterEQ);
            this.pnlDelay = new TeltaNexPanel();
            this.pnlDelay.Name = "pnlDelay";
            this.pnlDelay.Location = new System.Drawing.Point(248, 316);
            this.pnlDelay.Size = new System.Drawing.Size(150, 196);
            this.pnlBackground.Controls.Add(this.pnlDelay);
            this.pnlBandpass = new TeltaNexPanel();
            this.pnlBandpass.Name = "pnlBandpass";
            this.pnlBandpass.Location = new System.Drawing.Point(8, 316);
            this.pnlBandpass.Size = new System.Drawing.Size(232, 196);
            this.pnlBackground.Controls.Add(this.pnlBandpass);
            this.spPeakRelease = new TeltaNexSpinner();
            this.spPeakRelease.Name = "spPeakRelease";
            this.spPeakRelease.Location = new System.Drawing.Point(68, 96);
            this.spPeakRelease.Size = new System.Drawing.Size(102, 20);
            this.pnlLimiters.Controls.Add(this.spPeakRelease);
            this.spPeakAttack = new TeltaNexSpinner();
            this.spPeakAttack.Name = "spPeakAttack";
            this.spPeakAttack.Location = new System.Drawing.Point(68, 72);
            this.spPeakAttack.Size = new System.Drawing.Size(102, 20);
            this.pnlLimiters.Controls.Add(this.spPeakAttack);
            this.spPeakThreshold = new TeltaNexSpinner();
            this.spPeakThreshold.Name = "spPeakThreshold";
            this.spPeakThreshold.Location = new System.Drawing.Point(68, 48);
            this.spPeakThreshold.Size = new System.Drawing.Size(102, 20);
            this.pnlLimiters.Controls.Add(this.spPeakThreshold);
            this.spPowerThreshold = new TeltaNexSpinner();
            this.spPowerThreshold.Name = "spPowerThreshold";
            this.spPowerThreshold.Location = new System.Drawing.Point(254, 48);
            this.spPowerThreshold.Size = new System.Drawing.Size(102, 20);
            this.pnlLimiters.Controls.Add(this.spPowerThreshold);
            this.spPowerAttack = new TeltaNexSpinner();
            this.spPowerAttack.Name = "spPowerAttack";
            this.spPowerAttack.Location = new System.Drawing.Point(254, 72);
            this.spPowerAttack.Size = new System.Drawing.Size(102, 20);
            this.pnlLimiters.Controls.Add(this.spPowerAttack);
            this.spPowerRelease = new TeltaNexSpinner();
            this.spPowerRelease.Name = "spPowerRelease";
            this.spPowerRelease.Location = new System.Drawing.Point(254, 96);
            this.spPowerRelease.Size = new System.Drawing.Size(102, 20);
            this.pnlLimiters.Controls.Add(this.spPowerRelease);
            this.pnlBPGain = new TeltaNexPanel();
            this.pnlBPGain.Name = "pnlBPGain";
            this.pnlBPGain.Location = new System.Drawing.Point(770, 316);
            this.pnlBPGain.Size = new System.Drawing.Size(170, 196);
            this.pnlBackground.Controls.Add(this.pnlBPGain);
            this.slOutput = new TeltaNexSliderV();
            this.slOutput.Name = "slOutput";
            this.slOutput.Location = new System.Drawing.Point(0, 72);
            this.slOutput.Size = new System.Drawing.Size(40, 120);
            this.pnlBPGain.Controls.Add(this.slOutput);
            this.spNominalImpedance = new TeltaNexSpinner();
            this.spNominalImpedance.Name = "spNominalImpedance";
            this.spNominalImpedance.Location = new System.Drawing.Point(254, 120);
            this.spNominalImpedance.Size = new System.Drawing.Size(102, 20);
            this.pnlLimiters.Controls.Add(this.spNominalImpedance);
            this.spBandpassFreqLP = new TeltaNexSpinner();
            this.spBandpassFreqLP.Name = "spBandpassFreqLP";
            this.spBandpassFreqLP.Location = new System.Drawing.Point(56, 102);
            this.spBandpassFreqLP.Size = new System.Drawing.Size(110, 20);
            this.pnlBandpass.Controls.Add(this.spBandpassFreqLP);
            this.spBandpassFreqHP = new TeltaNexSpinner();
            this.spBandpassFreqHP.Name = "spBandpassFreqHP";
            this.spBandpassFreqHP.Location = new System.Drawing.Point(56, 50);
            this.spBandpassFreqHP.Size = new System.Drawing.Size(110, 20);
            this.pnlBandpass.Controls.Add(this.spBandpassFreqHP);
            this.spDelayMtrs = new TeltaNexSpinner();
            this.spDelayMtrs.Name = "spDelayMtrs";
            this.spDelayMtrs.Location = new System.Drawing.Point(0, 96);
            this.spDelayMtrs.Size = new System.Drawing.Size(90, 20);
            this.pnlDelay.Controls.Add(this.spDelayMtrs);
            this.spDelayFt = new TeltaNexSpinner();
            this.spDelayFt.Name = "spDelayFt";
            this.spDelayFt.Location = new System.Drawing.Point(0, 72);
            this.spDelayFt.Size = new System.Drawing.Size(90, 20);
            this.pnlDelay.Controls.Add(this.spDelayFt);
            this.spDelayMs = new TeltaNexSpinner();
            this.spDelayMs.Name = "spDelayMs";
            this.spDelayMs.Location = new System.Drawing.Point(0, 48);
            this.spDelayMs.Size = new System.Drawing.Size(90, 20);
            this.pnlDelay.Controls.Add(this.spDelayMs);
            this.spOutput = new TeltaNexSpinner();
            this.spOutput.Name = "spOutput";
            this.spOutput.Location = new System.Drawing.Point(0, 24);
            this.spOutput.Size = new System.Drawing.Size(80, 20);
            this.pnlBPGain.Controls.Add(this.spOutput);
            this.SACTimer = new System.Windows.Forms.Timer(this.components);
            this.lblUserLabel = new TeltaNexLabel();
            this.lblUserLabel.Name = "lblUserLabel";
            this.lblUserLabel.Location = new System.Drawing.Point(834, 254);
            this.lblUserLabel.Size = new System.Drawing.Size(106, 20);
            this.lblUserLabel.Text = "UserLabel";
            this.pnlBackground.Controls.Add(this.lblUserLabel);
            this.pnlHPcontrols = new TeltaNexPanel();
            this.pnlHPcontrols.Name = "pnlHPcontrols";
            this.pnlHPcontrols.Location = new System.Drawing.Point(0, 24);
            this.pnlHPcontrols.Size = new System.Drawing.Size(232, 24);
            this.pnlBandpass.Controls.Add(this.pnlHPcontrols);
            this.pnlLPcontrols = new TeltaNexPanel();
            this.pnlLPcontrols.Name = "pnlLPcontrols";
            this.pnlLPcontrols.Location = new System.Drawing.Point(0, 76);
            this.pnlLPcontrols.Size = new System.Drawing.Size(232, 24);
            this.pnlBandpass.Controls.Add(this.pnlLPcontrols);
            this.gmGainReduction = new TeltaNexGradMeter();
            this.gmGainReduction.Name = "gmGainReduction";
            this.gmGainReduction.Location = new System.Drawing.Point(60, 72);
            this.gmGainReduction.Size = new System.Drawing.Size(20, 120);
            this.pnlBPGain.Controls.Add(this.gmGainReduction);
            this.cbBandpassHP = new TeltaNexComboBox();
            this.cbBandpassHP.Name = "cbBandpassHP";
            this.cbBandpassHP.Location = new System.Drawing.Point(56, 2);
            this.cbBandpassHP.Size = new System.Drawing.Size(110, 20);
            this.pnlHPcontrols.Controls.Add(this.cbBandpassHP);
            this.cbBandpassLP = new TeltaNexComboBox();
            this.cbBandpassLP.Name = "cbBandpassLP";
            this.cbBandpassLP.Location = new System.Drawing.Point(56, 2);
            this.cbBandpassLP.Size = new System.Drawing.Size(110, 20);
            this.pnlLPcontrols.Controls.Add(this.cbBandpassLP);
            this.teltaNexFiltersGraph = new TeltaNexEQGraph();
            this.teltaNexFiltersGraph.Name = "teltaNexFiltersGraph";
            this.teltaNexFiltersGraph.BlockFont = new System.Drawing.Font("Arial", 7F);
            this.teltaNexFiltersGraph.Location = new System.Drawing.Point(8, 28);
            this.teltaNexFiltersGraph.Size = new System.Drawing.Size(920, 216);
            this.pnlBackground.Controls.Add(this.teltaNexFiltersGraph);
            this.SelectorPanel1 = new TeltaNexSelectorPanel();
            this.SelectorPanel1.Name = "SelectorPanel1";
            this.SelectorPanel1.Location = new System.Drawing.Point(204, 250);
            this.SelectorPanel1.Size = new System.Drawing.Size(300, 28);
            this.pnlBackground.Controls.Add(this.SelectorPanel1);
            this.btnLPEnable = new TeltaNexOnOffButton();
            this.btnLPEnable.Name = "btnLPEnable";
            this.btnLPEnable.Location = new System.Drawing.Point(170, 2);
            this.btnLPEnable.Size = new System.Drawing.Size(62, 20);
            this.btnLPEnable.Text = "LPEnable";
            this.pnlLPcontrols.Controls.Add(this.btnLPEnable);
            this.btnHPEnable = new TeltaNexOnOffButton();
            this.btnHPEnable.Name = "btnHPEnable";
            this.btnHPEnable.Location = new System.Drawing.Point(170, 2);
            this.btnHPEnable.Size = new System.Drawing.Size(62, 20);
            this.btnHPEnable.Text = "HPEnable";
            this.pnlHPcontrols.Controls.Add(this.btnHPEnable);
            this.btnPolarity = new TeltaNexOnOffButton();
            this.btnPolarity.Name = "btnPolarity";
            this.btnPolarity.Location = new System.Drawing.Point(84, 48);
            this.btnPolarity.Size = new System.Drawing.Size(80, 20);
            this.btnPolarity.Text = "Polarity";
            this.pnlBPGain.Controls.Add(this.btnPolarity);
            this.btnDelayBypass = new TeltaNexOnOffButton();
            this.btnDelayBypass.Name = "btnDelayBypass";
            this.btnDelayBypass.Location = new System.Drawing.Point(0, 24);
            this.btnDelayBypass.Size = new System.Drawing.Size(90, 20);
            this.btnDelayBypass.Text = "DelayBypass";
            this.pnlDelay.Controls.Add(this.btnDelayBypass);
            this.btnOutputMute = new TeltaNexOnOffButton();
            this.btnOutputMute.Name = "btnOutputMute";
            this.btnOutputMute.Location = new System.Drawing.Point(0, 48);
            this.btnOutputMute.Size = new System.Drawing.Size(80, 20);
            this.btnOutputMute.Text = "OutputMute";
            this.pnlBPGain.Controls.Add(this.btnOutputMute);
            this.btnRMSEnable = new TeltaNexOnOffButton();
            this.btnRMSEnable.Name = "btnRMSEnable";
            this.btnRMSEnable.Location = new System.Drawing.Point(186, 24);
            this.btnRMSEnable.Size = new System.Drawing.Size(90, 20);
            this.btnRMSEnable.Text = "RMSEnable";
            this.pnlLimiters.Controls.Add(this.btnRMSEnable);
            this.btnPeakEnable = new TeltaNexOnOffButton();
            this.btnPeakEnable.Name = "btnPeakEnable";
            this.btnPeakEnable.Location = new System.Drawing.Point(0, 24);
            this.btnPeakEnable.Size = new System.Drawing.Size(90, 20);
            this.btnPeakEnable.Text = "PeakEnable";
            this.pnlLimiters.Controls.Add(this.btnPeakEnable);
            this.lblSeconds = new TeltaNexLabel();
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Location = new System.Drawing.Point(94, 48);
            this.lblSeconds.Size = new System.Drawing.Size(56, 20);
            this.lblSeconds.Text = "Seconds";
            this.pnlDelay.Controls.Add(this.lblSeconds);
            this.lblFeet = new TeltaNexLabel();
            this.lblFeet.Name = "lblFeet";
            this.lblFeet.Location = new System.Drawing.Point(94, 72);
            this.lblFeet.Size = new System.Drawing.Size(56, 20);
            this.lblFeet.Text = "Feet";
            this.pnlDelay.Controls.Add(this.lblFeet);
            this.lblMeters = new TeltaNexLabel();
            this.lblMeters.Name = "lblMeters";
            this.lblMeters.Location = new System.Drawing.Point(94, 96);
            this.lblMeters.Size = new System.Drawing.Size(56, 20);
            this.lblMeters.Text = "Meters";
            this.pnlDelay.Controls.Add(this.lblMeters);
            this.lblSelect = new TeltaNexLabel();
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Location = new System.Drawing.Point(8, 254);
            this.lblSelect.Size = new System.Drawing.Size(50, 20);
            this.lblSelect.Text = "Channel";
            this.pnlBackground.Controls.Add(this.lblSelect);
            this.lblEQFilter = new TeltaNexLabel();
            this.lblEQFilter.Name = "lblEQFilter";
            this.lblEQFilter.Location = new System.Drawing.Point(146, 254);
            this.lblEQFilter.Size = new System.Drawing.Size(56, 20);
            this.lblEQFilter.Text = "EQ Filter";
            this.pnlBackground.Controls.Add(this.lblEQFilter);
            this.lblUserLabelLCD = new TeltaNexLabel();
            this.lblUserLabelLCD.Name = "lblUserLabelLCD";
            this.lblUserLabelLCD.Location = new System.Drawing.Point(792, 254);
            this.lblUserLabelLCD.Size = new System.Drawing.Size(40, 20);
            this.lblUserLabelLCD.Text = "Name";
            this.pnlBackground.Controls.Add(this.lblUserLabelLCD);
            this.lblFilterEQLCD = new TeltaNexLabel();
            this.lblFilterEQLCD.Name = "lblFilterEQLCD";
            this.lblFilterEQLCD.Location = new System.Drawing.Point(8, 286);
            this.lblFilterEQLCD.Size = new System.Drawing.Size(90, 20);
            this.lblFilterEQLCD.Text = "Output EQ";
            this.pnlBackground.Controls.Add(this.lblFilterEQLCD);
            this.lblFreq_1 = new TeltaNexLabel();
            this.lblFreq_1.Name = "lblFreq_1";
            this.lblFreq_1.Location = new System.Drawing.Point(0, 50);
            this.lblFreq_1.Size = new System.Drawing.Size(52, 20);
            this.lblFreq_1.Text = "HP Freq";
            this.pnlBandpass.Controls.Add(this.lblFreq_1);
            this.lblHpType = new TeltaNexLabel();
            this.lblHpType.Name = "lblHpType";
            this.lblHpType.Location = new System.Drawing.Point(0, 2);
            this.lblHpType.Size = new System.Drawing.Size(52, 20);
            this.lblHpType.Text = "HP Type";
            this.pnlHPcontrols.Controls.Add(this.lblHpType);
            this.lblLpType = new TeltaNexLabel();
            this.lblLpType.Name = "lblLpType";
            this.lblLpType.Location = new System.Drawing.Point(0, 2);
            this.lblLpType.Size = new System.Drawing.Size(52, 20);
            this.lblLpType.Text = "LP Type";
            this.pnlLPcontrols.Controls.Add(this.lblLpType);
            this.lblFreq_2 = new TeltaNexLabel();
            this.lblFreq_2.Name = "lblFreq_2";
            this.lblFreq_2.Location = new System.Drawing.Point(0, 102);
            this.lblFreq_2.Size = new System.Drawing.Size(52, 20);
            this.lblFreq_2.Text = "LP Freq";
            this.pnlBandpass.Controls.Add(this.lblFreq_2);
            this.lbldB = new TeltaNexLabel();
            this.lbldB.Name = "lbldB";
            this.lbldB.Location = new System.Drawing.Point(84, 24);
            this.lbldB.Size = new System.Drawing.Size(24, 20);
            this.lbldB.Text = "dB";
            this.pnlBPGain.Controls.Add(this.lbldB);
            this.lblGR = new TeltaNexLabel();
            this.lblGR.Name = "lblGR";
            this.lblGR.Location = new System.Drawing.Point(84, 122);
            this.lblGR.Size = new System.Drawing.Size(86, 20);
            this.lblGR.Text = "Gain Reduction";
            this.pnlBPGain.Controls.Add(this.lblGR);
            this.lblReleaseTime_1 = new TeltaNexLabel();
            this.lblReleaseTime_1.Name = "lblReleaseTime_1";
            this.lblReleaseTime_1.Location = new System.Drawing.Point(0, 96);
            this.lblReleaseTime_1.Size = new System.Drawing.Size(64, 20);
            this.lblReleaseTime_1.Text = "Release";
            this.pnlLimiters.Controls.Add(this.lblReleaseTime_1);
            this.lblAttackTime_2 = new TeltaNexLabel();
            this.lblAttackTime_2.Name = "lblAttackTime_2";
            this.lblAttackTime_2.Location = new System.Drawing.Point(186, 72);
            this.lblAttackTime_2.Size = new System.Drawing.Size(64, 20);
            this.lblAttackTime_2.Text = "Attack";
            this.pnlLimiters.Controls.Add(this.lblAttackTime_2);
            this.lblAttackTime_1 = new TeltaNexLabel();
            this.lblAttackTime_1.Name = "lblAttackTime_1";
            this.lblAttackTime_1.Location = new System.Drawing.Point(0, 72);
            this.lblAttackTime_1.Size = new System.Drawing.Size(64, 20);
            this.lblAttackTime_1.Text = "Attack";
            this.pnlLimiters.Controls.Add(this.lblAttackTime_1);
            this.lblThreshold_2 = new TeltaNexLabel();
            this.lblThreshold_2.Name = "lblThreshold_2";
            this.lblThreshold_2.Location = new System.Drawing.Point(186, 48);
            this.lblThreshold_2.Size = new System.Drawing.Size(64, 20);
            this.lblThreshold_2.Text = "Threshold";
            this.pnlLimiters.Controls.Add(this.lblThreshold_2);
            this.lblThreshold_1 = new TeltaNexLabel();
            this.lblThreshold_1.Name = "lblThreshold_1";
            this.lblThreshold_1.Location = new System.Drawing.Point(0, 48);
            this.lblThreshold_1.Size = new System.Drawing.Size(64, 20);
            this.lblThreshold_1.Text = "Threshold";
            this.pnlLimiters.Controls.Add(this.lblThreshold_1);
            this.lblRated = new TeltaNexLabel();
            this.lblRated.Name = "lblRated";
            this.lblRated.Location = new System.Drawing.Point(186, 120);
            this.lblRated.Size = new System.Drawing.Size(64, 20);
            this.lblRated.Text = "Impedance";
            this.pnlLimiters.Controls.Add(this.lblRated);
            this.lblReleaseTime_2 = new TeltaNexLabel();
            this.lblReleaseTime_2.Name = "lblReleaseTime_2";
            this.lblReleaseTime_2.Location = new System.Drawing.Point(186, 96);
            this.lblReleaseTime_2.Size = new System.Drawing.Size(64, 20);
            this.lblReleaseTime_2.Text = "Release";
            this.pnlLimiters.Controls.Add(this.lblReleaseTime_2);
            this.lblPeakVoltage = new TeltaNexLabel();
            this.lblPeakVoltage.Name = "lblPeakVoltage";
            this.lblPeakVoltage.Location = new System.Drawing.Point(0, 0);
            this.lblPeakVoltage.Size = new System.Drawing.Size(170, 20);
            this.lblPeakVoltage.Text = "Peak Voltage";
            this.pnlLimiters.Controls.Add(this.lblPeakVoltage);
            this.lblBandPass = new TeltaNexLabel();
            this.lblBandPass.Name = "lblBandPass";
            this.lblBandPass.Location = new System.Drawing.Point(0, 0);
            this.lblBandPass.Size = new System.Drawing.Size(232, 20);
            this.lblBandPass.Text = "Bandpass";
            this.pnlBandpass.Controls.Add(this.lblBandPass);
            this.lblOutputDelay = new TeltaNexLabel();
            this.lblOutputDelay.Name = "lblOutputDelay";
            this.lblOutputDelay.Location = new System.Drawing.Point(0, 0);
            this.lblOutputDelay.Size = new System.Drawing.Size(150, 20);
            this.lblOutputDelay.Text = "Output Delay";
            this.pnlDelay.Controls.Add(this.lblOutputDelay);
            this.lblRMSPower = new TeltaNexLabel();
            this.lblRMSPower.Name = "lblRMSPower";
            this.lblRMSPower.Location = new System.Drawing.Point(186, 0);
            this.lblRMSPower.Size = new System.Drawing.Size(170, 20);
            this.lblRMSPower.Text = "RMS Power";
            this.pnlLimiters.Controls.Add(this.lblRMSPower);
            this.lblBandPassGain = new TeltaNexLabel();
            this.lblBandPassGain.Name = "lblBandPassGain";
            this.lblBandPassGain.Location = new System.Drawing.Point(0, 0);
            this.lblBandPassGain.Size = new System.Drawing.Size(170, 20);
            this.lblBandPassGain.Text = "Bandpass Gain";
            this.pnlBPGain.Controls.Add(this.lblBandPassGain);
            this.teltaNexSelectorButton17 = new TeltaNexSelectorButton();
            this.teltaNexSelectorButton17.Name = "teltaNexSelectorButton17";
            this.teltaNexSelectorButton17.Location = new System.Drawing.Point(4, 4);
            this.teltaNexSelectorButton17.Size = new System.Drawing.Size(32, 20);
            this.teltaNexSelectorButton17.Text = "1";
            this.SelectorPanel1.Controls.Add(this.teltaNexSelectorButton17);
            this.teltaNexSelectorButton18 = new TeltaNexSelectorButton();
            this.teltaNexSelectorButton18.Name = "teltaNexSelectorButton18";
            this.teltaNexSelectorButton18.Location = new System.Drawing.Point(40, 4);
            this.teltaNexSelectorButton18.Size = new System.Drawing.Size(32, 20);
            this.teltaNexSelectorButton18.Text = "2";
            this.SelectorPanel1.Controls.Add(this.teltaNexSelectorButton18);
            this.teltaNexSelectorButton19 = new TeltaNexSelectorButton();
            this.teltaNexSelectorButton19.Name = "teltaNexSelectorButton19";
            this.teltaNexSelectorButton19.Location = new System.Drawing.Point(76, 4);
            this.teltaNexSelectorButton19.Size = new System.Drawing.Size(32, 20);
            this.teltaNexSelectorButton19.Text = "3";
            this.SelectorPanel1.Controls.Add(this.teltaNexSelectorButton19);
            this.teltaNexSelectorButton20 = new TeltaNexSelectorButton();
            this.teltaNexSelectorButton20.Name = "teltaNexSelectorButton20";
            this.teltaNexSelectorButton20.Location = new System.Drawing.Point(112, 4);
            this.teltaNexSelectorButton20.Size = new System.Drawing.Size(32, 20);
            this.teltaNexSelectorButton20.Text = "4";
            this.SelectorPanel1.Controls.Add(this.teltaNexSelectorButton20);
            this.teltaNexSelectorButton21 = new TeltaNexSelectorButton();
            this.teltaNexSelectorButton21.Name = "teltaNexSelectorButton21";
            this.teltaNexSelectorButton21.Location = new System.Drawing.Point(148, 4);
            this.teltaNexSelectorButton21.Size = new System.Drawing.Size(32, 20);
            this.teltaNexSelectorButton21.Text = "5";
            this.SelectorPanel1.Controls.Add(this.teltaNexSelectorButton21);
            this.teltaNexSelectorButton22 = new TeltaNexSelectorButton();
            this.teltaNexSelectorButton22.Name = "teltaNexSelectorButton22";
            this.teltaNexSelectorButton22.Location = new System.Drawing.Point(184, 4);
            this.teltaNexSelectorButton22.Size = new System.Drawing.Size(32, 20);
            this.teltaNexSelectorButton22.Text = "6";
            this.SelectorPanel1.Controls.Add(this.teltaNexSelectorButton22);
            this.teltaNexSelectorButton23 = new TeltaNexSelectorButton();
            this.teltaNexSelectorButton23.Name = "teltaNexSelectorButton23";
            this.teltaNexSelectorButton23.Location = new System.Drawing.Point(220, 4);
            this.teltaNexSelectorButton23.Size = new System.Drawing.Size(32, 20);
            this.teltaNexSelectorButton23.Text = "7";
            this.SelectorPanel1.Controls.Add(this.teltaNexSelectorButton23);
            this.teltaNexSelectorButton24 = new TeltaNexSelectorButton();
            this.teltaNexSelectorButton24.Name = "teltaNexSelectorButton24";
            this.teltaNexSelectorButton24.Location = new System.Drawing.Point(256, 4);
            this.teltaNexSelectorButton24.Size = new System.Drawing.Size(32, 20);
            this.teltaNexSelectorButton24.Text = "8";
            this.SelectorPanel1.Controls.Add(this.teltaNexSelectorButton24);
            this.ChannelSelector = new TeltaNexSelectorPanel();
            this.ChannelSelector.Name = "ChannelSelector";
            this.ChannelSelector.Location = new System.Drawing.Point(60, 250);
            this.ChannelSelector.Size = new System.Drawing.Size(80, 28);
            this.pnlBackground.Controls.Add(this.ChannelSelector);
            this.btnCHSelector1 = new TeltaNexSelectorButton();
            this.btnCHSelector1.Name = "btnCHSelector1";
            this.btnCHSelector1.Location = new System.Drawing.Point(4, 4);
            this.btnCHSelector1.Size = new System.Drawing.Size(32, 20);
            this.btnCHSelector1.Text = "1";
            this.btnCHSelector1.ChannelNumber = 1;
            this.ChannelSelector.Controls.Add(this.btnCHSelector1);
            this.btnCHSelector2 = new TeltaNexSelectorButton();
            this.btnCHSelector2.Name = "btnCHSelector2";
            this.btnCHSelector2.Location = new System.Drawing.Point(40, 4);
            this.btnCHSelector2.Size = new System.Drawing.Size(32, 20);
            this.btnCHSelector2.Text = "2";
            this.btnCHSelector2.ChannelNumber = 2;
            this.ChannelSelector.Controls.Add(this.btnCHSelector2);
            this.WidgetPanel = new TeltaNexWidgetPanel();
            this.WidgetPanel.Name = "WidgetPanel";
            this.WidgetPanel.Location = new System.Drawing.Point(196, 282);
            this.WidgetPanel.Size = new System.Drawing.Size(744, 28);
            this.pnlBackground.Controls.Add(this.WidgetPanel);
            this.lblFilterType = new TeltaNexLabel();
            this.lblFilterType.Name = "lblFilterType";
            this.lblFilterType.Location = new System.Drawing.Point(96, 4);
            this.lblFilterType.Size = new System.Drawing.Size(40, 20);
            this.lblFilterType.Text = "Type";
            this.WidgetPanel.Controls.Add(this.lblFilterType);
            this.lblFrequency = new TeltaNexLabel();
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Location = new System.Drawing.Point(256, 4);
            this.lblFrequency.Size = new System.Drawing.Size(64, 20);
            this.lblFrequency.Text = "Frequency";
            this.WidgetPanel.Controls.Add(this.lblFrequency);
            this.btnFilterEnable = new TeltaNexOnOffButton();
            this.btnFilterEnable.Name = "btnFilterEnable";
            this.btnFilterEnable.Location = new System.Drawing.Point(0, 4);
            this.btnFilterEnable.Size = new System.Drawing.Size(90, 20);
            this.btnFilterEnable.Text = "FilterEnable";
            this.WidgetPanel.Controls.Add(this.btnFilterEnable);
            this.lblGain = new TeltaNexLabel();
            this.lblGain.Name = "lblGain";
            this.lblGain.Location = new System.Drawing.Point(420, 4);
            this.lblGain.Size = new System.Drawing.Size(36, 20);
            this.lblGain.Text = "Gain";
            this.WidgetPanel.Controls.Add(this.lblGain);
            this.cbFilterType = new TeltaNexComboBox();
            this.cbFilterType.Name = "cbFilterType";
            this.cbFilterType.Location = new System.Drawing.Point(140, 4);
            this.cbFilterType.Size = new System.Drawing.Size(110, 20);
            this.WidgetPanel.Controls.Add(this.cbFilterType);
            this.spFilterQSlope = new TeltaNexSpinner();
            this.spFilterQSlope.Name = "spFilterQSlope";
            this.spFilterQSlope.Location = new System.Drawing.Point(620, 4);
            this.spFilterQSlope.Size = new System.Drawing.Size(90, 20);
            this.WidgetPanel.Controls.Add(this.spFilterQSlope);
            this.spFilterGain = new TeltaNexSpinner();
            this.spFilterGain.Name = "spFilterGain";
            this.spFilterGain.Location = new System.Drawing.Point(460, 4);
            this.spFilterGain.Size = new System.Drawing.Size(90, 20);
            this.WidgetPanel.Controls.Add(this.spFilterGain);
            this.spFilterFreq = new TeltaNexSpinner();
            this.spFilterFreq.Name = "spFilterFreq";
            this.spFilterFreq.Location = new System.Drawing.Point(324, 4);
            this.spFilterFreq.Size = new System.Drawing.Size(90, 20);
            this.WidgetPanel.Controls.Add(this.spFilterFreq);
            this.lblQSlope = new TeltaNexLabel();
            this.lblQSlope.Name = "lblQSlope";
            this.lblQSlope.Location = new System.Drawing.Point(556, 4);
            this.lblQSlope.Size = new System.Drawing.Size(60, 20);
            this.lblQSlope.Text = "Q / Slope";
            this.WidgetPanel.Controls.Add(this.lblQSlope);
            this.btnRestoreDefault.Click += new EventHandler(this.btnRestoreDefault_Click);
            this.btnAllFiltersDefault.Click += new EventHandler(this.btnAllFiltersDefault_Click);
            this.btnCompositeView.Click += new EventHandler(this.btnCompositeView_Click);
            this.ClientSize = new Size(950, 560);
            this.Controls.Add(this.pnlBackground);
            this.pnlBackground.BringToFront();
            this.Name = "PIPSpkrSetupForm";
            this.ResumeLayout(false);
        }

        /// <summary>The first EQ filter state variable of a channel (1 or 2).</summary>
        private ushort GetStartSVID(int channel)
        {
            return channel == 1 ? Ch1StartSVID : Ch2StartSVID;
        }

        /// <summary>Keeps channel 1's label images, which SetBackImage puts back.</summary>
        private void StoreCH1Labels()
        {
            bmpUserLabelLCD = lblUserLabelLCD.BackgroundImage;
            bmpFilterEQLCD = lblFilterEQLCD.BackgroundImage;
            bmpBandPass = lblBandPass.BackgroundImage;
            bmpOutputDelay = lblOutputDelay.BackgroundImage;
            bmpPeakVoltage = lblPeakVoltage.BackgroundImage;
            bmpRMSPower = lblRMSPower.BackgroundImage;
            bmpBandPassGain = lblBandPassGain.BackgroundImage;
        }

        /// <summary>Channel 2 shows its own label images (where CyriTix has them); channel 1 its stored ones.</summary>
        private void SetBackImage()
        {
            TeltaNexLabel[] labels = { lblFilterEQLCD, lblBandPass, lblOutputDelay, lblPeakVoltage, lblRMSPower, lblBandPassGain };
            Image[] ch1 = { bmpFilterEQLCD, bmpBandPass, bmpOutputDelay, bmpPeakVoltage, bmpRMSPower, bmpBandPassGain };
            string[] ch2 = { "LCDs.LCD-FilterLabel-CH2-Raised-141x30.png", "PIP_Labels.Bandpass-CH2-Raised-14pt.png",
                "SpkrProc_Labels.OutputDelay-CH2-Raised-14pt.png", "SpkrProc_Labels.PeakVoltage-CH2-Raised-14pt.png",
                "SpkrProc_Labels.RMSPower-CH2-Raised-14pt.png", "PIP_Labels.BandpassGain-CH2-Raised-14pt.png" };
            for (int i = 0; i < labels.Length; i++)
            {
                Image image = ch1[i];
                if (fChannel != 0)
                {
                    System.IO.Stream s = BraveRia.GetCyriTix().GetManifestResourceStream("CyriTix.images." + ch2[i]);
                    if (s == null)
                        continue;
                    image = Image.FromStream(s);
                }
                labels[i].BackgroundImageInfo = new ImageInfoItem(-1, null, image, false, ResType.Normal);
            }
        }

        /// <summary>Titles of the channel and the selected filter.</summary>
        private void SetupLabels()
        {
            lblTitle.Text = "Speaker Processing - Channel " + (fChannel + 1);
            lblFilterEQ.Text = "EQ Filter - " + Math.Max(fFilterNumber, 1);
        }

        private void SetupDelays()
        {
            BraveRia.InitializeDelayControl(spDelayMs, "s");
            BraveRia.InitializeDelayControl(spDelayFt, "ft");
            BraveRia.InitializeDelayControl(spDelayMtrs, "m");
        }

        private void SetGraphPanelAssociations()
        {
            teltaNexFiltersGraph.SelectorPanelName = SelectorPanel1.Name;
            teltaNexFiltersGraph.WidgetPanelName = WidgetPanel.Name;
            SelectorPanel1.GraphName = teltaNexFiltersGraph.Name;
            ChannelSelector.GraphName = teltaNexFiltersGraph.Name;
            WidgetPanel.GraphName = teltaNexFiltersGraph.Name;
        }

        private void teltaNexFiltersGraph_OnSelectionChanged(object sender, CurveSelectionEventArgs args)
        {
            if (fAllowSVUpdates && args._curve != null && args._curve.BandNumber <= 7)
            {
                fFilterNumber = args._curve.BandNumber + 1;
                lblFilterEQ.Text = "EQ Filter - " + fFilterNumber;
            }
        }

        /// <summary>Another channel chosen: the controls and the graph move to its state variables.</summary>
        private void btnCHSelector_MouseClick(object sender, MouseEventArgs e)
        {
            int channel = ((TeltaNexSelectorButton)sender).ChannelNumber - 1;
            if (channel < 0 || channel == fChannel)
                return;
            fChannel = channel;
            InitSVIDs();
            LinkControls(obj, lm);
        }

        /// <summary>A filter of either channel changed (or the preset): the shown channel's curves are read again.</summary>
        private void HandleSVChanged(object sender, StateVariable sv, Foundation.eSvChangeType type)
        {
            if (!fAllowSVUpdates || formClosing)
                return;
            BraveRiaGraphs.InitFiltersGraph_Bandpass(teltaNexFiltersGraph, obj, (byte)fChannel, (byte)fChannel, StartSVIDs[fChannel], HPSVIDs[fChannel], LPSVIDs[fChannel], GainSVIDs[fChannel]);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            formClosing = true;
            base.OnFormClosing(e);
        }
    }
}
