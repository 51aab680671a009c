/*
 * Limiter overshoot in dB on the SLOPE control law. It has no unit strings and its unit is not
 * seconds, so the default editor gives it an unscaled two-decimal spinner between Min and Max.
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>How far the limiter lets peaks overshoot its threshold, in dB.</summary>
	[Serializable]
	public class LimOvershootSV : UberRackSV
	{
		public LimOvershootSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.SLOPE;
			this.UnitType = Foundation.eSvUnits.dB;
		}

		public LimOvershootSV(LimOvershootSV sv)
			: base(sv)
		{
			// A copy keeps the source's current law and unit.
			this.ControlLaw = sv.ControlLaw;
			this.UnitType = sv.UnitType;
		}
	}
}
