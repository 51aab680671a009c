/*
 * Defines the feedback filter frequency state variable. The base UberRackSV keeps the id, range,
 * default and flags, and this class then fixes the control law and the hertz unit.
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The frequency of a feedback filter in Hz.</summary>
	[Serializable]
	public class AFSFreqSV : UberRackSV
	{
		public AFSFreqSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.SVC_SNAP2LOG;
			this.UnitType = Foundation.eSvUnits.SVU_HERTZ;
		}

		/// <summary>
		/// A copy takes its control law and unit from the source instead of resetting them.
		/// </summary>
		public AFSFreqSV(AFSFreqSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;
			this.UnitType = sv.UnitType;
		}
	}
}
