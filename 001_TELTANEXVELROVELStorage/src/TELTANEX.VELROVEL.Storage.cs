/*
 * Defines thirty-two thin subclasses of HodgeSV. Each one fixes how one kind of value is described
 * to the base class: a per-class constant, a value type from Foundation.eSvValueTypes, the
 * UNCHECKED control law, a numeric triple after the name, and a flags argument. The classes hold
 * no state and no logic of their own, so all work happens in the HodgeSV constructor that each
 * overload chains to. Each class has two constructors. The full one takes the unit, the display
 * name and the access byte from the caller. The short one takes only parent and id, and fills in
 * zero units, zero access and the class's own name. Each class also has a VersionOfGenerationBase
 * property, hidden from property browsers, that returns the same fixed string.
 */
using TELTANEX.VALRIBEX.Storage;
using System.ComponentModel;
using Foundation;
namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// Describes a STRING value under constant 183, with 0 and 32767 as the first two numbers. The
	/// long constructor passes an empty string as the third.
	/// </summary>
	public class SVClassDeviceName : HodgeSV
	{
		/// <summary>
		/// Browsable(false) keeps this read-only property out of property grids and designers that
		/// honor System.ComponentModel attributes. It therefore does not appear next to the value's
		/// own settings.
		/// </summary>
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				// The text is a literal compiled into the class, not read from HodgeSV or from any
				// device, and every class in this namespace returns the identical string.
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// The single unit argument is forwarded twice and fills both unit slots of the base
		/// constructor, so this overload cannot give the two slots different units.
		/// </summary>
		public SVClassDeviceName(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 183, id, Foundation.eSvValueTypes.STRING, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 32767, "", 0, access){}
		/// <summary>
		/// A call with only parent and id lands here: both units become 0, the class name becomes
		/// the name, and access becomes 0. The constant, value type and first two numbers are the
		/// same as in the long form.
		/// </summary>
		public SVClassDeviceName(Object parent, ushort id)  : base(parent, 183, id, Foundation.eSvValueTypes.STRING, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassDeviceName", 0, 32767, 0, 0, 0){}
	}
	/// <summary>
	/// Describes an SVUBYTE value under constant 195 with the numbers 0, 15 and 0. Both overloads
	/// use the same three numbers.
	/// </summary>
	public class SVClassDipSwitch : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassDipSwitch(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 195, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 15, 0, 0, access){}
		public SVClassDipSwitch(Object parent, ushort id)  : base(parent, 195, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassDipSwitch", 0, 15, 0, 0, 0){}
	}
	/// <summary>
	/// Describes a UCARRAY value under constant 181 with 0 and 65535. The long constructor
	/// allocates a new one-element byte array holding 0 on every call, so two instances never
	/// receive the same array object from this line.
	/// </summary>
	public class SVClassDisplay : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassDisplay(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 181, id, Foundation.eSvValueTypes.UCARRAY, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 65535, new byte[]{0}, 0, access){}
		public SVClassDisplay(Object parent, ushort id)  : base(parent, 181, id, Foundation.eSvValueTypes.UCARRAY, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassDisplay", 0, 65535, 0, 0, 0){}
	}
	/// <summary>
	/// SVUBYTE value under constant 231 with the numbers 0, 100 and 50. Its third number sits
	/// between the other two rather than equal to either, and the short form keeps that 50.
	/// </summary>
	public class SVClassDisplayContrastDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassDisplayContrastDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 231, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 100, 50, 0, access){}
		public SVClassDisplayContrastDSR(Object parent, ushort id)  : base(parent, 231, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassDisplayContrastDSR", 0, 100, 50, 0, 0){}
	}
	/// <summary>
	/// NR value under constant 230 with the numbers 0, 2 and 0. The short overload repeats these
	/// numbers exactly.
	/// </summary>
	public class SVClassDisplayModeDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassDisplayModeDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 230, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 2, 0, 0, access){}
		public SVClassDisplayModeDSR(Object parent, ushort id)  : base(parent, 230, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassDisplayModeDSR", 0, 2, 0, 0, 0){}
	}
	/// <summary>
	/// NR value under constant 202. Its numbers are -1, 31 and 0, so the first one is negative and
	/// the third lies between the first two.
	/// </summary>
	public class SVClassEffectNr : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassEffectNr(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 202, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, -1, 31, 0, 0, access){}
		public SVClassEffectNr(Object parent, ushort id)  : base(parent, 202, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassEffectNr", -1, 31, 0, 0, 0){}
	}
	/// <summary>
	/// UCARRAY value under constant 208, built like SVClassDisplay. It passes 0 and 65535, and its
	/// long form allocates a fresh one-element zero byte array.
	/// </summary>
	public class SVClassFreqLimit : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassFreqLimit(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 208, id, Foundation.eSvValueTypes.UCARRAY, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 65535, new byte[]{0}, 0, access){}
		public SVClassFreqLimit(Object parent, ushort id)  : base(parent, 208, id, Foundation.eSvValueTypes.UCARRAY, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassFreqLimit", 0, 65535, 0, 0, 0){}
	}
	/// <summary>
	/// UCARRAY value under constant 209, the same shape as SVClassFreqLimit. Only the constant and
	/// the default name differ between the two.
	/// </summary>
	public class SVClassFreqVersionInfo : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassFreqVersionInfo(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 209, id, Foundation.eSvValueTypes.UCARRAY, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 65535, new byte[]{0}, 0, access){}
		public SVClassFreqVersionInfo(Object parent, ushort id)  : base(parent, 209, id, Foundation.eSvValueTypes.UCARRAY, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassFreqVersionInfo", 0, 65535, 0, 0, 0){}
	}
	/// <summary>
	/// Shares its value type and the numbers 0, 255 and 0 with SVClassUByte, SVClassSlotInfo,
	/// SVClassTxGain and SVClassRFSquelchEntry. Only constant 184 and the default name set it apart
	/// from those.
	/// </summary>
	public class SVClassKeyLeds : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassKeyLeds(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 184, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 255, 0, 0, access){}
		public SVClassKeyLeds(Object parent, ushort id)  : base(parent, 184, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassKeyLeds", 0, 255, 0, 0, 0){}
	}
	/// <summary>
	/// SVUWORD value under constant 196 with 0, 65535 and 0. SVClassStatusControl and
	/// SvClassUDDHalfword pass the same type and numbers under other constants.
	/// </summary>
	public class SVClassLed : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassLed(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 196, id, Foundation.eSvValueTypes.SVUWORD, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 65535, 0, 0, access){}
		public SVClassLed(Object parent, ushort id)  : base(parent, 196, id, Foundation.eSvValueTypes.SVUWORD, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassLed", 0, 65535, 0, 0, 0){}
	}
	/// <summary>
	/// SVINT value under constant 215 with the numbers 10, 300 and 10. The third number repeats the
	/// first, and the short form passes the same triple.
	/// </summary>
	public class SVClassLowCutFreq : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassLowCutFreq(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 215, id, Foundation.eSvValueTypes.SVINT, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 10, 300, 10, 0, access){}
		public SVClassLowCutFreq(Object parent, ushort id)  : base(parent, 215, id, Foundation.eSvValueTypes.SVINT, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassLowCutFreq", 10, 300, 10, 0, 0){}
	}
	/// <summary>
	/// SVUBYTE value under constant 199 with 0, 1 and 0. SVClassRFAntennaMode uses the same type
	/// and numbers under constant 185.
	/// </summary>
	public class SVClassOnOff : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassOnOff(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 199, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 1, 0, 0, access){}
		public SVClassOnOff(Object parent, ushort id)  : base(parent, 199, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassOnOff", 0, 1, 0, 0, 0){}
	}
	/// <summary>
	/// UCARRAY value under constant 207. Like the other array classes, its long form passes 0,
	/// 65535 and a new zero byte array.
	/// </summary>
	public class SVClassPowerInfo : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassPowerInfo(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 207, id, Foundation.eSvValueTypes.UCARRAY, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 65535, new byte[]{0}, 0, access){}
		public SVClassPowerInfo(Object parent, ushort id)  : base(parent, 207, id, Foundation.eSvValueTypes.UCARRAY, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassPowerInfo", 0, 65535, 0, 0, 0){}
	}
	/// <summary>
	/// SVUBYTE value under constant 198 with 0, 3 and 0, the same as SVClassRFFreqActiveBlock under
	/// constant 189.
	/// </summary>
	public class SVClassPowerState : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassPowerState(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 198, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 3, 0, 0, access){}
		public SVClassPowerState(Object parent, ushort id)  : base(parent, 198, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassPowerState", 0, 3, 0, 0, 0){}
	}
	/// <summary>
	/// NR value under constant 212 with 0, 30 and 0. The flags slot gets the raw value 2 cast to
	/// Foundation.SVFLAGS instead of 0, and both overloads pass the same cast.
	/// </summary>
	public class SvClassReductionLevel : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SvClassReductionLevel(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 212, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 30, 0, (Foundation.SVFLAGS)2, access){}
		public SvClassReductionLevel(Object parent, ushort id)  : base(parent, 212, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SvClassReductionLevel", 0, 30, 0, (Foundation.SVFLAGS)2, 0){}
	}
	/// <summary>
	/// SVUBYTE value under constant 185 with 0, 1 and 0. Its long constructor makes access
	/// optional.
	/// </summary>
	public class SVClassRFAntennaMode : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// Because access defaults to 0, a call with parent, id, unit and name reaches this
		/// overload. A call with only parent and id still picks the short overload, which needs
		/// neither unit nor name.
		/// </summary>
		public SVClassRFAntennaMode(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access = 0) : base(parent, 185, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 1, 0, 0, access){}
		public SVClassRFAntennaMode(Object parent, ushort id)  : base(parent, 185, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassRFAntennaMode", 0, 1, 0, 0, 0){}
	}
	/// <summary>
	/// UDDWORD value under constant 188. Its first number is 0, and the second and third are both
	/// 4294967295, which is uint.MaxValue, the largest 32-bit unsigned value.
	/// </summary>
	public class SVClassRFFreq : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		/// <summary>
		/// The uint casts type both large literals explicitly, and the third number equals the
		/// second in both overloads.
		/// </summary>
		public SVClassRFFreq(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access = 0) : base(parent, 188, id, Foundation.eSvValueTypes.UDDWORD, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, (uint)4294967295, (uint)4294967295, 0, access){}
		public SVClassRFFreq(Object parent, ushort id)  : base(parent, 188, id, Foundation.eSvValueTypes.UDDWORD, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassRFFreq", 0, (uint)4294967295, (uint)4294967295, 0, 0){}
	}
	/// <summary>
	/// SVUBYTE value under constant 189 with 0, 3 and 0, and an optional access byte in the long
	/// form.
	/// </summary>
	public class SVClassRFFreqActiveBlock : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassRFFreqActiveBlock(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access = 0) : base(parent, 189, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 3, 0, 0, access){}
		public SVClassRFFreqActiveBlock(Object parent, ushort id)  : base(parent, 189, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassRFFreqActiveBlock", 0, 3, 0, 0, 0){}
	}
	/// <summary>
	/// SVINT value under constant 186 with the numbers -110, -50 and -110, so the third repeats the
	/// first. The flags slot gets (Foundation.SVFLAGS)2.
	/// </summary>
	public class SVClassRFLevel : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassRFLevel(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access = 0) : base(parent, 186, id, Foundation.eSvValueTypes.SVINT, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, (int)-110, (int)-50, (int)-110, (Foundation.SVFLAGS)2, access){}
		public SVClassRFLevel(Object parent, ushort id)  : base(parent, 186, id, Foundation.eSvValueTypes.SVINT, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassRFLevel", (int)-110, (int)-50, (int)-110, (Foundation.SVFLAGS)2, 0){}
	}
	/// <summary>
	/// Same numbers and flags cast as SVClassRFLevel, but typed NR under constant 218, and its long
	/// constructor requires the access byte.
	/// </summary>
	public class SVClassRFLevelDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassRFLevelDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 218, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, -110, -50, -110, (Foundation.SVFLAGS)2, access){}
		public SVClassRFLevelDSR(Object parent, ushort id)  : base(parent, 218, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassRFLevelDSR", -110, -50, -110, (Foundation.SVFLAGS)2, 0){}
	}
	/// <summary>
	/// SVUBYTE value under constant 219 with 10, 50 and 10. The third number equals the first, as
	/// in SVClassLowCutFreq.
	/// </summary>
	public class SVClassRFPowerDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassRFPowerDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 219, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 10, 50, 10, 0, access){}
		public SVClassRFPowerDSR(Object parent, ushort id)  : base(parent, 219, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassRFPowerDSR", 10, 50, 10, 0, 0){}
	}
	/// <summary>
	/// UCARRAY value under constant 190 with 0, 65535 and a fresh zero byte array in the long form.
	/// Access defaults to 0.
	/// </summary>
	public class SVClassRFPresetInfo : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassRFPresetInfo(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access = 0) : base(parent, 190, id, Foundation.eSvValueTypes.UCARRAY, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 65535, new byte[]{0}, 0, access){}
		public SVClassRFPresetInfo(Object parent, ushort id)  : base(parent, 190, id, Foundation.eSvValueTypes.UCARRAY, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassRFPresetInfo", 0, 65535, 0, 0, 0){}
	}
	/// <summary>
	/// SVUBYTE value under constant 187 with 0, 255 and 0, and an optional access byte in the long
	/// constructor.
	/// </summary>
	public class SVClassRFSquelchEntry : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassRFSquelchEntry(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access = 0) : base(parent, 187, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 255, 0, 0, access){}
		public SVClassRFSquelchEntry(Object parent, ushort id)  : base(parent, 187, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassRFSquelchEntry", 0, 255, 0, 0, 0){}
	}
	/// <summary>
	/// SVINT value under constant 213 with -110, -50 and -110, like SVClassRFLevel. It passes 0 in
	/// the flags slot rather than the cast value 2.
	/// </summary>
	public class SVClassRFValue : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassRFValue(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access = 0) : base(parent, 213, id, Foundation.eSvValueTypes.SVINT, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, (int)-110, (int)-50, (int)-110, 0, access){}
		public SVClassRFValue(Object parent, ushort id)  : base(parent, 213, id, Foundation.eSvValueTypes.SVINT, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassRFValue", (int)-110, (int)-50, (int)-110, 0, 0){}
	}
	/// <summary>
	/// SVUBYTE value under constant 194 with 0, 255 and 0. Its long constructor requires the access
	/// byte.
	/// </summary>
	public class SVClassSlotInfo : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassSlotInfo(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 194, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 255, 0, 0, access){}
		public SVClassSlotInfo(Object parent, ushort id)  : base(parent, 194, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassSlotInfo", 0, 255, 0, 0, 0){}
	}
	/// <summary>
	/// SVUWORD value under constant 182 with 0, 65535 and 0. Access defaults to 0 in the long form.
	/// </summary>
	public class SVClassStatusControl : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassStatusControl(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access = 0) : base(parent, 182, id, Foundation.eSvValueTypes.SVUWORD, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 65535, 0, 0, access){}
		public SVClassStatusControl(Object parent, ushort id)  : base(parent, 182, id, Foundation.eSvValueTypes.SVUWORD, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassStatusControl", 0, 65535, 0, 0, 0){}
	}
	/// <summary>
	/// STRING value under constant 216, matching SVClassDeviceName in type and numbers, with the
	/// long form passing an empty string as the third.
	/// </summary>
	public class SVClassString : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassString(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 216, id, Foundation.eSvValueTypes.STRING, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 32767, "", 0, access){}
		public SVClassString(Object parent, ushort id)  : base(parent, 216, id, Foundation.eSvValueTypes.STRING, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassString", 0, 32767, 0, 0, 0){}
	}
	/// <summary>
	/// SVUBYTE value under constant 192 with 0, 255 and 0, and an optional access byte.
	/// </summary>
	public class SVClassTxGain : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassTxGain(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access = 0) : base(parent, 192, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 255, 0, 0, access){}
		public SVClassTxGain(Object parent, ushort id)  : base(parent, 192, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassTxGain", 0, 255, 0, 0, 0){}
	}
	/// <summary>
	/// SVUBYTE value under constant 191 with 0, 255 and 255. Here the third number equals the
	/// second, unlike the other SVUBYTE classes that pass 0 and 255.
	/// </summary>
	public class SVClassTxRPT : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassTxRPT(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access = 0) : base(parent, 191, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 255, 255, 0, access){}
		public SVClassTxRPT(Object parent, ushort id)  : base(parent, 191, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassTxRPT", 0, 255, 255, 0, 0){}
	}
	/// <summary>
	/// NR value under constant 233 with 0, 7 and 0. Both overloads pass the same numbers.
	/// </summary>
	public class SVClassTxRPTDSR : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassTxRPTDSR(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 233, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 7, 0, 0, access){}
		public SVClassTxRPTDSR(Object parent, ushort id)  : base(parent, 233, id, Foundation.eSvValueTypes.NR, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassTxRPTDSR", 0, 7, 0, 0, 0){}
	}
	/// <summary>
	/// SVUBYTE value under constant 201 with the numbers 0, 255 and 0, the same triple used by
	/// SVClassKeyLeds and SVClassSlotInfo.
	/// </summary>
	public class SVClassUByte : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SVClassUByte(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access) : base(parent, 201, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 255, 0, 0, access){}
		public SVClassUByte(Object parent, ushort id)  : base(parent, 201, id, Foundation.eSvValueTypes.SVUBYTE, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SVClassUByte", 0, 255, 0, 0, 0){}
	}
	/// <summary>
	/// SVUWORD value under constant 211 with 0, 65535 and 0, the same type and numbers as
	/// SVClassLed, with access optional in the long form.
	/// </summary>
	public class SvClassUDDHalfword : HodgeSV
	{
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get			{
				return "11 05 17-15:14";
			}
		}
		public SvClassUDDHalfword(Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access = 0) : base(parent, 211, id, Foundation.eSvValueTypes.SVUWORD, Foundation.eSvControlLaw.UNCHECKED,unit, unit, name, 0, 65535, 0, 0, access){}
		public SvClassUDDHalfword(Object parent, ushort id)  : base(parent, 211, id, Foundation.eSvValueTypes.SVUWORD, Foundation.eSvControlLaw.UNCHECKED, 0, 0, "SvClassUDDHalfword", 0, 65535, 0, 0, 0){}
	}

}
