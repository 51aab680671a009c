/*
 * Defines the lift time of a live feedback filter, in seconds. The new-value constructor hands
 * everything except the control law and unit to UberRackSV and sets those two itself.
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>How long a live feedback filter stays before it is lifted, in seconds.</summary>
	[Serializable]
	public class AFSLiftAfterTimeSV : UberRackSV
	{
		public AFSLiftAfterTimeSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.SLOPE;
			this.UnitType = Foundation.eSvUnits.SECONDS;
		}

		/// <summary>
		/// Copying carries over the source's control law and unit instead of the fixed ones.
		/// </summary>
		public AFSLiftAfterTimeSV(AFSLiftAfterTimeSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;
			this.UnitType = sv.UnitType;
		}
	}
}
