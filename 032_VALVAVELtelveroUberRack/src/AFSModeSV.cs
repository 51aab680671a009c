/*
 * Defines the feedback suppressor's mode state variable as an UberRackSV with a notifying writable
 * control law, shown with text labels in place of a numeric unit.
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The feedback suppressor's mode: fixed filters set once, or live filters that follow the show.</summary>
	[Serializable]
	public class AFSModeSV : UberRackSV
	{
		public AFSModeSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;
			this.UnitStrings = AFSModeSV._StringValues;
		}

		/// <summary>
		/// The copy takes its law and labels from the source.
		/// </summary>
		public AFSModeSV(AFSModeSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;
			this.UnitStrings = sv.UnitStrings;
		}

		/// <summary>
		/// This is a static initializer, so the array already exists when either constructor reads
		/// it, even though it is declared below them.
		/// </summary>
		private static String[] _StringValues = new String[] { "Fixed", "Live" };
	}
}
