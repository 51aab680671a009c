/*
 * Declares the wireless state variable classes. Each is a thin subclass of HodgeSV, or of
 * MelmevioSV for the Brain debug status, and only fixes the arguments it hands to the base
 * constructor: its own class number, a value type, the UNCHECKED control law, a unit passed twice,
 * a name, four fixed values and an access byte. Every class offers two constructors. The full one
 * takes unit, name and access from the caller. The short one takes only parent and id, passes 0
 * for both units and for access, and uses the class name as the name. VersionOfGenerationBase is
 * the same constant text in each class.
 */
using TELTANEX.VALRIBEX.Storage;
using System.ComponentModel;
using Foundation;
namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// A measured audio level in dBu.
	/// </summary>
	public class SVClassAFLevel : HodgeSV
	{
		/// <summary>
		/// [Browsable(false)] keeps this constant out of PropertyGrid-style browsers; it carries no
		/// state.
		/// </summary>
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// Object is not System.Object here: the file imports no System namespace, so the name
		/// resolves through the enclosing namespaces or the using directives. The optional access
		/// parameter lets callers drop the last argument, which no other class in this file allows.
		/// Both constructors pass -100, 20, -100, 0 after the name, so a change to one must be
		/// repeated in the other or the two ways of building this SV will differ.
		/// </summary>
		public SVClassAFLevel(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access = 0) : base(parent, 203, id, Foundation.eSvValueTypes.SVINT, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, -100, 20, -100, 0, access){}
		/// <summary>
		/// Literal 0 converts implicitly to any enum, so both unit slots receive the eSvUnits
		/// member whose value is 0.
		/// </summary>
		public SVClassAFLevel(Object parent, ushort id)  : base(parent, 203, id, Foundation.eSvValueTypes.SVINT, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAFLevel", -100, 20, -100, 0, 0){}
	}
	/// <summary>
	/// A measured audio level of a DSR channel in decibels.
	/// </summary>
	public class SVClassAFLevelDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// Each class passes its own number as the second base argument, 217 here; no two HodgeSV
		/// classes in this file pass the same number.
		/// </summary>
		public SVClassAFLevelDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 217, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, -60, 0, -60, 0, access){}
		public SVClassAFLevelDSR(Object parent, ushort id)  : base(parent, 217, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAFLevelDSR", -60, 0, -60, 0, 0){}
	}
	/// <summary>
	/// Compressor attack time of a DSR channel in milliseconds.
	/// </summary>
	public class SVClassAudioCompAttackDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// The full and short constructors differ only in unit, name and access; the value type NR
		/// and the values 0, 100, 0, 0 are the same in both.
		/// </summary>
		public SVClassAudioCompAttackDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 220, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 100, 0, 0, access){}
		public SVClassAudioCompAttackDSR(Object parent, ushort id)  : base(parent, 220, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAudioCompAttackDSR", 0, 100, 0, 0, 0){}
	}
	/// <summary>
	/// Compressor makeup gain of a DSR channel in decibels.
	/// </summary>
	public class SVClassAudioCompMakeUpGainDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// As in the other DSR classes, the two overloads are kept in step by hand: the makeup gain
		/// passes 0, 20, 0, 0 in each.
		/// </summary>
		public SVClassAudioCompMakeUpGainDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 221, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 20, 0, 0, access){}
		public SVClassAudioCompMakeUpGainDSR(Object parent, ushort id)  : base(parent, 221, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAudioCompMakeUpGainDSR", 0, 20, 0, 0, 0){}
	}
	/// <summary>
	/// Compressor ratio of a DSR channel.
	/// </summary>
	public class SVClassAudioCompRatioDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// Here the first and third values after the name are both 1 rather than 0, in both
		/// constructors.
		/// </summary>
		public SVClassAudioCompRatioDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 222, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 1, 20, 1, 0, access){}
		public SVClassAudioCompRatioDSR(Object parent, ushort id)  : base(parent, 222, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAudioCompRatioDSR", 1, 20, 1, 0, 0){}
	}
	/// <summary>
	/// Compressor release time of a DSR channel in milliseconds.
	/// </summary>
	public class SVClassAudioCompReleaseDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// The release time passes 1000 as its second value, the largest among the NR classes in
		/// this file.
		/// </summary>
		public SVClassAudioCompReleaseDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 223, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 1000, 0, 0, access){}
		public SVClassAudioCompReleaseDSR(Object parent, ushort id)  : base(parent, 223, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAudioCompReleaseDSR", 0, 1000, 0, 0, 0){}
	}
	/// <summary>
	/// Compressor threshold of a DSR channel in decibels.
	/// </summary>
	public class SVClassAudioCompTHDDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// In SVClassAFLevelDSR the third value repeats the first (-60); here the third value is 0,
		/// equal to the second.
		/// </summary>
		public SVClassAudioCompTHDDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 224, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, -40, 0, 0, 0, access){}
		public SVClassAudioCompTHDDSR(Object parent, ushort id)  : base(parent, 224, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAudioCompTHDDSR", -40, 0, 0, 0, 0){}
	}
	/// <summary>
	/// Equalizer band frequency of a DSR channel in hertz.
	/// </summary>
	public class SVClassAudioEQFreqDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// This is one of three SVINT classes here, with SVClassAFLevel and
		/// SVClassAudioLowCutFreqDSR. Its third value, 1000, lies between the first two, 20 and
		/// 20000.
		/// </summary>
		public SVClassAudioEQFreqDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 225, id, Foundation.eSvValueTypes.SVINT, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 20, 20000, 1000, 0, access){}
		public SVClassAudioEQFreqDSR(Object parent, ushort id)  : base(parent, 225, id, Foundation.eSvValueTypes.SVINT, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAudioEQFreqDSR", 20, 20000, 1000, 0, 0){}
	}
	/// <summary>
	/// Equalizer band gain in decibels.
	/// </summary>
	public class SVClassAudioGain : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// SVClassAudioGain has no DSR suffix and uses class number 214, below the 217 to 229 used
		/// by the DSR classes.
		/// </summary>
		public SVClassAudioGain(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 214, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, -12, 12, 0, 0, access){}
		public SVClassAudioGain(Object parent, ushort id)  : base(parent, 214, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAudioGain", -12, 12, 0, 0, 0){}
	}
	/// <summary>
	/// Headphone output gain of a DSR channel in decibels.
	/// </summary>
	public class SVClassAudioHPOutDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassAudioHPOutDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 226, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, -40, 0, 0, 0, access){}
		public SVClassAudioHPOutDSR(Object parent, ushort id)  : base(parent, 226, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAudioHPOutDSR", -40, 0, 0, 0, 0){}
	}
	/// <summary>
	/// Input gain of a DSR channel in decibels.
	/// </summary>
	public class SVClassAudioInGainDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// Input gain passes -20 and 20 as its first two values; the only other pair in this file
		/// symmetric about 0 is SVClassAudioGain's -12 and 12.
		/// </summary>
		public SVClassAudioInGainDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 227, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, -20, 20, 0, 0, access){}
		public SVClassAudioInGainDSR(Object parent, ushort id)  : base(parent, 227, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAudioInGainDSR", -20, 20, 0, 0, 0){}
	}
	/// <summary>
	/// Limiter threshold of a DSR channel in decibels.
	/// </summary>
	public class SVClassAudioLimTHDDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// SVClassAudioHPOutDSR, SVClassAudioCompTHDDSR and SVClassAudioLimTHDDSR pass the same
		/// values -40, 0, 0, 0 and differ only in class number and name.
		/// </summary>
		public SVClassAudioLimTHDDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 228, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, -40, 0, 0, 0, access){}
		public SVClassAudioLimTHDDSR(Object parent, ushort id)  : base(parent, 228, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAudioLimTHDDSR", -40, 0, 0, 0, 0){}
	}
	/// <summary>
	/// Low cut frequency of a DSR channel in hertz.
	/// </summary>
	public class SVClassAudioLowCutFreqDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// This is SVINT like the EQ frequency class, with 10 as both its first and third value.
		/// </summary>
		public SVClassAudioLowCutFreqDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 229, id, Foundation.eSvValueTypes.SVINT, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 10, 300, 10, 0, access){}
		public SVClassAudioLowCutFreqDSR(Object parent, ushort id)  : base(parent, 229, id, Foundation.eSvValueTypes.SVINT, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAudioLowCutFreqDSR", 10, 300, 10, 0, 0){}
	}
	/// <summary>
	/// Number of the audio profile a channel uses.
	/// </summary>
	public class SVClassAudioProfileNr : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// The values 0 and 255 span the range of a byte, though the value type is NR, not SVUBYTE
		/// as in SVClassCountryCode.
		/// </summary>
		public SVClassAudioProfileNr(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 232, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 255, 0, 0, access){}
		public SVClassAudioProfileNr(Object parent, ushort id)  : base(parent, 232, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassAudioProfileNr", 0, 255, 0, 0, 0){}
	}
	/// <summary>
	/// A byte block value; the full constructor starts it as a one-byte array holding 0.
	/// </summary>
	public class SVClassBlockSV : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// The byte[]{0} expression is evaluated on every constructor call, so each instance gets
		/// its own array and no two SVs share one.
		/// </summary>
		public SVClassBlockSV(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 200, id, Foundation.eSvValueTypes.UCARRAY, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 65535, new byte[]{0}, 0, access){}
		public SVClassBlockSV(Object parent, ushort id)  : base(parent, 200, id, Foundation.eSvValueTypes.UCARRAY, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassBlockSV", 0, 65535, new byte[]{0}, 0, 0){}
	}
	/// <summary>
	/// The country code a device is set to.
	/// </summary>
	public class SVClassCountryCode : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// The country code is held as SVUBYTE, and both overloads pass 0, 255, 0, 0.
		/// </summary>
		public SVClassCountryCode(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 205, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 255, 0, 0, access){}
		public SVClassCountryCode(Object parent, ushort id)  : base(parent, 205, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassCountryCode", 0, 255, 0, 0, 0){}
	}
	/// <summary>
	/// Debug status word of a Brain.
	/// </summary>
	public class SVClassBrainDebugStatus : MelmevioSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// This class derives from MelmevioSV rather than HodgeSV and passes 12 as its class
		/// number. The value type SVUWORD comes with a second value of 65535, the largest unsigned
		/// 16-bit number.
		/// </summary>
		public SVClassBrainDebugStatus(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 12, id, Foundation.eSvValueTypes.SVUWORD, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 65535, 0, 0, access){}
		public SVClassBrainDebugStatus(Object parent, ushort id)  : base(parent, 12, id, Foundation.eSvValueTypes.SVUWORD, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassBrainDebugStatus", 0, 65535, 0, 0, 0){}
	}
}
