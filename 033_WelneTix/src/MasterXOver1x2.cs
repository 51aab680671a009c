/*
 * Builds a two-output crossover editor for a WelneTix node. Its combo boxes, spinners and buttons
 * are bound to state variables of the node's two processing outputs and its FIR filter, and the
 * FIR responses are drawn on an EQ graph. The constructor picks the node with the most channels
 * and binds the controls; OnLoad then hooks the state-variable change handlers and OnClosed
 * unhooks them, so mNode is shared state for the form's whole life. Per-output controls bind to
 * one output each, while the paired controls bind the same state variable on both outputs. The
 * graph shows one channel or two depending on the selected tab, and closing is refused when an FIR
 * bandpass setting has no matching FIR filter on the other channel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Graphs;
using ChannelVisibility = EQGraphControl.ChannelVisibility;
using CrownCommon;
using CyriTix;

namespace WelneTix
{
  public partial class MasterXOver1x2 : CrownMasterControlForm
  {
    /// <summary>
    /// Node with the most channels from the node list, cast to WelneTixBase. When it stays null,
    /// OnLoad skips hooking handlers and InitSVIDs skips binding.
    /// </summary>
    private WelneTixBase mNode;
    private bool suppressFamilyChange;
    private System.ComponentModel.IContainer components;
    private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblTitle;
    private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlBackground;
    private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel15;
    private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel7;
    private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel2;
    private TeltaNexTabControl2 tabControl;
    private TeltaNexTabPage2 tpUnique;
    private TeltaNexLabel lblFreq2;
    private TeltaNexLabel lblFreq1;
    private TeltaNexLabel lblMinAllowedTEXT2;
    private TeltaNexOnOffButton btnLink;
    private TeltaNexOnOffButton btnPolarity2;
    private TeltaNexLabel lblMinAllowedTEXT1;
    private TeltaNexOnOffButton btnMute2;
    private TeltaNexLabel lblLink;
    private TeltaNexLabel teltaNexLabel10;
    private TeltaNexLabel lblPolarity1;
    private TeltaNexLabel teltaNexLabel11;
    private TeltaNexLabel teltaNexLabel9;
    private TeltaNexSpinner spGain2;
    private TeltaNexLabel label2;
    private TeltaNexLabel teltaNexLabel12;
    private TeltaNexOnOffButton btnPolarity1;
    private TeltaNexLabel teltaNexLabel6;
    private TeltaNexComboBox cbLowPassFamily1;
    private TeltaNexLabel label6;
    private TeltaNexOnOffButton btnMute1;
    private TeltaNexLabel label7;
    private TeltaNexComboBox cbLowPassFilterType;
    private TeltaNexLabel label8;
    private TeltaNexSpinner spGain1;
    private TeltaNexLabel label9;
    private TeltaNexLabel label10;
    private TeltaNexSpinner spLowPassFrequency;
    private TeltaNexSpinner spHighPassFrequency2;
    private TeltaNexLabel teltaNexLabel8;
    private TeltaNexComboBox cbHighPassType2;
    private TeltaNexComboBox cbHighPassFamily1;
    private TeltaNexComboBox cbHighPassFamily2;
    private TeltaNexLabel teltaNexLabel5;
    private TeltaNexSpinner spLowPassFrequency2;
    private TeltaNexComboBox cbHighPassFilterType;
    private TeltaNexComboBox cbLowPassType2;
    private TeltaNexLabel label5;
    private TeltaNexComboBox cbLowPassFamily2;
    private TeltaNexLabel label1;
    private TeltaNexLabel label4;
    private TeltaNexSpinner spHighPassFrequency;
    private TeltaNexLabel label3;
    private TeltaNexTabPage2 tpDuplicate;
    private TeltaNexLabel lblMinAllowedD;
    private TeltaNexLabel teltaNexLabel3;
    private TeltaNexLabel teltaNexLabel20;
    private TeltaNexLabel teltaNexLabel4;
    private TeltaNexComboBox cbFilterFamilyLP;
    private TeltaNexLabel teltaNexLabel13;
    private TeltaNexComboBox cbFilterTypeLP;
    private TeltaNexOnOffButton btnPolarityD;
    private TeltaNexSpinner spFrequencyLP;
    private TeltaNexOnOffButton btnMuteD;
    private TeltaNexComboBox cbFilterFamilyHP;
    private TeltaNexSpinner spGainD1;
    private TeltaNexComboBox cbFilterTypeHP;
    private TeltaNexLabel teltaNexLabel14;
    private TeltaNexLabel teltaNexLabel21;
    private TeltaNexSpinner spFrequencyHP;
    private TeltaNexLabel teltaNexLabel16;
    private TeltaNexLabel teltaNexLabel19;
    private TeltaNexLabel teltaNexLabel18;
    private TeltaNexLabel lblPhaseResponse;
    private TeltaNexEQGraph eqGraph;
    private TeltaNexLabel lblMagnitudeResponse;
    private Button btnQuickSet1;
    private TeltaNexComboBox spFIRLatency;
    private TeltaNexOnOffButton btnMagnitudeResponse;
    private Button btnQuickSet2;
    private TeltaNexLabel teltaNexLabel1;
    private TeltaNexOnOffButton btnPhaseResponse;
    private Button btnQuickSet3;
    private Button btnQuickSet4;

    public MasterXOver1x2(List<PanelNode> nodes) 
      : base(nodes)
    {
      this.InitializeComponent();
      // The form works on the first valid node. Its delay-coefficient event is hooked before the
      // firstValidNode check, and only when mNode is not null.
      this.mNode = (WelneTixBase) BraveRia.GetNodeWithMostChannels(this._NodeList);
      // Hooked here rather than in InitializeChangeHandlers, but unhooked together with the other
      // handlers in UnInitializeChangeHandlers.
      if (this.mNode != null)
        this.mNode.DelayCoefficientUpdateEvent += new EventHandler(this.mNode_DelayCoefficientUpdateEvent);
      this.titleText = "Crossover Filters (1x2)";
      // Without a valid node, no control is bound and the quick-set controls keep their designer
      // visibility.
      if (this.firstValidNode == null)
        return;
      this.InitSVIDs();
      // Under speaker tuning protection the four quick-set buttons, both frequency labels and the
      // link button are hidden. Otherwise they keep their designer visibility.
      if (!this.mNode.SpeakerTuningProtectionEnabled)
        return;
      this.btnQuickSet1.Visible = false;
      this.btnQuickSet2.Visible = false;
      this.btnQuickSet3.Visible = false;
      this.btnQuickSet4.Visible = false;
      this.lblFreq1.Visible = false;
      this.lblFreq2.Visible = false;
      this.btnLink.Visible = false;
    }

    /// <summary>
    /// Returns false unconditionally, so the form declares itself not convertible to a custom form.
    /// </summary>
    public override bool CanConvertToCustom
    {
      get
      {
        return false;
      }
    }

    protected override void OnLoad(EventArgs e)
    {
      // Handlers are hooked only when there is a node, since each one reads mNode's objects. They
      // are hooked before base.OnLoad runs.
      if (this.mNode != null)
        this.InitializeChangeHandlers();
      // The graph toggles, the link button and the frequency and minimum-allowed labels are marked
      // to be hidden if the form is converted to a custom form.
      this.btnPhaseResponse.ConvertToCustomAction = ControlConvertCustom.Hide;
      this.lblPhaseResponse.ConvertToCustomAction = ControlConvertCustom.Hide;
      this.btnMagnitudeResponse.ConvertToCustomAction = ControlConvertCustom.Hide;
      this.lblMagnitudeResponse.ConvertToCustomAction = ControlConvertCustom.Hide;
      this.btnLink.ConvertToCustomAction = ControlConvertCustom.Hide;
      this.lblFreq1.ConvertToCustomAction = ControlConvertCustom.Hide;
      this.lblFreq2.ConvertToCustomAction = ControlConvertCustom.Hide;
      this.lblMinAllowedTEXT1.ConvertToCustomAction = ControlConvertCustom.Hide;
      this.lblMinAllowedTEXT2.ConvertToCustomAction = ControlConvertCustom.Hide;
      base.OnLoad(e);
    }

    protected override void OnClosed(EventArgs e)
    {
      // Handlers are removed before base.OnClosed runs.
      this.UnInitializeChangeHandlers();
      base.OnClosed(e);
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // The base handler runs first; if it cancels the close, the FIR check below is skipped.
      base.OnFormClosing(e);
      // Closing is blocked when FIRBandpass is set while HasFIRFilter(1) is false, or when
      // FIRBandpass2 is set while HasFIRFilter(0) is false. Example: FIRBandpass true and
      // HasFIRFilter(1) false make the left operand false, so the whole condition fails and the
      // message shows.
      if (e.Cancel || this.mNode == null || (!this.mNode.FIRBandpass || this.mNode.HasFIRFilter(1)) && (!this.mNode.FIRBandpass2 || this.mNode.HasFIRFilter(0)))
        return;
      // The dialog result is discarded; the user can only dismiss it, and the close stays
      // cancelled.
      int num = (int) MessageBox.Show("You cannot have an FIR bandpass on one channel and no FIR filter selected on the other.");
      e.Cancel = true;
    }

    private void mNode_DelayCoefficientUpdateEvent(object sender, EventArgs e)
    {
      // While DelayCoefficientUpdate is set the event is ignored. Once it clears, the family
      // handler is rerun as a programmatic change with no sender and no state variable.
      if (this.mNode.DelayCoefficientUpdate)
        return;
      this.FilterFamilySvChanged(null, null, Foundation.eSvChangeType.Programmatic);
    }

    private void InitializeChangeHandlers()
    {
      // SV 16 and SV 15 on both outputs are the same IDs that InitSVIDs binds to the low-pass and
      // high-pass family combo boxes, so a family change on either output reaches
      // FilterFamilySvChanged.
      this.mNode.ObjProcessingOutput[0].StateVariables[(ushort) 16].SvChanged += new SvChangeHandler(this.FilterFamilySvChanged);
      this.mNode.ObjProcessingOutput[0].StateVariables[(ushort) 15].SvChanged += new SvChangeHandler(this.FilterFamilySvChanged);
      this.mNode.ObjProcessingOutput[1].StateVariables[(ushort) 16].SvChanged += new SvChangeHandler(this.FilterFamilySvChanged);
      this.mNode.ObjProcessingOutput[1].StateVariables[(ushort) 15].SvChanged += new SvChangeHandler(this.FilterFamilySvChanged);
      // Both FIR filters report changes to SVs 9, 7 and 8 to one handler. SVs 7 and 8 are the two
      // IDs spFIRLatency can be bound to, depending on sample rate.
      for (int index = 0; index < 2; ++index)
      {
        this.mNode.ObjFirFilter[index].StateVariables[(ushort) 9].SvChanged += new SvChangeHandler(this.FIRParam_SvChanged);
        this.mNode.ObjFirFilter[index].StateVariables[(ushort) 7].SvChanged += new SvChangeHandler(this.FIRParam_SvChanged);
        this.mNode.ObjFirFilter[index].StateVariables[(ushort) 8].SvChanged += new SvChangeHandler(this.FIRParam_SvChanged);
      }
      // A sample-rate change on the CobraNet general object has its own handler.
      this.mNode.ObjCobraNetGeneral.StateVariables[(ushort) 16].SvChanged += new SvChangeHandler(this.SampleRate_SvChanged);
      // Both handlers are run once here so the form reflects the current tab and FIR state before
      // any change arrives.
      this.tabControl_SelectedIndexChanged(null, new EventArgs());
      this.FIRParam_SvChanged(null, null, Foundation.eSvChangeType.Programmatic);
    }

    private void UnInitializeChangeHandlers()
    {
      // Any exception is swallowed. A null mNode makes the first removal throw, for example, and
      // every removal after a throwing one is skipped.
      try
      {
        // Each removal builds a new delegate; delegate removal matches on target and method, so
        // these lines undo the earlier additions.
        this.mNode.DelayCoefficientUpdateEvent -= new EventHandler(this.mNode_DelayCoefficientUpdateEvent);
        this.mNode.ObjProcessingOutput[0].StateVariables[(ushort) 16].SvChanged -= new SvChangeHandler(this.FilterFamilySvChanged);
        this.mNode.ObjProcessingOutput[0].StateVariables[(ushort) 15].SvChanged -= new SvChangeHandler(this.FilterFamilySvChanged);
        this.mNode.ObjProcessingOutput[1].StateVariables[(ushort) 16].SvChanged -= new SvChangeHandler(this.FilterFamilySvChanged);
        this.mNode.ObjProcessingOutput[1].StateVariables[(ushort) 15].SvChanged -= new SvChangeHandler(this.FilterFamilySvChanged);
        for (int index = 0; index < 2; ++index)
        {
          this.mNode.ObjFirFilter[index].StateVariables[(ushort) 9].SvChanged -= new SvChangeHandler(this.FIRParam_SvChanged);
          this.mNode.ObjFirFilter[index].StateVariables[(ushort) 7].SvChanged -= new SvChangeHandler(this.FIRParam_SvChanged);
          this.mNode.ObjFirFilter[index].StateVariables[(ushort) 8].SvChanged -= new SvChangeHandler(this.FIRParam_SvChanged);
        }
        this.mNode.ObjCobraNetGeneral.StateVariables[(ushort) 16].SvChanged -= new SvChangeHandler(this.SampleRate_SvChanged);
      }
      catch (Exception)
      {
      }
    }

    private void InitSVIDs()
    {
      if (this.mNode != null)
      {
        // Each output gets the same five SV IDs (16, 15, 14, 2, 1). Output 0 binds to the controls
        // ending in 1, and output 1 to those ending in 2.
        this.InitializeControl((TeltaNexSVControl) this.cbLowPassFamily1, this.mNode.ObjProcessingOutput[0], (ushort) 16);
        this.InitializeControl((TeltaNexSVControl) this.cbHighPassFamily1, this.mNode.ObjProcessingOutput[0], (ushort) 15);
        this.InitializeControl((TeltaNexSVControl) this.spGain1, this.mNode.ObjProcessingOutput[0], (ushort) 14);
        this.InitializeControl((TeltaNexSVControl) this.btnMute1, this.mNode.ObjProcessingOutput[0], (ushort) 2);
        this.InitializeControl((TeltaNexSVControl) this.btnPolarity1, this.mNode.ObjProcessingOutput[0], (ushort) 1);
        this.InitializeControl((TeltaNexSVControl) this.cbLowPassFamily2, this.mNode.ObjProcessingOutput[1], (ushort) 16);
        this.InitializeControl((TeltaNexSVControl) this.cbHighPassFamily2, this.mNode.ObjProcessingOutput[1], (ushort) 15);
        this.InitializeControl((TeltaNexSVControl) this.spGain2, this.mNode.ObjProcessingOutput[1], (ushort) 14);
        this.InitializeControl((TeltaNexSVControl) this.btnMute2, this.mNode.ObjProcessingOutput[1], (ushort) 2);
        this.InitializeControl((TeltaNexSVControl) this.btnPolarity2, this.mNode.ObjProcessingOutput[1], (ushort) 1);
        // At fSample32k the latency combo binds SV 7 of FIR filter 0, and at any other rate SV 8.
        // Only filter 0 is bound, and the choice is made once, here.
        if (this.mNode.SampleRate == SampleRates.fSample32k)
          this.InitializeControl((TeltaNexSVControl) this.spFIRLatency, this.mNode.ObjFirFilter[0], (ushort) 7);
        else
          this.InitializeControl((TeltaNexSVControl) this.spFIRLatency, this.mNode.ObjFirFilter[0], (ushort) 8);
        // Each of these controls is bound to the same SV ID on both outputs at once, so one
        // setting drives both channels together.
        this.InitializeControlMultipleSVs((TeltaNexSVControl) this.cbFilterFamilyLP, new CrownMasterControlForm.ObjectSV(this.mNode.ObjProcessingOutput[0], (ushort) 16), new CrownMasterControlForm.ObjectSV(this.mNode.ObjProcessingOutput[1], (ushort) 16));
        this.InitializeControlMultipleSVs((TeltaNexSVControl) this.cbFilterFamilyHP, new CrownMasterControlForm.ObjectSV(this.mNode.ObjProcessingOutput[0], (ushort) 15), new CrownMasterControlForm.ObjectSV(this.mNode.ObjProcessingOutput[1], (ushort) 15));
        this.InitializeControlMultipleSVs((TeltaNexSVControl) this.spGainD1, new CrownMasterControlForm.ObjectSV(this.mNode.ObjProcessingOutput[0], (ushort) 14), new CrownMasterControlForm.ObjectSV(this.mNode.ObjProcessingOutput[1], (ushort) 14));
        this.InitializeControlMultipleSVs((TeltaNexSVControl) this.btnMuteD, new CrownMasterControlForm.ObjectSV(this.mNode.ObjProcessingOutput[0], (ushort) 2), new CrownMasterControlForm.ObjectSV(this.mNode.ObjProcessingOutput[1], (ushort) 2));
        this.InitializeControlMultipleSVs((TeltaNexSVControl) this.btnPolarityD, new CrownMasterControlForm.ObjectSV(this.mNode.ObjProcessingOutput[0], (ushort) 1), new CrownMasterControlForm.ObjectSV(this.mNode.ObjProcessingOutput[1], (ushort) 1));
      }
      // Runs even when mNode is null, after all bindings are registered.
      this.AttachNodeSVsToControls();
    }

    private void SetupGraph()
    {
      // Channels and curves left from a previous layout are detached before new ones are built.
      BraveRiaGraphs.InitializeGraphDefaults(this.eqGraph);
      foreach (EQChannel channel in this.eqGraph.Channels)
      {
        foreach (TeltaNexEQCurve curve in channel.Curves)
          curve.Detach();
        channel.Detach();
      }
      this.eqGraph.ShowSumCurves = false;
      this.eqGraph.ChannelVisibility = ChannelVisibility.SelectedChannel;
      EQChannel[] eqChannelArray;
      // Tab index 1 gets one graph channel and any other tab gets two. AttachFilterCurve relies on
      // this count when it fills Channels[0], or Channels[0] and Channels[1].
      if (this.tabControl.SelectedIndex == 1)
        eqChannelArray = new EQChannel[1];
      else
        eqChannelArray = new EQChannel[2];
      for (int index = 0; index < eqChannelArray.Length; ++index)
      {
        EQChannel eqChannel = new EQChannel();
        // Colour and channel number are set before AddFirFiltersToGraph, which copies them into
        // the curve.
        eqChannel.ChannelColor = CrownColors.GetCurveColor((byte) index);
        eqChannel.ChannelLabel = "Channel " + (index + 1).ToString();
        eqChannel.ChannelNumber = index;
        // A single curve slot, which AddFirFiltersToGraph fills with the FIR curve.
        eqChannel.Curves = new TeltaNexEQCurve[1];
        this.AddFirFiltersToGraph(eqChannel);
        eqChannel.Location = new System.Drawing.Point(0, 0);
        eqChannel.Name = "eqChannel" + (index + 1).ToString();
        eqChannel.ParentGraph = this.eqGraph;
        // The channel fills the graph minus a margin on each side; a 400-wide graph with
        // MarginWidth 10 gives a width of 380.
        eqChannel.Size = new System.Drawing.Size(this.eqGraph.Width - 2 * this.eqGraph.MarginWidth, this.eqGraph.Height - 2 * this.eqGraph.MarginHeight);
        eqChannel.StateVariableItems = new StateVariableItem[0];
        eqChannel.SumCurveColor = System.Drawing.Color.LightGray;
        eqChannel.SumCurveThickness = 1f;
        eqChannelArray[index] = eqChannel;
      }
      // Assigning the array replaces the graph's channel set.
      this.eqGraph.Channels = eqChannelArray;
    }

    /// <summary>
    /// Creates one FIR curve for the channel, puts it in slot 0 of its Curves array and adds it to
    /// the graph's controls. Labels are one-based, so channel 0 gets FIR1 and teltaNexFirCurve1.
    /// </summary>
    private void AddFirFiltersToGraph(EQChannel eqChan)
    {
      int channelNumber = eqChan.ChannelNumber;
      TeltaNexFIRCurve teltanexFirCurve = new TeltaNexFIRCurve();
      teltanexFirCurve.BandNumber = 0;
      teltanexFirCurve.ChannelNumber = eqChan.ChannelNumber;
      teltanexFirCurve.Color = eqChan.ChannelColor;
      teltanexFirCurve.CurveIndex = 0;
      teltanexFirCurve.CurveLabel = "FIR" + (channelNumber + 1).ToString();
      teltanexFirCurve.InSelector = false;
      teltanexFirCurve.Location = new System.Drawing.Point(15, 15);
      teltanexFirCurve.Name = "teltaNexFirCurve" + (channelNumber + 1).ToString();
      teltanexFirCurve.ParentChannel = eqChan;
      teltanexFirCurve.ParentGraph = this.eqGraph;
      teltanexFirCurve.Size = eqChan.Size;
      eqChan.Curves[0] = (TeltaNexEQCurve) teltanexFirCurve;
      this.eqGraph.Controls.Add((Control) teltanexFirCurve);
    }

    /// <summary>
    /// Rebuilds the FIR parameter arrays from every node in the list and hands them to the graph's
    /// curves, with a layout chosen by the selected tab.
    /// </summary>
    private void AttachFilterCurve()
    {
      // Nothing is done before SetupGraph has created channels.
      if (this.eqGraph.Channels == null)
        return;
      foreach (EQChannel channel in this.eqGraph.Channels)
      {
        foreach (TeltaNexEQCurve curve in channel.Curves)
          curve.Detach();
      }
      if (this.tabControl.SelectedIndex == 1)
      {
        // Two entries per node: even slot 2k takes node k with second argument 0, and odd slot
        // 2k+1 takes node k with 1. With three nodes the array has six entries, ordered node0-0,
        // node0-1, node1-0, node1-1, node2-0, node2-1.
        FIRIIR_Params[] firiirParamsArray1 = new FIRIIR_Params[this._NodeList.Count * 2];
        int index1 = 0;
        for (int index2 = 0; index2 < this._NodeList.Count * 2; index2 += 2)
        {
          firiirParamsArray1[index2] = new FIRIIR_Params();
          firiirParamsArray1[index2 + 1] = new FIRIIR_Params();
          // The as-cast yields null for a node that is not a WelneTixBase, and that null is passed
          // on as is.
          this.AttachFilterCurve(index2, 0, firiirParamsArray1, this._NodeList[index1].GetNode() as WelneTixBase);
          this.AttachFilterCurve(index2 + 1, 1, firiirParamsArray1, this._NodeList[index1].GetNode() as WelneTixBase);
          ++index1;
        }
        // With no channel there is no curve to receive the array, so it is dropped.
        if (this.eqGraph.Channels.Length == 0)
          return;
        (this.eqGraph.Channels[0].Curves[0] as TeltaNexFIRCurve).Parameters = (GraphParamBase[]) firiirParamsArray1;
      }
      else
      {
        // One array per second-argument value, with one entry per node in list order. The 0 array
        // goes to channel 0's curve and the 1 array to channel 1's, which needs the two channels
        // SetupGraph builds for this tab.
        FIRIIR_Params[] firiirParamsArray2 = new FIRIIR_Params[this._NodeList.Count];
        for (int index = 0; index < this._NodeList.Count; ++index)
        {
          firiirParamsArray2[index] = new FIRIIR_Params();
          this.AttachFilterCurve(index, 0, firiirParamsArray2, this._NodeList[index].GetNode() as WelneTixBase);
        }
        (this.eqGraph.Channels[0].Curves[0] as TeltaNexFIRCurve).Parameters = (GraphParamBase[]) firiirParamsArray2;
        FIRIIR_Params[] firiirParamsArray3 = new FIRIIR_Params[this._NodeList.Count];
        for (int index = 0; index < this._NodeList.Count; ++index)
        {
          firiirParamsArray3[index] = new FIRIIR_Params();
          this.AttachFilterCurve(index, 1, firiirParamsArray3, this._NodeList[index].GetNode() as WelneTixBase);
        }
        (this.eqGraph.Channels[1].Curves[0] as TeltaNexFIRCurve).Parameters = (GraphParamBase[]) firiirParamsArray3;
      }
      // Channel 0 is selected after the parameters change, to match the SelectedChannel visibility
      // set in SetupGraph.
      this.eqGraph.SetSelectedChannel(0, (Control) null);
    }
  }
}
