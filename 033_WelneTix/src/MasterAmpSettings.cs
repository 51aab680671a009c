/*
 * Builds an amplifier settings panel and binds its on/off buttons and spinners to state variables
 * on WelneTixBase nodes. InitializeComponent lays out every control with an empty
 * StateVariableItems array. One of two InitSVIDs overloads then fills in the bindings. The
 * single-channel overload reads one channel's objects from firstValidNode and hands each control
 * to InitializeControl. The list overload gathers one StateVariableItem per node or per output
 * channel into arrays and hands each array to AttachToAllNodes. Both overloads bind the same
 * controls to the same objects and item numbers, so a change to one mapping must be repeated in
 * the other.
 */
using System;
using System.Collections.Generic;

using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using CyriTix;

namespace WelneTix
{
    /// <summary>
    /// Every control field below is created in InitializeComponent and placed on pnlBackground,
    /// except lblTitle, which sits directly on the form above the panel.
    /// </summary>
    public class MasterAmpSettings : CrownMasterControlForm
    {
        /// <summary>
        /// Shared scratch reference to the storage object being bound. InitSVIDs reassigns it
        /// before each group, so each InitializeControl or StateVariableItem call uses whatever
        /// object was assigned last. It is not cleared afterwards and keeps the last object bound.
        /// </summary>
        private TELTANEX.VALRIBEX.Storage.Object obj;
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblTitle;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlBackground;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnClipLimiter;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblClipLimiterNote;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblClipLimiter;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel16;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChan2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblLowLimit;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblHighLimit;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblReportNetwork1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLineVoltageViaNetwork;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLVMLowLimit;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLVMHighLimit;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblDetectTime;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblClipCountEvents;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblReportNetwork3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnIOCViaNetwork;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spIOCDetectTime;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spIOCCount;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblClipErrors;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblErrorLevel;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnThermalViaNetwork;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spThermalLevel;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblThermalErrors;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblReportNetwork2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblErrorReporting;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnAmpEnable;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblAmpOutputEnableTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblNote;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblContLoadMon;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spHighLimit;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLowLimit;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblReportViaNetTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spNominal;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblNominalImpedTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnErrorsViaNet;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblHighLimitTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnEnable;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel9;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnPowerOnDelay;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnIOCViaAux;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblReportAux3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnThermalViaAux;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblReportAux2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblReportViaAuxTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnErrorsViaAux;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblReportAux1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLineVoltageViaAux;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnASEnable;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel8;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spASTurnOffDelay;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel7;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel6;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel5;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spASThreshold;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel11;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel10;

		/// <summary>
		/// Shared by both binding constructors: it creates the controls first, because the binding
		/// calls that follow need them, and then sets titleText.
		/// </summary>
		private void Initialize()
		{
			// Set Title
			this.InitializeComponent();
			this.titleText = "Amp Settings";
		}

		/// <summary>
		/// firstValidNode is checked only after Initialize has built the controls. When it is null,
		/// no binding call is made and every control keeps its empty StateVariableItems array.
		/// </summary>
		public MasterAmpSettings(List<PanelNode> nodes, int channel)
			: base(nodes, channel)
		{
			Initialize();
			if (firstValidNode != null)
			{
                // The byte cast converts back to int, so this call resolves to the int overload of
                // InitSVIDs, not the list overload.
                this.InitSVIDs((byte)channel);
            }
		}

        /// <summary>
        /// Binds across a list of node channels instead of one channel number, using the list
        /// overload of InitSVIDs.
        /// </summary>
        public MasterAmpSettings(List<PanelNodeChannel> nodes)
            : base(nodes)
        {
            Initialize();
            if (firstValidNode != null)
            {
                this.InitSVIDs(nodes);
            }
        }

        /// <summary>
        /// channel is 1-based: channel 1 reads slot 0 of ObjLoadSupervision, ObjAmpOutput and
        /// ObjIocLimiter, and channel 2 reads slot 1. ObjErrorReporting and ObjAmpGlobal are not
        /// indexed, so their controls bind the same node-wide object whatever channel is given.
        /// </summary>
        private void InitSVIDs(int channel)
        {
            // A node that is not WelneTixBase binds nothing here, but AttachNodeSVsToControls is
            // still called.
            WelneTixBase usp4Node = firstValidNode as WelneTixBase;
            if (usp4Node != null)
            {
                // ID_LoadSupEnable
                obj = usp4Node.ObjLoadSupervision[(int)(channel - 1)];
                // Load supervision group: obj must already point at this channel's
                // load-supervision object, because each of these six calls pairs a control with an
                // item number inside obj.
                InitializeControl(this.btnEnable, obj, (UInt16)0);

                // ID_LoadSupHighLimit
                InitializeControl(this.spHighLimit, obj, (UInt16)2);

                // ID_LoadSupLowLimit
                InitializeControl(this.spLowLimit, obj, (UInt16)1);

                // ID_LoadSupReportErrors
                InitializeControl(this.btnErrorsViaNet, obj, (UInt16)7);

                // ID_LoadSupNominalZ
                InitializeControl(spNominal, obj, (UInt16)5);

                // ID_LoadSupReportErrorsViaAux
                InitializeControl(btnErrorsViaAux, obj, (UInt16)8);

                // ID_AmpEnable
                obj = usp4Node.ObjAmpOutput[(int)(channel - 1)];
                // From here to the auto-standby spinners, every item is read from the amp-output
                // object. The thermal, clip-detect and auto-standby controls share that object
                // with btnAmpEnable.
                InitializeControl(this.btnAmpEnable, obj, (UInt16)4);

                // spThermalLevel - ID_TaskMonitorThreshold
                InitializeControl(spThermalLevel, obj, (UInt16)11);

                // ID_TaskOnLoadMonTime
                InitializeControl(spIOCDetectTime, obj, (UInt16)15);

                // ID_TaskOnLoadMonCountLimit
                InitializeControl(spIOCCount, obj, (UInt16)14);

                // ID_TaskMonitorReportErrors
                InitializeControl(btnThermalViaNetwork, obj, (UInt16)9);

                // ID_TaskMonitorReportErrorsViaAux
                InitializeControl(btnThermalViaAux, obj, (UInt16)10);

                // ID_TaskOnPeakError
                InitializeControl(btnIOCViaNetwork, obj, (UInt16)12);

                // ID_TaskOnPeakErrorViaAux
                InitializeControl(btnIOCViaAux, obj, (UInt16)13);

                // ID_ASEnable
                InitializeControl(btnASEnable, obj, (UInt16)18);

                // ID_ASThreshold
                InitializeControl(spASThreshold, obj, (UInt16)20);

                // ID_ASTurnOffDelay
                InitializeControl(spASTurnOffDelay, obj, (UInt16)19);

                // ID_IOCLimiter
                obj = usp4Node.ObjIocLimiter[(int)(channel - 1)];
                // The clip limiter has its own per-channel object, and its single control uses
                // item 0 of it.
                InitializeControl(this.btnClipLimiter, obj, 0);

                // Error Reporting
                obj = usp4Node.ObjErrorReporting;
                // ID_LVMHighLimit
                InitializeControl(this.spLVMHighLimit, obj, (UInt16)3);

                // ID_LVMLowLimit
                InitializeControl(this.spLVMLowLimit, obj, (UInt16)2);

                // ID_ReportLineVoltageViaNetwork
                InitializeControl(btnLineVoltageViaNetwork, obj, (UInt16)0);

                // ID_ReportLineVoltageViaAux
                InitializeControl(btnLineVoltageViaAux, obj, (UInt16)1);

                // Global Settings
                obj = usp4Node.ObjAmpGlobal;
                // Item 19 here is on the global object. The auto-standby turn-off delay also uses
                // 19, but on the amp-output object, so the same number names different settings in
                // different objects.
                InitializeControl(btnPowerOnDelay, obj, (UInt16)19);
            }

            // Make sure the new settings are reflected on all the controls
            AttachNodeSVsToControls();
        }

        /// <summary>
        /// Node-wide settings are taken once from each node; per-channel settings are taken from
        /// every channel named as output 1 or 2, in list order. All arrays are filled before any
        /// AttachToAllNodes call, and each call receives one array paired with the nodes list.
        /// </summary>
        private void InitSVIDs(List<PanelNodeChannel> nodes)
        {
            // chanCount sizes the per-channel arrays. The running index below must stay under it,
            // or writing a slot throws IndexOutOfRangeException.
            UInt16 chanCount = BraveRia.GetChannelCount(nodes);
            // Device-level arrays have one slot per node and are indexed by n. A node that is not
            // WelneTixBase leaves a null slot.
            StateVariableItem[] seltdHighZLimitSVIs = new StateVariableItem[nodes.Count];
            StateVariableItem[] seltdLowZLimitSVIs = new StateVariableItem[nodes.Count];
            StateVariableItem[] seltdReportNetSVIs = new StateVariableItem[nodes.Count];
            StateVariableItem[] seltdReportAuxSVIs = new StateVariableItem[nodes.Count];
            StateVariableItem[] seltdGlobalPowerOnDelaySVIs = new StateVariableItem[nodes.Count];

            // Per-channel arrays are indexed by the running index, not by node or channel
            // position, so slot k holds the k-th matching output channel across all nodes.
            StateVariableItem[] seltdLoadSupEnableSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdLoadSupHighLimitSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdLoadSupLowLimitSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdLoadSupReportErrorsSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdLoadSupReportErrorsViaAuxSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdLoadSupNominalZSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdAmpOutputEnableSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdThermalLevelSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdIOCDetectTimeSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdIOCCountSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdOnPeakReportNetSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdOnPeakReportAuxSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdIOCReportNetSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdIOCReportAuxSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdIocLimiterSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdAutoStandbyEnableSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdAutoStandbyThresholdSVIs = new StateVariableItem[chanCount];
            StateVariableItem[] seltdAutoStandbyTODSVIs = new StateVariableItem[chanCount];
            
            // Counts matched output channels over the whole list and is not reset per node.
            // Example: two nodes whose channels are Input1, Output1, Output2 give slots 0 and 1
            // for the first node and slots 2 and 3 for the second; the inputs take no slot.
            UInt16 index = 0;
            for (int n = 0; n < nodes.Count; n++)
            {
                //Error Reporting
                WelneTixBase usp4Node = nodes[n].GetNode() as WelneTixBase;
                // Device-level slot n is filled only for a WelneTixBase node, but the channel loop
                // below still runs for every node.
                if (usp4Node != null)
                {
                    // ErrorReporting items 3, 2, 0 and 1 match the numbers the single-channel
                    // overload gives spLVMHighLimit, spLVMLowLimit, btnLineVoltageViaNetwork and
                    // btnLineVoltageViaAux.
                    obj = usp4Node.ObjErrorReporting;
                    // HighZErrorLimit
                    seltdHighZLimitSVIs[n] = new StateVariableItem(obj, (UInt16)3, 0);
                    // LowZErrorLimit
                    seltdLowZLimitSVIs[n] = new StateVariableItem(obj, (UInt16)2, 0);
                    // ReportLineVoltageViaNetwork
                    seltdReportNetSVIs[n] = new StateVariableItem(obj, (UInt16)0, 0);
                    // ReportLineVoltageViaAux
                    seltdReportAuxSVIs[n] = new StateVariableItem(obj, (UInt16)1, 0);

                    // Global
                    obj = usp4Node.ObjAmpGlobal;
                    // PowerOnDelay
                    seltdGlobalPowerOnDelaySVIs[n] = new StateVariableItem(obj, (UInt16)19, 0);
                }
                for (int c = 0; c < nodes[n].Channels.Count; c++)
                {
                    //Only add information for valid channels
                    string channelName = nodes[n].Channels[c].Name;
                    // Only the four output spellings below match. Any other name falls through the
                    // switch, which has no default, so it writes nothing and leaves index
                    // unchanged.
                    switch (channelName)
                    {
                        case "Output1":
                        case "Output 1":
                        case "Output2":
                        case "Output 2":
                            // Both spellings of an output map to the same slot of the node's
                            // per-output arrays: output 1 to 0 and output 2 to 1. For example,
                            // "Output 2" and "Output2" both read ObjAmpOutput[1].
                            int outputIndex = (channelName == "Output1" || channelName == "Output 1") ? 0 : 1;
                            // index still advances after this block when usp4Node is null, so that
                            // channel's slot stays null and later channels keep their positions.
                            if (usp4Node != null)
                            {
                                //Load Supervision
                                obj = usp4Node.ObjLoadSupervision[outputIndex];
                                // Enable
                                seltdLoadSupEnableSVIs[index] = new StateVariableItem(obj, (UInt16)0, 0);
                                // HighZErrorLimit
                                seltdLoadSupHighLimitSVIs[index] = new StateVariableItem(obj, (UInt16)2, 0);
                                // LowZErrorLimit
                                seltdLoadSupLowLimitSVIs[index] = new StateVariableItem(obj, (UInt16)1, 0);
                                // ReportErrors
                                seltdLoadSupReportErrorsSVIs[index] = new StateVariableItem(obj, (UInt16)7, 0);
                                // ReportErrorsViaAux
                                seltdLoadSupReportErrorsViaAuxSVIs[index] = new StateVariableItem(obj, (UInt16)8, 0);
                                // NominalImpedance
                                seltdLoadSupNominalZSVIs[index] = new StateVariableItem(obj, (UInt16)5, 0);

                                // Amp Output
                                obj = usp4Node.ObjAmpOutput[outputIndex];
                                // Enable
                                seltdAmpOutputEnableSVIs[index] = new StateVariableItem(obj, (UInt16)4, 0);
                                // ThermalLevel
                                seltdThermalLevelSVIs[index] = new StateVariableItem(obj, (UInt16)11, 0);
                                // TaskMonTime
                                seltdIOCDetectTimeSVIs[index] = new StateVariableItem(obj, (UInt16)15, 0);
                                // TaskMonCount
                                seltdIOCCountSVIs[index] = new StateVariableItem(obj, (UInt16)14, 0);
                                // ThermalErrors
                                seltdOnPeakReportNetSVIs[index] = new StateVariableItem(obj, (UInt16)9, 0);
                                // Item 10 goes with item 9: these two arrays are attached to
                                // btnThermalViaAux and btnThermalViaNetwork.
                                seltdOnPeakReportAuxSVIs[index] = new StateVariableItem(obj, (UInt16)10, 0);
                                // IOCError
                                seltdIOCReportNetSVIs[index] = new StateVariableItem(obj, (UInt16)12, 0);
                                // Items 12 and 13 are attached to btnIOCViaNetwork and
                                // btnIOCViaAux.
                                seltdIOCReportAuxSVIs[index] = new StateVariableItem(obj, (UInt16)13, 0);
                                // ASEnable
                                seltdAutoStandbyEnableSVIs[index] = new StateVariableItem(obj, (UInt16)18, 0);
                                // ASThreshold
                                seltdAutoStandbyThresholdSVIs[index] = new StateVariableItem(obj, (UInt16)20, 0);
                                // AutoStandbyTOD
                                seltdAutoStandbyTODSVIs[index] = new StateVariableItem(obj, (UInt16)19, 0);

                                // IOCLimiter
                                obj = usp4Node.ObjIocLimiter[outputIndex];
                                // The clip-limiter item is stored in the same slot as the
                                // amp-output items for this channel, so all per-channel arrays
                                // stay aligned slot by slot.
                                seltdIocLimiterSVIs[index] = new StateVariableItem(obj, (UInt16)0, 0);
                            }
                            index++;
                            break;
                    }
                    
                }
            }
            // Error Reporting
            AttachToAllNodes(spLVMHighLimit, nodes, seltdHighZLimitSVIs);
            // The device-level arrays passed in this group have nodes.Count entries, while the
            // per-channel arrays below have chanCount, so AttachToAllNodes receives arrays of both
            // lengths.
            AttachToAllNodes(spLVMLowLimit, nodes, seltdLowZLimitSVIs);
            AttachToAllNodes(btnLineVoltageViaNetwork, nodes, seltdReportNetSVIs);
            AttachToAllNodes(btnLineVoltageViaAux, nodes, seltdReportAuxSVIs);

            // LoadSupervision
            AttachToAllNodes(btnEnable, nodes, seltdLoadSupEnableSVIs);
            AttachToAllNodes(spHighLimit, nodes, seltdLoadSupHighLimitSVIs);
            AttachToAllNodes(spLowLimit, nodes, seltdLoadSupLowLimitSVIs);
            AttachToAllNodes(btnErrorsViaNet, nodes, seltdLoadSupReportErrorsSVIs);
            AttachToAllNodes(btnErrorsViaAux, nodes, seltdLoadSupReportErrorsViaAuxSVIs);
            AttachToAllNodes(spNominal, nodes, seltdLoadSupNominalZSVIs);

            // AmpOutput
            AttachToAllNodes(btnAmpEnable, nodes, seltdAmpOutputEnableSVIs);
            AttachToAllNodes(spThermalLevel, nodes, seltdThermalLevelSVIs);
            AttachToAllNodes(spIOCDetectTime, nodes, seltdIOCDetectTimeSVIs);
            AttachToAllNodes(spIOCCount, nodes, seltdIOCCountSVIs);
            AttachToAllNodes(btnThermalViaNetwork, nodes, seltdOnPeakReportNetSVIs);
            AttachToAllNodes(btnThermalViaAux, nodes, seltdOnPeakReportAuxSVIs);
            AttachToAllNodes(btnIOCViaNetwork, nodes, seltdIOCReportNetSVIs);
            AttachToAllNodes(btnIOCViaAux, nodes, seltdIOCReportAuxSVIs);
            // btnClipLimiter is attached in the amp-output group, although its items come from the
            // clip-limiter object.
            AttachToAllNodes(btnClipLimiter, nodes, seltdIocLimiterSVIs);
            AttachToAllNodes(btnASEnable, nodes, seltdAutoStandbyEnableSVIs);
            AttachToAllNodes(spASThreshold, nodes, seltdAutoStandbyThresholdSVIs);
            AttachToAllNodes(spASTurnOffDelay, nodes, seltdAutoStandbyTODSVIs);

            // Global
            AttachToAllNodes(btnPowerOnDelay, nodes, seltdGlobalPowerOnDelaySVIs);
        }

		/// <summary>
		/// Builds only the controls: it sets no title and makes no bindings, so every control keeps
		/// its empty StateVariableItems array.
		/// </summary>
		public MasterAmpSettings()
		{
			this.InitializeComponent();
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose, not during
            // finalization; the base call then disposes the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Designer-generated layout. InitSVIDs must run after this method, because its binding
		/// calls act on the controls created here. The 573x412 client area is the 23-pixel title
		/// label plus the 389-pixel background panel placed at y 23. Each on/off button gets four
		/// state indications (flash off, flash on, OFF and ON), and its StateButtonIndicationItem
		/// is the same object as its ON item. Each ISupportInitialize.BeginInit and layout
		/// suspension is matched by an EndInit and resume at the end, so properties set in between
		/// take effect together.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterAmpSettings));
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem1 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem2 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem3 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem4 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem5 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem6 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem7 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem8 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem9 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem10 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem11 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem12 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem13 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem14 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem15 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem16 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem17 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem18 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem19 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem20 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem21 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem22 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem23 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem24 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem25 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem26 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem27 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem28 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem29 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem30 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem31 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem32 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem33 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem34 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem35 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem36 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem37 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem38 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem39 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem40 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem41 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem42 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem43 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem44 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem45 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem46 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem47 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem48 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem49 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem50 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem51 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem52 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            this.lblTitle = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.pnlBackground = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.btnASEnable = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.teltaNexLabel8 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spASTurnOffDelay = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.teltaNexLabel7 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel6 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel5 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spASThreshold = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.teltaNexLabel4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblReportAux1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnLineVoltageViaAux = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.lblReportViaAuxTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnErrorsViaAux = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.btnThermalViaAux = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.lblReportAux2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnIOCViaAux = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.lblReportAux3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnPowerOnDelay = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.teltaNexLabel3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel9 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnClipLimiter = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.lblClipLimiterNote = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblClipLimiter = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel16 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblChan2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblLowLimit = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblHighLimit = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblReportNetwork1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnLineVoltageViaNetwork = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.spLVMLowLimit = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.spLVMHighLimit = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.lblDetectTime = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblClipCountEvents = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblReportNetwork3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnIOCViaNetwork = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.spIOCDetectTime = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.spIOCCount = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.lblClipErrors = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblErrorLevel = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnThermalViaNetwork = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.spThermalLevel = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.lblThermalErrors = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblReportNetwork2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblErrorReporting = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnAmpEnable = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.lblAmpOutputEnableTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblNote = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblContLoadMon = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spHighLimit = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.spLowLimit = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.lblReportViaNetTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spNominal = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.lblNominalImpedTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnErrorsViaNet = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.lblHighLimitTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnEnable = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.teltaNexLabel10 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel11 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnASEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spASTurnOffDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spASThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportAux1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLineVoltageViaAux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportViaAuxTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnErrorsViaAux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnThermalViaAux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportAux2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIOCViaAux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportAux3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPowerOnDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClipLimiter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClipLimiterNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClipLimiter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblChan2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLowLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHighLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportNetwork1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLineVoltageViaNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLVMLowLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLVMHighLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDetectTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClipCountEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportNetwork3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIOCViaNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spIOCDetectTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spIOCCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClipErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblErrorLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnThermalViaNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spThermalLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThermalErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportNetwork2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblErrorReporting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAmpEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpOutputEnableTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblContLoadMon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spHighLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLowLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportViaNetTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spNominal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNominalImpedTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnErrorsViaNet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHighLimitTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel11)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.lblTitle.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
            this.lblTitle.LeftColor = System.Drawing.Color.DarkGray;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.PaintStyle = TELTANEX.VALRIBEX.Controls.fPaintStyle.Gradient;
            this.lblTitle.RightColor = System.Drawing.Color.Gray;
            this.lblTitle.Size = new System.Drawing.Size(573, 23);
            this.lblTitle.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblTitle.TabIndex = 2;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "label1";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.ToolTipText = null;
            // 
            // pnlBackground
            // 
            this.pnlBackground.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.pnlBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBackground.BackgroundImage")));
            this.pnlBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBackground.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlBackground.BorderDraw = true;
            this.pnlBackground.Controls.Add(this.teltaNexLabel11);
            this.pnlBackground.Controls.Add(this.teltaNexLabel10);
            this.pnlBackground.Controls.Add(this.btnASEnable);
            this.pnlBackground.Controls.Add(this.teltaNexLabel8);
            this.pnlBackground.Controls.Add(this.spASTurnOffDelay);
            this.pnlBackground.Controls.Add(this.teltaNexLabel7);
            this.pnlBackground.Controls.Add(this.teltaNexLabel6);
            this.pnlBackground.Controls.Add(this.teltaNexLabel5);
            this.pnlBackground.Controls.Add(this.spASThreshold);
            this.pnlBackground.Controls.Add(this.teltaNexLabel4);
            this.pnlBackground.Controls.Add(this.lblReportAux1);
            this.pnlBackground.Controls.Add(this.btnLineVoltageViaAux);
            this.pnlBackground.Controls.Add(this.lblReportViaAuxTEXT);
            this.pnlBackground.Controls.Add(this.btnErrorsViaAux);
            this.pnlBackground.Controls.Add(this.btnThermalViaAux);
            this.pnlBackground.Controls.Add(this.lblReportAux2);
            this.pnlBackground.Controls.Add(this.btnIOCViaAux);
            this.pnlBackground.Controls.Add(this.lblReportAux3);
            this.pnlBackground.Controls.Add(this.btnPowerOnDelay);
            this.pnlBackground.Controls.Add(this.teltaNexLabel3);
            this.pnlBackground.Controls.Add(this.teltaNexLabel9);
            this.pnlBackground.Controls.Add(this.teltaNexLabel2);
            this.pnlBackground.Controls.Add(this.btnClipLimiter);
            this.pnlBackground.Controls.Add(this.lblClipLimiterNote);
            this.pnlBackground.Controls.Add(this.lblClipLimiter);
            this.pnlBackground.Controls.Add(this.teltaNexLabel16);
            this.pnlBackground.Controls.Add(this.lblChan2);
            this.pnlBackground.Controls.Add(this.lblLowLimit);
            this.pnlBackground.Controls.Add(this.lblHighLimit);
            this.pnlBackground.Controls.Add(this.lblReportNetwork1);
            this.pnlBackground.Controls.Add(this.btnLineVoltageViaNetwork);
            this.pnlBackground.Controls.Add(this.spLVMLowLimit);
            this.pnlBackground.Controls.Add(this.spLVMHighLimit);
            this.pnlBackground.Controls.Add(this.lblDetectTime);
            this.pnlBackground.Controls.Add(this.lblClipCountEvents);
            this.pnlBackground.Controls.Add(this.lblReportNetwork3);
            this.pnlBackground.Controls.Add(this.btnIOCViaNetwork);
            this.pnlBackground.Controls.Add(this.spIOCDetectTime);
            this.pnlBackground.Controls.Add(this.spIOCCount);
            this.pnlBackground.Controls.Add(this.lblClipErrors);
            this.pnlBackground.Controls.Add(this.lblErrorLevel);
            this.pnlBackground.Controls.Add(this.btnThermalViaNetwork);
            this.pnlBackground.Controls.Add(this.spThermalLevel);
            this.pnlBackground.Controls.Add(this.lblThermalErrors);
            this.pnlBackground.Controls.Add(this.lblReportNetwork2);
            this.pnlBackground.Controls.Add(this.lblErrorReporting);
            this.pnlBackground.Controls.Add(this.btnAmpEnable);
            this.pnlBackground.Controls.Add(this.lblAmpOutputEnableTEXT);
            this.pnlBackground.Controls.Add(this.lblNote);
            this.pnlBackground.Controls.Add(this.lblContLoadMon);
            this.pnlBackground.Controls.Add(this.spHighLimit);
            this.pnlBackground.Controls.Add(this.spLowLimit);
            this.pnlBackground.Controls.Add(this.lblReportViaNetTEXT);
            this.pnlBackground.Controls.Add(this.spNominal);
            this.pnlBackground.Controls.Add(this.lblNominalImpedTEXT);
            this.pnlBackground.Controls.Add(this.teltaNexLabel1);
            this.pnlBackground.Controls.Add(this.btnErrorsViaNet);
            this.pnlBackground.Controls.Add(this.lblHighLimitTEXT);
            this.pnlBackground.Controls.Add(this.btnEnable);
            this.pnlBackground.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlBackground.ConvertToCustomDelegate = null;
            this.pnlBackground.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlBackground.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlBackground.Location = new System.Drawing.Point(0, 23);
            this.pnlBackground.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(571, 389);
            this.pnlBackground.TabIndex = 3;
            // 
            // btnASEnable
            // 
            this.btnASEnable.BackColor = System.Drawing.Color.Transparent;
            this.btnASEnable.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.INTERVAL_NONE;
            this.btnASEnable.EnableFlashing = false;
            this.btnASEnable.FlashInPhase = true;
            stateIndicationItem1.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem1.BackingImage = null;
            stateIndicationItem1.LabelColor = System.Drawing.Color.White;
            stateIndicationItem1.LabelText = null;
            stateIndicationItem1.ObsoleteStateValue = "1";
            stateIndicationItem1.StateName = "Flash Off";
            this.btnASEnable.FlashOffStateIndicationItem = stateIndicationItem1;
            stateIndicationItem2.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem2.BackingImage = null;
            stateIndicationItem2.LabelColor = System.Drawing.Color.White;
            stateIndicationItem2.LabelText = null;
            stateIndicationItem2.ObsoleteStateValue = "1";
            stateIndicationItem2.StateName = "Flash On";
            this.btnASEnable.FlashOnStateIndicationItem = stateIndicationItem2;
            this.btnASEnable.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnASEnable.Location = new System.Drawing.Point(370, 301);
            this.btnASEnable.Name = "btnASEnable";
            stateIndicationItem3.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem3.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem3.BackingImage")));
            stateIndicationItem3.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem3.LabelText = "OFF";
            stateIndicationItem3.ObsoleteStateValue = "1";
            stateIndicationItem3.StateName = "Off";
            this.btnASEnable.OffStateIndicationItem = stateIndicationItem3;
            stateIndicationItem4.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem4.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem4.BackingImage")));
            stateIndicationItem4.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem4.LabelText = "ON";
            stateIndicationItem4.ObsoleteStateValue = "1";
            stateIndicationItem4.StateName = "On";
            this.btnASEnable.OnStateIndicationItem = stateIndicationItem4;
            this.btnASEnable.Size = new System.Drawing.Size(26, 20);
            this.btnASEnable.StateButtonIndicationItem = stateIndicationItem4;
            this.btnASEnable.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnASEnable.TabIndex = 119;
            this.btnASEnable.TextOffset = new System.Drawing.Point(4, 4);
            this.btnASEnable.TimerInterval = 0;
            this.btnASEnable.ToolTipText = null;
            // 
            // teltaNexLabel8
            // 
            this.teltaNexLabel8.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel8.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel8.Location = new System.Drawing.Point(512, 349);
            this.teltaNexLabel8.Name = "teltaNexLabel8";
            this.teltaNexLabel8.Size = new System.Drawing.Size(28, 8);
            this.teltaNexLabel8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel8.TabIndex = 118;
            this.teltaNexLabel8.TabStop = false;
            this.teltaNexLabel8.Text = "(MIN)";
            this.teltaNexLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel8.ToolTipText = null;
            // 
            // spASTurnOffDelay
            // 
            this.spASTurnOffDelay.ArrowWidth = 0.6D;
            this.spASTurnOffDelay.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spASTurnOffDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spASTurnOffDelay.Format = "##0";
            this.spASTurnOffDelay.Increment = 1D;
            this.spASTurnOffDelay.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.LARGER_SMALLER;
            this.spASTurnOffDelay.Location = new System.Drawing.Point(447, 344);
            this.spASTurnOffDelay.Name = "spASTurnOffDelay";
            this.spASTurnOffDelay.RelativePos = 0.5D;
            this.spASTurnOffDelay.Size = new System.Drawing.Size(64, 18);
            this.spASTurnOffDelay.SpinnerPosition = 0.26D;
            this.spASTurnOffDelay.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spASTurnOffDelay.TabIndex = 117;
            this.spASTurnOffDelay.ToolTipText = null;
            // 
            // teltaNexLabel7
            // 
            this.teltaNexLabel7.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel7.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel7.Location = new System.Drawing.Point(366, 350);
            this.teltaNexLabel7.Name = "teltaNexLabel7";
            this.teltaNexLabel7.Size = new System.Drawing.Size(86, 5);
            this.teltaNexLabel7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel7.TabIndex = 116;
            this.teltaNexLabel7.TabStop = false;
            this.teltaNexLabel7.Text = "TURN OFF DELAY";
            this.teltaNexLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel7.ToolTipText = null;
            // 
            // teltaNexLabel6
            // 
            this.teltaNexLabel6.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel6.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel6.Location = new System.Drawing.Point(512, 329);
            this.teltaNexLabel6.Name = "teltaNexLabel6";
            this.teltaNexLabel6.Size = new System.Drawing.Size(26, 8);
            this.teltaNexLabel6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel6.TabIndex = 115;
            this.teltaNexLabel6.TabStop = false;
            this.teltaNexLabel6.Text = "(dB)";
            this.teltaNexLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel6.ToolTipText = null;
            // 
            // teltaNexLabel5
            // 
            this.teltaNexLabel5.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel5.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel5.Location = new System.Drawing.Point(366, 330);
            this.teltaNexLabel5.Name = "teltaNexLabel5";
            this.teltaNexLabel5.Size = new System.Drawing.Size(60, 5);
            this.teltaNexLabel5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel5.TabIndex = 114;
            this.teltaNexLabel5.TabStop = false;
            this.teltaNexLabel5.Text = "THRESHOLD";
            this.teltaNexLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel5.ToolTipText = null;
            // 
            // spASThreshold
            // 
            this.spASThreshold.ArrowWidth = 0.6D;
            this.spASThreshold.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spASThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spASThreshold.Format = "##0";
            this.spASThreshold.Increment = 1D;
            this.spASThreshold.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.LARGER_SMALLER;
            this.spASThreshold.Location = new System.Drawing.Point(447, 323);
            this.spASThreshold.Name = "spASThreshold";
            this.spASThreshold.RelativePos = 0.5D;
            this.spASThreshold.Size = new System.Drawing.Size(64, 18);
            this.spASThreshold.SpinnerPosition = 0.26D;
            this.spASThreshold.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spASThreshold.TabIndex = 113;
            this.spASThreshold.ToolTipText = null;
            // 
            // teltaNexLabel4
            // 
            this.teltaNexLabel4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teltaNexLabel4.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel4.Location = new System.Drawing.Point(411, 304);
            this.teltaNexLabel4.Name = "teltaNexLabel4";
            this.teltaNexLabel4.Size = new System.Drawing.Size(100, 12);
            this.teltaNexLabel4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel4.TabIndex = 112;
            this.teltaNexLabel4.TabStop = false;
            this.teltaNexLabel4.Text = "Auto Standby";
            this.teltaNexLabel4.ToolTipText = null;
            // 
            // lblReportAux1
            // 
            this.lblReportAux1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblReportAux1.ForeColor = System.Drawing.Color.White;
            this.lblReportAux1.Location = new System.Drawing.Point(52, 351);
            this.lblReportAux1.Name = "lblReportAux1";
            this.lblReportAux1.Size = new System.Drawing.Size(106, 6);
            this.lblReportAux1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblReportAux1.TabIndex = 111;
            this.lblReportAux1.TabStop = false;
            this.lblReportAux1.Text = "REPORT VIA AUX";
            this.lblReportAux1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReportAux1.ToolTipText = null;
            // 
            // btnLineVoltageViaAux
            // 
            this.btnLineVoltageViaAux.BackColor = System.Drawing.Color.Transparent;
            this.btnLineVoltageViaAux.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.INTERVAL_NONE;
            this.btnLineVoltageViaAux.EnableFlashing = false;
            this.btnLineVoltageViaAux.FlashInPhase = true;
            stateIndicationItem5.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem5.BackingImage = null;
            stateIndicationItem5.LabelColor = System.Drawing.Color.White;
            stateIndicationItem5.LabelText = null;
            stateIndicationItem5.ObsoleteStateValue = "1";
            stateIndicationItem5.StateName = "Flash Off";
            this.btnLineVoltageViaAux.FlashOffStateIndicationItem = stateIndicationItem5;
            stateIndicationItem6.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem6.BackingImage = null;
            stateIndicationItem6.LabelColor = System.Drawing.Color.White;
            stateIndicationItem6.LabelText = null;
            stateIndicationItem6.ObsoleteStateValue = "1";
            stateIndicationItem6.StateName = "Flash On";
            this.btnLineVoltageViaAux.FlashOnStateIndicationItem = stateIndicationItem6;
            this.btnLineVoltageViaAux.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLineVoltageViaAux.Location = new System.Drawing.Point(25, 343);
            this.btnLineVoltageViaAux.Name = "btnLineVoltageViaAux";
            stateIndicationItem7.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem7.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem7.BackingImage")));
            stateIndicationItem7.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem7.LabelText = "OFF";
            stateIndicationItem7.ObsoleteStateValue = "1";
            stateIndicationItem7.StateName = "Off";
            this.btnLineVoltageViaAux.OffStateIndicationItem = stateIndicationItem7;
            stateIndicationItem8.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem8.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem8.BackingImage")));
            stateIndicationItem8.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem8.LabelText = "ON";
            stateIndicationItem8.ObsoleteStateValue = "1";
            stateIndicationItem8.StateName = "On";
            this.btnLineVoltageViaAux.OnStateIndicationItem = stateIndicationItem8;
            this.btnLineVoltageViaAux.Size = new System.Drawing.Size(26, 20);
            this.btnLineVoltageViaAux.StateButtonIndicationItem = stateIndicationItem8;
            this.btnLineVoltageViaAux.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnLineVoltageViaAux.TabIndex = 110;
            this.btnLineVoltageViaAux.TextOffset = new System.Drawing.Point(4, 4);
            this.btnLineVoltageViaAux.TimerInterval = 0;
            this.btnLineVoltageViaAux.ToolTipText = null;
            // 
            // lblReportViaAuxTEXT
            // 
            this.lblReportViaAuxTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblReportViaAuxTEXT.ForeColor = System.Drawing.Color.White;
            this.lblReportViaAuxTEXT.Location = new System.Drawing.Point(397, 202);
            this.lblReportViaAuxTEXT.Name = "lblReportViaAuxTEXT";
            this.lblReportViaAuxTEXT.Size = new System.Drawing.Size(146, 6);
            this.lblReportViaAuxTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblReportViaAuxTEXT.TabIndex = 109;
            this.lblReportViaAuxTEXT.TabStop = false;
            this.lblReportViaAuxTEXT.Text = "REPORT ERRORS VIA AUX";
            this.lblReportViaAuxTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReportViaAuxTEXT.ToolTipText = null;
            // 
            // btnErrorsViaAux
            // 
            this.btnErrorsViaAux.BackColor = System.Drawing.Color.Transparent;
            this.btnErrorsViaAux.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.INTERVAL_NONE;
            this.btnErrorsViaAux.EnableFlashing = false;
            this.btnErrorsViaAux.FlashInPhase = true;
            stateIndicationItem9.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem9.BackingImage = null;
            stateIndicationItem9.LabelColor = System.Drawing.Color.White;
            stateIndicationItem9.LabelText = null;
            stateIndicationItem9.ObsoleteStateValue = "1";
            stateIndicationItem9.StateName = "Flash Off";
            this.btnErrorsViaAux.FlashOffStateIndicationItem = stateIndicationItem9;
            stateIndicationItem10.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem10.BackingImage = null;
            stateIndicationItem10.LabelColor = System.Drawing.Color.White;
            stateIndicationItem10.LabelText = null;
            stateIndicationItem10.ObsoleteStateValue = "1";
            stateIndicationItem10.StateName = "Flash On";
            this.btnErrorsViaAux.FlashOnStateIndicationItem = stateIndicationItem10;
            this.btnErrorsViaAux.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnErrorsViaAux.Location = new System.Drawing.Point(370, 194);
            this.btnErrorsViaAux.Name = "btnErrorsViaAux";
            stateIndicationItem11.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem11.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem11.BackingImage")));
            stateIndicationItem11.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem11.LabelText = "OFF";
            stateIndicationItem11.ObsoleteStateValue = "1";
            stateIndicationItem11.StateName = "Off";
            this.btnErrorsViaAux.OffStateIndicationItem = stateIndicationItem11;
            stateIndicationItem12.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem12.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem12.BackingImage")));
            stateIndicationItem12.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem12.LabelText = "ON";
            stateIndicationItem12.ObsoleteStateValue = "1";
            stateIndicationItem12.StateName = "On";
            this.btnErrorsViaAux.OnStateIndicationItem = stateIndicationItem12;
            this.btnErrorsViaAux.Size = new System.Drawing.Size(26, 20);
            this.btnErrorsViaAux.StateButtonIndicationItem = stateIndicationItem12;
            this.btnErrorsViaAux.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnErrorsViaAux.TabIndex = 108;
            this.btnErrorsViaAux.TextOffset = new System.Drawing.Point(4, 4);
            this.btnErrorsViaAux.TimerInterval = 0;
            this.btnErrorsViaAux.ToolTipText = null;
            // 
            // btnThermalViaAux
            // 
            this.btnThermalViaAux.BackColor = System.Drawing.Color.Transparent;
            this.btnThermalViaAux.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.INTERVAL_NONE;
            this.btnThermalViaAux.EnableFlashing = false;
            this.btnThermalViaAux.FlashInPhase = true;
            stateIndicationItem13.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem13.BackingImage = null;
            stateIndicationItem13.LabelColor = System.Drawing.Color.White;
            stateIndicationItem13.LabelText = null;
            stateIndicationItem13.ObsoleteStateValue = "1";
            stateIndicationItem13.StateName = "Flash Off";
            this.btnThermalViaAux.FlashOffStateIndicationItem = stateIndicationItem13;
            stateIndicationItem14.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem14.BackingImage = null;
            stateIndicationItem14.LabelColor = System.Drawing.Color.White;
            stateIndicationItem14.LabelText = null;
            stateIndicationItem14.ObsoleteStateValue = "1";
            stateIndicationItem14.StateName = "Flash On";
            this.btnThermalViaAux.FlashOnStateIndicationItem = stateIndicationItem14;
            this.btnThermalViaAux.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnThermalViaAux.Location = new System.Drawing.Point(199, 221);
            this.btnThermalViaAux.Name = "btnThermalViaAux";
            stateIndicationItem15.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem15.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem15.BackingImage")));
            stateIndicationItem15.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem15.LabelText = "OFF";
            stateIndicationItem15.ObsoleteStateValue = "1";
            stateIndicationItem15.StateName = "Off";
            this.btnThermalViaAux.OffStateIndicationItem = stateIndicationItem15;
            stateIndicationItem16.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem16.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem16.BackingImage")));
            stateIndicationItem16.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem16.LabelText = "ON";
            stateIndicationItem16.ObsoleteStateValue = "1";
            stateIndicationItem16.StateName = "On";
            this.btnThermalViaAux.OnStateIndicationItem = stateIndicationItem16;
            this.btnThermalViaAux.Size = new System.Drawing.Size(26, 20);
            this.btnThermalViaAux.StateButtonIndicationItem = stateIndicationItem16;
            this.btnThermalViaAux.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnThermalViaAux.TabIndex = 106;
            this.btnThermalViaAux.TextOffset = new System.Drawing.Point(4, 4);
            this.btnThermalViaAux.TimerInterval = 0;
            this.btnThermalViaAux.ToolTipText = null;
            // 
            // lblReportAux2
            // 
            this.lblReportAux2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblReportAux2.ForeColor = System.Drawing.Color.White;
            this.lblReportAux2.Location = new System.Drawing.Point(226, 229);
            this.lblReportAux2.Name = "lblReportAux2";
            this.lblReportAux2.Size = new System.Drawing.Size(106, 6);
            this.lblReportAux2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblReportAux2.TabIndex = 107;
            this.lblReportAux2.TabStop = false;
            this.lblReportAux2.Text = "REPORT VIA AUX";
            this.lblReportAux2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReportAux2.ToolTipText = null;
            // 
            // btnIOCViaAux
            // 
            this.btnIOCViaAux.BackColor = System.Drawing.Color.Transparent;
            this.btnIOCViaAux.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.INTERVAL_NONE;
            this.btnIOCViaAux.EnableFlashing = false;
            this.btnIOCViaAux.FlashInPhase = true;
            stateIndicationItem17.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem17.BackingImage = null;
            stateIndicationItem17.LabelColor = System.Drawing.Color.White;
            stateIndicationItem17.LabelText = null;
            stateIndicationItem17.ObsoleteStateValue = "1";
            stateIndicationItem17.StateName = "Flash Off";
            this.btnIOCViaAux.FlashOffStateIndicationItem = stateIndicationItem17;
            stateIndicationItem18.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem18.BackingImage = null;
            stateIndicationItem18.LabelColor = System.Drawing.Color.White;
            stateIndicationItem18.LabelText = null;
            stateIndicationItem18.ObsoleteStateValue = "1";
            stateIndicationItem18.StateName = "Flash On";
            this.btnIOCViaAux.FlashOnStateIndicationItem = stateIndicationItem18;
            this.btnIOCViaAux.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIOCViaAux.Location = new System.Drawing.Point(28, 162);
            this.btnIOCViaAux.Name = "btnIOCViaAux";
            stateIndicationItem19.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem19.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem19.BackingImage")));
            stateIndicationItem19.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem19.LabelText = "OFF";
            stateIndicationItem19.ObsoleteStateValue = "1";
            stateIndicationItem19.StateName = "Off";
            this.btnIOCViaAux.OffStateIndicationItem = stateIndicationItem19;
            stateIndicationItem20.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem20.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem20.BackingImage")));
            stateIndicationItem20.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem20.LabelText = "ON";
            stateIndicationItem20.ObsoleteStateValue = "1";
            stateIndicationItem20.StateName = "On";
            this.btnIOCViaAux.OnStateIndicationItem = stateIndicationItem20;
            this.btnIOCViaAux.Size = new System.Drawing.Size(26, 20);
            this.btnIOCViaAux.StateButtonIndicationItem = stateIndicationItem20;
            this.btnIOCViaAux.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnIOCViaAux.TabIndex = 104;
            this.btnIOCViaAux.TextOffset = new System.Drawing.Point(4, 4);
            this.btnIOCViaAux.TimerInterval = 0;
            this.btnIOCViaAux.ToolTipText = null;
            // 
            // lblReportAux3
            // 
            this.lblReportAux3.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblReportAux3.ForeColor = System.Drawing.Color.White;
            this.lblReportAux3.Location = new System.Drawing.Point(55, 170);
            this.lblReportAux3.Name = "lblReportAux3";
            this.lblReportAux3.Size = new System.Drawing.Size(106, 6);
            this.lblReportAux3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblReportAux3.TabIndex = 105;
            this.lblReportAux3.TabStop = false;
            this.lblReportAux3.Text = "REPORT VIA AUX";
            this.lblReportAux3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReportAux3.ToolTipText = null;
            // 
            // btnPowerOnDelay
            // 
            this.btnPowerOnDelay.BackColor = System.Drawing.Color.Transparent;
            this.btnPowerOnDelay.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.INTERVAL_NONE;
            this.btnPowerOnDelay.EnableFlashing = false;
            this.btnPowerOnDelay.FlashInPhase = true;
            stateIndicationItem21.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem21.BackingImage = null;
            stateIndicationItem21.LabelColor = System.Drawing.Color.White;
            stateIndicationItem21.LabelText = null;
            stateIndicationItem21.ObsoleteStateValue = "1";
            stateIndicationItem21.StateName = "Flash Off";
            this.btnPowerOnDelay.FlashOffStateIndicationItem = stateIndicationItem21;
            stateIndicationItem22.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem22.BackingImage = null;
            stateIndicationItem22.LabelColor = System.Drawing.Color.White;
            stateIndicationItem22.LabelText = null;
            stateIndicationItem22.ObsoleteStateValue = "1";
            stateIndicationItem22.StateName = "Flash On";
            this.btnPowerOnDelay.FlashOnStateIndicationItem = stateIndicationItem22;
            this.btnPowerOnDelay.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPowerOnDelay.ForeColor = System.Drawing.Color.White;
            this.btnPowerOnDelay.Location = new System.Drawing.Point(238, 19);
            this.btnPowerOnDelay.Name = "btnPowerOnDelay";
            stateIndicationItem23.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem23.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem23.BackingImage")));
            stateIndicationItem23.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem23.LabelText = "OFF";
            stateIndicationItem23.ObsoleteStateValue = "1";
            stateIndicationItem23.StateName = "Off";
            this.btnPowerOnDelay.OffStateIndicationItem = stateIndicationItem23;
            stateIndicationItem24.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem24.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem24.BackingImage")));
            stateIndicationItem24.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem24.LabelText = "ON";
            stateIndicationItem24.ObsoleteStateValue = "1";
            stateIndicationItem24.StateName = "On";
            this.btnPowerOnDelay.OnStateIndicationItem = stateIndicationItem24;
            this.btnPowerOnDelay.Size = new System.Drawing.Size(26, 20);
            this.btnPowerOnDelay.StateButtonIndicationItem = stateIndicationItem24;
            this.btnPowerOnDelay.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnPowerOnDelay.TabIndex = 102;
            this.btnPowerOnDelay.TextOffset = new System.Drawing.Point(4, 4);
            this.btnPowerOnDelay.TimerInterval = 0;
            this.btnPowerOnDelay.ToolTipText = null;
            // 
            // teltaNexLabel3
            // 
            this.teltaNexLabel3.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel3.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel3.Location = new System.Drawing.Point(265, 27);
            this.teltaNexLabel3.Name = "teltaNexLabel3";
            this.teltaNexLabel3.Size = new System.Drawing.Size(84, 5);
            this.teltaNexLabel3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel3.TabIndex = 103;
            this.teltaNexLabel3.TabStop = false;
            this.teltaNexLabel3.Text = "POWER ON DELAY";
            this.teltaNexLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel3.ToolTipText = null;
            // 
            // teltaNexLabel9
            // 
            this.teltaNexLabel9.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teltaNexLabel9.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel9.Location = new System.Drawing.Point(38, 229);
            this.teltaNexLabel9.Name = "teltaNexLabel9";
            this.teltaNexLabel9.Size = new System.Drawing.Size(109, 12);
            this.teltaNexLabel9.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel9.TabIndex = 101;
            this.teltaNexLabel9.TabStop = false;
            this.teltaNexLabel9.Text = "- Device Specific";
            this.teltaNexLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel9.ToolTipText = null;
            // 
            // teltaNexLabel2
            // 
            this.teltaNexLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teltaNexLabel2.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel2.Location = new System.Drawing.Point(18, 214);
            this.teltaNexLabel2.Name = "teltaNexLabel2";
            this.teltaNexLabel2.Size = new System.Drawing.Size(109, 12);
            this.teltaNexLabel2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel2.TabIndex = 100;
            this.teltaNexLabel2.TabStop = false;
            this.teltaNexLabel2.Text = "Error Reporting";
            this.teltaNexLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel2.ToolTipText = null;
            // 
            // btnClipLimiter
            // 
            this.btnClipLimiter.BackColor = System.Drawing.Color.Transparent;
            this.btnClipLimiter.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.INTERVAL_NONE;
            this.btnClipLimiter.EnableFlashing = false;
            this.btnClipLimiter.FlashInPhase = true;
            stateIndicationItem25.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem25.BackingImage = null;
            stateIndicationItem25.LabelColor = System.Drawing.Color.White;
            stateIndicationItem25.LabelText = null;
            stateIndicationItem25.ObsoleteStateValue = "1";
            stateIndicationItem25.StateName = "Flash Off";
            this.btnClipLimiter.FlashOffStateIndicationItem = stateIndicationItem25;
            stateIndicationItem26.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem26.BackingImage = null;
            stateIndicationItem26.LabelColor = System.Drawing.Color.White;
            stateIndicationItem26.LabelText = null;
            stateIndicationItem26.ObsoleteStateValue = "1";
            stateIndicationItem26.StateName = "Flash On";
            this.btnClipLimiter.FlashOnStateIndicationItem = stateIndicationItem26;
            this.btnClipLimiter.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClipLimiter.Location = new System.Drawing.Point(199, 71);
            this.btnClipLimiter.Name = "btnClipLimiter";
            stateIndicationItem27.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem27.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem27.BackingImage")));
            stateIndicationItem27.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem27.LabelText = "OFF";
            stateIndicationItem27.ObsoleteStateValue = "1";
            stateIndicationItem27.StateName = "Off";
            this.btnClipLimiter.OffStateIndicationItem = stateIndicationItem27;
            stateIndicationItem28.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem28.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem28.BackingImage")));
            stateIndicationItem28.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem28.LabelText = "ON";
            stateIndicationItem28.ObsoleteStateValue = "1";
            stateIndicationItem28.StateName = "On";
            this.btnClipLimiter.OnStateIndicationItem = stateIndicationItem28;
            this.btnClipLimiter.Size = new System.Drawing.Size(26, 20);
            this.btnClipLimiter.StateButtonIndicationItem = stateIndicationItem28;
            this.btnClipLimiter.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnClipLimiter.TabIndex = 92;
            this.btnClipLimiter.TextOffset = new System.Drawing.Point(4, 4);
            this.btnClipLimiter.TimerInterval = 0;
            this.btnClipLimiter.ToolTipText = null;
            // 
            // lblClipLimiterNote
            // 
            this.lblClipLimiterNote.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.lblClipLimiterNote.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblClipLimiterNote.ForeColor = System.Drawing.Color.DarkGray;
            this.lblClipLimiterNote.Location = new System.Drawing.Point(204, 98);
            this.lblClipLimiterNote.Name = "lblClipLimiterNote";
            this.lblClipLimiterNote.Size = new System.Drawing.Size(150, 42);
            this.lblClipLimiterNote.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblClipLimiterNote.TabIndex = 91;
            this.lblClipLimiterNote.TabStop = false;
            this.lblClipLimiterNote.Text = "NOTE: THE CLIP ELIMINATOR OPERATES ON THE AMP OUTPUT ONLY. IT IS STILL POSSIBLE T" +
                "O CLIP THE INPUT STAGE.";
            this.lblClipLimiterNote.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblClipLimiterNote.ToolTipText = null;
            // 
            // lblClipLimiter
            // 
            this.lblClipLimiter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.lblClipLimiter.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClipLimiter.ForeColor = System.Drawing.Color.White;
            this.lblClipLimiter.Location = new System.Drawing.Point(234, 74);
            this.lblClipLimiter.Name = "lblClipLimiter";
            this.lblClipLimiter.Size = new System.Drawing.Size(85, 12);
            this.lblClipLimiter.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblClipLimiter.TabIndex = 90;
            this.lblClipLimiter.TabStop = false;
            this.lblClipLimiter.Text = "Clip Limiter";
            this.lblClipLimiter.ToolTipText = null;
            // 
            // teltaNexLabel16
            // 
            this.teltaNexLabel16.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel16.BackgroundImage")));
            this.teltaNexLabel16.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel16.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel16.Location = new System.Drawing.Point(478, 22);
            this.teltaNexLabel16.Name = "teltaNexLabel16";
            this.teltaNexLabel16.Size = new System.Drawing.Size(72, 30);
            this.teltaNexLabel16.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel16.TabIndex = 89;
            this.teltaNexLabel16.TabStop = false;
            this.teltaNexLabel16.Text = "";
            this.teltaNexLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel16.ToolTipText = null;
            // 
            // lblChan2
            // 
            this.lblChan2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChan2.ForeColor = System.Drawing.Color.White;
            this.lblChan2.Location = new System.Drawing.Point(26, 258);
            this.lblChan2.Name = "lblChan2";
            this.lblChan2.Size = new System.Drawing.Size(149, 12);
            this.lblChan2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblChan2.TabIndex = 27;
            this.lblChan2.TabStop = false;
            this.lblChan2.Text = "Line Voltage Errors";
            this.lblChan2.ToolTipText = null;
            // 
            // lblLowLimit
            // 
            this.lblLowLimit.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblLowLimit.ForeColor = System.Drawing.Color.White;
            this.lblLowLimit.Location = new System.Drawing.Point(23, 303);
            this.lblLowLimit.Name = "lblLowLimit";
            this.lblLowLimit.Size = new System.Drawing.Size(88, 8);
            this.lblLowLimit.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblLowLimit.TabIndex = 30;
            this.lblLowLimit.TabStop = false;
            this.lblLowLimit.Text = "LOW LIMIT (VOLTS)";
            this.lblLowLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLowLimit.ToolTipText = null;
            // 
            // lblHighLimit
            // 
            this.lblHighLimit.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblHighLimit.ForeColor = System.Drawing.Color.White;
            this.lblHighLimit.Location = new System.Drawing.Point(23, 284);
            this.lblHighLimit.Name = "lblHighLimit";
            this.lblHighLimit.Size = new System.Drawing.Size(90, 8);
            this.lblHighLimit.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblHighLimit.TabIndex = 28;
            this.lblHighLimit.TabStop = false;
            this.lblHighLimit.Text = "HIGH LIMIT (VOLTS)";
            this.lblHighLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHighLimit.ToolTipText = null;
            // 
            // lblReportNetwork1
            // 
            this.lblReportNetwork1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblReportNetwork1.ForeColor = System.Drawing.Color.White;
            this.lblReportNetwork1.Location = new System.Drawing.Point(53, 329);
            this.lblReportNetwork1.Name = "lblReportNetwork1";
            this.lblReportNetwork1.Size = new System.Drawing.Size(106, 6);
            this.lblReportNetwork1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblReportNetwork1.TabIndex = 33;
            this.lblReportNetwork1.TabStop = false;
            this.lblReportNetwork1.Text = "REPORT VIA NETWORK";
            this.lblReportNetwork1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReportNetwork1.ToolTipText = null;
            // 
            // btnLineVoltageViaNetwork
            // 
            this.btnLineVoltageViaNetwork.BackColor = System.Drawing.Color.Transparent;
            this.btnLineVoltageViaNetwork.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.INTERVAL_NONE;
            this.btnLineVoltageViaNetwork.EnableFlashing = false;
            this.btnLineVoltageViaNetwork.FlashInPhase = true;
            stateIndicationItem29.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem29.BackingImage = null;
            stateIndicationItem29.LabelColor = System.Drawing.Color.White;
            stateIndicationItem29.LabelText = null;
            stateIndicationItem29.ObsoleteStateValue = "1";
            stateIndicationItem29.StateName = "Flash Off";
            this.btnLineVoltageViaNetwork.FlashOffStateIndicationItem = stateIndicationItem29;
            stateIndicationItem30.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem30.BackingImage = null;
            stateIndicationItem30.LabelColor = System.Drawing.Color.White;
            stateIndicationItem30.LabelText = null;
            stateIndicationItem30.ObsoleteStateValue = "1";
            stateIndicationItem30.StateName = "Flash On";
            this.btnLineVoltageViaNetwork.FlashOnStateIndicationItem = stateIndicationItem30;
            this.btnLineVoltageViaNetwork.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLineVoltageViaNetwork.Location = new System.Drawing.Point(25, 321);
            this.btnLineVoltageViaNetwork.Name = "btnLineVoltageViaNetwork";
            stateIndicationItem31.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem31.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem31.BackingImage")));
            stateIndicationItem31.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem31.LabelText = "OFF";
            stateIndicationItem31.ObsoleteStateValue = "1";
            stateIndicationItem31.StateName = "Off";
            this.btnLineVoltageViaNetwork.OffStateIndicationItem = stateIndicationItem31;
            stateIndicationItem32.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem32.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem32.BackingImage")));
            stateIndicationItem32.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem32.LabelText = "ON";
            stateIndicationItem32.ObsoleteStateValue = "1";
            stateIndicationItem32.StateName = "On";
            this.btnLineVoltageViaNetwork.OnStateIndicationItem = stateIndicationItem32;
            this.btnLineVoltageViaNetwork.Size = new System.Drawing.Size(26, 20);
            this.btnLineVoltageViaNetwork.StateButtonIndicationItem = stateIndicationItem32;
            this.btnLineVoltageViaNetwork.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnLineVoltageViaNetwork.TabIndex = 32;
            this.btnLineVoltageViaNetwork.TextOffset = new System.Drawing.Point(4, 4);
            this.btnLineVoltageViaNetwork.TimerInterval = 0;
            this.btnLineVoltageViaNetwork.ToolTipText = null;
            // 
            // spLVMLowLimit
            // 
            this.spLVMLowLimit.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spLVMLowLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spLVMLowLimit.Format = "##0";
            this.spLVMLowLimit.Increment = 1D;
            this.spLVMLowLimit.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.LARGER_SMALLER;
            this.spLVMLowLimit.Location = new System.Drawing.Point(114, 297);
            this.spLVMLowLimit.Name = "spLVMLowLimit";
            this.spLVMLowLimit.RelativePos = 0.5D;
            this.spLVMLowLimit.Size = new System.Drawing.Size(64, 18);
            this.spLVMLowLimit.SpinnerPosition = 0.3D;
            this.spLVMLowLimit.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spLVMLowLimit.TabIndex = 31;
            this.spLVMLowLimit.ToolTipText = null;
            // 
            // spLVMHighLimit
            // 
            this.spLVMHighLimit.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spLVMHighLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spLVMHighLimit.Format = "##0";
            this.spLVMHighLimit.Increment = 1D;
            this.spLVMHighLimit.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.LARGER_SMALLER;
            this.spLVMHighLimit.Location = new System.Drawing.Point(114, 277);
            this.spLVMHighLimit.Name = "spLVMHighLimit";
            this.spLVMHighLimit.RelativePos = 0.5D;
            this.spLVMHighLimit.Size = new System.Drawing.Size(64, 18);
            this.spLVMHighLimit.SpinnerPosition = 0.3D;
            this.spLVMHighLimit.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spLVMHighLimit.TabIndex = 29;
            this.spLVMHighLimit.ToolTipText = null;
            // 
            // lblDetectTime
            // 
            this.lblDetectTime.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblDetectTime.ForeColor = System.Drawing.Color.White;
            this.lblDetectTime.Location = new System.Drawing.Point(25, 101);
            this.lblDetectTime.Name = "lblDetectTime";
            this.lblDetectTime.Size = new System.Drawing.Size(90, 7);
            this.lblDetectTime.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblDetectTime.TabIndex = 9;
            this.lblDetectTime.TabStop = false;
            this.lblDetectTime.Text = "DETECT TIME (SEC)";
            this.lblDetectTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDetectTime.ToolTipText = null;
            // 
            // lblClipCountEvents
            // 
            this.lblClipCountEvents.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblClipCountEvents.ForeColor = System.Drawing.Color.White;
            this.lblClipCountEvents.Location = new System.Drawing.Point(25, 121);
            this.lblClipCountEvents.Name = "lblClipCountEvents";
            this.lblClipCountEvents.Size = new System.Drawing.Size(96, 6);
            this.lblClipCountEvents.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblClipCountEvents.TabIndex = 11;
            this.lblClipCountEvents.TabStop = false;
            this.lblClipCountEvents.Text = "CLIP COUNT EVENTS";
            this.lblClipCountEvents.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblClipCountEvents.ToolTipText = null;
            // 
            // lblReportNetwork3
            // 
            this.lblReportNetwork3.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblReportNetwork3.ForeColor = System.Drawing.Color.White;
            this.lblReportNetwork3.Location = new System.Drawing.Point(56, 148);
            this.lblReportNetwork3.Name = "lblReportNetwork3";
            this.lblReportNetwork3.Size = new System.Drawing.Size(106, 6);
            this.lblReportNetwork3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblReportNetwork3.TabIndex = 14;
            this.lblReportNetwork3.TabStop = false;
            this.lblReportNetwork3.Text = "REPORT VIA NETWORK";
            this.lblReportNetwork3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReportNetwork3.ToolTipText = null;
            // 
            // btnIOCViaNetwork
            // 
            this.btnIOCViaNetwork.BackColor = System.Drawing.Color.Transparent;
            this.btnIOCViaNetwork.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.INTERVAL_NONE;
            this.btnIOCViaNetwork.EnableFlashing = false;
            this.btnIOCViaNetwork.FlashInPhase = true;
            stateIndicationItem33.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem33.BackingImage = null;
            stateIndicationItem33.LabelColor = System.Drawing.Color.White;
            stateIndicationItem33.LabelText = null;
            stateIndicationItem33.ObsoleteStateValue = "1";
            stateIndicationItem33.StateName = "Flash Off";
            this.btnIOCViaNetwork.FlashOffStateIndicationItem = stateIndicationItem33;
            stateIndicationItem34.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem34.BackingImage = null;
            stateIndicationItem34.LabelColor = System.Drawing.Color.White;
            stateIndicationItem34.LabelText = null;
            stateIndicationItem34.ObsoleteStateValue = "1";
            stateIndicationItem34.StateName = "Flash On";
            this.btnIOCViaNetwork.FlashOnStateIndicationItem = stateIndicationItem34;
            this.btnIOCViaNetwork.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIOCViaNetwork.Location = new System.Drawing.Point(28, 140);
            this.btnIOCViaNetwork.Name = "btnIOCViaNetwork";
            stateIndicationItem35.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem35.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem35.BackingImage")));
            stateIndicationItem35.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem35.LabelText = "OFF";
            stateIndicationItem35.ObsoleteStateValue = "1";
            stateIndicationItem35.StateName = "Off";
            this.btnIOCViaNetwork.OffStateIndicationItem = stateIndicationItem35;
            stateIndicationItem36.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem36.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem36.BackingImage")));
            stateIndicationItem36.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem36.LabelText = "ON";
            stateIndicationItem36.ObsoleteStateValue = "1";
            stateIndicationItem36.StateName = "On";
            this.btnIOCViaNetwork.OnStateIndicationItem = stateIndicationItem36;
            this.btnIOCViaNetwork.Size = new System.Drawing.Size(26, 20);
            this.btnIOCViaNetwork.StateButtonIndicationItem = stateIndicationItem36;
            this.btnIOCViaNetwork.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnIOCViaNetwork.TabIndex = 13;
            this.btnIOCViaNetwork.TextOffset = new System.Drawing.Point(4, 4);
            this.btnIOCViaNetwork.TimerInterval = 0;
            this.btnIOCViaNetwork.ToolTipText = null;
            // 
            // spIOCDetectTime
            // 
            this.spIOCDetectTime.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spIOCDetectTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spIOCDetectTime.Increment = 1D;
            this.spIOCDetectTime.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.LARGER_SMALLER;
            this.spIOCDetectTime.Location = new System.Drawing.Point(121, 94);
            this.spIOCDetectTime.Name = "spIOCDetectTime";
            this.spIOCDetectTime.RelativePos = 0.5D;
            this.spIOCDetectTime.Size = new System.Drawing.Size(60, 18);
            this.spIOCDetectTime.SpinnerPosition = 0.3D;
            this.spIOCDetectTime.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spIOCDetectTime.TabIndex = 10;
            this.spIOCDetectTime.ToolTipText = null;
            // 
            // spIOCCount
            // 
            this.spIOCCount.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spIOCCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spIOCCount.Increment = 1D;
            this.spIOCCount.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.LARGER_SMALLER;
            this.spIOCCount.Location = new System.Drawing.Point(121, 114);
            this.spIOCCount.Name = "spIOCCount";
            this.spIOCCount.RelativePos = 0.5D;
            this.spIOCCount.Size = new System.Drawing.Size(60, 18);
            this.spIOCCount.SpinnerPosition = 0.3D;
            this.spIOCCount.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spIOCCount.TabIndex = 12;
            this.spIOCCount.ToolTipText = null;
            // 
            // lblClipErrors
            // 
            this.lblClipErrors.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClipErrors.ForeColor = System.Drawing.Color.White;
            this.lblClipErrors.Location = new System.Drawing.Point(60, 74);
            this.lblClipErrors.Name = "lblClipErrors";
            this.lblClipErrors.Size = new System.Drawing.Size(85, 12);
            this.lblClipErrors.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblClipErrors.TabIndex = 8;
            this.lblClipErrors.TabStop = false;
            this.lblClipErrors.Text = "Clip Errors";
            this.lblClipErrors.ToolTipText = null;
            // 
            // lblErrorLevel
            // 
            this.lblErrorLevel.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblErrorLevel.ForeColor = System.Drawing.Color.White;
            this.lblErrorLevel.Location = new System.Drawing.Point(198, 185);
            this.lblErrorLevel.Name = "lblErrorLevel";
            this.lblErrorLevel.Size = new System.Drawing.Size(81, 8);
            this.lblErrorLevel.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblErrorLevel.TabIndex = 4;
            this.lblErrorLevel.TabStop = false;
            this.lblErrorLevel.Text = "ERROR LEVEL (%)";
            this.lblErrorLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblErrorLevel.ToolTipText = null;
            // 
            // btnThermalViaNetwork
            // 
            this.btnThermalViaNetwork.BackColor = System.Drawing.Color.Transparent;
            this.btnThermalViaNetwork.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.INTERVAL_NONE;
            this.btnThermalViaNetwork.EnableFlashing = false;
            this.btnThermalViaNetwork.FlashInPhase = true;
            stateIndicationItem37.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem37.BackingImage = null;
            stateIndicationItem37.LabelColor = System.Drawing.Color.White;
            stateIndicationItem37.LabelText = null;
            stateIndicationItem37.ObsoleteStateValue = "1";
            stateIndicationItem37.StateName = "Flash Off";
            this.btnThermalViaNetwork.FlashOffStateIndicationItem = stateIndicationItem37;
            stateIndicationItem38.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem38.BackingImage = null;
            stateIndicationItem38.LabelColor = System.Drawing.Color.White;
            stateIndicationItem38.LabelText = null;
            stateIndicationItem38.ObsoleteStateValue = "1";
            stateIndicationItem38.StateName = "Flash On";
            this.btnThermalViaNetwork.FlashOnStateIndicationItem = stateIndicationItem38;
            this.btnThermalViaNetwork.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnThermalViaNetwork.Location = new System.Drawing.Point(199, 199);
            this.btnThermalViaNetwork.Name = "btnThermalViaNetwork";
            stateIndicationItem39.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem39.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem39.BackingImage")));
            stateIndicationItem39.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem39.LabelText = "OFF";
            stateIndicationItem39.ObsoleteStateValue = "1";
            stateIndicationItem39.StateName = "Off";
            this.btnThermalViaNetwork.OffStateIndicationItem = stateIndicationItem39;
            stateIndicationItem40.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem40.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem40.BackingImage")));
            stateIndicationItem40.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem40.LabelText = "ON";
            stateIndicationItem40.ObsoleteStateValue = "1";
            stateIndicationItem40.StateName = "On";
            this.btnThermalViaNetwork.OnStateIndicationItem = stateIndicationItem40;
            this.btnThermalViaNetwork.Size = new System.Drawing.Size(26, 20);
            this.btnThermalViaNetwork.StateButtonIndicationItem = stateIndicationItem40;
            this.btnThermalViaNetwork.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnThermalViaNetwork.TabIndex = 6;
            this.btnThermalViaNetwork.TextOffset = new System.Drawing.Point(4, 4);
            this.btnThermalViaNetwork.TimerInterval = 0;
            this.btnThermalViaNetwork.ToolTipText = null;
            // 
            // spThermalLevel
            // 
            this.spThermalLevel.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spThermalLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spThermalLevel.Increment = 1D;
            this.spThermalLevel.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.LARGER_SMALLER;
            this.spThermalLevel.Location = new System.Drawing.Point(289, 179);
            this.spThermalLevel.Name = "spThermalLevel";
            this.spThermalLevel.RelativePos = 0.5D;
            this.spThermalLevel.Size = new System.Drawing.Size(64, 18);
            this.spThermalLevel.SpinnerPosition = 0.3D;
            this.spThermalLevel.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spThermalLevel.TabIndex = 5;
            this.spThermalLevel.ToolTipText = null;
            // 
            // lblThermalErrors
            // 
            this.lblThermalErrors.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThermalErrors.ForeColor = System.Drawing.Color.White;
            this.lblThermalErrors.Location = new System.Drawing.Point(215, 161);
            this.lblThermalErrors.Name = "lblThermalErrors";
            this.lblThermalErrors.Size = new System.Drawing.Size(121, 12);
            this.lblThermalErrors.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblThermalErrors.TabIndex = 3;
            this.lblThermalErrors.TabStop = false;
            this.lblThermalErrors.Text = "Thermal Errors";
            this.lblThermalErrors.ToolTipText = null;
            // 
            // lblReportNetwork2
            // 
            this.lblReportNetwork2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblReportNetwork2.ForeColor = System.Drawing.Color.White;
            this.lblReportNetwork2.Location = new System.Drawing.Point(227, 207);
            this.lblReportNetwork2.Name = "lblReportNetwork2";
            this.lblReportNetwork2.Size = new System.Drawing.Size(106, 6);
            this.lblReportNetwork2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblReportNetwork2.TabIndex = 7;
            this.lblReportNetwork2.TabStop = false;
            this.lblReportNetwork2.Text = "REPORT VIA NETWORK";
            this.lblReportNetwork2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReportNetwork2.ToolTipText = null;
            // 
            // lblErrorReporting
            // 
            this.lblErrorReporting.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorReporting.ForeColor = System.Drawing.Color.White;
            this.lblErrorReporting.Location = new System.Drawing.Point(18, 45);
            this.lblErrorReporting.Name = "lblErrorReporting";
            this.lblErrorReporting.Size = new System.Drawing.Size(228, 12);
            this.lblErrorReporting.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblErrorReporting.TabIndex = 2;
            this.lblErrorReporting.TabStop = false;
            this.lblErrorReporting.Text = "Error Reporting - Channel Specific";
            this.lblErrorReporting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblErrorReporting.ToolTipText = null;
            // 
            // btnAmpEnable
            // 
            this.btnAmpEnable.BackColor = System.Drawing.Color.Transparent;
            this.btnAmpEnable.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.INTERVAL_NONE;
            this.btnAmpEnable.EnableFlashing = false;
            this.btnAmpEnable.FlashInPhase = true;
            stateIndicationItem41.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem41.BackingImage = null;
            stateIndicationItem41.LabelColor = System.Drawing.Color.White;
            stateIndicationItem41.LabelText = null;
            stateIndicationItem41.ObsoleteStateValue = "1";
            stateIndicationItem41.StateName = "Flash Off";
            this.btnAmpEnable.FlashOffStateIndicationItem = stateIndicationItem41;
            stateIndicationItem42.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem42.BackingImage = null;
            stateIndicationItem42.LabelColor = System.Drawing.Color.White;
            stateIndicationItem42.LabelText = null;
            stateIndicationItem42.ObsoleteStateValue = "1";
            stateIndicationItem42.StateName = "Flash On";
            this.btnAmpEnable.FlashOnStateIndicationItem = stateIndicationItem42;
            this.btnAmpEnable.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAmpEnable.ForeColor = System.Drawing.Color.White;
            this.btnAmpEnable.Location = new System.Drawing.Point(20, 19);
            this.btnAmpEnable.Name = "btnAmpEnable";
            stateIndicationItem43.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem43.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem43.BackingImage")));
            stateIndicationItem43.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem43.LabelText = "OFF";
            stateIndicationItem43.ObsoleteStateValue = "1";
            stateIndicationItem43.StateName = "Off";
            this.btnAmpEnable.OffStateIndicationItem = stateIndicationItem43;
            stateIndicationItem44.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem44.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem44.BackingImage")));
            stateIndicationItem44.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem44.LabelText = "ON";
            stateIndicationItem44.ObsoleteStateValue = "1";
            stateIndicationItem44.StateName = "On";
            this.btnAmpEnable.OnStateIndicationItem = stateIndicationItem44;
            this.btnAmpEnable.Size = new System.Drawing.Size(26, 20);
            this.btnAmpEnable.StateButtonIndicationItem = stateIndicationItem44;
            this.btnAmpEnable.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnAmpEnable.TabIndex = 0;
            this.btnAmpEnable.TextOffset = new System.Drawing.Point(4, 4);
            this.btnAmpEnable.TimerInterval = 0;
            this.btnAmpEnable.ToolTipText = null;
            // 
            // lblAmpOutputEnableTEXT
            // 
            this.lblAmpOutputEnableTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAmpOutputEnableTEXT.ForeColor = System.Drawing.Color.White;
            this.lblAmpOutputEnableTEXT.Location = new System.Drawing.Point(48, 26);
            this.lblAmpOutputEnableTEXT.Name = "lblAmpOutputEnableTEXT";
            this.lblAmpOutputEnableTEXT.Size = new System.Drawing.Size(126, 6);
            this.lblAmpOutputEnableTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAmpOutputEnableTEXT.TabIndex = 1;
            this.lblAmpOutputEnableTEXT.TabStop = false;
            this.lblAmpOutputEnableTEXT.Text = "AMPLIFIER OUTPUT ENABLE";
            this.lblAmpOutputEnableTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAmpOutputEnableTEXT.ToolTipText = null;
            // 
            // lblNote
            // 
            this.lblNote.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblNote.ForeColor = System.Drawing.Color.DarkGray;
            this.lblNote.Location = new System.Drawing.Point(363, 225);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(192, 57);
            this.lblNote.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblNote.TabIndex = 25;
            this.lblNote.TabStop = false;
            this.lblNote.Text = "NOTE: THE LOAD CAN ONLY BE MEASURED WHEN THERE IS ADEQUATE OUTPUT LEVEL. OTHERWIS" +
                "E, THE SIGNALS ARE TOO SMALL TO MEASURE AND THE TESTING LED IS \"OFF\".";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblNote.ToolTipText = null;
            // 
            // lblContLoadMon
            // 
            this.lblContLoadMon.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblContLoadMon.ForeColor = System.Drawing.Color.White;
            this.lblContLoadMon.Location = new System.Drawing.Point(405, 70);
            this.lblContLoadMon.Name = "lblContLoadMon";
            this.lblContLoadMon.Size = new System.Drawing.Size(129, 24);
            this.lblContLoadMon.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblContLoadMon.TabIndex = 16;
            this.lblContLoadMon.TabStop = false;
            this.lblContLoadMon.Text = "Continuous Load Monitoring";
            this.lblContLoadMon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblContLoadMon.ToolTipText = null;
            // 
            // spHighLimit
            // 
            this.spHighLimit.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spHighLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.spHighLimit.Increment = 1D;
            this.spHighLimit.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.LARGER_SMALLER;
            this.spHighLimit.Location = new System.Drawing.Point(477, 105);
            this.spHighLimit.Name = "spHighLimit";
            this.spHighLimit.RelativePos = 0.5D;
            this.spHighLimit.Size = new System.Drawing.Size(59, 18);
            this.spHighLimit.SpinnerPosition = 0.3D;
            this.spHighLimit.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spHighLimit.TabIndex = 18;
            this.spHighLimit.ToolTipText = null;
            // 
            // spLowLimit
            // 
            this.spLowLimit.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spLowLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.spLowLimit.Increment = 1D;
            this.spLowLimit.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.LARGER_SMALLER;
            this.spLowLimit.Location = new System.Drawing.Point(477, 125);
            this.spLowLimit.Name = "spLowLimit";
            this.spLowLimit.RelativePos = 0.5D;
            this.spLowLimit.Size = new System.Drawing.Size(59, 18);
            this.spLowLimit.SpinnerPosition = 0.3D;
            this.spLowLimit.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spLowLimit.TabIndex = 20;
            this.spLowLimit.ToolTipText = null;
            // 
            // lblReportViaNetTEXT
            // 
            this.lblReportViaNetTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblReportViaNetTEXT.ForeColor = System.Drawing.Color.White;
            this.lblReportViaNetTEXT.Location = new System.Drawing.Point(398, 180);
            this.lblReportViaNetTEXT.Name = "lblReportViaNetTEXT";
            this.lblReportViaNetTEXT.Size = new System.Drawing.Size(146, 6);
            this.lblReportViaNetTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblReportViaNetTEXT.TabIndex = 24;
            this.lblReportViaNetTEXT.TabStop = false;
            this.lblReportViaNetTEXT.Text = "REPORT ERRORS VIA NETWORK";
            this.lblReportViaNetTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReportViaNetTEXT.ToolTipText = null;
            // 
            // spNominal
            // 
            this.spNominal.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spNominal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.spNominal.Increment = 1D;
            this.spNominal.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.LARGER_SMALLER;
            this.spNominal.Location = new System.Drawing.Point(477, 145);
            this.spNominal.Name = "spNominal";
            this.spNominal.RelativePos = 0.5D;
            this.spNominal.Size = new System.Drawing.Size(59, 18);
            this.spNominal.SpinnerPosition = 0.3D;
            this.spNominal.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spNominal.TabIndex = 22;
            this.spNominal.ToolTipText = null;
            // 
            // lblNominalImpedTEXT
            // 
            this.lblNominalImpedTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblNominalImpedTEXT.ForeColor = System.Drawing.Color.White;
            this.lblNominalImpedTEXT.Location = new System.Drawing.Point(368, 152);
            this.lblNominalImpedTEXT.Name = "lblNominalImpedTEXT";
            this.lblNominalImpedTEXT.Size = new System.Drawing.Size(96, 6);
            this.lblNominalImpedTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblNominalImpedTEXT.TabIndex = 21;
            this.lblNominalImpedTEXT.TabStop = false;
            this.lblNominalImpedTEXT.Text = "NOMINAL IMPEDANCE";
            this.lblNominalImpedTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNominalImpedTEXT.ToolTipText = null;
            // 
            // teltaNexLabel1
            // 
            this.teltaNexLabel1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel1.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel1.Location = new System.Drawing.Point(368, 133);
            this.teltaNexLabel1.Name = "teltaNexLabel1";
            this.teltaNexLabel1.Size = new System.Drawing.Size(51, 6);
            this.teltaNexLabel1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel1.TabIndex = 19;
            this.teltaNexLabel1.TabStop = false;
            this.teltaNexLabel1.Text = "LOW LIMIT";
            this.teltaNexLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel1.ToolTipText = null;
            // 
            // btnErrorsViaNet
            // 
            this.btnErrorsViaNet.BackColor = System.Drawing.Color.Transparent;
            this.btnErrorsViaNet.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.INTERVAL_NONE;
            this.btnErrorsViaNet.EnableFlashing = false;
            this.btnErrorsViaNet.FlashInPhase = true;
            stateIndicationItem45.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem45.BackingImage = null;
            stateIndicationItem45.LabelColor = System.Drawing.Color.White;
            stateIndicationItem45.LabelText = null;
            stateIndicationItem45.ObsoleteStateValue = "1";
            stateIndicationItem45.StateName = "Flash Off";
            this.btnErrorsViaNet.FlashOffStateIndicationItem = stateIndicationItem45;
            stateIndicationItem46.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem46.BackingImage = null;
            stateIndicationItem46.LabelColor = System.Drawing.Color.White;
            stateIndicationItem46.LabelText = null;
            stateIndicationItem46.ObsoleteStateValue = "1";
            stateIndicationItem46.StateName = "Flash On";
            this.btnErrorsViaNet.FlashOnStateIndicationItem = stateIndicationItem46;
            this.btnErrorsViaNet.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnErrorsViaNet.Location = new System.Drawing.Point(370, 172);
            this.btnErrorsViaNet.Name = "btnErrorsViaNet";
            stateIndicationItem47.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem47.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem47.BackingImage")));
            stateIndicationItem47.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem47.LabelText = "OFF";
            stateIndicationItem47.ObsoleteStateValue = "1";
            stateIndicationItem47.StateName = "Off";
            this.btnErrorsViaNet.OffStateIndicationItem = stateIndicationItem47;
            stateIndicationItem48.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem48.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem48.BackingImage")));
            stateIndicationItem48.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem48.LabelText = "ON";
            stateIndicationItem48.ObsoleteStateValue = "1";
            stateIndicationItem48.StateName = "On";
            this.btnErrorsViaNet.OnStateIndicationItem = stateIndicationItem48;
            this.btnErrorsViaNet.Size = new System.Drawing.Size(26, 20);
            this.btnErrorsViaNet.StateButtonIndicationItem = stateIndicationItem48;
            this.btnErrorsViaNet.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnErrorsViaNet.TabIndex = 23;
            this.btnErrorsViaNet.TextOffset = new System.Drawing.Point(4, 4);
            this.btnErrorsViaNet.TimerInterval = 0;
            this.btnErrorsViaNet.ToolTipText = null;
            // 
            // lblHighLimitTEXT
            // 
            this.lblHighLimitTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblHighLimitTEXT.ForeColor = System.Drawing.Color.White;
            this.lblHighLimitTEXT.Location = new System.Drawing.Point(368, 113);
            this.lblHighLimitTEXT.Name = "lblHighLimitTEXT";
            this.lblHighLimitTEXT.Size = new System.Drawing.Size(51, 6);
            this.lblHighLimitTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblHighLimitTEXT.TabIndex = 17;
            this.lblHighLimitTEXT.TabStop = false;
            this.lblHighLimitTEXT.Text = "HIGH LIMIT";
            this.lblHighLimitTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHighLimitTEXT.ToolTipText = null;
            // 
            // btnEnable
            // 
            this.btnEnable.BackColor = System.Drawing.Color.Transparent;
            this.btnEnable.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.INTERVAL_NONE;
            this.btnEnable.EnableFlashing = false;
            this.btnEnable.FlashInPhase = true;
            stateIndicationItem49.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem49.BackingImage = null;
            stateIndicationItem49.LabelColor = System.Drawing.Color.White;
            stateIndicationItem49.LabelText = null;
            stateIndicationItem49.ObsoleteStateValue = "1";
            stateIndicationItem49.StateName = "Flash Off";
            this.btnEnable.FlashOffStateIndicationItem = stateIndicationItem49;
            stateIndicationItem50.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem50.BackingImage = null;
            stateIndicationItem50.LabelColor = System.Drawing.Color.White;
            stateIndicationItem50.LabelText = null;
            stateIndicationItem50.ObsoleteStateValue = "1";
            stateIndicationItem50.StateName = "Flash On";
            this.btnEnable.FlashOnStateIndicationItem = stateIndicationItem50;
            this.btnEnable.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnable.Location = new System.Drawing.Point(370, 72);
            this.btnEnable.Name = "btnEnable";
            stateIndicationItem51.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem51.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem51.BackingImage")));
            stateIndicationItem51.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem51.LabelText = "OFF";
            stateIndicationItem51.ObsoleteStateValue = "1";
            stateIndicationItem51.StateName = "Off";
            this.btnEnable.OffStateIndicationItem = stateIndicationItem51;
            stateIndicationItem52.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem52.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem52.BackingImage")));
            stateIndicationItem52.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem52.LabelText = "ON";
            stateIndicationItem52.ObsoleteStateValue = "1";
            stateIndicationItem52.StateName = "On";
            this.btnEnable.OnStateIndicationItem = stateIndicationItem52;
            this.btnEnable.Size = new System.Drawing.Size(26, 20);
            this.btnEnable.StateButtonIndicationItem = stateIndicationItem52;
            this.btnEnable.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnEnable.TabIndex = 15;
            this.btnEnable.TextOffset = new System.Drawing.Point(4, 4);
            this.btnEnable.TimerInterval = 0;
            this.btnEnable.ToolTipText = null;
            // 
            // teltaNexLabel10
            // 
            this.teltaNexLabel10.Font = new System.Drawing.Font("Crown SA", 7.5F, System.Drawing.FontStyle.Bold);
            this.teltaNexLabel10.Location = new System.Drawing.Point(235, 3);
            this.teltaNexLabel10.Name = "teltaNexLabel10";
            this.teltaNexLabel10.Size = new System.Drawing.Size(100, 7);
            this.teltaNexLabel10.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel10.TabIndex = 120;
            this.teltaNexLabel10.TabStop = false;
            this.teltaNexLabel10.Text = "MASTER PANEL";
            this.teltaNexLabel10.ToolTipText = null;
            // 
            // teltaNexLabel11
            // 
            this.teltaNexLabel11.Font = new System.Drawing.Font("Crown SA", 7.5F, System.Drawing.FontStyle.Bold);
            this.teltaNexLabel11.Location = new System.Drawing.Point(235, 379);
            this.teltaNexLabel11.Name = "teltaNexLabel11";
            this.teltaNexLabel11.Size = new System.Drawing.Size(100, 7);
            this.teltaNexLabel11.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel11.TabIndex = 121;
            this.teltaNexLabel11.TabStop = false;
            this.teltaNexLabel11.Text = "MASTER PANEL";
            this.teltaNexLabel11.ToolTipText = null;
            // 
            // MasterAmpSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScrollMinSize = new System.Drawing.Size(1, 1);
            this.ClientSize = new System.Drawing.Size(573, 412);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pnlBackground);
            this.Name = "MasterAmpSettings";
            this.Text = "MasterAmpSettings";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnASEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spASTurnOffDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spASThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportAux1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLineVoltageViaAux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportViaAuxTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnErrorsViaAux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnThermalViaAux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportAux2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIOCViaAux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportAux3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPowerOnDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClipLimiter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClipLimiterNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClipLimiter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblChan2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLowLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHighLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportNetwork1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLineVoltageViaNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLVMLowLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLVMHighLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDetectTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClipCountEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportNetwork3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIOCViaNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spIOCDetectTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spIOCCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClipErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblErrorLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnThermalViaNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spThermalLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThermalErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportNetwork2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblErrorReporting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAmpEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpOutputEnableTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblContLoadMon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spHighLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLowLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportViaNetTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spNominal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNominalImpedTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnErrorsViaNet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHighLimitTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel11)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
