/*
 * Builds a rack view over a list of amplifier nodes, with device buttons, three EQ graphs paired
 * with composite graphs, delay spinners, a compressor channel selector and an attenuator-link
 * indicator. The node-list constructor sorts the nodes by position and picks the node with the
 * most channels as cNode, which supplies the rack name, the SVID setup and the change handlers.
 * While the form is open, each CrownITechHD unit in the list holds the form in its ChildWindowList
 * and has DeveloperOnly cleared on three global state variables. OnClosed undoes both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CrownBenelux;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Controls.SystemControlFunctions;
using TELTANEX.VALRIBEX.Graphs;
using QBandwidthConversion = EQGraphControl.QBandwidthConversion;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace GarlaRa
{
    public partial class VRProductForm : CrownRecallSupportMasterProductForm
    {
        #region Declarations

        private bool allowCompUpdates = true;
        /// <summary>
        /// Each composite graph is passed by ref to CrownBeneluxUtils.InitCompositeEQGraph in the
        /// node-list constructor, so that call can replace the instance held in these fields.
        /// </summary>
        private TeltaNexEQGraph compositeGraph1to8 = new TeltaNexEQGraph();
        private TeltaNexEQGraph compositeGraph9to16 = new TeltaNexEQGraph();
        private TeltaNexEQGraph compositeGraphAll = new TeltaNexEQGraph();
        private bool allowUpdates = true;
        #endregion

        #region Constructors
        /// <summary>
        /// Used when there is no node list: it turns off channel support and runs only the designer
        /// setup.
        /// </summary>
        public VRProductForm() : base()
        {
            SupportsChannels = false;
            InitializeComponent();
        }

        public VRProductForm(List<PanelNode> nodes) : base(nodes)
        {
            compositeGraph1to8 = new TeltaNexEQGraph();
            compositeGraph9to16 = new TeltaNexEQGraph();
            compositeGraphAll = new TeltaNexEQGraph();
            // Stays true until the constructor's last line, so it covers every setup step below.
            formInitializing = true;
            InitializeComponent();
            if (!IsFloating)
            {
                btnCollapse.Visible = false;
            }
            // Sorting must happen before SetupDeviceTab, because device slot kk shows
            // _NodeList[kk], so the first button gets the first node by position.
            _NodeList.Sort(BraveRia.CompareDevicesByPosition);
            // cNode may be null if no node is valid; SetupDeviceTab and InitSVIDs are both
            // guarded against it.
            cNode = (CrownBeneluxBase) BraveRia.GetNodeWithMostChannels(_NodeList);

			#region Device tab

			SetupDeviceTab();
			#endregion Device tab

            #region Filters

            // Each graph is set up only if the designer created it. The All graph passes 2 as the
            // first setup argument where the other two pass 1.
            if (eqGraph1to8 != null)
            {
                BraveRiaGraphs.InitializeGraphDefaults(eqGraph1to8);
                BraveRiaGraphs.InitializeSelectorDefaults(selectorPanel1to8);
                BraveRiaGraphs.SetupTeltaNexFilterGraph(eqGraph1to8, 1, 8);
            }
            if (eqGraph9to16 != null)
            {
                BraveRiaGraphs.InitializeGraphDefaults(eqGraph9to16);
                BraveRiaGraphs.InitializeSelectorDefaults(selectorPanel9to16);
                BraveRiaGraphs.SetupTeltaNexFilterGraph(eqGraph9to16, 1, 8);
            }
            if (eqGraphAll != null)
            {
                BraveRiaGraphs.InitializeGraphDefaults(eqGraphAll);
                BraveRiaGraphs.InitializeSelectorDefaults(selectorPanelAll);
                BraveRiaGraphs.SetupTeltaNexFilterGraph(eqGraphAll, 2, 8);
            }

            #endregion Filters

            #region QtoBandwidth Conversion

            // The matching unsubscribe is in UninitializeChangeHandlers, inside its CrownITechHD
            // check.
            QBandwidthConversion.QBandwidthCovertEvent += (ConvertingQBandwidth);

			#endregion QBandwidthConversion

            // Only nodes whose device is a CrownITechHD are touched. A state variable that is not
            // a CrownBaseSV is skipped rather than cast.
            foreach (CrownITechHD unit in _NodeList.Select(pn => pn.GetNode()).OfType<CrownITechHD>())
            {
                unit.ChildWindowList.Add(this);
                if (unit.ObjAmpGlobal.StateVariables[GarlaRa.PrimaryInputSVID] is CrownBaseSV)
                {
                    (unit.ObjAmpGlobal.StateVariables[GarlaRa.PrimaryInputSVID] as CrownBaseSV).DeveloperOnly = false;
                }
                if (unit.ObjAmpGlobal.StateVariables[GarlaRa.SecondaryInputSVID] is CrownBaseSV)
                {
                    (unit.ObjAmpGlobal.StateVariables[GarlaRa.SecondaryInputSVID] as CrownBaseSV).DeveloperOnly = false;
                }
                if (unit.ObjAmpGlobal.StateVariables[GarlaRa.OutputConfigSVID] is CrownBaseSV)
                {
                    (unit.ObjAmpGlobal.StateVariables[GarlaRa.OutputConfigSVID] as CrownBaseSV).DeveloperOnly = false;
                }
            }
            // InitSVIDs runs only when a node with channels was found.
            if (cNode != null)
            {
                InitSVIDs();
            }

            #region Composite Combined Graph Setup
            // The composite graphs are set up after InitSVIDs and after the per-graph defaults
            // above.
            CrownBeneluxUtils.InitCompositeEQGraph(ref compositeGraph1to8, ref eqGraph1to8, ref tpFilters1to8);
            CrownBeneluxUtils.InitCompositeEQGraph(ref compositeGraph9to16, ref eqGraph9to16, ref tpFilters9to16);
            CrownBeneluxUtils.InitCompositeEQGraph(ref compositeGraphAll, ref eqGraphAll, ref tpFiltersAll);
            #endregion
            #region Input Delay

            SetupDelayTab();

            #endregion

            #region Attenuator

            // Calls the handler with a BothChanged change so the fader-link label starts in step
            // with the link button's state variable.
            AttenuatorLinkChanged(null, btnItechLink.SV, eSvChangeType.BothChanged);

            #endregion Attenuator

            #region Compressor Limiter

            // The per-channel compressor group is enabled only while the compressor master enable
            // is off.
            gbCompChannels.Enabled = !compressorMasterEnable;
            compRadChecked = rbA1C1;
            compRadChecked.Checked = true;
            // Applies the current Q/bandwidth mode to the spinner steps once; the handler does not
            // use its sender, so null is accepted.
            ConvertingQBandwidth(null);
            hlpPageName = "VRack/NormalViewVRack.htm";

            #endregion CompressorLimiter
            // Turns off dragging on the five input and output setup controls.
            cbPrimaryInput._IsDragable = false;
            ilInputSetup._IsDragable = false;
            cbSecondaryInput._IsDragable = false;
            ilOutputSetup._IsDragable = false;
            cbOutputConfig._IsDragable = false;
            this.formInitializing = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            teltaNexDynProcessorGraph1.BackColor = Color.Black;
        }

        /// <summary>
        /// Mirrors the constructor loop: the form leaves each unit's ChildWindowList and the three
        /// state variables get DeveloperOnly set back to true before base.OnClosed runs.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
			foreach (CrownITechHD unit in _NodeList.Select(pn => pn.GetNode()).OfType<CrownITechHD>() )
			{
				unit.ChildWindowList.Remove(this);
				if (unit.ObjAmpGlobal.StateVariables[GarlaRa.PrimaryInputSVID] is CrownBaseSV)
				{
					(unit.ObjAmpGlobal.StateVariables[GarlaRa.PrimaryInputSVID] as CrownBaseSV).DeveloperOnly = true;
				}
				if (unit.ObjAmpGlobal.StateVariables[GarlaRa.SecondaryInputSVID] is CrownBaseSV)
				{
					(unit.ObjAmpGlobal.StateVariables[GarlaRa.SecondaryInputSVID] as CrownBaseSV).DeveloperOnly = true;
				}
				if (unit.ObjAmpGlobal.StateVariables[GarlaRa.OutputConfigSVID] is CrownBaseSV)
				{
					(unit.ObjAmpGlobal.StateVariables[GarlaRa.OutputConfigSVID] as CrownBaseSV).DeveloperOnly = true;
				}
			}
            base.OnClosed(e);
        }

        #endregion Constructors

        #region ChangeHandlers
        /// <summary>
        /// After the base handlers are wired, an iTech cNode also has its global state variable 4
        /// routed to AttenuatorLinkChanged. The shared obj field is set to that global object as
        /// part of this.
        /// </summary>
        protected override void InitializeChangeHandlers()
        {
            base.InitializeChangeHandlers();

            #region iTech
            if (cNode is CrownITechHD)
            {
                obj = cNode.ObjAmpGlobal;
                obj.StateVariables[(ushort)4].SvChanged += (AttenuatorLinkChanged);
            }

            #endregion iTech
        }

        /// <summary>
        /// Reverses InitializeChangeHandlers, and for an iTech cNode also drops the Q/bandwidth
        /// event. The obj null check guards the detach from state variable 4.
        /// </summary>
        protected override void UninitializeChangeHandlers()
        {
            base.UninitializeChangeHandlers();

            #region iTech
            if (cNode is CrownITechHD)
            {
                QBandwidthConversion.QBandwidthCovertEvent -= (ConvertingQBandwidth);
                obj = cNode.ObjAmpGlobal;
                if (obj != null)
                {
                    obj.StateVariables[(ushort)4].SvChanged -= (AttenuatorLinkChanged);
                }
            }

            #endregion iTech
        }
        #endregion ChangeHandlers

        #region Composite Graph
        /// <summary>
        /// Sets the step of all three Q/slope spinners from the global conversion flag: 0.1 when
        /// converting Q to bandwidth, otherwise 0.001. For example, with the flag on, one click
        /// moves a value from 1.0 to 1.1.
        /// </summary>
        private void ConvertingQBandwidth(object sender)
        {
            if (QBandwidthConversion.ConvertQtoBandwidth)
            {
                spFilterQSlope1to8.Increment = 0.1;
                spFilterQSlope9to16.Increment = 0.1;
                spFilterQSlopeAll.Increment = 0.1;
                return;
            }
            spFilterQSlope1to8.Increment = 0.001;
            spFilterQSlope9to16.Increment = 0.001;
            spFilterQSlopeAll.Increment = 0.001;
        }

        #endregion

        #region Input Delay
        /// <summary>
        /// Index kk in the six arrays stands for suffix A(kk+1). Each pass sets up the C1 and C2
        /// controls in seconds, feet and meters, for 18 controls in all.
        /// </summary>
        protected void SetupDelayTab()
        {
            var timeControls = new[] { spSecondsC1A1, spSecondsC1A2, spSecondsC1A3 };
            var timeSWControls = new[] { spSecondsC2A1, spSecondsC2A2, spSecondsC2A3 };
            var feetControls = new[] { spFeetC1A1, spFeetC1A2, spFeetC1A3 };
            var feetSWControls = new[] { spFeetC2A1, spFeetC2A2, spFeetC2A3 };
            var metersControls = new[] { spMetersC1A1, spMetersC1A2, spMetersC1A3 };
            var metersSWControls = new[] { spMetersC2A1, spMetersC2A2, spMetersC2A3 };
            for (int kk = 0; kk < 3; kk++)
            {
                BraveRia.InitializeDelayControl(timeControls[kk], "s");
                BraveRia.InitializeDelayControl(timeSWControls[kk], "s");
                BraveRia.InitializeDelayControl(feetControls[kk], "ft");
                BraveRia.InitializeDelayControl(feetSWControls[kk], "ft");
                BraveRia.InitializeDelayControl(metersControls[kk], "m");
                BraveRia.InitializeDelayControl(metersSWControls[kk], "m");
            }

        }

        #endregion

        #region Device

        /// <summary>
        /// Fills three fixed device slots from the sorted node list. The rack name comes from
        /// cNode, or is blank without it.
        /// </summary>
        private void SetupDeviceTab()
        {
			lblRackName.Text = cNode != null ? cNode.VenueData.ContainerName : "";

			var deviceControls = new[] { btnDevice1, btnDevice2, btnDevice3 };
			var addressLabels = new[] { lblAddress1, lblAddress2, lblAddress3 };
			var deviceLabels = new[] { lblDeviceName1, lblDeviceName2, lblDeviceName3 };
			for (int kk = 0; kk < 3; kk++)
			{
				// A slot is filled only if the list reaches that index and both the entry and its
				// node are non-null. With two nodes, for example, slot 3 goes to the else branch.
				if (_NodeList.Count > kk && _NodeList[kk] != null && _NodeList[kk].GetNode() != null)
				{
					Node aNode = _NodeList[kk].GetNode();
					// Clicking the button launches the device panel for this node's address.
					deviceControls[kk].SystemFunctions.Add(new LaunchDevicePanelFunction(aNode.Address));
					addressLabels[kk].Text = aNode.Address.ToString();
					deviceLabels[kk].Text = aNode.DeviceName;
				}
				else
				{
					// Empty slots are disabled and lose their image and text, so no stale device
					// shows there.
					deviceControls[kk].Enabled = false;
					deviceControls[kk].BackgroundImage = null;
					addressLabels[kk].Text = "";
					deviceLabels[kk].Text = "";
				}
			}
		}

		#endregion Device

		#region Attenuator
		/// <summary>
		/// Reacts only to a non-null variable with a BothChanged change. The label shows exactly
		/// when UnitValue equals 1.0, so a value of 0 or any other value hides it.
		/// </summary>
		private void AttenuatorLinkChanged(object sender, StateVariable sv, Foundation.eSvChangeType type)
        {
            if (sv != null && type == eSvChangeType.BothChanged)
            {
                lblFaderLink.Visible = sv.UnitValue == 1.0;
            }
        }

        #endregion Attenuator
    }
}
