using TELTANEX.VALRIBEX.Storage.Interfaces;
using System;
using System.ComponentModel;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Enumerates basic circuiting modes used with self-powered devices 
	/// (i.e.  VerTecs) and the older Smallboxes.
	/// </summary>
	public enum BasicCircuitModes
	{
		/// <summary>
		/// Hidden from property grids and designers, so users never pick None; it means no circuit
		/// mode is set.
		/// </summary>
		[Browsable(false)]
		None = 0,
		[Description("One Box")]
		OneBox,
		[Description("Two Box")]
		TwoBox,
		[Description("Three Box")]
		ThreeBox,
		[Description("Custom")]
		Custom,
		[Description("Mono")]
		Mono,
		[Description("Stereo")]
		Stereo,
		[Description("High/Low")]
		HighLow,
		// Spellings 048 uses for modes this list lacked, appended: GetMode's no-match value, LAC
		// circuit modes, SGF symmetric/single-circuit modes.
		Invalid,
		Basic,
		Triamp,
		Quad,
		FourWay,
		LeftAndRightSymmetricalSpeakers,
		LeftAndRightAsymmetricalSpeakers,
		SingleCircuit,
		NoCircuit,
		CircuitHierarchy,
		CombinedMulti,
		TopBoxCircuitmode_Strip,
		ZoneMixerOutput,
		// subwoofer circuiting choices: circuits spanning one, two or three boxes (048 GetMode)
		OnePerDriver = OneBox,
		PerDriverArray = TwoBox,
		PerDriverType = ThreeBox
	}

	/// <summary>
	/// Enum used to setup speaker outputs.
	/// </summary>
	public enum Crossover
	{
		/// <summary>
		/// Members carry no explicit values, so inserting or reordering one shifts the number of
		/// every later member and of any value already stored.
		/// </summary>
		[Description("Fullrange")]
		NONE,   // VTX-V, VTX-V UB, VTX-F, VTX-F14, F-383, SB-Sat, SB-Sub, VTX-V25, VTX-V12, and VTX-A8
		[Description("X")]
		CX,
		[Description("60")]
		C60,			// SB60+, SB-LT, F-383, VTX-V, VTX-V UB, and VTX-V25
		[Description("80")]
		C80,			// SB-Var, VTX-V, VTX-F, VTX-F14, and VTX-V25
		[Description("3WX")]
		C3WX,			// SB-Var, VTX-V, VTX-F, VTX-F14, and VTX-V25
		[Description("ST")]
		C2W,			// SB-Var, VTX-V, VTX-F, VTX-F14, and VTX-V25
		[Description("LT")]
		C2WX,			// SB-Var, VTX-V, VTX-F, VTX-F14, and VTX-V25
		[Description("DF")]
		CDF,			// SB-DF, and VTX-F
		[Description("100")]
		C100,			// VTX-V25
		[Description("120")]
		C120,			// VTX-V25
		[Description("160")]
		C160,			// VTX-V25
		[Description("300")]
		C300,			// VTX-V25
		[Description("60-120")]// VTX-V25
		C60_120,
		[Description("60-160")]// VTX-V25
		C60_160,
		[Description("60-300")]// VTX-V25
		C60_300,
		[Description("3W60")]	// VTX-V25
		C3W60,
		[Description("3W80")]	// VTX-V25
		C3W80,
		/// <summary>
		/// Shows the same "Fullrange" text as NONE, so a list built from descriptions cannot tell
		/// these two members apart.
		/// </summary>
		[Description("Fullrange")]	// VTX-V25
		C2W_BA,
		[Description("3W120")]	// VTX-V25
		C3W120,
		[Description("Low Pass")]
		LowPass,
		Disabled,
		Flat,
		LowDF,
		RFC_RearStack,
		RearFireCardioid,
		StandardDF,
		StandardDF_RearFill,
		StandardDS,
		StandardDS_RearFill,
		SubLowerDF,
		SubUpperDF,
		// DriveRack crossover modes (CrossoverModes.CROSSOVER_*), one each
		Parallel,
		Stereo,
		SubVT,
		SubFRSLR,
		SubFRSBu,
		SubFRSBe,
		Custom,
		UserVT,
		UserFRSLR,
		UserFRSBe,
		UserFRSBu,
		UserStereo,
		UserCustom,
		MID_FRSBu,
		MID_FRSBe,
		MID_FRSBesd,
		UserMidFRSBu,
		UserMidFRSBe,
		UserMidFRSBesd,
		// tuning-panel choices that always open as a pop-up (048 SpeakerTuningControl)
		active,
		LR12,
		LR24,
		FullRange = NONE,
		// preset CSV spellings
		[Description("X")]
		X = CX,
		[Description("60")]
		_60_Stereo = C60,
		[Description("80")]
		_80_Stereo = C80,
		[Description("LT")]
		_2WayBiAmp = C2WX,
		[Description("ST")]
		_2WayPassive = C2W,
		[Description("Fullrange")]
		_2Way_BiAmp = C2W_BA,
		[Description("3WX")]
		_3WayBiAmp = C3WX,
		[Description("3W60")]
		_3Way_60_PasBi = C3W60,
		[Description("3W80")]
		_3Way_80_PasBi = C3W80,
		[Description("3W120")]
		_3Way_120_PasBi = C3W120,
		[Description("DF")]
		ThreeWay = CDF,
		[Description("100")]
		_100Mono = C100,
		[Description("120")]
		_120Mono = C120,
		[Description("160")]
		_160Mono = C160,
		[Description("300")]
		_300Mono = C300,
		[Description("60-120")]
		_60_120_Mono_BiAmp = C60_120,
		[Description("60-160")]
		_60_160_Mono_BiAmp = C60_160,
		[Description("60-300")]
		_60_300_Mono_BiAmp = C60_300
	}

    /// <summary>
	/// Downfill modes for VTX-F14
	/// </summary>
	public enum Downfill
	{
		/// <summary>
		/// DF is pinned to zero, so a default-initialized Downfill is DF.
		/// </summary>
		[Description("DF")]
		DF = 0,
		[Description("2W (ST)")]
		ST_2W,
		[Description("2WX (LT)")]
		LT_2WX,
		NO_TOP,
		SUB_LOWER,
		SUB_UPPER
	}

	/// <summary>
	/// Enum used to choose if a tweeter should be fired before or after it's row.
	/// </summary>
	public enum Mirroring
	{
		[Description("Normal")]
		NORMAL,
		[Description("Inside out")]
		INSIDE_OUT,
		None = NORMAL,
		Mirror = INSIDE_OUT,
		// mirrored on both sides (048 SGFDFWrapper: system-group fills are always left and right)
		L_AND_R
	}

	/// <summary>
	/// Defines possible cardioid settings for VTX-V2
	/// </summary>
	public enum Cardioid
	{
		/// <summary>
		/// Only None has a description; C1 to C3 show under their member names.
		/// </summary>
		[Description("Front Firing")]
		None,
		C1,
		C2,
		C3,
		Rear,
		Side,
		Forward
	}

	/// <summary>
	/// Circuit modes, exposed in-app as presets.
	/// </summary>
	public enum CircuitModes
	{ 
		Economy,
		Nominal,
		[Description("High Performance")]
		HighPerformance,
		Custom,
		/// <summary>
		/// Individual and None are hidden from the preset list but stay valid values in code.
		/// </summary>
		[Browsable(false)]
		Individual,
		[Browsable(false)]
		None
	}
}
