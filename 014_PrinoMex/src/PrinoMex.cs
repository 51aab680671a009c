/*
 * Shows a device's channel names as form titles and keeps them in step with label changes. It also
 * gives device objects their explorer icons, editor forms, buddy groups, default values and
 * filter-type enabling rules. CrownControlFormMCH reads the labels once in its constructor, then
 * relies on InitializeChangeHandlers and UnInitializeChangeHandlers to add and remove the same
 * label subscriptions as a pair. Nodes of the KV2 class have eight labels and all others four.
 * CrownMCObj caches at most one editor form, which it rebuilds after that form closes, and wires
 * filter-type changes so that each EQ band's gain and frequency are enabled or disabled to match.
 */
#region Header

using System;
using System.Collections.Concurrent;
using VStorage = TELTANEX.VALRIBEX.Storage;
using BuddyType = TELTANEX.VALRIBEX.Storage.BuddyType;
using BuddyProcessingGroups = TELTANEX.VALRIBEX.Storage.BuddyProcessingGroups;
using Foundation;
using Utilities;
using System.Drawing;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using CrownDevices;
using CrownCommon;
using CyriTix;

#endregion // Header

namespace PrinoMex
{
	#region CrownControlFormMCH (special base class for MCH)

	public class CrownControlFormMCH : CrownControlForm
	{
		#region Data Members

		protected Boolean FilterStoreIsValid;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds eight filter stores; the array exists from field initialisation, but its slots
		/// stay null until the node constructor fills each with a FilterStoreChannel built with 8.
		/// </summary>
		protected FilterStoreChannel[] FilterStoreNode = new FilterStoreChannel[8];

		#endregion // Data Members

		#region Constructor(s)

		/// <summary>
		/// Runs the designer setup, then reads the current labels, then builds the filter stores;
		/// node must be a CrownMCBase, since the "as" cast otherwise yields null and the GetObject
		/// call throws.
		/// </summary>
		public CrownControlFormMCH(TELTANEX.VALRIBEX.Storage.Node node)
			: base(node)
		{
            this.InitializeComponent();
			SetChannelLabels();

			// initialize the filter stores (only once for each form)
			for (UInt16 i = 0; i < 8; i++)
			{
				FilterStoreNode[i] = new FilterStoreChannel((UInt16)8);
			}
		}

		/// <summary>
		/// Chains to the node constructor first, so labels and filter stores already exist when
		/// selChannel is set.
		/// </summary>
		public CrownControlFormMCH(TELTANEX.VALRIBEX.Storage.Node node, int channel)
			: this(node)
		{
			this.selChannel = (byte)channel;
		}

		/// <summary>
		/// Does only the designer layout; no labels are read and every FilterStoreNode slot stays
		/// null.
		/// </summary>
		public CrownControlFormMCH()
		{
			this.InitializeComponent();
		}

		#endregion // Constructor(s)

		#region Misc Object Members

		/// <summary>
		/// Subscribes ChannelLabelChanged to label variables 0 to 3, and also 4 to 7 when the
		/// node's class is KV2; UnInitializeChangeHandlers must remove exactly this set.
		/// </summary>
		public override void InitializeChangeHandlers()
		{
			base.InitializeChangeHandlers();

			var channelLabels = (node as CrownMCBase).GetObject((byte)MCPanels.General, (byte)MCObjects.ChannelLabels, (byte)0);
			channelLabels.StateVariables[0].SvChanged += new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
			channelLabels.StateVariables[1].SvChanged += new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
			channelLabels.StateVariables[2].SvChanged += new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
			channelLabels.StateVariables[3].SvChanged += new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
			if (node.ClassID == (UInt16)PrinoMex.ZClassIds.KV2)
			{
				channelLabels.StateVariables[4].SvChanged += new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
				channelLabels.StateVariables[5].SvChanged += new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
				channelLabels.StateVariables[6].SvChanged += new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
				channelLabels.StateVariables[7].SvChanged += new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
			}
		}

		public override void UnInitializeChangeHandlers()
		{
			base.UnInitializeChangeHandlers();

			// Removing a freshly created delegate works because delegates compare equal when their
			// target and method match.
			var channelLabels = (node as CrownMCBase).GetObject((byte)MCPanels.General, (byte)MCObjects.ChannelLabels, (byte)0);
			channelLabels.StateVariables[0].SvChanged -= new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
			channelLabels.StateVariables[1].SvChanged -= new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
			channelLabels.StateVariables[2].SvChanged -= new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
			channelLabels.StateVariables[3].SvChanged -= new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
			if (node.ClassID == (UInt16)PrinoMex.ZClassIds.KV2)
			{
				channelLabels.StateVariables[4].SvChanged -= new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
				channelLabels.StateVariables[5].SvChanged -= new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
				channelLabels.StateVariables[6].SvChanged -= new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
				channelLabels.StateVariables[7].SvChanged -= new TELTANEX.VALRIBEX.Storage.SvChangeHandler(ChannelLabelChanged);
			}
		}

		/// <summary>
		/// Reacts only to value changes; other change types fall through untouched. Each ID test is
		/// independent, and UpdateLabelTitleText runs after any value change, even if no label ID
		/// matched.
		/// </summary>
		public virtual void ChannelLabelChanged(Object Sender, VStorage.StateVariable sv, eSvChangeType type)
        {
			switch (type)
			{
                case eSvChangeType.eValueChanged:
                    if (sv.ID == (UInt16)MCStateVariables.ChannelLabels.LABELCHAN1)
                    {
                        this.TitleCh1 = sv.GetUnitString(eSvUnits.eUnitEnum);
                    }
                    if (sv.ID == (UInt16)MCStateVariables.ChannelLabels.LABELCHAN2)
                    {
                        this.TitleCh2 = sv.GetUnitString(eSvUnits.eUnitEnum);
                    }
                    if (sv.ID == (UInt16)MCStateVariables.ChannelLabels.LABELCHAN3)
                    {
                        this.TitleCh3 = sv.GetUnitString(eSvUnits.eUnitEnum);
                    }
                    if (sv.ID == (UInt16)MCStateVariables.ChannelLabels.LABELCHAN4)
                    {
                        this.TitleCh4 = sv.GetUnitString(eSvUnits.eUnitEnum);
                    }
					if (sv.ID == (UInt16)MCStateVariables.ChannelLabels.LABELCHAN5)
					{
						this.TitleCh5 = sv.GetUnitString(eSvUnits.eUnitEnum);
					}
					if (sv.ID == (UInt16)MCStateVariables.ChannelLabels.LABELCHAN6)
					{
						this.TitleCh6 = sv.GetUnitString(eSvUnits.eUnitEnum);
					}
					if (sv.ID == (UInt16)MCStateVariables.ChannelLabels.LABELCHAN7)
					{
						this.TitleCh7 = sv.GetUnitString(eSvUnits.eUnitEnum);
					}
					if (sv.ID == (UInt16)MCStateVariables.ChannelLabels.LABELCHAN8)
					{
						this.TitleCh8 = sv.GetUnitString(eSvUnits.eUnitEnum);
					}
					this.UpdateLabelTitleText();
					break;
			}
		}

		/// <summary>
		/// Copies each label's enum text into its title; for non-KV2 nodes TitleCh5 to TitleCh8
		/// keep whatever they held before.
		/// </summary>
		private void SetChannelLabels()
		{
			var channelLabels = (node as CrownMCBase).GetObject((byte)MCPanels.General, (byte)MCObjects.ChannelLabels, (byte)0);
			this.TitleCh1 = channelLabels.StateVariables[0].GetUnitString(eSvUnits.eUnitEnum);
			this.TitleCh2 = channelLabels.StateVariables[1].GetUnitString(eSvUnits.eUnitEnum);
			this.TitleCh3 = channelLabels.StateVariables[2].GetUnitString(eSvUnits.eUnitEnum);
			this.TitleCh4 = channelLabels.StateVariables[3].GetUnitString(eSvUnits.eUnitEnum);
			if (node.ClassID == (UInt16)PrinoMex.ZClassIds.KV2)
			{
				this.TitleCh5 = channelLabels.StateVariables[4].GetUnitString(eSvUnits.eUnitEnum);
				this.TitleCh6 = channelLabels.StateVariables[5].GetUnitString(eSvUnits.eUnitEnum);
				this.TitleCh7 = channelLabels.StateVariables[6].GetUnitString(eSvUnits.eUnitEnum);
				this.TitleCh8 = channelLabels.StateVariables[7].GetUnitString(eSvUnits.eUnitEnum);
			}
		}
		#endregion // Misc Object Members

		#region Designer

		/// <summary>
		/// Disposes the designer's component container, if one was created, before the base form's
		/// own disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a 294 by 23 title label with no state-variable items, DPI-based
		/// scaling, and a form that grows and shrinks with its content.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(294, 23);
			this.lblTitle.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			// 
			// CrownControlFormMCH
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScrollMinSize = new System.Drawing.Size(117, 41);
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(294, 275);
			this.Name = "CrownControlFormMCH";
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion // Designer
	}

	#endregion // CrownControlFormMCH (special base class for MCH)

	// this class "inserts" itself ahead of CyriTix.CrownBaseObj for all our surface features to work
	//  all the overrides are called in this class, and then gets to CyriTix.CrownBaseObj after more specific code is done
	public class CrownMCObj : CyriTix.CrownBaseObj
	{
		#region Constructor(s)

        public CrownMCObj(UInt16 classid, UInt32 address, Object parent)
			: base(classid, address, parent)
		{
		}

		public CrownMCObj(VStorage.Object o)
			: base((TELTANEX.VALRIBEX.Storage.Object)o)
		{
		}

		#endregion // Constructor(s)

		#region Properties (TELTANEX Explorer Handlers)

		/// <summary>
		/// Splits Address into list, type and ordinal bytes and picks the icon from the type byte
		/// alone; types not listed fall back to the base icon.
		/// </summary>
		public override Foundation.eObjectIcons ExplorerIcon
		{
			get
			{
				Byte List, Type, Ord;
                BraveRia.SplitObjectAddress(Address, out List, out Type, out Ord);
                MCObjects obj = (MCObjects)Type;
				switch (obj)
				{
					case MCObjects.AmpOutput:
						return Foundation.eObjectIcons.eoControlBus;
					case MCObjects.AmpThermalLimiter:
						return Foundation.eObjectIcons.eoProcLimiters;
					case MCObjects.AnalogInputObjects:
						return Foundation.eObjectIcons.eoInputs;
					case MCObjects.ChannelLabels:
						return Foundation.eObjectIcons.eoInputs;
					case MCObjects.CobraNetReceive:
						return Foundation.eObjectIcons.eoInputs;
					case MCObjects.CobraNetTransmit:
						return Foundation.eObjectIcons.eoControlBus;
					case MCObjects.CrossoverFilters:
						return Foundation.eObjectIcons.eoProcCrossovers;
					case MCObjects.DelayInput:
						return Foundation.eObjectIcons.eoProcDelays;
					case MCObjects.DelaySpeaker:
						return Foundation.eObjectIcons.eoProcDelays;
					case MCObjects.EQFilters8:
						return Foundation.eObjectIcons.eoProcFilters;
					case MCObjects.FoldbackListenBus:
						return Foundation.eObjectIcons.eoControlBus;
					case MCObjects.InputCompressor:
						return Foundation.eObjectIcons.eoProcCompressors;
					case MCObjects.InputRouter:
						return Foundation.eObjectIcons.eoProcInputRouter;
					case MCObjects.NoiseGeneratorFilters:
						return Foundation.eObjectIcons.eoProcFilters;
					case MCObjects.PeakVoltageLimiter:
						return Foundation.eObjectIcons.eoProcLimiters;
					case MCObjects.ProcessingOutput:
						return Foundation.eObjectIcons.eoControlBus;
					case MCObjects.RMSAveragePowerLimiter:
						return Foundation.eObjectIcons.eoProcLimiters;
					default:
						return base.ExplorerIcon;
				}
			}
		}

		#endregion // Properties

        /// <summary>
        /// Editor form cached for this object; ControlForm_Closed clears it, so the next Edit
        /// builds a new one.
        /// </summary>
        private CrownCommon.CrownControlForm controlForm = null;

        /// <summary>
        /// Chooses the editor from the list byte of the address and creates one only when none is
        /// cached. For Amp and SourceRouting an ordinal of 0 becomes 1, so address ordinal 0 opens
        /// the same form as ordinal 1. If the panel matches no case and nothing is cached, the
        /// proxy is built with a null form.
        /// </summary>
        public override Utilities.FormProxy Edit(FormTypes formType)
        {
            byte List, Type, Ord;
            BraveRia.SplitObjectAddress(this.Address, out List, out Type, out Ord);

            switch ((MCPanels)List)
            {
                case MCPanels.AnalogInputs:
                    if (controlForm == null)
                        controlForm = new MCHInputRoutingAN(this.Node);
                    break;
                case MCPanels.CobraNetInputs:
                    if (controlForm == null)
                        controlForm = new MCHInputRoutingCN(this.Node);
                    break;
                case MCPanels.InputProcessing:
                    if (controlForm == null)
                        controlForm = new MCHInputEQForm(this.Node, Ord);
                    break;
                case MCPanels.SpeakerProcessing:
                    if (controlForm == null)
                        controlForm = new MCHSpkrProcForm(this.Node, Ord);
                    break;
                case MCPanels.Load:
                    if (controlForm == null)
                        controlForm = new MCHLoadForm(this.Node, Ord);
                    break;
                case MCPanels.Foldback:
                    if (controlForm == null)
                        controlForm = new MCHFoldbackCNet(this.Node);
                    break;
                case MCPanels.SignalGenerator:
                    if (controlForm == null)
                        controlForm = new MCHSigGenForm(this.Node);
                    break;
                case MCPanels.General:
                    if (controlForm == null)
                        controlForm = new MCHGeneralForm(this.Node);
                    break;
                case MCPanels.Amp:
                    if (Ord == 0)
                        Ord = 1;
                    if (controlForm == null)
                        controlForm = new MCHAmpForm(this.Node, Ord);
                    break;
                case MCPanels.SourceRouting:
                    if (Ord == 0)
                        Ord = 1;
                    if (controlForm == null)
                        controlForm = new MCHSourceRouting(this.Node, Ord);
                    break;
            }

            // Hooks the close event so the cache is emptied when the user closes the form.
            if (controlForm != null) 
                controlForm.Closed += new EventHandler(this.ControlForm_Closed);

            FormsAvailable forms = new FormsAvailable(1);

            // Identifies the form by node address, virtual device index and this object's address.
            FormId id = new FormId(this.Node.Address, this.VirtualDevice.Index, this.Address);
            
            FormProxy proxy = new FormProxy(controlForm, id, forms, FormTypes.eExplore);

            return (proxy);
        }

        /// <summary>
        /// Unhooks itself from the closing form and drops the cached reference, letting a later
        /// Edit create a fresh form.
        /// </summary>
        private void ControlForm_Closed(object sender, EventArgs e)
        {
            ((CrownCommon.CrownControlForm)sender).Closed -= new EventHandler(this.ControlForm_Closed);
            controlForm = null;
        }


		/// <summary>
		/// For input EQ and crossover objects, attaches FilterTypeChanged to every variable whose
		/// class is the DSP filter type, so type changes update the band's gain and frequency
		/// flags.
		/// </summary>
		public void SetupChangeHandlers()
		{
			if (this.ClassID == (UInt16)MCClassIds.InputEQ || this.ClassID == (UInt16)MCClassIds.CrossoverFilters)
			{
				for (UInt16 ii = 0; ii < this.StateVariables.Collection.Length; ii++)
				{
					VStorage.StateVariable sv = this.StateVariables.Collection[ii];
					if (sv.ClassID == (UInt16)(DSPTypes.FilterType))
						sv.SvChanged += new VStorage.SvChangeHandler(FilterTypeChanged);
				}
			}
		}

		/// <summary>
		/// Puts state variables into buddy groups by class. For classes 16 and 54, variables sit in
		/// bands of six with a role per position, and ID 48 is a lone enable-status buddy. Every
		/// element of the collection is cast to CrownBaseSV.
		/// </summary>
		public void SetupSVBuddies()
		{
			if (this.ClassID == 16 || this.ClassID == 54) //eq filters
			{
				foreach (CrownBaseSV sv in this.StateVariables.Collection)
				{
					if (sv.ID == 48)
					{
						sv.BuddyGroup = BuddyProcessingGroups.eEQBands;
						sv.BudType = BuddyType.eBuddyEnableStatus;
						sv.Buddies = new int[] { 48 };
					}
					else
					{
						//find the class of the buddies by modulus
						sv.BuddyGroup = BuddyProcessingGroups.eEQBands;
						int nBase = (int)sv.ID;
						// Steps down to the start of the band; for ID 15 the loop stops at 12, the
						// same as 15 minus 15 mod 6.
						while ((nBase % 6) != 0)
							nBase--;
						// Class 16 adds ID 48 as a seventh buddy; for ID 15 the list is 12, 13,
						// 14, 15, 16, 17, 48, while class 54 gets only 12 to 17.
						if (this.ClassID == 16) //have buddies plus membership status
						{
							sv.Buddies = new int[7];
							for (int ii = 0; ii < 6; ii++)
								sv.Buddies[ii] = nBase + ii;
							sv.Buddies[6] = 48;
						}
						else //have buddies, but no membership status
						{
							sv.Buddies = new int[6];
							for (int ii = 0; ii < 6; ii++)
								sv.Buddies[ii] = nBase + ii;

						}
						// The position within the band picks the role; for ID 15, 15 mod 6 is 3,
						// giving eBuddyFilterControl.
						switch (sv.ID % 6)
						{
							case 0:
								sv.BudType = BuddyType.eBuddyFilterGain;
								break;
							case 1:
								sv.BudType = BuddyType.eBuddyFilterFC;
								break;
							case 2:
								sv.BudType = BuddyType.eBuddyFilterQ;
								break;
							case 3:
								sv.BudType = BuddyType.eBuddyFilterControl;
								break;
							case 4:
								sv.BudType = BuddyType.eBuddyFilterType;
								break;
							case 5:
								sv.BudType = BuddyType.eBuddyFilterEnable;
								break;
						}
					}
				}
			}
			else if (this.ClassID == (UInt16)MCClassIds.SpeakerProcessingMaster) //speaker processing master
			{
				// Speaker processing master: IDs 0, 1, 2, 5, 6, 7 and 10 share one group, each
				// with its own role; any other ID is reset to no group and null buddies.
				foreach (CrownBaseSV sv in this.StateVariables.Collection)
				{
					sv.BuddyGroup = BuddyProcessingGroups.eProcMaster;
					sv.Buddies = new int[] { 0, 1, 2, 5, 6, 7, 10 };
					switch (sv.ID)
					{
						case 0:
							sv.BudType = BuddyType.eBuddyProcMasterVoltageSetting;
							break;
						case 1:
							sv.BudType = BuddyType.eBuddyProcMasterDelayTarget;
							break;
						case 2:
							sv.BudType = BuddyType.eBuddyProcMasterThermalCapacity;
							break;
						case 5:
							sv.BudType = BuddyType.eBuddyProcMasterThermalHeadroom;
							break;
						case 6:
							sv.BudType = BuddyType.eBuddyProcMasterThermalTimeConstant;
							break;
						case 7:
							sv.BudType = BuddyType.eBuddyProcMasterRMSThreshold;
							break;
						case 10:
							sv.BudType = BuddyType.eBuddyProcMasterDecayRate;
							break;
						default:
							sv.BuddyGroup = BuddyProcessingGroups.eBuddyNone;
							sv.Buddies = null;
							break;
					}
				}
			}
			else if (this.ClassID == (UInt16)MCClassIds.ChannelOutput) //channel output processing
			{
				// Channel output: IDs 0 to 2 (polarity, gain, mute) share one group; other IDs are
				// taken out of any group.
				foreach (CrownBaseSV sv in this.StateVariables.Collection)
				{
					sv.BuddyGroup = BuddyProcessingGroups.eChannelOutput;
					sv.Buddies = new int[] { 0, 1, 2 };
					switch (sv.ID)
					{
						case 0:
							sv.BudType = BuddyType.eBuddyChannelOutputPolarity;
							break;
						case 1:
							sv.BudType = BuddyType.eBuddyChannelOutputGain;
							break;
						case 2:
							sv.BudType = BuddyType.eBuddyChannelOutputMute;
							break;
						default:
							sv.BuddyGroup = BuddyProcessingGroups.eBuddyNone;
							sv.Buddies = null;
							break;
					}
				}
            }
            else if (this.ClassID == (UInt16)MCClassIds.IPLimiters || this.ClassID == (UInt16)MCClassIds.SPLimiters)
            {
                // Input and speaker limiters: IDs 0 and 1 form a limiter group; other IDs get no
                // group and null buddies.
                foreach (CrownBaseSV sv in this.StateVariables.Collection)
                {
                    sv.BuddyGroup = BuddyProcessingGroups.eLimiter;
                    sv.Buddies = new int[] { 0, 1 };
                    switch (sv.ID)
                    {
                        case 0:
                            sv.BudType = BuddyType.eBuddyChannelOutputPolarity;
                            break;
                        case 1:
                            sv.BudType = BuddyType.eLimiterRemoteBypass;
                            break;
                        default:
                            sv.BuddyGroup = BuddyProcessingGroups.eBuddyNone;
                            sv.Buddies = null;
                            break;
                    }
                }
            }
		}


		/// <summary>
		/// Overrides device defaults for a few classes: class 12 sets variables 1 and 2 to 1, while
		/// the speaker processing master and class 56 both set variable 8 to 0.
		/// </summary>
		public void FixupDefaultValues()
		{
			if (this.ClassID == 12)
			{
				this.StateVariables[1].DefaultValue = 1;  //load range target for Lm must not be disabled
				this.StateVariables[2].DefaultValue = 1;  //load range target for Cm must not be disabled
			}
			if (this.ClassID == (UInt16)MCClassIds.SpeakerProcessingMaster)
			{
				this.StateVariables[8].DefaultValue = 0;
			}
			if (this.ClassID == 56)
			{
				this.StateVariables[8].DefaultValue = 0;
			}
		}

		/// <summary>
		/// On a value change of a band's filter type, enables or disables that band's gain and
		/// centre frequency; all other change types are ignored.
		/// </summary>
		private void FilterTypeChanged(Object Sender, VStorage.StateVariable sv, eSvChangeType type)
		{
			switch (type)
			{
				case eSvChangeType.eValueChanged:
					// The type value is cast to a byte before the comparisons below.
					Byte val = (Byte)(sv.Value);
                    // The type variable sits at position 4 of its band, so ID minus 4 is that
                    // band's gain and ID minus 3 its centre frequency, as the layout in
                    // SetupSVBuddies shows.
                    CrownCommon.CrownSV sv_Gain = (CrownCommon.CrownSV)this.StateVariables[(UInt16)(sv.ID - 4)];
                    CrownCommon.CrownSV sv_Fc = (CrownCommon.CrownSV)this.StateVariables[(UInt16)(sv.ID - 3)];
					// When both gain and frequency are device parameters, their flags are left as
					// they are.
					if (sv_Gain.DevParam && sv_Fc.DevParam)
						return;
					// Type 3 or 4 enables gain and disables frequency; 1, 2, 5 or 6 disables both;
					// any other value, such as 0, disables gain and enables frequency.
					if (val == 3 || val == 4) //enable gain svs
					{
						sv_Gain.SVFlags &= ~SVFLAGS.eDisabled;
						sv_Fc.SVFlags |= SVFLAGS.eDisabled;
					}
					else if (val == 1 || val == 2 || val == 5 || val == 6) //fixed gain and phase
					{
						sv_Gain.SVFlags |= SVFLAGS.eDisabled;
						sv_Fc.SVFlags |= SVFLAGS.eDisabled;
					}
					else
					{
						sv_Gain.SVFlags |= SVFLAGS.eDisabled;
						sv_Fc.SVFlags &= ~SVFLAGS.eDisabled;

					}
					// Both notifications fire after both flags are set, so listeners see the pair
					// in its final state.
					sv_Gain.FireAppNotification(null, eSvChangeType.eFlagsChanged);
					sv_Fc.FireAppNotification(null, eSvChangeType.eFlagsChanged);
					break;
				default:
					break;

			}
		}

        // use this to handle spcial cases that system monitor produces
        // this is not called for normal driver requests and sets
        public override void ReceiveMultiSvSet(Foundation.Interfaces.SV_DATA_VAL[] SVs)
        {
            // The base handles the whole set first; the loop below only corrects values already
            // stored.
            base.ReceiveMultiSvSet(SVs);

            if (this.ClassID == (UInt16)MMClasses.System)
            {
                foreach (Foundation.Interfaces.SV_DATA_VAL sv in SVs)
                {
                    // Only entries whose IDs fall in the inclusive range of the four thermal mute
                    // status variables and that arrive typed as messages are converted.
                    if ((sv.ID >= (UInt16)SSStateVariables.IPThermalMuteStatus_1 && sv.ID <= (UInt16)SSStateVariables.IPThermalMuteStatus_4))
                    {
                        if (sv.Type == eSvValueTypes.eSvMessage)
                        {
                            // normally the state var value is a UInt32, but driver will send a string
                            // and happily do so for each sv in this set
                            // note that this does not happen is tools set this value
                            VStorage.StateVariable G_SV = this.StateVariables[sv.ID];
                            // Converts the stored value to a byte and writes it back;
                            // Convert.ToByte throws if that value is text that isn't a number or a
                            // number above 255.
                            G_SV.Value = Convert.ToByte(G_SV.Value);
                        }
                    }
                }
            }
        }

    }
}
