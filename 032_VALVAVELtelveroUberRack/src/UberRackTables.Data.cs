/*
 * Builds the module and state-variable tables once, in the static constructor. Each state-variable
 * class is registered with its data type and a min/max pair. Each module class is then laid out as
 * a list of Sv entries whose types, names, flags and defaults go into parallel lists, with
 * defaults converted to the class's data type by looking up its range. Family, ZC, Numbered and
 * BandsOf generate repeated layouts, and the last step copies every list into the public arrays.
 * Every class must be registered before a module uses it.
 */
using System;
using System.Collections.Generic;
using Foundation;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The module and state variable tables. The shipped tables are not in the tree; these are
	/// their plainest working form, built from the ids, names and ranges the code uses: every
	/// state variable class with its data type and range (SvTypes, SvDataTypes, SvMinMax, min and
	/// max in pairs), and every module class with its state variables (ObjSvTypes), their names,
	/// defaults and flags. Multi-channel modules repeat their per-channel variables once per
	/// channel after the shared ones, so the first channel's ids are the same in every size.
	/// </summary>
	public partial class UberRackTables
	{
		/// <summary>The bands of a 31-band graphic EQ.</summary>
		public const int virtual_geq31_len = 31;

		/// <summary>State variable ids of the graphic EQ modules: the 31 band sliders (contiguous), the flat/restore switch and the 31 saved slider values (contiguous).</summary>
		public enum eSvIds : ushort
		{
			/// <summary>
			/// The first saved value, svGEQ31FdrVal, is 33, so band n's slider is id n and its
			/// saved value id 32 + n: band 5 at 5 and 37, matching geq[1 + b] and geq[33 + b] in
			/// the constructor.
			/// </summary>
			svGEQ31On = 0,
			svGEQ31Slider = 1, svGEQ31Slider1, svGEQ31Slider2, svGEQ31Slider3, svGEQ31Slider4, svGEQ31Slider5,
			svGEQ31Slider6, svGEQ31Slider7, svGEQ31Slider8, svGEQ31Slider9, svGEQ31Slider10, svGEQ31Slider11,
			svGEQ31Slider12, svGEQ31Slider13, svGEQ31Slider14, svGEQ31Slider15, svGEQ31Slider16, svGEQ31Slider17,
			svGEQ31Slider18, svGEQ31Slider19, svGEQ31Slider20, svGEQ31Slider21, svGEQ31Slider22, svGEQ31Slider23,
			svGEQ31Slider24, svGEQ31Slider25, svGEQ31Slider26, svGEQ31Slider27, svGEQ31Slider28, svGEQ31Slider29,
			svGEQ31Slider30,
			svGEQ31FlatRestore = 32,
			svGEQ31FdrVal = 33,
		}

		/// <summary>The filter type variable of each parametric band (PEQ9Band layout: 5 variables a band from id 2).</summary>
		public enum ePEQSvIDs : ushort
		{
			/// <summary>
			/// Band n's type is at 2 + 5(n − 1), matching peq9's two shared variables followed by
			/// five a band: band 3 gives 12.
			/// </summary>
			PEQ_1_TYPE = 2, PEQ_2_TYPE = 7, PEQ_3_TYPE = 12, PEQ_4_TYPE = 17, PEQ_5_TYPE = 22,
			PEQ_6_TYPE = 27, PEQ_7_TYPE = 32, PEQ_8_TYPE = 37, PEQ_9_TYPE = 42, PEQ_10_TYPE = 47,
		}

		/// <summary>Bits of ObjSvFlags (the SVFLAGS a variable starts with).</summary>
		[Flags]
		public enum eFlags : byte
		{
			/// <summary>
			/// Meter sets ReadOnly and Volatile together, giving flags 0x03.
			/// </summary>
			ReadOnly = 0x01,
			Volatile = 0x02,
			Locked = 0x10,
		}

		/// <summary>Ids of the output limiter's state variables.</summary>
		public enum enStateVariable : ushort
		{
			_OutputOn = 0,
			_OutputThreshold = 1,
			_OutputOvershoot = 2,
		}

		/// <summary>
		/// Filled only at the end of the static constructor; these run in parallel, with class i's
		/// minimum at SvMinMax[2i] and maximum at SvMinMax[2i + 1].
		/// </summary>
		public static readonly eSvTypes[] SvTypes;
		public static readonly eSvValueTypes[] SvDataTypes;
		public static readonly object[] SvMinMax;

		/// <summary>
		/// Parallel arrays indexed by module position: ObjTypes[i] is the class whose variables'
		/// types, names, defaults and flags are ObjSvTypes[i], ObjSvNames[i], ObjSvVals[i] and
		/// ObjSvFlags[i], all four of the same length.
		/// </summary>
		public static readonly eObjTypes[] ObjTypes;
		public static readonly string[] ObjNames;
		public static readonly eSvTypes[][] ObjSvTypes;
		public static readonly string[][] ObjSvNames;
		public static readonly object[][] ObjSvVals;
		public static readonly byte[][] ObjSvFlags;

		/// <summary>One state variable of a module layout: its class, name, default (a unit value) and flags.</summary>
		private struct Sv
		{
			public eSvTypes Type;
			public string Name;
			/// <summary>
			/// NaN marks that no default was given, which DefaultValue turns into the class
			/// minimum.
			/// </summary>
			public double Default;
			public byte Flags;
			public Sv(eSvTypes type, string name, double def, byte flags)
			{
				Type = type; Name = name; Default = def; Flags = flags;
			}
		}

		/// <summary>
		/// Without a default, a variable starts at its class minimum and has no flags set.
		/// </summary>
		private static Sv S(eSvTypes type, string name) { return new Sv(type, name, double.NaN, 0); }
		private static Sv S(eSvTypes type, string name, double def) { return new Sv(type, name, def, 0); }
		/// <summary>
		/// Meters carry no default and are read-only and volatile.
		/// </summary>
		private static Sv Meter(eSvTypes type, string name) { return new Sv(type, name, double.NaN, (byte)(eFlags.ReadOnly | eFlags.Volatile)); }

		/// <summary>
		/// Maps a class to its row in the lists below; DefaultValue needs it to find the class's
		/// minimum and data type.
		/// </summary>
		private static readonly Dictionary<eSvTypes, int> _SvIndex = new Dictionary<eSvTypes, int>();
		private static readonly List<eSvTypes> _SvTypes = new List<eSvTypes>();
		private static readonly List<eSvValueTypes> _SvDataTypes = new List<eSvValueTypes>();
		private static readonly List<object> _SvMinMax = new List<object>();

		private static void SvClass(eSvTypes type, eSvValueTypes dataType, object min, object max)
		{
			// The index is taken before the Add, so it is the new row; registering the same class
			// again adds a second row and repoints the index to it.
			_SvIndex[type] = _SvTypes.Count;
			_SvTypes.Add(type);
			_SvDataTypes.Add(dataType);
			_SvMinMax.Add(min);
			_SvMinMax.Add(max);
		}

		/// <summary>
		/// An n-entry list is a U8 index from 0 to n − 1: List(SVClassPresetMax, 50) gives 0 to 49.
		/// </summary>
		private static void List(eSvTypes type, int count) { SvClass(type, eSvValueTypes.U8, (byte)0, (byte)(count - 1)); }
		/// <summary>
		/// Ranges are F32 with float bounds, so a minimum default taken from them is a float too.
		/// </summary>
		private static void Range(eSvTypes type, float min, float max) { SvClass(type, eSvValueTypes.F32, min, max); }

		private static readonly List<eObjTypes> _ObjTypes = new List<eObjTypes>();
		private static readonly List<string> _ObjNames = new List<string>();
		private static readonly List<eSvTypes[]> _ObjSvTypes = new List<eSvTypes[]>();
		private static readonly List<string[]> _ObjSvNames = new List<string[]>();
		private static readonly List<object[]> _ObjSvVals = new List<object[]>();
		private static readonly List<byte[]> _ObjSvFlags = new List<byte[]>();

		/// <summary>A module class: the shared variables, then the per-channel ones once per channel (numbered when there are several).</summary>
		private static void Obj(eObjTypes type, string name, int channels, Sv[] shared, Sv[] perChannel)
		{
			// Shared variables come first and keep their names; each channel then appends a copy
			// of perChannel, suffixed with the channel number only when there is more than one
			// channel. A stereo gate gets Gate On, then Threshold 1 to Gain Reduction 1, then
			// Threshold 2 to Gain Reduction 2: 1 + 2 × 7 = 15 variables, with channel 1's ids 1 to
			// 7 in every size.
			List<Sv> svs = new List<Sv>(shared);
			for (int c = 1; c <= channels; c++)
				foreach (Sv sv in perChannel)
					svs.Add(new Sv(sv.Type, channels > 1 ? sv.Name + " " + c : sv.Name, sv.Default, sv.Flags));
			// Each list gets one entry per call, which keeps their positions aligned.
			_ObjTypes.Add(type);
			_ObjNames.Add(name);
			_ObjSvTypes.Add(svs.ConvertAll(s => s.Type).ToArray());
			_ObjSvNames.Add(svs.ConvertAll(s => s.Name).ToArray());
			_ObjSvFlags.Add(svs.ConvertAll(s => s.Flags).ToArray());
			_ObjSvVals.Add(svs.ConvertAll(s => DefaultValue(s)).ToArray());
		}

		/// <summary>The default in the class's data type: the given unit value, or the minimum.</summary>
		private static object DefaultValue(Sv sv)
		{
			// Throws KeyNotFoundException for a class not yet registered, which is why the SvClass
			// calls must come before the modules that use them.
			int index = _SvIndex[sv.Type];
			object min = _SvMinMax[index * 2];
			// With no default, the stored minimum object itself is returned, already in the
			// class's type.
			if (double.IsNaN(sv.Default))
				return min;
			// An explicit default is cast to the class type: Contrast's 8 becomes (byte)8, and a
			// zone-controller button's -1 in the F32 preset class becomes -1f.
			if (_SvDataTypes[index] == eSvValueTypes.U8)
				return (byte)sv.Default;
			if (_SvDataTypes[index] == eSvValueTypes.U32)
				return (uint)sv.Default;
			return (float)sv.Default;
		}

		/// <summary>
		/// Size words for one to eight channels; Family looks its class ids up with them, so its
		/// count can be at most eight.
		/// </summary>
		private static readonly string[] Sizes = { "Mono", "Stereo", "Tri", "Quad", "Pent", "Six", "Sept", "Oct" };

		/// <summary>A module family in one to count channels, its class ids named Prefix + size.</summary>
		private static void Family(string prefix, string name, int count, Sv[] shared, Sv[] perChannel)
		{
			// Enum.Parse is case-insensitive here and throws if prefix + size names no eObjTypes
			// member: Family("ObjClassPostPEQ6Band", …, 8, …) registers ObjClassPostPEQ6BandMono
			// to ObjClassPostPEQ6BandOct with one to eight channels.
			for (int i = 0; i < count; i++)
				Obj((eObjTypes)Enum.Parse(typeof(eObjTypes), prefix + Sizes[i], true), name, i + 1, shared, perChannel);
		}

		/// <summary>
		/// An empty layout for modules with no shared or no per-channel variables.
		/// </summary>
		private static Sv[] None = new Sv[0];

		/// <summary>
		/// The static field initialisers above run before this body, so the builder lists, Sizes
		/// and None are ready when it starts.
		/// </summary>
		static UberRackTables()
		{
			// State variable classes: lists hold an index (U8), the rest a value in their unit (F32);
			// delay lengths count 96 kHz samples (U32) and float meters hold linear levels.
			Range(eSvTypes.SVClassAFSFiltCutDepth, -60f, 0f);
			Range(eSvTypes.SVClassAFSFiltP, 20f, 20000f);
			Range(eSvTypes.SVClassAFSFiltQ, 0.01f, 1f);
			List(eSvTypes.SVClassAFSLiveLiftOnOff, 2);
			Range(eSvTypes.SVClassAFSLiveLiftTime, 5f, 3600f);
			List(eSvTypes.SVClassAFSMode, 2);
			List(eSvTypes.SVClassAFSOnOff, 2);
			Range(eSvTypes.SVClassAFSSensitivity, 1f, 10f);
			List(eSvTypes.SVClassAFSType, 4);
			Range(eSvTypes.SVClassAFSVirtualHP, 20f, 500f);
			Range(eSvTypes.SVClassAGCAttack, 0.001f, 0.2f);
			Range(eSvTypes.SVClassAGCGain, 0f, 20f);
			Range(eSvTypes.SVClassAGCLowThreshold, -60f, -30f);
			Range(eSvTypes.SVClassAGCRelease, 0.01f, 5f);
			Range(eSvTypes.SVClassAGCTarget, -40f, 0f);
			Range(eSvTypes.SVClassAGCWindow, 1f, 10f);
			Range(eSvTypes.SVClassAWarmAmount, 0f, 10f);
			Range(eSvTypes.SVClassAWarmThresh, -60f, 0f);
			Range(eSvTypes.SVClassAnalogInGain, -12f, 12f);
			Range(eSvTypes.SVClassAnalogOutGain, -12f, 12f);
			Range(eSvTypes.SVClassAnalogRtaGain, -12f, 12f);
			List(eSvTypes.SVClassClip, 2);
			List(eSvTypes.SVClassClockSource, 2);
			Range(eSvTypes.SVClassCompAttack, 0.0001f, 0.2f);
			List(eSvTypes.SVClassCompAutoOnOff, 2);
			Range(eSvTypes.SVClassCompGain, -20f, 20f);
			Range(eSvTypes.SVClassCompHold, 0f, 0.5f);
			Range(eSvTypes.SVClassCompRelease, 0.01f, 5f);
			List(eSvTypes.SVClassContrast, 16);
			List(eSvTypes.SVClassCurrentClockSource, 2);
			List(eSvTypes.SVClassCurrentSampleRate, 2);
			List(eSvTypes.SVClassCurrentSrcState, 2);
			Range(eSvTypes.SVClassDSHPFreq, 800f, 20000f);
			Range(eSvTypes.SVClassDSQ, 0.1f, 4f);
			Range(eSvTypes.SVClassDSRange, -20f, 0f);
			List(eSvTypes.SVClassDSType, 2);
			// Delay lengths count samples at 96 kHz: the 0.17 s class allows 0 to (uint)(0.17 ×
			// 96000) = 16320 samples, while the zero-length class allows only 0.
			SvClass(eSvTypes.SVClassDelayLength0, eSvValueTypes.U32, (uint)0, (uint)0);
			SvClass(eSvTypes.SVClassDelayLength1360, eSvValueTypes.U32, (uint)0, (uint)(1.36 * 96000));
			SvClass(eSvTypes.SVClassDelayLength170, eSvValueTypes.U32, (uint)0, (uint)(0.17 * 96000));
			SvClass(eSvTypes.SVClassDelayLength340, eSvValueTypes.U32, (uint)0, (uint)(0.34 * 96000));
			SvClass(eSvTypes.SVClassDelayLength680, eSvValueTypes.U32, (uint)0, (uint)(0.68 * 96000));
			SvClass(eSvTypes.SVClassDelayLength85, eSvValueTypes.U32, (uint)0, (uint)(0.085 * 96000));
			List(eSvTypes.SVClassDelayOnOff, 2);
			List(eSvTypes.SVClassDelayUnits, 3);
			List(eSvTypes.SVClassEQOnOff, 2);
			Range(eSvTypes.SVClassFloatGRMeter, 0f, 1f);
			Range(eSvTypes.SVClassFloatInMeter, 0f, 10f);
			Range(eSvTypes.SVClassFloatOutMeter, 0f, 10f);
			List(eSvTypes.SVClassFrontPanelLock, 2);
			Range(eSvTypes.SVClassGEQGain, -15f, 15f);
			Range(eSvTypes.SVClassGEQGain2, -15f, 15f);
			Range(eSvTypes.SVClassGain, -80f, 20f);
			Range(eSvTypes.SVClassGateAttack, 0.0001f, 0.2f);
			Range(eSvTypes.SVClassGateHold, 0f, 0.5f);
			Range(eSvTypes.SVClassGateMaxAtten, -80f, 0f);
			Range(eSvTypes.SVClassGateRatio, 1f, 10f);
			Range(eSvTypes.SVClassGateRelease, 0.01f, 5f);
			Range(eSvTypes.SVClassGateThreshold, -90f, 0f);
			Range(eSvTypes.SVClassHPFreq, 20f, 20000f);
			List(eSvTypes.SVClassInputSelect, 4);
			Range(eSvTypes.SVClassLimOvershoot, 0f, 6f);
			Range(eSvTypes.SVClassLimThreshold, -30f, 20f);
			Range(eSvTypes.SVClassMixGain, -80f, 20f);
			List(eSvTypes.SVClassMixInput, 8);
			Range(eSvTypes.SVClassNotchFreq, 20f, 20000f);
			Range(eSvTypes.SVClassNotchLevel, -30f, 0f);
			Range(eSvTypes.SVClassNotchQ, 0.02f, 1f);
			List(eSvTypes.SVClassOnOff, 2);
			Range(eSvTypes.SVClassOutputTrim, -20f, 0f);
			Range(eSvTypes.SVClassOutputTrimMax, -20f, 0f);
			Range(eSvTypes.SVClassOutputTrimMin, -20f, 0f);
			Range(eSvTypes.SVClassPEQFreq, 20f, 20000f);
			Range(eSvTypes.SVClassPEQHighShelfFreq, 20f, 20000f);
			Range(eSvTypes.SVClassPEQLevel, -12f, 12f);
			Range(eSvTypes.SVClassPEQLevelRestore, -12f, 12f);
			Range(eSvTypes.SVClassPEQLowShelfFreq, 20f, 20000f);
			Range(eSvTypes.SVClassPEQQ, 0.1f, 16f);
			List(eSvTypes.SVClassPEQShelfSlope, 5);
			List(eSvTypes.SVClassPEQShelfType, 2);
			Range(eSvTypes.SVClassPhaseAdj, 0f, 180f);
			Range(eSvTypes.SVClassPinkNoiseLevel, -40f, 0f);
			List(eSvTypes.SVClassPresetMax, 50);
			List(eSvTypes.SVClassPresetMin, 50);
			Range(eSvTypes.SVClassRTAGain, -12f, 12f);
			List(eSvTypes.SVClassRTAInput, 11);
			Range(eSvTypes.SVClassRTAMeter, 0f, 1f);
			List(eSvTypes.SVClassRTARate, 3);
			List(eSvTypes.SVClassRTAScale, 2);
			Range(eSvTypes.SVClassRatio, 1f, 40f);
			List(eSvTypes.SVClassSrcOnOff, 2);
			Range(eSvTypes.SVClassSubHBand1Gain, 0f, 100f);
			Range(eSvTypes.SVClassSubHBand2Gain, 0f, 100f);
			Range(eSvTypes.SVClassSubHMasterGain, 0f, 100f);
			Range(eSvTypes.SVClassThreshold, -60f, 0f);
			Range(eSvTypes.SVClassXoverHPFreq, 20f, 20000f);
			List(eSvTypes.SVClassXoverHPSlope, 9);
			Range(eSvTypes.SVClassXoverLPFreq, 20f, 20000f);
			List(eSvTypes.SVClassXoverLPSlope, 9);

			// Modules.
			Obj(eObjTypes.ObjClassWire, "Wire", 1, None, None);
			// Wire and Unknown are registered with no state variables.
			Obj(eObjTypes.ObjClassUnknown, "Unknown", 1, None, None);
			// Input 1 starts at 0 dB and the other inputs at -80 dB, the bottom of the mix-gain
			// range; Polarity starts at its minimum, 0.
			Obj(eObjTypes.ObjClassInputMixer, "Input Mixer", 1, new[] {
				S(eSvTypes.SVClassMixGain, "Input 1 Level", 0), S(eSvTypes.SVClassMixGain, "Input 2 Level", -80),
				S(eSvTypes.SVClassMixGain, "Input 3 Level", -80), S(eSvTypes.SVClassMixGain, "Input 4 Level", -80),
				S(eSvTypes.SVClassOnOff, "Polarity") }, None);
			Obj(eObjTypes.ObjClassInputRouter, "Input Router", 1, new[] {
				S(eSvTypes.SVClassInputSelect, "Source"), S(eSvTypes.SVClassSrcOnOff, "Source On", 1) }, None);
			Obj(eObjTypes.ObjClassRTR3, "Router 3", 1, new[] { S(eSvTypes.SVClassInputSelect, "Source") }, None);
			Obj(eObjTypes.ObjClassRTR4, "Router 4", 1, new[] { S(eSvTypes.SVClassInputSelect, "Source") }, None);

			// 64 entries in the order eSvIds expects: the on switch at 0, band sliders 1 to 31,
			// Flat at 32, saved values 33 to 63.
			Sv[] geq = new Sv[1 + 31 + 1 + 31];
			geq[0] = S(eSvTypes.SVClassEQOnOff, "GEQ On", 1);
			for (int b = 0; b < 31; b++)
			{
				geq[1 + b] = S(eSvTypes.SVClassGEQGain, "Band " + (b + 1), 0);
				// Built with Sv directly, but the same as S with a default of 0 and no flags.
				geq[33 + b] = new Sv(eSvTypes.SVClassGEQGain2, "Band " + (b + 1) + " Saved", 0, 0);
			}
			geq[32] = S(eSvTypes.SVClassOnOff, "Flat");
			// With no per-channel variables, every size of both families gets the same 64
			// variables.
			Family("ObjClassGEQ31", "GEQ", 4, geq, None);
			Family("ObjClassShowGEQ31", "Show GEQ", 4, geq, None);

			List<Sv> peq9 = new List<Sv> { S(eSvTypes.SVClassEQOnOff, "PEQ On", 1), S(eSvTypes.SVClassOnOff, "Flat") };
			// Band 1 is a low shelf and band 2 a high shelf, each in its own frequency class;
			// frequency defaults are 100 × b Hz, so band 9 starts at 900 Hz.
			for (int b = 1; b <= 9; b++)
				peq9.AddRange(new[] {
					S(eSvTypes.SVClassPEQShelfType, "Band " + b + " Type"),
					S(b == 1 ? eSvTypes.SVClassPEQLowShelfFreq : b == 2 ? eSvTypes.SVClassPEQHighShelfFreq : eSvTypes.SVClassPEQFreq, "Band " + b + " Frequency", 100 * b),
					S(eSvTypes.SVClassPEQLevel, "Band " + b + " Gain", 0),
					S(eSvTypes.SVClassPEQQ, "Band " + b + " Q", 1),
					S(eSvTypes.SVClassPEQLevelRestore, "Band " + b + " Saved Gain", 0) });
			// 2 + 9 × 5 = 47 variables in each of the four sizes.
			Family("ObjClassPEQ9Band", "PEQ", 4, peq9.ToArray(), None);

			// One shared variable and four a band, with no flat switch or saved gain, so band b's
			// type is at 1 + 4(b − 1): band 2's at 5, and 25 variables in all.
			List<Sv> peq6 = new List<Sv> { S(eSvTypes.SVClassEQOnOff, "PEQ On", 1) };
			for (int b = 1; b <= 6; b++)
				peq6.AddRange(new[] {
					S(eSvTypes.SVClassPEQShelfType, "Band " + b + " Type"), S(eSvTypes.SVClassPEQFreq, "Band " + b + " Frequency", 100 * b),
					S(eSvTypes.SVClassPEQLevel, "Band " + b + " Gain", 0), S(eSvTypes.SVClassPEQQ, "Band " + b + " Q", 1) });
			Family("ObjClassPostPEQ6Band", "Post PEQ", 8, peq6.ToArray(), None);

			// Gate On is shared; each channel has six settings and a gain-reduction meter,
			// numbered per channel from size two up.
			Family("ObjClassIIGate", "Gate", 8, new[] { S(eSvTypes.SVClassOnOff, "Gate On") }, new[] {
				S(eSvTypes.SVClassGateThreshold, "Threshold", -60), S(eSvTypes.SVClassGateRatio, "Ratio", 2),
				S(eSvTypes.SVClassGateMaxAtten, "Max Attenuation", -40), S(eSvTypes.SVClassGateAttack, "Attack", 0.001),
				S(eSvTypes.SVClassGateHold, "Hold", 0.05), S(eSvTypes.SVClassGateRelease, "Release", 0.2),
				Meter(eSvTypes.SVClassFloatGRMeter, "Gain Reduction") });
			Family("ObjClassComp", "Compressor", 8, new[] { S(eSvTypes.SVClassOnOff, "Compressor On") }, new[] {
				S(eSvTypes.SVClassThreshold, "Threshold", -20), S(eSvTypes.SVClassRatio, "Ratio", 2),
				S(eSvTypes.SVClassCompGain, "Gain", 0), S(eSvTypes.SVClassCompAttack, "Attack", 0.01),
				S(eSvTypes.SVClassCompHold, "Hold", 0), S(eSvTypes.SVClassCompRelease, "Release", 0.5),
				S(eSvTypes.SVClassCompAutoOnOff, "Auto"), Meter(eSvTypes.SVClassFloatGRMeter, "Gain Reduction") });
			// All AGC settings are shared, so only the gain meter repeats: an eight-channel AGC
			// has 9 + 8 = 17 variables.
			Family("ObjClassAGC", "AGC", 8, new[] {
				S(eSvTypes.SVClassOnOff, "AGC On"), S(eSvTypes.SVClassAGCLowThreshold, "Threshold", -50),
				S(eSvTypes.SVClassAGCTarget, "Top Margin", -40), S(eSvTypes.SVClassRatio, "Ratio", 1),
				S(eSvTypes.SVClassAGCGain, "Max Gain", 5), S(eSvTypes.SVClassCompGain, "Makeup", 0),
				S(eSvTypes.SVClassAGCWindow, "Window", 5), S(eSvTypes.SVClassAGCAttack, "Attack", 0.01),
				S(eSvTypes.SVClassAGCRelease, "Release", 1) }, new[] { Meter(eSvTypes.SVClassFloatGRMeter, "Gain") });
			Family("ObjClassIIDeEss", "De-Esser", 4, new[] { S(eSvTypes.SVClassOnOff, "De-Esser On") }, new[] {
				S(eSvTypes.SVClassDSType, "Type"), S(eSvTypes.SVClassDSHPFreq, "Frequency", 5000),
				S(eSvTypes.SVClassDSRange, "Range", -6), S(eSvTypes.SVClassDSQ, "Q", 1),
				Meter(eSvTypes.SVClassFloatGRMeter, "Gain Reduction") });
			// The shared ids match enStateVariable: on at 0, threshold at 1, overshoot at 2; the
			// per-channel gain-reduction meters follow from 3.
			Family("ObjClassOILim", "Limiter", 8, new[] {
				S(eSvTypes.SVClassOnOff, "Limiter On", 1), S(eSvTypes.SVClassLimThreshold, "Threshold", 20),
				S(eSvTypes.SVClassLimOvershoot, "Overshoot", 0) }, new[] { Meter(eSvTypes.SVClassFloatGRMeter, "Gain Reduction") });
			// The three per-channel gains use a 0 to 100 range and start at 50.
			Family("ObjClassSubH", "Sub-Harmonic Synth", 8, new[] { S(eSvTypes.SVClassOnOff, "Sub-Harmonic On") }, new[] {
				S(eSvTypes.SVClassSubHMasterGain, "Sub-Harmonics", 50), S(eSvTypes.SVClassSubHBand1Gain, "24-36 Hz", 50),
				S(eSvTypes.SVClassSubHBand2Gain, "36-56 Hz", 50) });
			// With no per-channel variables, all four notch sizes share one seven-variable layout.
			Family("ObjClassIINotch", "Notch", 4, new[] {
				S(eSvTypes.SVClassOnOff, "Notch On"), S(eSvTypes.SVClassNotchFreq, "Frequency", 1000),
				S(eSvTypes.SVClassNotchLevel, "Gain", -12), S(eSvTypes.SVClassGateMaxAtten, "Depth", -30),
				S(eSvTypes.SVClassNotchQ, "Q", 0.1), S(eSvTypes.SVClassGateAttack, "Attack", 0.01),
				S(eSvTypes.SVClassGateRelease, "Release", 0.5) }, None);

			// Eleven settings, then thirteen filters of three variables each: 11 + 39 = 50
			// variables in each size.
			List<Sv> afs = new List<Sv> {
				S(eSvTypes.SVClassAFSOnOff, "AFS On"), S(eSvTypes.SVClassAFSMode, "Mode"), S(eSvTypes.SVClassAFSType, "Type"),
				S(eSvTypes.SVClassAFSLiveLiftOnOff, "Live Lift"), S(eSvTypes.SVClassAFSLiveLiftTime, "Lift After", 60),
				S(eSvTypes.SVClassAFSFiltP, "Start Frequency", 20), S(eSvTypes.SVClassAFSFiltP, "End Frequency", 20000),
				S(eSvTypes.SVClassAFSSensitivity, "Sensitivity", 5), S(eSvTypes.SVClassAFSVirtualHP, "High Pass", 20),
				S(eSvTypes.SVClassOnOff, "Clear Live"), S(eSvTypes.SVClassOnOff, "Clear All") };
			for (int f = 1; f <= 13; f++)
				afs.AddRange(new[] {
					S(eSvTypes.SVClassAFSFiltP, "Filter " + f + " Frequency", 1000), S(eSvTypes.SVClassAFSFiltCutDepth, "Filter " + f + " Depth", 0),
					S(eSvTypes.SVClassAFSFiltQ, "Filter " + f + " Q", 0.1) });
			Family("ObjClassIIAFB12", "AFS", 4, afs.ToArray(), None);

			Sv[] autoWarmth = { S(eSvTypes.SVClassOnOff, "Auto-Warmth On"), S(eSvTypes.SVClassAWarmThresh, "Threshold", -20), S(eSvTypes.SVClassAWarmAmount, "Amount", 3) };
			// These ids carry a channel number instead of a size word, so they are parsed
			// directly, case-sensitively; all three variables repeat per channel.
			for (int i = 1; i <= 8; i++)
				Obj((eObjTypes)Enum.Parse(typeof(eObjTypes), "ObjClassAutoWarmth" + i), "Auto-Warmth", i, None, autoWarmth);

			Sv[] delayUnits = { S(eSvTypes.SVClassDelayUnits, "Units") };
			// The zero-length delay comes in one size, with a single U32 length fixed at 0.
			Family("ObjClass0Delay", "Delay", 1, delayUnits, new[] { S(eSvTypes.SVClassDelayLength0, "Delay") });
			// The longer the maximum delay, the fewer the sizes: eight for 85 and 170, four for
			// 340, two for 680, one for 1360. Each channel has its length and an on switch
			// starting at 1.
			Family("ObjClass85Delay", "Delay", 8, delayUnits, new[] { S(eSvTypes.SVClassDelayLength85, "Delay"), S(eSvTypes.SVClassDelayOnOff, "Delay On", 1) });
			Family("ObjClass170Delay", "Delay", 8, delayUnits, new[] { S(eSvTypes.SVClassDelayLength170, "Delay"), S(eSvTypes.SVClassDelayOnOff, "Delay On", 1) });
			Family("ObjClass340Delay", "Delay", 4, delayUnits, new[] { S(eSvTypes.SVClassDelayLength340, "Delay"), S(eSvTypes.SVClassDelayOnOff, "Delay On", 1) });
			Family("ObjClass680Delay", "Delay", 2, delayUnits, new[] { S(eSvTypes.SVClassDelayLength680, "Delay"), S(eSvTypes.SVClassDelayOnOff, "Delay On", 1) });
			Family("ObjClass1360Delay", "Delay", 1, delayUnits, new[] { S(eSvTypes.SVClassDelayLength1360, "Delay"), S(eSvTypes.SVClassDelayOnOff, "Delay On", 1) });
			Family("ObjClass680InDelay", "Input Delay", 4, delayUnits, new[] { S(eSvTypes.SVClassDelayLength680, "Delay"), S(eSvTypes.SVClassDelayOnOff, "Delay On", 1) });

			// Mixers and routers here have only per-channel variables: an n-channel mixer has
			// Level 1, Polarity 1 up to Level n, Polarity n.
			Family("ObjClassMidMixer", "Mid Mixer", 8, None, new[] { S(eSvTypes.SVClassMixGain, "Level", 0), S(eSvTypes.SVClassOnOff, "Polarity") });
			Family("ObjClassMidRouter", "Mid Router", 8, None, new[] { S(eSvTypes.SVClassMixInput, "Source"), S(eSvTypes.SVClassSrcOnOff, "Source On", 1) });

			// Crossovers: four input gains, then seven variables a band (the fifth of a band is its
			// gain, which names the output channel it feeds).
			Sv[] xoverIn = { S(eSvTypes.SVClassGain, "Input 1 Gain", 0), S(eSvTypes.SVClassGain, "Input 2 Gain", 0), S(eSvTypes.SVClassGain, "Input 3 Gain", 0), S(eSvTypes.SVClassGain, "Input 4 Gain", 0) };
			Sv[] xoverBand = {
				S(eSvTypes.SVClassGain, "Band Gain", 0), S(eSvTypes.SVClassXoverHPFreq, "High Pass", 20), S(eSvTypes.SVClassXoverHPSlope, "High Pass Slope"),
				S(eSvTypes.SVClassXoverLPFreq, "Low Pass", 20000), S(eSvTypes.SVClassXoverLPSlope, "Low Pass Slope"),
				S(eSvTypes.SVClassPhaseAdj, "Phase", 0), S(eSvTypes.SVClassOnOff, "Polarity") };
			// Crossover classes are found by name: the part after ObjClassXover must be two
			// numbers split by 'x', the second giving the channel count, and a name without 'x'
			// makes shape[1] throw. A member named ObjClassXover2x3 would give "Crossover 2x3"
			// with 4 + 3 × 7 = 25 variables.
			foreach (eObjTypes t in Enum.GetValues(typeof(eObjTypes)))
			{
				string n = t.ToString();
				if (n.StartsWith("ObjClassXover"))
				{
					string[] shape = n.Substring("ObjClassXover".Length).Split('x');
					Obj(t, "Crossover " + n.Substring("ObjClassXover".Length), int.Parse(shape[1]), xoverIn, xoverBand);
				}
			}

			// Output_1 to Output_8 have six variables a channel, the meter and clip read-only;
			// Output_3 has 18.
			for (int i = 1; i <= 8; i++)
				Obj((eObjTypes)Enum.Parse(typeof(eObjTypes), "ObjClassOutput_" + i), "Output", i, None, new[] {
					S(eSvTypes.SVClassOnOff, "Mute"), S(eSvTypes.SVClassOnOff, "Solo"), S(eSvTypes.SVClassAnalogOutGain, "Level", 0),
					S(eSvTypes.SVClassOutputTrim, "Trim", 0), Meter(eSvTypes.SVClassFloatOutMeter, "Meter"), Meter(eSvTypes.SVClassClip, "Clip") });

			// Four settings, then 31 read-only band meters, 35 variables; the input starts at list
			// entry 1.
			Obj(eObjTypes.ObjClassUberRTA, "RTA", 1, new[] {
				S(eSvTypes.SVClassRTAInput, "Input", 1), S(eSvTypes.SVClassRTAGain, "Gain", 0), S(eSvTypes.SVClassRTARate, "Rate"),
				S(eSvTypes.SVClassRTAScale, "Scale") }, BandsOf(eSvTypes.SVClassRTAMeter, "Band", 31));
			// The node's own modules: the eight mutes then the eight solos; the meters (four inputs,
			// eight outputs, the clip light, the eight output limiter lights); the device settings.
			Obj(eObjTypes.ObjClassMute4800, "Mute", 1, Numbered(eSvTypes.SVClassOnOff, "Mute", 8, Numbered(eSvTypes.SVClassOnOff, "Solo", 8, None)), None);
			// Preset Min and Max are 50-entry lists (0 to 49) and start at the full range;
			// PresetRecallVarNums gives them ids 0 and 1.
			Obj(eObjTypes.ObjClassPresetMinMax4800, "Preset Recall", 1, new[] {
				S(eSvTypes.SVClassPresetMin, "Preset Min", 0), S(eSvTypes.SVClassPresetMax, "Preset Max", 49) }, None);
			// Meter ids: inputs 0 to 3, outputs 4 to 11, the clip light 12, output limit lights 13
			// to 20, all read-only and volatile.
			List<Sv> meters = new List<Sv>(BandsOf(eSvTypes.SVClassFloatInMeter, "Input", 4));
			meters.AddRange(BandsOf(eSvTypes.SVClassFloatOutMeter, "Output", 8));
			meters.Add(Meter(eSvTypes.SVClassClip, "Clip"));
			meters.AddRange(BandsOf(eSvTypes.SVClassClip, "Output Limit", 8));
			Obj(eObjTypes.ObjClassIOMeter4x8, "Meters", 1, meters.ToArray(), None);
			// The last three settings are read-only readings; Sample Rate's class is a two-entry
			// list, codes 0 and 1.
			Obj(eObjTypes.ObjClassDeviceSettings4800, "Device Settings", 1, new[] {
				S(eSvTypes.SVClassContrast, "Contrast", 8), S(eSvTypes.SVClassFrontPanelLock, "Front Panel Lock"),
				S(eSvTypes.SVClassClockSource, "Clock Source"), Meter(eSvTypes.SVClassCurrentClockSource, "Current Clock Source"),
				Meter(eSvTypes.SVClassCurrentSampleRate, "Sample Rate"), Meter(eSvTypes.SVClassCurrentSrcState, "Sync") }, None);

			// Zone controllers: level ones start with their level, source ones with their source and
			// scene; the per-button presets or sources follow (ZC-8's after its level, mute and route).
			List(eSvTypes.SVClassZCLevel, 81);
			// The zone-controller classes are registered here, after the other modules but before
			// the first layout that needs them. The source and preset ranges start at -1, the
			// default each button gets.
			Range(eSvTypes.SVClassZCSource, -1f, 4f);
			Range(eSvTypes.SVClassZCPreset, -1f, 49f);
			Sv[] zcLevel = { S(eSvTypes.SVClassZCLevel, "Level", 80), S(eSvTypes.SVClassOnOff, "Mute") };
			// ZC1, ZC2 and ZC6 have only level and mute; their names drop the ObjClass prefix.
			foreach (eObjTypes t in new[] { eObjTypes.ObjClassZC1, eObjTypes.ObjClassZC2, eObjTypes.ObjClassZC6 })
				Obj(t, t.ToString().Substring("ObjClass".Length), 1, zcLevel, None);
			// Level, mute and route, then four source buttons: seven variables.
			ZC(eObjTypes.ObjClassZC8, new[] { zcLevel[0], zcLevel[1], S(eSvTypes.SVClassZCSource, "Route", 0) }, eSvTypes.SVClassZCSource, 4);
			// Source controllers reuse the input-select list for their source and the 0 to 49
			// preset-min class for the scene.
			Sv[] zcSource = { S(eSvTypes.SVClassInputSelect, "Source"), S(eSvTypes.SVClassPresetMin, "Scene") };
			ZC(eObjTypes.ObjClassZC3SceneControl, zcSource, eSvTypes.SVClassZCPreset, 6);
			ZC(eObjTypes.ObjClassZC3SourceControl, zcSource, eSvTypes.SVClassZCSource, 6);
			ZC(eObjTypes.ObjClassZC4SceneControl, zcSource, eSvTypes.SVClassZCPreset, 4);
			ZC(eObjTypes.ObjClassZC4SourceControl, zcSource, eSvTypes.SVClassZCSource, 4);
			// A button count of 0 makes ZC's loop add nothing, leaving source, scene and relay.
			ZC(eObjTypes.ObjClassZC5SceneControl, new[] { zcSource[0], zcSource[1], S(eSvTypes.SVClassOnOff, "Relay") }, eSvTypes.SVClassZCPreset, 0);
			ZC(eObjTypes.ObjClassZC9SourceControl, zcSource, eSvTypes.SVClassZCSource, 4);

			// The public arrays are assigned last, so they stay null until the whole constructor
			// has run.
			SvTypes = _SvTypes.ToArray();
			SvDataTypes = _SvDataTypes.ToArray();
			SvMinMax = _SvMinMax.ToArray();
			ObjTypes = _ObjTypes.ToArray();
			ObjNames = _ObjNames.ToArray();
			ObjSvTypes = _ObjSvTypes.ToArray();
			ObjSvNames = _ObjSvNames.ToArray();
			ObjSvVals = _ObjSvVals.ToArray();
			ObjSvFlags = _ObjSvFlags.ToArray();
		}

		/// <summary>A zone controller: its own variables, then one preset or source per button ("Do Nothing", -1, by default).</summary>
		private static void ZC(eObjTypes type, Sv[] own, eSvTypes button, int buttons)
		{
			// Each button defaults to -1; in the preset class that is -1f, the bottom of its -1 to
			// 49 range.
			List<Sv> svs = new List<Sv>(own);
			for (int i = 1; i <= buttons; i++)
				svs.Add(S(button, "Button " + i, -1));
			Obj(type, type.ToString().Substring("ObjClass".Length), 1, svs.ToArray(), None);
		}

		/// <summary>
		/// Returns count variables named name 1 to name count, then after, all with minimum
		/// defaults and no flags; the mute module nests two calls to get Mute 1–8 at ids 0–7 and
		/// Solo 1–8 at ids 8–15.
		/// </summary>
		private static Sv[] Numbered(eSvTypes type, string name, int count, Sv[] after)
		{
			List<Sv> svs = new List<Sv>();
			for (int i = 1; i <= count; i++)
				svs.Add(S(type, name + " " + i));
			svs.AddRange(after);
			return svs.ToArray();
		}

		/// <summary>
		/// Returns count read-only, volatile meters named name 1 to name count.
		/// </summary>
		private static Sv[] BandsOf(eSvTypes type, string name, int count)
		{
			Sv[] svs = new Sv[count];
			for (int i = 0; i < count; i++)
				svs[i] = Meter(type, name + " " + (i + 1));
			return svs;
		}
	}
}
