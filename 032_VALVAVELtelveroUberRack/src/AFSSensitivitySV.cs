/*
 * Defines the feedback suppressor's sensitivity state variable, a unitless scalar. Its slope
 * control law is set after UberRackSV has stored the id, range, default and flags.
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>How readily the feedback suppressor sets a filter.</summary>
	[Serializable]
	public class AFSSensitivitySV : UberRackSV
	{
		public AFSSensitivitySV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.SLOPE;
			this.UnitType = Foundation.eSvUnits.SCALAR;
		}

		/// <summary>
		/// A copy takes both settings from the source.
		/// </summary>
		public AFSSensitivitySV(AFSSensitivitySV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;
			this.UnitType = sv.UnitType;
		}
	}
}
