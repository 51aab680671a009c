/*
 * Clock source state variable: the full constructor sets a WritableWithNotification control law
 * and the two shown names as its UnitStrings, and copies reuse their source's.
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The clock the device runs on: its own or the digital input's.</summary>
	[Serializable]
	public class ClockSourceSV : UberRackSV
	{
		public ClockSourceSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;
			this.UnitStrings = ClockSourceSV._StringValues;
		}

		public ClockSourceSV(ClockSourceSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;
			this.UnitStrings = sv.UnitStrings;
		}

		/// <summary>
		/// Being static, this array is set before any constructor runs, and one array is shared by
		/// every instance and copy.
		/// </summary>
		private static String[] _StringValues = new String[] { "Internal", "Digital In" };
	}
}
