/*
 * Notch width in octaves on the SVC_SNAP2LOG control law. With no unit strings and no seconds
 * unit, the default editor gives it an unscaled two-decimal spinner between Min and Max.
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The width of a notch filter in octaves.</summary>
	[Serializable]
	public class NotchQSV : UberRackSV
	{
		public NotchQSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.SVC_SNAP2LOG;
			this.UnitType = Foundation.eSvUnits.SVU_OCTAVES;
		}

		public NotchQSV(NotchQSV sv)
			: base(sv)
		{
			// A copy keeps the source's current law and unit.
			this.ControlLaw = sv.ControlLaw;
			this.UnitType = sv.UnitType;
		}
	}
}
