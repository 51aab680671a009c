/*
 * Notch depth in dB on the SLOPE control law. Being unlabelled and not in seconds, it is edited as
 * an unscaled two-decimal spinner between Min and Max.
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The depth of a notch filter in dB.</summary>
	[Serializable]
	public class NotchGainSV : UberRackSV
	{
		public NotchGainSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.SLOPE;
			this.UnitType = Foundation.eSvUnits.dB;
		}

		public NotchGainSV(NotchGainSV sv)
			: base(sv)
		{
			// A copy keeps the source's current law and unit.
			this.ControlLaw = sv.ControlLaw;
			this.UnitType = sv.UnitType;
		}
	}
}
