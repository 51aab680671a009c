/*
 * Defines the feedback suppressor's filter type state variable, shown through four text labels
 * with a notifying writable control law instead of a unit.
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The feedback suppressor's filter type: speech (wide) or music (narrow) filters.</summary>
	[Serializable]
	public class AFSTypeSV : UberRackSV
	{
		public AFSTypeSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;
			this.UnitStrings = AFSTypeSV._StringValues;
		}

		/// <summary>
		/// A copy takes the control law and the labels from the source instance.
		/// </summary>
		public AFSTypeSV(AFSTypeSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;
			this.UnitStrings = sv.UnitStrings;
		}

		/// <summary>
		/// The static initializer runs before the constructors can read this array, even though it
		/// is declared after them.
		/// </summary>
		private static String[] _StringValues = new String[] { "Speech", "Music Low", "Music Medium", "Music High" };
	}
}
