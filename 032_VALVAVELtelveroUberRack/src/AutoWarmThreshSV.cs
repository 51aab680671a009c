/*
 * Auto-warmth threshold state variable: the full constructor hands its range and default to the
 * base, then fixes a SLOPE control law with peak-level units.
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The level above which auto-warmth acts, in dB.</summary>
	[Serializable]
	public class AutoWarmThreshSV : UberRackSV
	{
		public AutoWarmThreshSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.SLOPE;
			this.UnitType = Foundation.eSvUnits.PEAKLEVEL;
		}

		public AutoWarmThreshSV(AutoWarmThreshSV sv)
			: base(sv)
		{
			// Taken from sv rather than reset, so the copy shows the same law and unit.
			this.ControlLaw = sv.ControlLaw;
			this.UnitType = sv.UnitType;
		}
	}
}
