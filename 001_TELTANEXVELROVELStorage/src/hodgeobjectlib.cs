/*
 * Defines two value classes on top of MelmevioSV, with class ids 11 and 10, their own value types
 * and no control law. Each has a full constructor that passes the caller's unit twice, name and
 * access through, and a short one that forces UNIT_NONE, access 0 and the class name as the name.
 * The short constructor of the string class passes 700000 where the full one passes an empty
 * string. The frequency class always passes 699000, 701000 and 700000, so the third value sits
 * 1000 above the first and 1000 below the second.
 */
using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX;

namespace TELTANEX.VELROVEL.Storage
{
	#region SVClassBrainFreqStr ...
	/// <summary>SV-Klasse AB</summary>
	public class SVClassBrainFreqStr : MelmevioSV
	{
		/// <summary>
		/// Browsable(false) hides this fixed string from property grids.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGenerationBase { get { return "11 05 17-15:14"; } }

		/// <summary>generiert von ObjectEditor</summary>
		public SVClassBrainFreqStr(TELTANEX.VALRIBEX.Storage.Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access)
			: base(
			parent,
			11 /*class id*/,
			id,
			Foundation.eSvValueTypes.SV_TYPE_CLASS_BRAIN_FREQUENCY_STR, //Zahlendarstellung auf Oberflaeche
			Foundation.eSvControlLaw.CONTROL_LAW_NONE,
			unit,
			unit,
			name,
			0,
			32767,
			"",
			0,
			access)
		{ }


		/// <summary>generiert von ObjectEditor</summary>
		public SVClassBrainFreqStr(TELTANEX.VALRIBEX.Storage.Object parent, ushort id)
			: base(
			parent,
			11 /*class id*/,
			id,
			Foundation.eSvValueTypes.SV_TYPE_CLASS_BRAIN_FREQUENCY_STR, //Zahlendarstellung auf Oberflaeche
			Foundation.eSvControlLaw.CONTROL_LAW_NONE,
			Foundation.eSvUnits.UNIT_NONE,
			Foundation.eSvUnits.UNIT_NONE,
			"SVClassBrainFreqStr",
			0,
			32767,
			700000,
			0,
			0)
		{ }
	}
	#endregion //SVClassBrainFreqStr

	#region SVClassBrainFrequency ...
	/// <summary>SV-Klasse AB</summary>
	public class SVClassBrainFrequency : MelmevioSV
	{
		/// <summary>
		/// Browsable(false) hides this fixed string from property grids.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGenerationBase { get { return "11 05 17-15:14"; } }

		/// <summary>generiert von ObjectEditor</summary>
		public SVClassBrainFrequency(TELTANEX.VALRIBEX.Storage.Object parent, ushort id, Foundation.eSvUnits unit, string name, byte access)
			: base(
			parent,
			10 /*class id*/,
			id,
			Foundation.eSvValueTypes.SV_TYPE_CLASS_BRAIN_FREQUENCY, //Zahlendarstellung auf Oberflaeche
			Foundation.eSvControlLaw.CONTROL_LAW_NONE,
			unit,
			unit,
			name,
			699000,
			701000,
			700000,
			0,
			access)
		{ }


		/// <summary>generiert von ObjectEditor</summary>
		public SVClassBrainFrequency(TELTANEX.VALRIBEX.Storage.Object parent, ushort id)
			: base(
			parent,
			10 /*class id*/,
			id,
			Foundation.eSvValueTypes.SV_TYPE_CLASS_BRAIN_FREQUENCY, //Zahlendarstellung auf Oberflaeche
			Foundation.eSvControlLaw.CONTROL_LAW_NONE,
			Foundation.eSvUnits.UNIT_NONE,
			Foundation.eSvUnits.UNIT_NONE,
			"SVClassBrainFrequency",
			699000,
			701000,
			700000,
			0,
			0)
		{ }
	}
	#endregion //SVClassBrainFrequency
}
