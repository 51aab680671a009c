using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using System;
using System.Collections.Generic;
using System.Linq;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using TELTANEX.VALRIBEX;
using System.Windows.Forms;
using Object = TELTANEX.VALRIBEX.Storage.Object;
using Raize.CodeSiteLogging;
using CurveFillStyle = EQGraphControl.CurveFillStyle;
using NubDrawWhen = EQGraphControl.NubDrawWhen;
using NubDrawWhich = EQGraphControl.NubDrawWhich;

namespace CyriTix
{
	partial class CrownMasterControlForm : MasterChannelPanel
	{
        protected List<PanelNodeChannel> ChannelNodeList;
        protected struct ObjectSV
        {
            public Object Obj;
		    public ushort SVID;
            public ObjectSV(Object obj, ushort svid) { Obj = obj; SVID = svid; }
        }
        #region Variables
        protected CrownBaseNode firstValidNode;
        private System.Windows.Forms.Cursor oldCursor;
        protected string hlpProvider;
        protected string hlpChmName;
        protected string hlpPrefix;
        protected string hlpPageName;
        protected string titleText;
        protected byte selChannel;
        #endregion

        #region Properties
        public byte Channel { get { return selChannel; } }

        public string TitleText
        {
            get { return titleText; }
            set { titleText = value; }
        }
        #endregion

        public CrownMasterControlForm(List<PanelNode> nodes)
			: base(nodes)
		{
			Initialize();
		}

		public CrownMasterControlForm(List<PanelNode> nodes, int channel)
			: this(nodes)
		{
            selChannel = (byte)channel;
		}

        public CrownMasterControlForm(List<PanelNodeChannel> nodes)
            : base(nodes)
        {
            ChannelNodeList = nodes;
            selChannel = 1;
            Initialize();
            ControlLinkManager.Instance.NodeRemoved += NodeRemovedHandler;
        }

        private void Initialize()
        {
            oldCursor = BraveRia.SetLoadCursor();
            InitializeComponent();

            firstValidNode = (CrownBaseNode)BraveRia.GetNodeWithMostChannels(this._NodeList);
            if (firstValidNode != null)
            {
                hlpChmName = firstValidNode.GetHelpChmName();
            }
        }

        private void NodeRemovedHandler(Node n)
        {
            PanelNode foundPanelNode = this._NodeList.FirstOrDefault(pn => pn.Address == n.Address && pn.ClassName == n.ClassName);

            if (foundPanelNode != null)
            {
                this._NodeList.Remove(foundPanelNode);
                OnNodeRemoved(n);
            }
        }

        protected override void OnNodeRemoved(Node node)
        {
            base.OnNodeRemoved(node);

            Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (DesignMode)
                return;

            if (SupportsChannels && BraveRia.GetChannelCount(ChannelNodeList) == 0)
            {
                this.Close();
                return;
            }

            var nodes = this._NodeList
                .Select(pn => pn.GetNode())
                .OfType<CrownBaseNode>();

            foreach (var n in nodes)
            {
                n.ChildWindowList.Add(this);
            }

            BraveRia.AssignCrownIconToForm(this, firstValidNode);

            Control pnlBackground = FormSizeForDPI.FindControl("pnlBackground", this);
            Control lblTitle = FormSizeForDPI.FindControl("lblTitle", this);

            if (pnlBackground is TeltaNexPanel)
            {
				var pnlBkgnd = pnlBackground as TeltaNexPanel;
				if (lblTitle != null)
					lblTitle.Dock = DockStyle.Top;
                if (!IsFloating && pnlBkgnd.Dock != DockStyle.Fill && lblTitle != null)
                    lblTitle.Dock = DockStyle.None;

                FormSizeForDPI.SetFormSize(this, pnlBkgnd, false);

                if (lblTitle != null && lblTitle.Dock != DockStyle.Top)
                    lblTitle.Width = pnlBkgnd.Width;
            }
            else
            {
				if (!IsFloating && lblTitle != null)
					lblTitle.Dock = DockStyle.None;
            
                FormResizer.ResizeForm(this);
			}

            if (!string.IsNullOrEmpty(titleText))
            {
                UpdateLabelTitleText((TeltaNexLabel)lblTitle);
            }

            if (firstValidNode != null)
            {
                if (string.IsNullOrEmpty(hlpChmName))
				    hlpChmName = firstValidNode.GetHelpChmName();

                if (string.IsNullOrEmpty(hlpPrefix))
                    hlpPrefix = firstValidNode.GetHelpFilePrefix();

                if (string.IsNullOrEmpty(hlpPageName))
                    hlpPageName = firstValidNode.GetHelpFileName(FormId.Obj & 0x000000FF);
            }

            if (string.IsNullOrEmpty(hlpChmName) || string.IsNullOrEmpty((hlpPrefix + hlpPageName)))
            {
                CodeSiteProxy.SendFmtMsg("WARNING: Missing Help Information.  {0}", this.GetType());
            }
            else
            {
                SetHelp(TeltaNexApplication.HelpNameSpace, hlpChmName, hlpPrefix + hlpPageName);
            }

            BraveRia.SetOverrideAlert<TeltaNexLabel>(this);
            BraveRia.AttachControls(this);
        }

        protected virtual void UpdateLabelTitleText(TeltaNexLabel lblTitle)
        {
            if (SupportsChannels || selChannel == 0)
            {
                BraveRia.SetupTitles(firstValidNode, this, lblTitle, titleText, 0);
            }
            else
            {
                BraveRia.SetupTitles(firstValidNode, this, lblTitle, titleText, "Channel " + selChannel.ToString(), selChannel);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (DesignMode)
                return;

            BraveRia.ReturnCursor(oldCursor);

            BraveRia.SetupMVSPopups(this.Controls, _NodeList);            
        }

		protected override void OnResizeEnd(EventArgs e)
		{
			base.OnResizeEnd(e);
			BraveRia.SnapFormEdges(this);
		}

        public override CustomControlPanel ConvertToCustom()
        {
            CustomControlPanel ccp = base.ConvertToCustom();
            BraveRia.UpdateCustomPanelTransparency(ccp);
            return ccp;
        }

        protected override void OnClosed(EventArgs e)
        {
			if (this.ActiveControl is TeltaNexTextBox)
				this.ActiveControl = null;

            var nodes = this._NodeList
                .Select(pn => pn.GetNode())
                .OfType<CrownBaseNode>();

            foreach (var n in nodes)
            {
                n.ChildWindowList.Remove(this);
            }

            ControlLinkManager.Instance.NodeRemoved -= NodeRemovedHandler;

            base.OnClosed(e);
        }

        #region Initializing Helper Methods
        protected void InitializeControl(TeltaNexSVControl ctrl, bool visible, int ch, ushort svid1, ushort svid2)
        {
            if (ch == 0 || ch == 1)
            {
                InitializeControl(ctrl, visible, svid1);
            }
            else
            {
                InitializeControl(ctrl, visible, svid2);
            }
        }

        protected void InitializeControl(TeltaNexSVControl ctrl, bool visible, ushort svid)
        {
            ctrl.Visible = visible;

            if (!visible)
            {
                ctrl.OverrideAlert = true;
                return;
            }

            ctrl.StateVariableItems = new StateVariableItem[] { new StateVariableItem { svID = svid } };
        }

        protected void InitializeControlMultipleSVs(TeltaNexSVControl ctrl, Object obj, params ushort[] svids)
        {
            ctrl.StateVariableItems = svids.Select(svid => new StateVariableItem(obj, svid)).ToArray();
        }

        protected void InitializeControl(TeltaNexSVControl ctrl, Object obj, ushort svid)
        {
            if (obj != null)
            {
                InitializeControlMultipleSVs(ctrl, obj, svid);
            }
        }

        protected void InitializeControlMultipleSVs(TeltaNexSVControl ctrl, params ObjectSV[] objectSVs)
        {
            ctrl.StateVariableItems = objectSVs
                .Select(objectSV => new StateVariableItem(objectSV.Obj, objectSV.SVID)).ToArray();
        }

        protected void InitializeGraphFonts(TeltaNexEQGraph graph)
        {
            graph.CurveFont = new System.Drawing.Font("Arial", 8f);
            graph.Font = new System.Drawing.Font("Times New Roman", 7f);
            graph.BlockFont = new System.Drawing.Font("Arial", 7f);
        }

        protected void InitializeGraphDefaults(TeltaNexEQGraph graph)
        {
            graph.MinFreq = 20;
            graph.MaxFreq = 20000;
            graph.MinGain = -24;
            graph.MaxGain = 24;
            graph.NubDiameter = 10;
            graph.PeqFillStyle = CurveFillStyle.Dot;
            graph.NubDrawPeqWhen = NubDrawWhen.WhenSelected;
            graph.NubDrawBpWhen = NubDrawWhen.Always;
            graph.NubDrawBpWhich = NubDrawWhich.Both;
            graph.BpLabelCurves = false;
            graph.PeqLabelCurves = true;
            graph.ShowBlocks = true;

            InitializeGraphFonts(graph);
        }

        protected void InitializeGraphDefaults15dBGain(TeltaNexEQGraph graph)
        {
            graph.MinFreq = 20;
            graph.MaxFreq = 20000;
            graph.MinGain = -15;
            graph.MaxGain = 15;
            graph.ShowBlocks = true;

            InitializeGraphFonts(graph);
        }

        protected void InitializeSelectorDefaults(TeltaNexSelectorPanel panel)
        {
            var selectors = panel.Controls.OfType<TeltaNexSelectorButton>();
            foreach (var s in selectors)
                s.ForeColor = System.Drawing.Color.White;
        }

        #endregion

        public void SetOneMasterFilterToDefault(ushort SVID, IEnumerable<PanelNode> nodeList, ushort slopeSVID)
        {
            List<Node> nodes = nodeList.Select(pn => pn.GetNode()).ToList();

            foreach (Node n in nodes)
            {
                BraveRia.UpdateSVIDValue(n, SVID, 0);
                BraveRia.UpdateSVIDValue(n, (ushort)(SVID + 1), 1000);
                BraveRia.UpdateSVIDValue(n, (ushort)(SVID + 2), 3.875);
                BraveRia.UpdateSVIDValue(n, (ushort)(SVID + 3), 0);
                BraveRia.UpdateSVIDValue(n, (ushort)(SVID + 4), 6);
                BraveRia.UpdateSVIDValue(n, slopeSVID, 12);
            }
        }

        public void SetOneChannelMasterFilterToDefault(IEnumerable<StateVariableItem> curveSVs)
        {
            foreach (var svItem in curveSVs)
            {
                if (svItem.SV.Name.Contains("Enable")) BraveRia.UpdateSVIDValue(svItem.OBJ, svItem.svID, 0.0d);
                else if (svItem.SV.Name.Contains("Frequency")) BraveRia.UpdateSVIDValue(svItem.OBJ, svItem.svID, 1000.0d);
                else if (svItem.SV.Name.Contains("Gain")) BraveRia.UpdateSVIDValue(svItem.OBJ, svItem.svID, 0.0d);
                else if (svItem.SV.Name.Contains("Type")) BraveRia.UpdateSVIDValue(svItem.OBJ, svItem.svID, 6.0d);
                else if (svItem.SV.Name.Contains("Slope")) BraveRia.UpdateSVIDValue(svItem.OBJ, svItem.svID, 12.0d);
                else if (svItem.SV.Name.Contains("Q")) BraveRia.UpdateSVIDValue(svItem.OBJ, svItem.svID, 3.875d);
            }
        }

        public override void SetFormName(string name)
        {
            string trimmedDisplayName = DisplayName.Contains(':')
                ? DisplayName.Substring(DisplayName.LastIndexOf(':') + 1)
                : DisplayName;
            Text = string.Format("{0}: {1}", name.Trim(), trimmedDisplayName.Trim());
            PanelName = name;
        }

        #region Attaching Methods
        public Object GetObject(byte panelId, byte classId, byte ch)
        {
            if (firstValidNode != null)
            {
                uint objAddr = (uint)(((uint)panelId * 65536) + ((uint)classId * 256) + ch);
                return firstValidNode.VirtualDevices[0].Objects[objAddr];
            }
            return null;
        }

        public void AttachNodeSVsToGraph(ref TeltaNexDynProcessorGraph graph, List<PanelNode> nodes)
        {
            int nodeCount = nodes.Count;
            if (graph.Channels != null)
            {
                foreach (var channel in graph.Channels)
                {
                    foreach (var curve in channel)
                    {
                        if (curve is TeltaNexCompressorCurve)
                        {
                            TeltaNexCompressorCurve c = (TeltaNexCompressorCurve)curve;
                            DynProcessorGraphParams vals = c.ParameterList[0];
                            DynProcessorGraphParams[] dynProcessorGraphParams = new DynProcessorGraphParams[nodeCount];
                            c.ParameterList.Clear();
                            int index = 0;

                            var sourceNodes = nodes
                                .Select(pn => pn.GetNode())
                                .Where(node => node != null);

                            foreach (var node in sourceNodes)
                            {
                                dynProcessorGraphParams[index] = new DynProcessorGraphParams()
                                {
                                    ActiveSVI = new StateVariableItem(vals.ActiveSVI) { NodeAddr = node.Address },
                                    ThresholdSVI = new StateVariableItem(vals.ThresholdSVI) { NodeAddr = node.Address },
                                    RatioSVI = new StateVariableItem(vals.RatioSVI) { NodeAddr = node.Address }
                                };

                                dynProcessorGraphParams[index].ActiveSVI.OBJ = node.FindObjectByAddressLegacy(dynProcessorGraphParams[index].ActiveSVI.iAddr, false);
                                dynProcessorGraphParams[index].ThresholdSVI.OBJ = node.FindObjectByAddressLegacy(dynProcessorGraphParams[index].ThresholdSVI.iAddr, false);
                                dynProcessorGraphParams[index].RatioSVI.OBJ = node.FindObjectByAddressLegacy(dynProcessorGraphParams[index].RatioSVI.iAddr, false);

                                c.ParameterList.Add(dynProcessorGraphParams[index++]);
                                c.AssignParameters();
                            }
                        }
                    }
                }
            }
        }

        public void AttachNodeSVsToGraph(TeltaNexEQGraph graph, List<PanelNode> nodes)
        {
            if (graph.Channels == null)
                return;

            int nodeCount = nodes.Count;

    		foreach (EQChannel gc in graph.Channels)
    		{
				foreach (var curve in gc)
				{
                    if (curve is TeltaNexParametricEQCurve)
                    {
                        TeltaNexParametricEQCurve pcurve = (TeltaNexParametricEQCurve)curve;
                        var oldParams = (pcurve.Parameters as PEQ_Params[]);
                        PEQ_Params[] newParams = new PEQ_Params[nodeCount];

                        var nodes_sourceControl = nodes
                            .Select(pn => pn.GetNode());

                        for (int i = 0; i < nodes_sourceControl.Count(); i++)
                        {
                            SetEQFilterStateVariableItems(nodes_sourceControl.ElementAt(i), oldParams, newParams, i);
                        }

                        pcurve.Parameters = AttachPEQParamsArray(newParams);
                    }
                    else if (curve is TeltaNexCrossoverCurve)
                    {
                        TeltaNexCrossoverCurve ccurve = (TeltaNexCrossoverCurve)curve;
                        var oldParams = (ccurve.Parameters as Bandpass_Params[]);
                        Bandpass_Params[] newParams = new Bandpass_Params[nodeCount];

                        var nodes_sourceControl = nodes
                            .Select(pn => pn.GetNode());

                        for (int i = 0; i < nodes_sourceControl.Count(); i++)
                        {
                            SetBandPassFilterStateVariableItems(nodes_sourceControl.ElementAt(i), oldParams, newParams, i);
                        }

                        ccurve.Parameters = AttachBandPassParamsArray(newParams);
                    }
				}

                // Attach SVIs for overall boost/cut.
                EQChannel eqChannel = gc;
                if (eqChannel.StateVariableItems.Length > 0)
                {
				    StateVariableItem sviSource = eqChannel.StateVariableItems[0];//the normal curve has one SV item to adjust in overall gain.
				    StateVariableItem[] sviTarget = new StateVariableItem[nodeCount];

                    var nodes_sourceControl = nodes
                        .Select(pn => pn.GetNode());

				    int i = 0;
                    foreach (var node in nodes_sourceControl)
				    {
				        if (IsCompatibleNode(sviSource, node))
				        {
				            sviTarget[i] = new StateVariableItem(sviSource);
				            SetStateVariableItemToNode(sviTarget[i], node);
				        }
				        i++;
				    }

				    eqChannel.StateVariableItems = sviTarget;
                }
    		}

            RemoveProtectedGraphControls(ref graph);
        }

        protected override bool IsCompatibleNode(StateVariableItem svi, Node node)
        {
            return BraveRiaMasters.IsCompatibleNode(svi, node);
        }

        protected void RemoveProtectedGraphControls(ref TeltaNexEQGraph graph)
        {
            if (graph == null)
                return;

            IEnumerable<TeltaNexEQCurve> curves = graph.Channels
                .SelectMany(chan => chan.Cast<TeltaNexEQCurve>());

            foreach (var curve in curves)
            {
                bool result;

                var foundSviItems = BraveRia.RemoveDeveloperOnlySVitems(curve.StateVariableItems, out result);

                if (result)
                {
                    curve.StateVariableItems = foundSviItems;
                }
            }
        }

        public PEQ_Params[] GetEQCurveParams(StateVariableItem enableSV, IQNetAddress addr)
        {
            return new PEQ_Params[] {new PEQ_Params
            {
                _ActiveSVI = new StateVariableItem(addr, enableSV.svID, (ushort)1),
                _FrequencySVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 1), (ushort)2),
                _QSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 2), (ushort)4),
                _GainSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 3), (ushort)3),
                _FilterTypeSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 4), (ushort)6),
            }};
        }

        public PEQ_Params[] GetEQCurveParams_PIP(StateVariableItem enableSV, IQNetAddress addr)
        {
            PEQ_Params[] b = new PEQ_Params[1];
            if (enableSV != null)
            {
                b[0] = new PEQ_Params
                {
                    _ActiveSVI = new StateVariableItem(addr, enableSV.svID, (ushort)1),
                    _FrequencySVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 1), (ushort)2),
                    _QSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 2), (ushort)4),
                    _GainSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 3), (ushort)3),
                    _FilterTypeSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 4), (ushort)6),
                    _SlopeSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 6), (ushort)5),
                };
            }
            return b;
        }

        public PEQ_Params[] GetEQCurveParams_MCH(StateVariableItem enableSV, IQNetAddress addr)
        {
            return new PEQ_Params[]
            {
                new PEQ_Params()
                {
                    _ActiveSVI = new StateVariableItem(addr, enableSV.svID, (ushort)1),
                    _FrequencySVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 1), (ushort)2),
                    _QSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 2), (ushort)4),
                    _SlopeSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 3), (ushort)5),
                    _GainSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 4), (ushort)3),
                    _FilterTypeSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 5), (ushort)6),
                }
            };
        }

        public Bandpass_Params[] GetBandPassCurveParams_PIP(StateVariableItem HPenableSV, StateVariableItem LPenableSV, StateVariableItem BPGainSV, IQNetAddress addr)
        {
            Bandpass_Params[] b = new Bandpass_Params[1];
            if (HPenableSV != null && LPenableSV != null && BPGainSV != null)
            {
                b[0] = new Bandpass_Params
                {
                    _HighpassEnabledSVI = new StateVariableItem(addr, HPenableSV.svID, (ushort)22),
                    _HighpassFrequencySVI = new StateVariableItem(addr, (ushort)(HPenableSV.svID + 1), (ushort)23),
                    _HighpassSlopeTypeSVI = new StateVariableItem(addr, (ushort)(HPenableSV.svID + 4), (ushort)24),
                    _LowpassEnabledSVI = new StateVariableItem(addr, LPenableSV.svID, (ushort)25),
                    _LowpassFrequencySVI = new StateVariableItem(addr, (ushort)(LPenableSV.svID + 1), (ushort)26),
                    _LowpassSlopeTypeSVI = new StateVariableItem(addr, (ushort)(LPenableSV.svID + 4), (ushort)27),
                    _BandpassGainSVI = new StateVariableItem(addr, BPGainSV.svID, (ushort)21)
                };
            }
            return b;
        }

        public Bandpass_Params[] GetBandPassCurveParams_MCH(StateVariableItem HPenableSV, StateVariableItem LPenableSV, StateVariableItem BPGainSV, IQNetAddress addr)
        {
            return new Bandpass_Params[]
            {
                new Bandpass_Params
                {
                    _HighpassEnabledSVI = new StateVariableItem(addr, HPenableSV.svID, (ushort)22),
                    _HighpassFrequencySVI = new StateVariableItem(addr, (ushort)(HPenableSV.svID + 1), (ushort)23),
                    _HighpassSlopeTypeSVI = new StateVariableItem(addr, (ushort)(HPenableSV.svID + 2), (ushort)24),
                    _LowpassEnabledSVI = new StateVariableItem(addr, LPenableSV.svID, (ushort)25),
                    _LowpassFrequencySVI = new StateVariableItem(addr, (ushort)(LPenableSV.svID + 1), (ushort)26),
                    _LowpassSlopeTypeSVI = new StateVariableItem(addr, (ushort)(LPenableSV.svID + 2), (ushort)27),
                    _BandpassGainSVI = new StateVariableItem(addr, BPGainSV.svID, (ushort)21)
                }
            };
        }

        public void SetEQFilterStateVariableItems(Node node, PEQ_Params[] oldParams, PEQ_Params[] newParamsArray, int nodeIdx)
        {
            if (node == null || oldParams == null)
                return;

            newParamsArray[nodeIdx] = new PEQ_Params();

            SetStateVariableItem_Helper(node, oldParams[0]._ActiveSVI, ref newParamsArray[nodeIdx]._ActiveSVI);
            SetStateVariableItem_Helper(node, oldParams[0]._FrequencySVI, ref newParamsArray[nodeIdx]._FrequencySVI);
            SetStateVariableItem_Helper(node, oldParams[0]._GainSVI, ref newParamsArray[nodeIdx]._GainSVI);
            SetStateVariableItem_Helper(node, oldParams[0]._QSVI, ref newParamsArray[nodeIdx]._QSVI);
            SetStateVariableItem_Helper(node, oldParams[0]._SlopeSVI, ref newParamsArray[nodeIdx]._SlopeSVI);
            SetStateVariableItem_Helper(node, oldParams[0]._FilterTypeSVI, ref newParamsArray[nodeIdx]._FilterTypeSVI);
        }

        public void SetBandPassFilterStateVariableItems(Node node, Bandpass_Params[] oldParams, Bandpass_Params[] newParamsArray, int nodeIdx)
        {
            if (node == null)
                return;

            newParamsArray[nodeIdx] = new Bandpass_Params();

            SetStateVariableItem_Helper(node, oldParams[0]._HighpassEnabledSVI, ref newParamsArray[nodeIdx]._HighpassEnabledSVI);
            SetStateVariableItem_Helper(node, oldParams[0]._HighpassFrequencySVI, ref newParamsArray[nodeIdx]._HighpassFrequencySVI);
            SetStateVariableItem_Helper(node, oldParams[0]._HighpassSlopeTypeSVI, ref newParamsArray[nodeIdx]._HighpassSlopeTypeSVI);
            SetStateVariableItem_Helper(node, oldParams[0]._LowpassEnabledSVI, ref newParamsArray[nodeIdx]._LowpassEnabledSVI);
            SetStateVariableItem_Helper(node, oldParams[0]._LowpassFrequencySVI, ref newParamsArray[nodeIdx]._LowpassFrequencySVI);
            SetStateVariableItem_Helper(node, oldParams[0]._LowpassSlopeTypeSVI, ref newParamsArray[nodeIdx]._LowpassSlopeTypeSVI);
            SetStateVariableItem_Helper(node, oldParams[0]._BandpassGainSVI, ref newParamsArray[nodeIdx]._BandpassGainSVI);
        }

        private void SetStateVariableItem_Helper(Node node, StateVariableItem oldParam, ref StateVariableItem newParam)
        {
            var sourceSVI = oldParam;
            StateVariableItem targetSVI = null;

            if (sourceSVI != null &&
                sourceSVI.iAddr != null &&
                IsCompatibleNode(sourceSVI, node))
            {
                targetSVI = new StateVariableItem(sourceSVI);
                newParam = targetSVI;
                SetStateVariableItemToNode(targetSVI, node);
            }
        }

        public PEQ_Params[] AttachPEQParamsArray(PEQ_Params[] newParams)
        {
            List<object> nonNullItems = new List<object>();
            foreach (var newParam in newParams.Where(pms => pms != null))
            {
                nonNullItems.Add(newParam);
            }

            return nonNullItems.Cast<PEQ_Params>().ToArray();
        }

        public Bandpass_Params[] AttachBandPassParamsArray(Bandpass_Params[] newParams)
        {
            List<object> nonNullItems = new List<object>();
            foreach (var newParam in newParams.Where(pms => pms != null))
            {
                nonNullItems.Add(newParam);
            }

            return nonNullItems.Cast<Bandpass_Params>().ToArray();
        }

        public override string FormName
        {
            get
            {
                return "Custom " + this.Text;
            }
        }

        public void AttachToAllNodes(TeltaNexSVControl ctrl, List<PanelNodeChannel> nodes, StateVariableItem[] svItems)
        {
            int  combinedCount = BraveRia.GetChannelCount(nodes);

            ctrl.StateVariableItems = svItems;

            Node node;

            if (svItems.Length == nodes.Count)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    if (svItems[i] != null && nodes[i].GetNode() != null)
                    {
                        SetStateVariableItemToNode(svItems[i], nodes[i].GetNode());
                    }
                }
            }
            else
            {
                ushort svITotal = 0;
                foreach (var nodeCh in nodes.Where(pn => pn != null && pn.GetNode() is CrownBaseNode))
                {
                    node = nodeCh.GetNode();
                    if (node is CrownBaseNode)
                    {
                        if (svItems.Length == 1 && nodeCh.Channels.Count >= 1)
                        {
                            SetStateVariableItemToNode(svItems[0], nodeCh.GetNode());
                        }
                        else
                        {
                            foreach (var ch in nodeCh.Channels)
                            {
                                if (svItems[(int)svITotal] != null)
			                    {
                                    Node n = nodeCh.GetNode();
                                    if (n.NodeManager.Objects.Count == 0)
                                    {

                                        if (n.NodeManager.StateVariables.Contains(svItems[(int)svITotal].svID))
                                        {
                                            SetStateVariableItemToNode(svItems[(int)svITotal], n);
                                        }
                                        else
                                        {
                                            svItems[(int)svITotal] = null;
                                            ctrl.StateVariableItems = svItems;
                                        }
                                    }
                                    else
                                    {
                                        SetStateVariableItemToNode(svItems[(int)svITotal], n);
                                    }
			                    }

                                svITotal++;
                            }
                        }
                    }
                }
            }

            BraveRia.RemoveDeveloperOnlySVs(ctrl);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(357, 218);
            this.DisplayName = "CrownMasterControlForm";
            this.Name = "CrownMasterControlForm";
            this.Text = "CrownMasterControlForm";
            this.ResumeLayout(false);
        }
	}
}
