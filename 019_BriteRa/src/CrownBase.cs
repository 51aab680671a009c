/*
 * Models a two-channel networked amplifier node on top of CrownNode and IChannelInfo, mostly by
 * tying fixed state variable IDs to behavior. InitializeNodeManager runs the base setup and then
 * hooks change and value-transform handlers onto specific SVs. SetupSVBuddies fills in Buddies,
 * BuddyGroup and BudType so that EQ, compressor, limiter, trim and input-gain SVs are linked in
 * groups. InitializeGroupingWizard builds the channel table, and MutePrim writes the same mute
 * SVs, so the two must stay in step. The listen bus works across nodes: a local write of SV 501
 * broadcasts a command, and Execute on each other node of the same group clears its own 501.
 * Preset, help-file and form lookups change with the IsItech, IsPipLite, IsPipUSP3 and IsCobraNet
 * flags.
 */
#region Using Directives

using System;
using System.CodeDom;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Crown.Cobranet;
using CyriTix;
using CrownDRADETIACommon;
using DRADETIACommon;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.Storage;
using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.FormsAndControls.StateVariables;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Utilities;
using Orpheus.Client.Netscan;
using Utilities;
using Raize.CodeSiteLogging;
using IChannelInfo = Foundation.Interfaces.Storage.IChannelInfo;
using NetworkTransport = CrownDRADETIACommon.NetworkTransport;

#endregion

namespace BriteRa
{
    /// <summary>
    /// Reports a fixed two channels, and every per-channel table below (mute, solo, user labels,
    /// grouping wizard) handles only channel numbers 1 and 2.
    /// </summary>
    public class CrownBase : CrownNode, IChannelInfo
    {
        #region CrownBase

        /// <summary>
        /// Used when the node is built from a live address. Both constructors create formManager,
        /// so FormFactory can hand non-base forms to it whichever way the node was built.
        /// </summary>
        public CrownBase(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
            formManager = new CrownFormManager(this);
        }

        /// <summary>
        /// Same as the first constructor, except that an XmlTextReader goes to the base in place of
        /// the startup flag.
        /// </summary>
        public CrownBase(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
            formManager = new CrownFormManager(this);
        }

        /// <summary>
        /// The Contains guard makes the method idempotent: a second call, or an SV 9 that already
        /// exists, leaves the collection unchanged rather than adding a duplicate ID.
        /// </summary>
        protected void AddReturnToDefaultsSV()
        {
            // This adds a "return to defaults" SV for DSP products
            if (!NodeManager.StateVariables.Contains(9))
            {
                // The SV is created volatile, and below it is marked momentary and excluded from
                // serialization, so its value is not carried along with saved node data.
                CrownBaseSV SV = AddNewSV(NodeManager, 9, 0x200, "Return to Defaults", eSvValueTypes.UInt8,
                    SVFLAGS.VOLATILE, (byte)0, (byte)1, (byte)0);
                SV.Momentary = true;
                SV.SVSerializable = false;
            }
        }

        #endregion CrownBase
        #region Properties

        [Browsable(false)]
        public override int NumberOfChannels
        {
            get { return 2; }
        }

        #endregion Properties

        #region Initialization

        /// <summary>
        /// The handlers are attached only after base.InitializeNodeManager has run. SVs 101, 501,
        /// 802 and 803 are read through the indexer without a Contains check, unlike 14340 to
        /// 14342, so they must be present whenever their branch is taken.
        /// </summary>
        public override void InitializeNodeManager(bool online)
        {
            base.InitializeNodeManager(online);

            if (!IsItech)
            {
                NodeManager.StateVariables[101].SvChanged += CrownBase_AmplifierTypeSvChanged;
            }
            // Each of the three SVs that is present gets the same handler. That handler re-reads
            // all three values on every write, so the order in which they arrive does not matter.
            if (NodeManager.StateVariables.Contains(14340))
            {
                NodeManager.StateVariables[14340].SvChanged += CrownBase_CobraNetVersionSvChanged;
            }

            if (NodeManager.StateVariables.Contains(14341))
            {
                NodeManager.StateVariables[14341].SvChanged += CrownBase_CobraNetVersionSvChanged;
            }

            if (NodeManager.StateVariables.Contains(14342))
            {
                NodeManager.StateVariables[14342].SvChanged += CrownBase_CobraNetVersionSvChanged;
            }

            // Only listen-bus-capable variants (IsPipUSP3 without IsCobraNet, or IsPipLite) watch
            // SV 501. Execute uses this same condition, so a change to one must be made in both.
            if ((IsPipUSP3 && !IsCobraNet) || IsPipLite)
            {
                NodeManager.StateVariables[501].SvChanged += CrownBase_ListenBusSvChanged;
            }

            // Both branches attach the same transform to 802 and 803. The transform rejects any
            // write that would put 803 at or above 802.
            if (IsItech)
            {
                NodeManager.StateVariables[802].ValueTransformEvent += LineVoltageThresholdValueTransformEvent;
                NodeManager.StateVariables[803].ValueTransformEvent += LineVoltageThresholdValueTransformEvent;
            }
            else
            {
                NodeManager.StateVariables[802].ValueTransformEvent += LineVoltageThresholdValueTransformEvent;
                NodeManager.StateVariables[803].ValueTransformEvent += LineVoltageThresholdValueTransformEvent;
            }

            SendFlagsToDevice = false;
        }

        /// <summary>
        /// This function just turns off the audio out the speakers. It send a message to all servers
        /// that it is a listenbus enable and it will just turn off your audio out speakers.
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="sv"></param>
        /// <param name="type"></param>
        private void CrownBase_ListenBusSvChanged(object Sender, StateVariable sv, eSvChangeType type)
        {
            // Acts only on written changes, and only when the new value is 1. Clearing 501 to 0,
            // whether locally or from Execute, broadcasts nothing, so the clears on other nodes do
            // not trigger further broadcasts. The value is unboxed as a byte, so SV 501 must hold
            // a boxed byte.
            if (type == eSvChangeType.SVCT_Written)
            {
                if ((byte)sv.Value == 1)
                {
                    CodeSiteProxy.SendFmtMsg("Send listen bus from Name={0} Address={1} to {2}", new object[] { this.Name, this.Address, this.GroupPath });

                    // Every node gets ListenBusEnable with this group path and this node as the
                    // sender. Execute then clears SV 501 on the other devices of the group.
                    SendCommandAll("ListenBusEnable", JustGroupPath, this);
                }
            }
        }

        /// <summary>
        /// Handles the ListenBusEnable broadcast itself: args[0] is the sender's group path and
        /// args[1] is the sending node. Any other command falls through to the base.
        /// </summary>
        public override bool Execute(string cmd, params object[] args)
        {
            if (cmd.Equals("ListenBusEnable"))
            {
                if ((IsPipUSP3 && !IsCobraNet) || IsPipLite)
                {
                    // Only the other nodes in the sender's group clear their listen bus. The write
                    // and notification go through FireChangeNotification.
                    if (JustGroupPath.Equals((string)args[0]) && args[1] != this)
                    {
                        NodeManager.StateVariables[501].Value = 0;
                        NodeManager.StateVariables[501].FireChangeNotification(null, eSvChangeType.SVCT_Written);
                        CodeSiteProxy.SendFmtMsg("Disable listen bus on Name={0} Address={1}", new object[] { this.Name, this.Address });
                    }
                }

                // True is returned for ListenBusEnable even when this variant has no listen bus,
                // so the command is never passed to the base.
                return true;
            }

            return base.Execute(cmd, args);
        }

        /// <summary>
        /// all compressors on channel one and two share the same buddies. We're going to put an svset for each
        /// sv here so that if one is changed, they all change. This is for the Compressor GUI
        /// </summary>
        /// <param name="sv"></param>
        protected void SetupCompressorBuddies(CrownBaseSV sv)
        {
            // Each channel has one four-member set: 2090, 2091, 2092 and 2095, or 3090 to 3095 in
            // the same pattern. Every member gets the same array but a different BudType. IDs that
            // SetupSVBuddies's 2090–2097 range lets through but that are not listed here, such as
            // 2093, fall to default and are left unchanged.
            switch (sv.ID)
            {
                case 2090:
                    sv.Buddies = new[] { 2090, 2091, 2092, 2095 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllCompressor;
                    sv.BudType = BuddyType.Threshold;
                    break;

                case 2091:
                    sv.Buddies = new[] { 2090, 2091, 2092, 2095 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllCompressor;
                    sv.BudType = BuddyType.State;
                    break;

                case 2092:
                    sv.Buddies = new[] { 2090, 2091, 2092, 2095 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllCompressor;
                    sv.BudType = BuddyType.AttackTime;
                    break;

                case 2095:
                    sv.Buddies = new[] { 2090, 2091, 2092, 2095 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllCompressor;
                    sv.BudType = BuddyType.Ratio;
                    break;

                case 3090:
                    sv.Buddies = new[] { 3090, 3091, 3092, 3095 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllCompressor;
                    sv.BudType = BuddyType.Threshold;
                    break;

                case 3091:
                    sv.Buddies = new[] { 3090, 3091, 3092, 3095 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllCompressor;
                    sv.BudType = BuddyType.State;
                    break;

                case 3092:
                    sv.Buddies = new[] { 3090, 3091, 3092, 3095 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllCompressor;
                    sv.BudType = BuddyType.AttackTime;
                    break;

                case 3095:
                    sv.Buddies = new[] { 3090, 3091, 3092, 3095 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllCompressor;
                    sv.BudType = BuddyType.Ratio;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// all limiter on channel one and two share the same buddies. We're going to put an svset for each
        /// sv here so that if one is changed, they all change. This is for the Limiter GUI
        /// </summary>
        /// <param name="sv"></param>
        protected void SetupLimiterBuddies(CrownBaseSV sv)
        {
            // Limiters come in threshold/state pairs (x120/x121, x130/x131, x140/x141) for both
            // channels. Each pair is its own buddy array, so a change reaches only its partner.
            // Other IDs in the 2120–2143 range are left unchanged.
            switch (sv.ID)
            {
                case 2120:
                    sv.Buddies = new[] { 2120, 2121 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllLimiter;
                    sv.BudType = BuddyType.Threshold;
                    break;

                case 2121:
                    sv.Buddies = new[] { 2120, 2121 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllLimiter;
                    sv.BudType = BuddyType.State;
                    break;

                case 2130:
                    sv.Buddies = new[] { 2130, 2131 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllLimiter;
                    sv.BudType = BuddyType.Threshold;
                    break;

                case 2131:
                    sv.Buddies = new[] { 2130, 2131 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllLimiter;
                    sv.BudType = BuddyType.State;
                    break;

                case 2140:
                    sv.Buddies = new[] { 2140, 2141 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllLimiter;
                    sv.BudType = BuddyType.Threshold;
                    break;

                case 2141:
                    sv.Buddies = new[] { 2140, 2141 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllLimiter;
                    sv.BudType = BuddyType.State;
                    break;

                case 3120:
                    sv.Buddies = new[] { 3120, 3121 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllLimiter;
                    sv.BudType = BuddyType.Threshold;
                    break;

                case 3121:
                    sv.Buddies = new[] { 3120, 3121 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllLimiter;
                    sv.BudType = BuddyType.State;
                    break;

                case 3130:
                    sv.Buddies = new[] { 3130, 3131 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllLimiter;
                    sv.BudType = BuddyType.Threshold;
                    break;

                case 3131:
                    sv.Buddies = new[] { 3130, 3131 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllLimiter;
                    sv.BudType = BuddyType.State;
                    break;

                case 3140:
                    sv.Buddies = new[] { 3140, 3141 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllLimiter;
                    sv.BudType = BuddyType.Threshold;
                    break;

                case 3141:
                    sv.Buddies = new[] { 3140, 3141 };
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllLimiter;
                    sv.BudType = BuddyType.State;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Channel 1 input EQ is SVs 5000 to 5159, which is sixteen filter blocks of ten SVs. Only
        /// these blocks and channel 2's 5280 to 5439 get the extra driver-compensation buddy.
        /// </summary>
        private bool IsChannel1InputEQSV(StateVariable sv)
        {
            return ((sv.ID >= 5000) && (sv.ID < 5160));
        }

        private bool IsChannel2InputEQSV(StateVariable sv)
        {
            return ((sv.ID >= 5280) && (sv.ID < 5440));
        }

        /// <summary>
        /// all EQs have the same buddies so that if one is changed, they all change.
        /// </summary>
        /// <param name="sv"></param>
        protected void SetupEQBuddies(CrownBaseSV sv)
        {
            // EQ SVs come in blocks of ten. Only offsets 0 to 4 and 6 get buddies; offsets 5, 7, 8
            // and 9 return unchanged. For example, SV 5023 is offset 3 in the block that starts at
            // 5020.
            if (sv.ID % 10 < 5 || sv.ID % 10 == 6)
            {
                //get the first sv of the filter since we're going to tell
                // it how to find each sv for q type, gain type. Cutoff, slope
                ushort firstFilterSvid = (ushort)(sv.ID - sv.ID % 10);

                //find the class of the V sv. If this is a FilterSet, then we know that this is a Parametric EQ
                //and we need to setup the buddies a certain way
                //If it's a BQ or BQBLM filter set, then we need to setup the buddies differently
                ushort classOfVSV = NodeManager.StateVariables[(ushort)(firstFilterSvid + 4)].ClassID;

                // The block's kind comes from the class of its offset-4 SV (5024 in the example),
                // not from this SV's own class. If that class is none of 641, 642 or 643, the SV
                // is left unchanged. The lookup must find an SV, or reading ClassID fails.
                if (classOfVSV == 641)
                {
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllEqualizerPara;

                    //now setup the buddy array to contain the right buddies
                    if ((IsChannel1InputEQSV(sv) || IsChannel2InputEQSV(sv)))
                    {
                        //we have 7 buddies in the array for driver compensation
                        sv.Buddies = new int[7];
                    }
                    else
                    {
                        //we only have 6 buddies in the array
                        sv.Buddies = new int[6];
                    }

                    // Buddies are offsets 0 to 4 and then offset 6. For SV 5023 this gives 5020,
                    // 5021, 5022, 5023, 5024, 5026, and 2060 in the seventh slot because 5020 is a
                    // channel 1 input block. Arrays for other blocks stop at six entries.
                    for (int buddy = 0; buddy < 5; buddy++)
                    {
                        sv.Buddies[buddy] = firstFilterSvid + buddy;
                    }

                    sv.Buddies[5] = firstFilterSvid + 6;

                    //setup driver comp buddy here
                    if (IsChannel1InputEQSV(sv))
                    {
                        sv.Buddies[6] = 2060;
                    }
                    else if (IsChannel2InputEQSV(sv))
                    {
                        sv.Buddies[6] = 3060;
                    }

                    // BudType is chosen from this SV's own class ID. An unlisted class keeps the
                    // group and buddy array but sets no BudType.
                    switch (sv.ClassID)
                    {
                        case 641:
                            sv.BudType = BuddyType.ParametricType;
                            break;

                        case 512:
                            sv.BudType = BuddyType.Threshold;
                            break;

                        case 587:
                            sv.BudType = BuddyType.QType;
                            break;

                        case 589:
                            sv.BudType = BuddyType.ParametricDriverType;
                            break;

                        case 588:
                            sv.BudType = BuddyType.GainType;
                            break;

                        case 668:
                            sv.BudType = BuddyType.DriverType;
                            break;

                        default:
                            break;
                    }
                }
                else if (classOfVSV == 642)
                {
                    //here, we'll setup the buddies. Since we're working with a BQ filter, then the only
                    //buddies are the V, cutoff, slope. The other info is the same as the above buddy.
                    ushort startingSVID = firstFilterSvid;

                    sv.BuddyGroup = BuddyProcessingGroups.SVAllEqualizerBQ;

                    //now setup the buddy array to contain the right buddies
                    //we have 7 buddies in the array
                    sv.Buddies = new int[7];
                    // A BQ set spans two blocks twenty IDs apart, using offsets 0, 1 and 4 of
                    // each. For a set starting at 5160 the array is 5160, 5161, 5164, 5180, 5181,
                    // 5184, then 2166.
                    sv.Buddies[0] = startingSVID;
                    sv.Buddies[1] = startingSVID + 1;
                    sv.Buddies[2] = startingSVID + 4;
                    sv.Buddies[3] = startingSVID + 20;
                    sv.Buddies[4] = startingSVID + 21;
                    sv.Buddies[5] = startingSVID + 24;

                    // Only sets that start at 5160 or 5170 get 2166 as the trim buddy. Every other
                    // start gets 3166, so a new BQ range for the first channel has to be added
                    // here.
                    if ((startingSVID == 5160) || (startingSVID == 5170))
                    {
                        sv.Buddies[6] = 2166;
                    }
                    else
                    {
                        sv.Buddies[6] = 3166;
                    }

                    switch (sv.ClassID)
                    {
                        case 512:
                            sv.BudType = BuddyType.BQCutoff;
                            break;

                        case 587:
                            sv.BudType = BuddyType.BQV;
                            break;

                        case 642:
                            sv.BudType = BuddyType.BQSlopeType;
                            break;

                        default:
                            // An SV of any other class in a BQ block loses its buddy group and
                            // array completely, even though they were assigned just above.
                            sv.BuddyGroup = BuddyProcessingGroups.None;
                            sv.Buddies = null;
                            break;
                    }
                }
                else if (classOfVSV == 643)
                {
                    // here, we'll setup the buddies. Since we're working with a BQBLM filter, then the only
                    // buddies are the V, cutoff, slope. The other info is the same as the above buddy.
                    ushort firstBQSvid = (ushort)(firstFilterSvid - 20);

                    // The BQBLM block is the second half of a BQ pair. Stepping back twenty IDs
                    // gives the same seven-entry array as its BQ partner: SV 5183 yields block
                    // 5180, then 5160, then 5160, 5161, 5164, 5180, 5181, 5184, 2166.
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllEqualizerBQ;

                    //now setup the buddy array to contain the right buddies
                    //we have 7 buddies in the array
                    sv.Buddies = new int[7];
                    sv.Buddies[0] = firstBQSvid;
                    sv.Buddies[1] = firstBQSvid + 1;
                    sv.Buddies[2] = firstBQSvid + 4;
                    sv.Buddies[3] = firstBQSvid + 20;
                    sv.Buddies[4] = firstBQSvid + 21;
                    sv.Buddies[5] = firstBQSvid + 24;

                    if ((firstBQSvid == 5160) || (firstBQSvid == 5170))
                    {
                        sv.Buddies[6] = 2166;
                    }
                    else
                    {
                        sv.Buddies[6] = 3166;
                    }

                    switch (sv.ClassID)
                    {
                        case 512:
                            sv.BudType = BuddyType.BQBLMCutoff;
                            break;

                        case 587:
                            sv.BudType = BuddyType.BQBLMV;
                            break;

                        case 643:
                            sv.BudType = BuddyType.BQBLMSlopeType;

                            break;

                        default:
                            sv.BuddyGroup = BuddyProcessingGroups.None;
                            sv.Buddies = null;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks every SV in ID order and casts each to CrownBaseSV, so an SV of any other type
        /// stops the loop with a cast exception. The ID ranges do not overlap, so at most one
        /// branch sets up each SV.
        /// </summary>
        protected override void SetupSVBuddies()
        {
            //setup our EQ buddies here
            foreach (CrownBaseSV sv in NodeManager.StateVariables.IDOrderedCollection)
            {
                if ((sv.ID >= 5000) && (sv.ID <= 5636))
                {
                    // setup our EQ buddies
                    SetupEQBuddies(sv);
                }

                if ((sv.ID >= 2090 && sv.ID <= 2097) ||
                    (sv.ID >= 3090 && sv.ID <= 3097)
                    )
                {
                    SetupCompressorBuddies(sv);
                }

                if ((sv.ID >= 2120 && sv.ID <= 2143) ||
                    (sv.ID >= 3120 && sv.ID <= 3143)
                    )
                {
                    SetupLimiterBuddies(sv);
                }

                // Trim SVs get a group and type but no Buddies array of their own. They are
                // reached as the seventh buddy of the BQ arrays.
                if (sv.ID == 2166 || sv.ID == 3166)
                {
                    // this is for trim
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllEqualizerBQ;
                    sv.BudType = BuddyType.TrimSV;
                }

                // Input gain is linked only to itself. It appears as the seventh buddy of the
                // channel's parametric input EQ arrays.
                if (sv.ID == 2060 || sv.ID == 3060)
                {
                    sv.BuddyGroup = BuddyProcessingGroups.SVAllEqualizerPara;
                    sv.BudType = BuddyType.InputGain;
                    sv.Buddies = new int[1];
                    sv.Buddies[0] = sv.ID;
                }
            }
        }

        protected override void InitializeGroupingWizard()
        {
            // The table is cleared first, so calling this again rebuilds the channels instead of
            // adding duplicates.
            NodeManager.ChannelTable.Clear();

            string input1Tag = "Input 1";
            string input2Tag = "Input 2";
            string output1Tag = "Output 1";
            string output2Tag = "Output 2";

            // add the channel names to the route type
            NodeManager.ChannelTable.Add(new Channel(input1Tag, 1, eChannelType.input));
            NodeManager.ChannelTable.Add(new Channel(input2Tag, 2, eChannelType.input));
            NodeManager.ChannelTable.Add(new Channel(output1Tag, 1, eChannelType.output));
            NodeManager.ChannelTable.Add(new Channel(output2Tag, 2, eChannelType.output));

            // IsItech nodes mute inputs through 1041/1051. Other variants use 2071/3071, matching
            // the SVs that MutePrim writes.
            if (IsItech)
            {
                AddChannelSV(1041, 1, eChannelType.input, eChannelSvType.Mute);
                AddChannelSV(1051, 2, eChannelType.input, eChannelSvType.Mute);
            }
            else
            {
                if (!IsPipLite)
                {
                    AddChannelSV(2070, 1, eChannelType.input, eChannelSvType.Preset);
                    AddChannelSV(3070, 2, eChannelType.input, eChannelSvType.Preset);
                }
                AddChannelSV(2071, 1, eChannelType.input, eChannelSvType.Mute);
                AddChannelSV(3071, 2, eChannelType.input, eChannelSvType.Mute);
            }

            AddChannelSV(1020, 1, eChannelType.input, eChannelSvType.Level);
            AddChannelSV(1030, 2, eChannelType.input, eChannelSvType.Level);

            if (!IsPipLite)
            {
                AddChannelSV(2081, 1, eChannelType.input, eChannelSvType.Enable);
                AddChannelSV(3081, 2, eChannelType.input, eChannelSvType.Enable);
            }

            AddChannelSV(2161, 1, eChannelType.output, eChannelSvType.Mute);
            AddChannelSV(3161, 2, eChannelType.output, eChannelSvType.Mute);

            AddChannelSV(2173, 1, eChannelType.output, eChannelSvType.Level);
            AddChannelSV(3173, 2, eChannelType.output, eChannelSvType.Level);

            // IsPipLite registers 2070/3070 as the output preset. Other non-IsItech variants
            // registered those same SVs as the input preset above and use 2160/3160 for the output
            // preset.
            if (IsPipLite)
            {
                AddChannelSV(2070, 1, eChannelType.output, eChannelSvType.Preset);
                AddChannelSV(3070, 2, eChannelType.output, eChannelSvType.Preset);
            }
            else
            {
                AddChannelSV(2160, 1, eChannelType.output, eChannelSvType.Preset);
                AddChannelSV(3160, 2, eChannelType.output, eChannelSvType.Preset);

                AddChannelSV(2080, 1, eChannelType.output, eChannelSvType.Enable);
                AddChannelSV(3080, 2, eChannelType.output, eChannelSvType.Enable);
            }
        }

        #endregion Initialization

        #region Methods

        // Virtual Channels
        public override string UpdateChannelName(int channelNumber, string newChannelName)
        {
            // The channel number is ignored and the name is returned unchanged, so no per-channel
            // renaming is stored here.
            return newChannelName;
        }

        private void CrownBase_CobraNetVersionSvChanged(object Sender, StateVariable sv, eSvChangeType type)
        {
            // Subscribed to each of 14340, 14341 and 14342. The check runs only once all three
            // read as nonzero, so the first one or two writes, while the others are still 0, do
            // nothing.
            if (type == eSvChangeType.SVCT_Written)
            {
                try
                {
                    // read the OEM id, model id and firmware version of the CobraNet interface
                    uint oemID = (uint)NodeManager.StateVariables[14340].Value;
                    uint modelID = (uint)NodeManager.StateVariables[14341].Value;
                    uint firmwareVersion = (uint)NodeManager.StateVariables[14342].Value;

                    if ((oemID != 0) && (modelID != 0) && (firmwareVersion != 0))
                    {
                        this.CheckCobraNetVersion(oemID, modelID, firmwareVersion);
                    }
                }
                catch (Exception ex)
                {
                    CodeSiteProxy.SendException(ex);
                }
            }
        }

        private void CrownBase_AmplifierTypeSvChanged(object Sender, StateVariable sv, eSvChangeType type)
        {
            // The ID check also guards against the handler being attached to another SV. A written
            // unit string of two or more characters resets ProductIndex to 0; a shorter string
            // leaves it unchanged.
            if ((type == eSvChangeType.SVCT_Written) && (sv.ID == 101))
            {
                // Just want to get the string of the version
                string easyVersion = sv.GetUnitString(eSvUnits.None, null, false);

                if (easyVersion.Length >= 2)
                {
                    ProductIndex = 0;
                }
            }
        }

        public void CheckPIPFilterSlot(ushort svid)
        {
            const ushort ONSET = 5;

            byte value = 0;

            //  if it's not one of the first five, then we don't want to do this because the
            //  slot is already pre-filled with the right information
            if ((ushort)(svid % 10) >= ONSET)
            {
                return;
            }

            //  ok, we'll get the slope type sv of this filter. Then we set its slot
            //  depending on the range the filter is in
            ushort filterIndex = (ushort)((svid - (svid % 5)) + 5);

            // These ranges are checked against the offset-5 SV. A filterIndex that matches no
            // range leaves value at 0.
            if (filterIndex >= 5005 && filterIndex <= 5155)
            {
                value = 3;
            }
            else if (filterIndex >= 5165 && filterIndex <= 5195)
            {
                value = 7;
            }
            else if (filterIndex >= 5205 && filterIndex <= 5275)
            {
                value = 9;
            }
            else if (filterIndex >= 5285 && filterIndex <= 5435)
            {
                value = 4;
            }
            else if (filterIndex >= 5445 && filterIndex <= 5475)
            {
                value = 8;
            }
            else if (filterIndex >= 5485 && filterIndex <= 5555)
            {
                value = 10;
            }
            else if (filterIndex >= 5565 && filterIndex <= 5595)
            {
                value = 5;
            }
            else if (filterIndex >= 5605 && filterIndex <= 5635)
            {
                value = 6;
            }

            // check that our sv hasn't been deleted...
            if ((NodeManager == null) || (NodeManager.StateVariables == null) ||
                (NodeManager.StateVariables[filterIndex] == null))
            {
                return;
            }

            // check if value does not equal previous value
            if ((byte)NodeManager.StateVariables[filterIndex].Value != value)
            {
                NodeManager.StateVariables[filterIndex].Value = value;
                NodeManager.StateVariables[filterIndex].FireChangeNotification(null, eSvChangeType.SVCT_Written);
            }
        }

        protected override void ProcessSVBeforeAdding(CrownSV sv)
        {
            // The base processing runs first, and these adjustments are made afterwards.
            base.ProcessSVBeforeAdding(sv);

            // Every SV marked DevParam becomes volatile, whatever flags it was defined with.
            if (((CrownBaseSV)sv).DevParam)
            {
                ((CrownBaseSV)sv).SVFlags |= SVFLAGS.VOLATILE;
            }
            // SVs 3040 and 3042 get both their default and their current value set to 1 before
            // they are added.
            if (sv.ID == 3042 || sv.ID == 3040)
            {
                sv.DefaultValue = 1;
                sv.Value = 1;
            }
        }

        public override FormProxy FormFactory(FormId FormId, FormTypes formType)
        {
            // FormId is cast to IQNetAddress, and its obj field selects the form. Any FormId of
            // another type fails here.
            uint Addr = ((IQNetAddress)FormId).obj;

            // The base unit gets a new BriteRaForm on each call, with its Closed event hooked to
            // ProductFormClosed. Every other address goes to formManager.
            if (Addr == NodeAddressing.BASE_UNIT)
            {
                ProductForm = new BriteRaForm(this, formType);
                ProductForm.Closed += base.ProductFormClosed;
                FormsAvailable = new FormsAvailable((byte)Crown.CrownFormAvailable.BaseGuiAvailable);
                return new FormProxy(ProductForm, FormId, FormsAvailable, formType);
            }
            return formManager.GetFormProxy(((IQNetAddress)FormId).obj);
        }

        protected override bool NodeSupportsCurrentPreset
        {
            get
            {
                // Example: "2.0.8" becomes 2, 0 and 8, which is below 2.0.9, so false. "2.1.0"
                // gives true. An empty SoftwareVersion splits into one empty part, skips the
                // comparison and gives true.
                string[] dspVersion = NodeManager.SoftwareVersion.Split('.');

                // Versions below 2.0.9 (major, then minor, then build) have no current preset.
                // Each part must fit a byte, and a version string with fewer than three
                // dot-separated parts throws an exception here.
                if (((dspVersion != null) && (dspVersion[0] != "")) && (new Version(Convert.ToByte(dspVersion[0]),
                    Convert.ToByte(dspVersion[1]), Convert.ToByte(dspVersion[2])) < new Version(2, 0, 9)))
                {
                    return false;
                }

                return true;
            }
        }

        protected override void InitializeDeviceSpecificFaults()
        {
            // Adds the device's faults by code with the state each one raises, then lets the base
            // add its own. Code 27 is the only entry that passes an extra byte, 13.
            CrownFaults.Add(new CrownNodeFaultAttribute(1, "Ch 1 Thermal Above Limit",
                enDeviceState.DS_HARDWARE_WARNING));

            CrownFaults.Add(new CrownNodeFaultAttribute(2, "Ch 2 Thermal Above Limit",
                enDeviceState.DS_HARDWARE_WARNING));

            CrownFaults.Add(new CrownNodeFaultAttribute(3, "Ch 1 Input Clip",
                enDeviceState.DS_SIGNAL_WARNING));

            CrownFaults.Add(new CrownNodeFaultAttribute(4, "Ch 2 Input Clip",
                enDeviceState.DS_SIGNAL_WARNING));

            CrownFaults.Add(new CrownNodeFaultAttribute(5, "Ch 1 Fault Error",
                enDeviceState.DS_SIGNAL_ERROR));

            CrownFaults.Add(new CrownNodeFaultAttribute(6, "Ch 2 Fault Error",
                enDeviceState.DS_SIGNAL_ERROR));

            CrownFaults.Add(new CrownNodeFaultAttribute(7, "Ch 1 Load Below Limit",
                enDeviceState.DS_HARDWARE_WARNING));

            CrownFaults.Add(new CrownNodeFaultAttribute(8, "Ch 2 Load Below Limit",
                enDeviceState.DS_HARDWARE_WARNING));

            CrownFaults.Add(new CrownNodeFaultAttribute(9, "Ch 1 Load Above Limit",
                enDeviceState.DS_HARDWARE_WARNING));

            CrownFaults.Add(new CrownNodeFaultAttribute(10, "Ch 2 Load Above Limit",
                enDeviceState.DS_HARDWARE_WARNING));

            CrownFaults.Add(new CrownNodeFaultAttribute(11, "Line Voltage Below Limit",
                enDeviceState.DS_HARDWARE_WARNING));

            CrownFaults.Add(new CrownNodeFaultAttribute(12, "Line Voltage Above Limit",
                enDeviceState.DS_HARDWARE_WARNING));

            CrownFaults.Add(new CrownNodeFaultAttribute(27, "Max Workload Reached",
                enDeviceState.DS_HARDWARE_WARNING, (byte)13));

            base.InitializeDeviceSpecificFaults();
        }

        [Browsable(false)]
        public override bool NodeSupportsSlope
        {
            get
            {
                // Returns true if the device is supporting capture and recall of slope EQ
                string[] dspVersion = NodeManager.SoftwareVersion.Split('.');

                if (((dspVersion != null) && (dspVersion[0] != "")) && (new Version(Convert.ToByte(dspVersion[0]),
                    Convert.ToByte(dspVersion[1]), Convert.ToByte(dspVersion[2])) < new Version(2, 0, 5)))
                {
                    return false;
                }

                return true;
            }
        }

        // These slope functions really only apply to parametric EQ. We need it for the old PIPSLHF and we
        // also need it for consistency. They don't break anything though on BQ. It will just say
        // that it supports slope. Right now, it says if you have the right software, it will
        // support slope.
        public override ushort GetSlopeSVIDForFilterTypeSVID(ushort svid)
        {
            // this is a simple function. All slope svids are:
            // type + 2.
            return (ushort)(svid + 2);
        }

        /// <summary>
        /// Example: slope SV 5004 maps to Q SV 5000. ushort arithmetic is unchecked, so an input
        /// below 4 wraps around.
        /// </summary>
        public override ushort GetQSVIDForSlopeSVID(ushort svid)
        {
            // if we find the slope svid here, all q svids are going to be 4 less
            return (ushort)(svid - 4);
        }

        // these functions are for the new MixBlock.
        private void MutePrim(int number, eChannelType type, byte muteValue)
        {
            if (type == eChannelType.input && number == 1)
            {
                if (IsItech)
                {
                    NodeManager.StateVariables[1041].Value = muteValue;
                    NodeManager.StateVariables[1041].FireChangeNotification(null, eSvChangeType.SVCT_Written);
                }
                else
                {
                    NodeManager.StateVariables[2071].Value = muteValue;
                    NodeManager.StateVariables[2071].FireChangeNotification(null, eSvChangeType.SVCT_Written);
                }
            }
            else if (type == eChannelType.input && number == 2)
            {
                if (IsItech)
                {
                    NodeManager.StateVariables[1051].Value = muteValue;
                    NodeManager.StateVariables[1051].FireChangeNotification(null, eSvChangeType.SVCT_Written);
                }
                else
                {
                    NodeManager.StateVariables[3071].Value = muteValue;
                    NodeManager.StateVariables[3071].FireChangeNotification(null, eSvChangeType.SVCT_Written);
                }
            }
            else if (type == eChannelType.output && number == 1)
            {
                NodeManager.StateVariables[2161].Value = muteValue;
                NodeManager.StateVariables[2161].FireChangeNotification(null, eSvChangeType.SVCT_Written);
            }
            else if (type == eChannelType.output && number == 2)
            {
                NodeManager.StateVariables[3161].Value = muteValue;
                NodeManager.StateVariables[3161].FireChangeNotification(null, eSvChangeType.SVCT_Written);
            }
        }

        /// <summary>
        /// Returns true even when number or type matched no mute SV.
        /// </summary>
        public override bool Mute(int number, eChannelType type)
        {
            MutePrim(number, type, 1);
            return true;
        }

        public override bool UnMute(int number, eChannelType type)
        {
            MutePrim(number, type, 0);
            return true;
        }

        /// <summary>
        /// IsPipLite nodes mute both inputs and other variants mute both outputs, matching which
        /// mute SVs they rely on.
        /// </summary>
        public override void Mute()
        {
            if (IsPipLite)
            {
                MutePrim(1, eChannelType.input, 1);
                MutePrim(2, eChannelType.input, 1);
            }
            else
            {
                MutePrim(1, eChannelType.output, 1);
                MutePrim(2, eChannelType.output, 1);
            }
        }

        public override void UnMute()
        {
            if (IsPipLite)
            {
                MutePrim(1, eChannelType.input, 0);
                MutePrim(2, eChannelType.input, 0);
            }
            else
            {
                MutePrim(1, eChannelType.output, 0);
                MutePrim(2, eChannelType.output, 0);
            }
        }

        public override void Solo()
        {
            // do nothing but this. Don't even know why this is needed to be implemented
            UnMute();
        }

        /// <summary>
        /// Example: number 1 unmutes channel 1 and mutes channel 2 for the given type. Any number
        /// other than 1 or 2 mutes both.
        /// </summary>
        public override bool Solo(int number, eChannelType type)
        {
            // to solo, we have to unmute one side and mute the other side.
            MutePrim(1, type, (byte)((number == 1) ? 0 : 1));
            MutePrim(2, type, (byte)((number == 2) ? 0 : 1));
            return true;
        }

        public override ushort GetLastPresetSVID()
        {
            return 16306;
        }

        public override ushort GetPresetValidSVID()
        {
            return 450;
        }

        public override bool IsPresetDataSV(StateVariable sv)
        {
            // Preset data SVs are 420 to 429, plus 520 to 529 on IsItech nodes. This matches the
            // IDs that PresetDataID returns.
            return (((sv.ID >= 420) && (sv.ID < 430)) || ((IsItech == true) && ((sv.ID >= 520) && (sv.ID < 530))));
        }

        public override bool IsPresetNameSV(StateVariable sv)
        {
            return (((sv.ID >= 400) && (sv.ID < 410)) || ((IsItech == true) && ((sv.ID >= 500) && (sv.ID < 510))));
        }

        /// <summary>
        /// Valid presets are 1 to 10, or 1 to 20 on IsItech nodes; anything else returns 0.
        /// Example: preset 3 gives 402, and on IsItech preset 12 gives 489 + 12 = 501.
        /// </summary>
        public override ushort PresetNameID(ushort presetNr)
        {
            if ((presetNr < 1) || (IsItech && presetNr > 20) || ((!IsItech) && presetNr > 10))
            {
                // invalid number
                return 0;
            }

            if (IsItech && presetNr > 10)
            {
                return (ushort)(489 + presetNr);
            }
            else
            {
                return (ushort)(399 + presetNr);
            }
        }

        /// <summary>
        /// Uses the same validity rule as PresetNameID. Example: preset 3 gives 422, and on IsItech
        /// preset 12 gives 521.
        /// </summary>
        public override ushort PresetDataID(ushort presetNr)
        {
            if ((presetNr < 1) || (IsItech && presetNr > 20) || ((!IsItech) && presetNr > 10))
            {
                // invalid number
                return 0;
            }

            if (IsItech && presetNr > 10)
            {
                return (ushort)(509 + presetNr);
            }
            else
            {
                return (ushort)(419 + presetNr);
            }
        }

        /// <summary>
        /// The array length follows the preset count (10, or 20 on IsItech). Each name is read from
        /// SVs 400 to 409, then 500 to 509, and cast to string, so those SVs must hold string
        /// values.
        /// </summary>
        public override string[] GetPresetNames()
        {
            string[] presetNames;
            if (IsItech)
            {
                presetNames = new string[20];
            }
            else
            {
                presetNames = new string[10];
            }

            for (int i = 0; i < 10; i++)
            {
                presetNames[i] = (string) NodeManager.StateVariables[(ushort) (400 + i)].Value;
            }

            if (IsItech)
            {
                for (int i = 0; i < 10; i++)
                {
                    presetNames[i + 10] = (string) NodeManager.StateVariables[(ushort) (500 + i)].Value;
                }
            }

            return presetNames;
        }

        /// <summary>
        /// Returns the IDs in the same order as GetPresetNames, so index i in one matches index i
        /// in the other.
        /// </summary>
        public override ushort[] GetPresetNameIDs()
        {
            ushort[] presetNameIDs;
            if (IsItech)
            {
                presetNameIDs = new ushort[20];
            }
            else
            {
                presetNameIDs = new ushort[10];
            }

            for (int i = 0; i < 10; i++)
            {
                presetNameIDs[i] = (ushort) (400 + i);
            }

            if (IsItech)
            {
                for (int i = 0; i < 10; i++)
                {
                    presetNameIDs[i + 10] = (ushort) (500 + i);
                }
            }

            return presetNameIDs;
        }

        /// <summary>
        /// The inverse of PresetNameID. On IsItech, 501 gives 12. Everywhere else it subtracts 399,
        /// so 402 gives 3. The input is not checked, and on a node without IsItech, 501 gives 102.
        /// </summary>
        public override ushort PresetNameIDToPresetNr(ushort anID)
        {
            // these svs are [400-409]. Just subtract 399 to get your result!
            // Same for itech nodes. Every sv is exactly 10 svs after the one that applies to them.
            if (IsItech && anID >= 500 && anID < 510)
            {
                return (ushort)(anID - 489);
            }

            return (ushort)(anID - 399);
        }

        public override string GetHelpFileName(uint objAddr)
        {
            // this is for 'All', since it gets called with a 9999 address, before the objAddr was base Unit.
            if (objAddr == 9999)
            {
                objAddr = 0;
            }

            // For the product and input forms the checks run IsItech, then IsPipLite, then
            // IsCobraNet, so the first flag that is set decides the page. Any form not listed
            // returns an empty string.
            switch ((CrownForms)(ushort)objAddr)
            {
                case CrownForms.ProductNormal:
                case CrownForms.ProductBasic:
                    if (IsItech)
                    {
                        return "I-Tech/BasicControl-ITech.htm";
                    }
                    else if (IsPipLite)
                    {
                        return "PIP/Pip-Lite/Basic_Control-Lite.htm";
                    }
                    else if (IsCobraNet)
                    {
                        return "PIP/Pip-USP3CN/BasicControl-USP3CN.htm";
                    }
                    else
                    {
                        return "PIP/Pip-USP3/BasicControl-USP3.htm";
                    }

                case CrownForms.Input1:
                    if (IsItech)
                    {
                        return "I-Tech/InputRouting-ITech.htm";
                    }
                    else if (IsPipLite)
                    {
                        return "PIP/Pip-Lite/InputSection-Lite.htm";
                    }
                    else if (IsCobraNet)
                    {
                        return "PIP/Pip-USP3CN/Input_Routing-USP3CN.htm";
                    }
                    else
                    {
                        return "PIP/Pip-USP3/InputRouting-USP3.htm";
                    }

                case CrownForms.Amp1:
                    if (IsItech)
                    {
                        return "I-Tech/Amplifier_Settings-ITech.htm";
                    }
                    else
                    {
                        return "Common/Amplifier_Settings.htm";
                    }

                case CrownForms.InCompress1:
                    return "PIP/PIP-Lite/input_compressor.htm";

                case CrownForms.OutLimiter1:
                    return "PIP/Pip-Lite/Output_Limiters.htm";

                case CrownForms.Foldback:
                    if (IsCobraNet)
                    {
                        return "PIP/PIP-USP3CN/Foldback-USP3CN.htm";
                    }
                    else
                    {
                        return "Common/foldback.htm";
                    }

                case CrownForms.General:
                    if (IsItech)
                    {
                        return "Itech/GeneralSettingITech.htm";
                    }
                    else if (IsCobraNet)
                    {
                        return "PIP/PIP-USP3CN/GeneralSettingsPIPUSP3CN.htm";
                    }
                    else
                    {
                        return "Common/general_settings.htm";
                    }

                case CrownForms.InputProcess1:
                    return "Common/Input_Processing.htm"; // added to help

                case CrownForms.SpkrProcess1:
                    return "Common/Speaker_Processing_Block.htm"; // added to help

                case CrownForms.Load1:
                    if (IsPipUSP3)
                    {
                        return "PIP/Pip-USP3/Sweep_Load_Monitoring.htm";
                    }
                    else
                    {
                        return "Common/load_monitoring.htm";
                    }

                case CrownForms.SigGen:
                    return "Common/Signal_Generator.htm";

                default:
                    return "";
            }
        }

        /// <summary>
        /// A null value passes through unchanged. Returning sv.Value keeps the current value, which
        /// enforces 803 &lt; 802. Example: with 802 at 120 and 803 at 100, writing 125 to 803
        /// leaves 100, and writing 100 to 802 leaves 120.
        /// </summary>
        protected virtual object LineVoltageThresholdValueTransformEvent(object Value, StateVariable sv)
        {
            if (Value != null)
            {
                if (sv.ID == 803)
                {
                    if ((byte)Value >= (byte)NodeManager.StateVariables[802].Value)
                    {
                        return sv.Value; // means no transform!
                    }
                }
                else
                {
                    if ((byte)Value <= (byte)NodeManager.StateVariables[803].Value)
                    {
                        return sv.Value; // means no transform!
                    }
                }
            }

            return Value;
        }

        // CC interface
        public IDeviceStateVariable GetUserLabel(int channelNumber)
        {
            // Channel 1's label is SV 200 and channel 2's is SV 201. Any other channel number
            // gives null, so callers must handle a missing label.
            switch (channelNumber)
            {
                case 1:
                    return NodeManager.StateVariables[200];
                case 2:
                    return NodeManager.StateVariables[201];
                default:
                    return null;
            }
        }

        #endregion Methods
    }
}
