/*
 * Enumerates bandpass and channel roles; Description attributes supply display labels such as "L1
 * + L2" for some members, and Browsable(false) hides None from designer-style browsing.
 */
using System.ComponentModel;

namespace Foundation.Interfaces
{
	public enum BandpassChannelTypes
	{
		H,
		M,
		L,
		L1,
		L2,
		[Description("L1 + L2")]
		L1L2,
		S1,
		S2,
		[Description("S1 + S2")]
		S1S2,
		[Description("L M H")]
		LOMH,
		[Description("2W L")]
		LO,
		[Description("2W MH")]
		MH,
		[Browsable(false)]
		None,
		SUB,
		[Description("REAR")]
		SUB_REAR,
        /// <summary>
        /// Members without explicit values number on from the member before, so inserting a member
        /// anywhere above shifts the number of every member after it.
        /// </summary>
        Any,
        DelayAccumulator,
        DiaphragmBass,
        Disabled,
        Downfill,
        DspGainMeter,
        Full,
        FullRange,
        HighChannel1,
        HighChannel2,
        HighChannel3,
        HighFrequency,
        HighPass,
        HighestThermal,
        InputMeter,
        InputStatus,
        InputTrim,
        LowChannel1,
        LowChannel2,
        LowChannel3,
        LowChannel4,
        LowChannel5,
        MFL,
        Main,
        MidHigh,
        Midrange,
        ModeControl,
        MonoSub,
        NFL,
        OutputMeter,
        OutputStatus,
        Passive,
        R,
        Rear,
        RefLvlGmaxMeter,
        RefLvlGmeter,
        SpeakerAEQSelect,
        SubBass,
        SubBassWoofer,
        Subwoofer,
        SubwooferVirtual,
        ThermalAccumulator,
        Unset,
        Woofer,
        /// <summary>
        /// These aliases reuse existing values rather than adding new ones: High equals H (0), Mid
        /// equals M (1) and Low equals L (2), so each pair compares equal.
        /// </summary>
        [Description("H")]
        High = H,
        [Description("M")]
        Mid = M,
        [Description("L")]
        Low = L,
        /// <summary>
        /// Sub shares SUB's number and SubRear shares SUB_REAR's, so code comparing against either
        /// name matches both.
        /// </summary>
        Sub = SUB,
        [Description("REAR")]
        SubRear = SUB_REAR
    }
}
