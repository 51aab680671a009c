/*
 * Enumerates VRack output wiring modes as integer codes, most with display text in a
 * DescriptionAttribute. The explicit values fall in three blocks: 0–13, 32–47 and 48–50. The
 * circuit-layout members after 50 take implicit, consecutive values.
 */
using System.ComponentModel;

namespace Storage.RackBuilder
{
    /// <summary>
    /// The enum's default value is 0, so an unset field of this type reads as ThreeWay.
    /// </summary>
    public enum VRackOutputWiringModes
    {
        /// <summary>
        /// Description texts repeat across blocks, for example "2-Way" on 4 and 33 and "Custom" on
        /// 12 and 46, so the text alone cannot identify a member.
        /// </summary>
        [Description("3-Way + 3-Way")]
        ThreeWay = 0,
        [Description("3-Way + Sub")]
        ThreeWayPlusSubs = 1,
        [Description("3-Way + 2-Way")]
        ThreeWayPlusTwoWay = 2,
        [Description("Sub")]
        Subs = 3,
		[Description("2-Way")]
        TwoWay = 4,
        [Description("2-Way + Sub 1")]
        TwoWayPlusSubsTopBottom = 5,
        [Description("Passive (1-Way)")]
        OneWayPassive = 6,
        [Description("Passive + Sub 1")]
        OneWayPassivePlusSubsTopBottom = 7,
        [Description("Subs + Passive 2")]
        OneWayPassivePlusSubsLeftRight = 8,
        [Description("Subs + 3-Way")]
        SubsPlusThreeWay = 9,
        [Description("2-Way + Sub 2")]
        TwoWayPlusSubsLeftRight = 10,
        [Description("Passive + Sub 3")]
        OneWayPassivePlusSubsMixed = 11,
        [Description("Custom")]
        Custom12000 = 12,
        [Description("Auto")]
        AutoMatch12000 = 13,

        /// <summary>
        /// The 4-channel block starts at 32 and no member holds 14 to 31. Casting an int from that
        /// gap still succeeds but matches no name.
        /// </summary>
        [Description("3-Way")]
        ThreeWay_4CH = 32,
        [Description("2-Way")]
        TwoWay_4CH = 33,
        [Description("1-Way")]
        OneWayPassive_4CH = 34,
		[Description("Sub")]
        Subs_4CH = 35,
		[Description("3-Way + Sub Discrete")]
        ThreeWayPlusSubs_4CH = 36,
		[Description("3-Way + Sub Parallel")]
        ThreeWayPlusSubsParallel_4CH = 37,
		[Description("3-Way + 2-Way")]
        ThreeWayPlusTwoWay_4CH = 38,
		[Description("3-Way + 1-Way")]
        ThreeWayPlusOneWay_4CH = 39,
        [Description("2-Way + Sub")]
        TwoWayPlusSubs_4CH = 40,
        [Description("2-Way + 1-Way")]
        TwoWayPlusOneWay_4CH = 41,
        [Description("1-Way + Sub")]
        OneWayPlusSubs_4CH = 42,
		[Description("Sub + 2-Way")]
        SubsPlusTwoWay_4CH = 43,
		[Description("Sub + 1-Way")]
        SubsPlusOneWay_4CH = 44,
        [Description("Sub (ADAPTER REQUIRED)")]
        SubsAdapterRequired_4CH = 45,

        [Description("Custom")]
        Custom4x3500 = 46,
        [Description("Auto")]
        AutoMatch4x3500 = 47,
        /// <summary>
        /// NONE and the two SPLIT members have no DescriptionAttribute, so reading one from them
        /// returns null.
        /// </summary>
        NONE = 48,
        SPLIT2Y2 = 49,
        SPLIT4Y4 = 50,
        // Circuit layouts of the 048 ArrayConfigurationViewModel wiring combos (first row: 2-channel
        // VRack, second row: 4-channel VRack), in the order it offers them; appended after SPLIT4Y4.
        Circuit1,
        /// <summary>
        /// Values are implicit from here on. Circuit1 follows SPLIT4Y4 = 50 and so is 51, this
        /// member is 52, and each later member adds one.
        /// </summary>
        Circuit1_1_Circuit_2,
        Circuit1_2_Circuit_2,
        Circuit2_1_Circuit_2,
        Circuit1_1_Circuit_1_2,
        Circuit1_2_Circuit1_1,
        Circuit1_2_Circuit_2_2,
        Circuit1_2_Circuit2_1,
        Circuit2_1_Circuit_1_2,
        Circuit2_2_Circuit1_1,
        Circuit2_1_Circuit_2_2,
        Circuit1_1_Circuit1_2,
        Circuit2_1_Circuit2_2,
        /// <summary>
        /// Circuit1_4 is 64 (52 + 12). Inserting or reordering any member above it shifts its value
        /// and every value below.
        /// </summary>
        Circuit1_4,
        Circuit1_2_Circuit1_4,
        Circuit1_1_Circuit1_3_Circuit1_4,
        Circuit1_3_Circuit1_4,
        Circuit1_2_Circuit1_3_Circuit1_3,
        Circuit1_2_Circuit1_3_Circuit1_4,
        Circuit1_1_Circuit1_4_Circuit1_2,
        Circuit1_1_Circuit1_3_Circuit1_4_Circuit1_2,
        Circuit1_1_Circuit1_4_Circuit1_2_Circuit1_3,
        Circuit1_1_Circuit1_1_Circuit1_3_Circuit1_4,
        Circuit1_2_Circuit1_3_Circuit1_4_Circuit1_1,
        Circuit1_2_Circuit1_2_Circuit1_3_Circuit1_4,
        Circuit1_1_Circuit1_3_Circuit1_4_Circuit1_3,
        Circuit1_2_Circuit1_3_Circuit1_4_Circuit1_4,
        /// <summary>
        /// The last member is 78 (52 + 26), so a member appended after it gets 79.
        /// </summary>
        Circuit1_4_Circuit1_3_Circuit1_4_Circuit1_4,
    }    
}
